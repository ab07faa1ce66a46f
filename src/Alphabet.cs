/*
 * When Photon instantiates this object over the network, it is parented under
 * MultiplayerTask.singleton's second child.
 */
using UnityEngine;

public class Alphabet : Photon.PunBehaviour
{
	private void OnEnable()
	{
	}

	public override void OnPhotonInstantiate(PhotonMessageInfo info)
	{
		base.OnPhotonInstantiate(info);
		transform.SetParent(MultiplayerTask.singleton.transform.GetChild(1));
	}
}
