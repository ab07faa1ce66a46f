/// <summary>
/// Aimed primarily at the RaiseEvent() API, this lets you define which players are supposed to get an Event.
/// </summary>
/// <remarks>The values are internally mapped to their respective eventCaching options:
/// RaiseEventOptions.Receivers.Others + EventCaching.DoNotCache,
/// RaiseEventOptions.Receivers.All + EventCaching.DoNotCache and<br/>
/// RaiseEventOptions.Receivers.MasterClient + EventCaching.DoNotCache.<br/>
/// To use RaiseEventOptions.Receivers.Others + EventCaching.AddToRoomCacheGlobal, use ReceiverGroup.Others + EventCaching.AddToRoomCache.</remarks>
public enum ReceiverGroup : byte
{
    /// <summary>Sends the event to all other players.</summary>
    Others = 0,
    /// <summary>Send event to all.</summary>
    All = 1,
    /// <summary>Sends the event to the MasterClient only.</summary>
    MasterClient = 2
}
