// Stand-in for Photon PUN (the game's server can't be had): Photon.MonoBehaviour (gives its
// photonView) and Photon.PunBehaviour, whose empty virtual callbacks PhotonNetwork calls by name,
// as it does on every active MonoBehaviour.
using ExitGames.Client.Photon;
using Hashtable = ExitGames.Client.Photon.Hashtable;

namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// The PhotonView on this GameObject, or null.
        /// </summary>
        public PhotonView photonView
        {
            get { return GetComponent<PhotonView>(); }
        }
    }

    public class PunBehaviour : Photon.MonoBehaviour
    {
        public virtual void OnConnectedToMaster()
        {
        }

        public virtual void OnJoinedLobby()
        {
        }

        public virtual void OnPhotonRandomJoinFailed(object[] codeAndMsg)
        {
        }

        public virtual void OnCreatedRoom()
        {
        }

        public virtual void OnPhotonCreateRoomFailed(object[] codeAndMsg)
        {
        }

        public virtual void OnJoinedRoom()
        {
        }

        public virtual void OnLeftRoom()
        {
        }

        public virtual void OnPhotonPlayerConnected(PhotonPlayer newPlayer)
        {
        }

        public virtual void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer)
        {
        }

        public virtual void OnPhotonPlayerActivityChanged(PhotonPlayer otherPlayer)
        {
        }

        public virtual void OnMasterClientSwitched(PhotonPlayer newMasterClient)
        {
        }

        public virtual void OnPhotonCustomRoomPropertiesChanged(Hashtable propertiesThatChanged)
        {
        }

        public virtual void OnPhotonPlayerPropertiesChanged(object[] playerAndUpdatedProps)
        {
        }

        public virtual void OnPhotonInstantiate(PhotonMessageInfo info)
        {
        }

        public virtual void OnPhotonMaxCccuReached()
        {
        }

        public virtual void OnDisconnectedFromPhoton()
        {
        }

        public virtual void OnConnectionFail(DisconnectCause cause)
        {
        }
    }
}
