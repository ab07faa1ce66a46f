// Stand-in for Photon PUN (the game's server can't be had): PhotonPlayer, of which there is only the
// local one, and the score extensions (AddScore/GetScore) kept in its "score" custom property.
using ExitGames.Client.Photon;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public class PhotonPlayer
{
    private readonly Hashtable customProperties = new Hashtable();

    internal PhotonPlayer(bool isLocal)
    {
        IsLocal = isLocal;
        ID = -1;
        NickName = string.Empty;
    }

    /// <summary>
    /// Actor number in the room: 1 inside the room the player created, -1 outside any room.
    /// </summary>
    public int ID { get; internal set; }

    public string NickName { get; set; }

    public bool IsLocal { get; private set; }

    public Hashtable CustomProperties
    {
        get { return customProperties; }
    }

    /// <summary>
    /// Merges the properties (a null value removes its key) unless expectedValues, when given,
    /// differ from the current ones. Inside a room OnPhotonPlayerPropertiesChanged then runs with
    /// { player, change }; outside one the properties are only kept locally.
    /// </summary>
    public void SetCustomProperties(Hashtable propertiesToSet, Hashtable expectedValues = null, bool webForward = false)
    {
        Hashtable changed = PhotonNetwork.MergeProperties(CustomProperties, propertiesToSet, expectedValues);
        if (changed != null && PhotonNetwork.inRoom)
        {
            PhotonNetwork.SendCallback("OnPhotonPlayerPropertiesChanged", new object[] { this, changed });
        }
    }

    /// <summary>
    /// The room's player with this actor number, or null.
    /// </summary>
    internal static PhotonPlayer Find(int id)
    {
        PhotonPlayer local = PhotonNetwork.player;
        return PhotonNetwork.inRoom && local.ID == id ? local : null;
    }
}

public static class ScoreExtensions
{
    private const string ScoreKey = "score";

    public static void AddScore(this PhotonPlayer player, int scoreToAddToCurrent)
    {
        Hashtable score = new Hashtable();
        score[ScoreKey] = player.GetScore() + scoreToAddToCurrent;
        player.SetCustomProperties(score);
    }

    public static int GetScore(this PhotonPlayer player)
    {
        object score = player.CustomProperties[ScoreKey];
        return score is int ? (int)score : 0;
    }
}
