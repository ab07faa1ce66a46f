/// <summary>
/// Options for handling of PhotonView ownership transfers. Used in PhotonView component.
/// </summary>
/// <remarks>
/// When a player is created, it automatically owns its PhotonViews. When the player leaves the game,
/// all PhotonView ownerships associated to this user are defaulted to the MasterClient (server).
///
/// To exchange the owner of a PhotonView call PhotonView.RequestOwnership and PhotonView.TransferOwnership.
/// </remarks>
public enum OwnershipOption
{
    /// <summary>
    /// Means "off": Ownership can't be taken from current owner. Requests and transfers won't get processed.
    /// </summary>
    /// <remarks>
    /// The PhotonView keeps its owner. If you don't want to give control of an object away, just set
    /// PhotonView.ownershipTransfer to OwnershipOption.Fixed.
    ///
    /// In a case where the current owner of a PhotonView leaves, the PhotonView's owner gets set to MasterClient.
    /// </remarks>
    Fixed = 0,

    /// <summary>
    /// Any client can take over the PhotonView at any time.
    /// </summary>
    /// <remarks>
    /// Transfer-requests won't get confirmed by the (previous) owner: Ownership will always succeed.
    ///
    /// If a user leaves, all PhotonViews it owned will get the MasterClient as owner.
    /// </remarks>
    Takeover = 1,

    /// <summary>
    /// Current owner has to explicitly agree to give up ownership.
    /// </summary>
    /// <remarks>
    /// A request does not warrant a response from the owner (which can simply deny). To make sure the current owner releases control,
    /// the ownership can be taken otherwise or the GameObject deleted.
    /// </remarks>
    Request = 2
}
