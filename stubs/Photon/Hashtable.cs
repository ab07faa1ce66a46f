// Stand-in for Photon PUN (the game's server can't be had): ExitGames.Client.Photon.Hashtable, the
// table that carries room and player custom properties. Reading a missing key gives null, as Photon's
// does, instead of throwing.
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
    public class Hashtable : Dictionary<object, object>
    {
        public Hashtable()
        {
        }

        public Hashtable(IDictionary<object, object> copyFrom) : base(copyFrom)
        {
        }

        public new object this[object key]
        {
            get
            {
                object value;
                TryGetValue(key, out value);
                return value;
            }
            set { base[key] = value; }
        }
    }
}
