/// <summary>
/// This setting affects how rooms get filled when using Join Random Room.
/// </summary>
public enum MatchmakingMode : byte
{
    /// <summary>
    /// Fills up rooms (oldest first) to get players together as fast as possible.
    /// </summary>
    /// <remarks>
    /// Makes it easier to "start" a game as more rooms will have enough players for the match from the start.
    /// Rooms that are starting to fill will be joined, no matter what "bucket" of skill level they use.
    /// </remarks>
    FillRoom = 0,

    /// <summary>
    /// Distributes players across available rooms sequentially but takes user-set limits into account (MaxPlayers, skill rating, etc).
    /// </summary>
    /// <remarks>
    /// Requires a bit more calculation on the server. Will SAVE multiple rooms from being created when they are not needed.
    ///
    /// When players aren't as evenly distributed as with FillRoom, this will allow players to match better in terms of engagement.
    ///
    /// This is recommended for games where match-quality is more interesting than starting as fast as possible.
    /// </remarks>
    SerialMatching = 1,

    /// <summary>
    /// Joins a (fully) random room. Expected properties must be defined for the random selection.
    /// </summary>
    /// <remarks>
    /// Makes you very unlikely to end up with other players in a room. Will create a room if none found.
    ///
    /// For example: In a game with potions of invisibility and feather boots, you want a good mix of characters.
    /// Not all invisible players, not all with feathers. Some should have one or the other, so all abilities are used.
    ///
    /// Make sure you define expected properties on JoinRandomRoom.
    /// For the given example, you might provide PlayerProperties to join with a given chance to have feathers or potions.
    /// When you set the same value in ExpectedCustomRoomProperties, filtering happens automatically.
    ///
    /// You can provide a byte "list index" to let players join a room only if it was created with the same index.
    ///
    /// Other properties may be defined too.
    /// Your code might have to do own filtering for properties not listed as expected with JoinRandomRoom.
    /// If a player applies invisibility but the room already has two invisible players, joining the room doesn't help.
    /// This algorithm cannot match the invisible player with another room where he would be less of a match.
    /// However the selection process excludes rooms where the current players match the newcomer (inverted matching).
    /// An invisible player would not get matched with a room with 2 other invisible players, if you use expectedCustomRoomProperties on both sides.
    ///
    /// This mode is recommended for smaller games where "perfect match" is more important than player retention.
    /// </remarks>
    RandomMatching = 2
}
