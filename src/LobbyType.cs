

/// <summary>
/// Lobby defines the type of matchmaking that can be used with "Join Random" Matchmaking Operations.
/// </summary>
/// <remarks>
/// Default: matches are sorted by best region (ping). No user defined lobbies - good for most cases.
/// SQL: matches are filtered with SQL Where Clause (MySQL syntax). Only available for "Join Random".
/// AJL: you must create and join lobby for each room search (advanced).
/// </remarks>
public enum LobbyType : byte
{
    /// <summary>This lobby is used unless another is defined by game or JoinLobby. Room are sorted by number of players (desc)</summary>
    Default = 0,

    /// <summary>Room names are not available. Rooms can be filtered by properties with a SQL-like "where" clause. Works only for "Join Random" and custom properties must be defined to be available for filtering.</summary>
    /// <remarks>See Matchmaking and Filtering by Lobby Properties: https://doc.photonengine.com/en/pun/current/lobby-and-matchmaking/matchmaking-and-lobby</remarks>
    SqlLobby = 2,   // default would be 0 so...

    /// <summary>Room names are randomly generated per SQL Server (region). Room list is empty until a JoinRandomRoom leads to room creation.</summary>
    /// <remarks>See Matchmaking and Filtering by Lobby Properties: https://doc.photonengine.com/en/pun/current/lobby-and-matchmaking/matchmaking-and-lobby</remarks>
    AsyncRandomLobby = 3   // matchmaking only, not listed, no user defined name possible
}
