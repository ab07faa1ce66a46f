// Stand-in for Photon PUN (the game's server can't be had): the [PunRPC] mark, PhotonMessageInfo
// (who sent an RPC or instantiation, and on which view) and PhotonStream (the queue of values an
// observed component writes or reads in OnPhotonSerializeView).
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Marks a method that PhotonView.RPC may call by name.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute
{
}

public struct PhotonMessageInfo
{
    public readonly PhotonPlayer sender;
    public readonly PhotonView photonView;

    public PhotonMessageInfo(PhotonPlayer sender, PhotonView view)
    {
        this.sender = sender;
        photonView = view;
    }
}

/// <summary>
/// A writing stream collects values with SendNext; a reading stream hands back the values it was
/// made with, in order, with ReceiveNext.
/// </summary>
public class PhotonStream
{
    private readonly Queue<object> data;

    public bool isWriting { get; private set; }

    public void SendNext(object obj)
    {
        if (!isWriting)
        {
            Debug.LogError("PhotonStream.SendNext on a reading stream.");
            return;
        }
        data.Enqueue(obj);
    }

    public object ReceiveNext()
    {
        if (isWriting)
        {
            Debug.LogError("PhotonStream.ReceiveNext on a writing stream.");
            return null;
        }
        return data.Dequeue();
    }
}
