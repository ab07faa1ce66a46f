// Stand-in for Photon PUN (the game's server can't be had): PhotonView. Each view has a view ID and
// an owner (an actor number, 0 for scene objects, which the master controls). RPC runs the [PunRPC]
// methods of that name on the components of the view's GameObject when the target covers the local
// player; nothing goes anywhere else, as no other player is ever in the room.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

public class PhotonView : Photon.MonoBehaviour
{
    private static readonly Dictionary<int, PhotonView> views = new Dictionary<int, PhotonView>();

    [SerializeField]
    private int viewIdField;

    /// <summary>
    /// Actor number of the owner; 0 for a scene object.
    /// </summary>
    public int ownerId;

    public int viewID
    {
        get { return viewIdField; }
        set
        {
            Unregister();
            viewIdField = value;
            Register();
        }
    }

    /// <summary>
    /// True for the views of the local player, and for scene objects (and objects whose owner is
    /// not in the room) while the local player is master.
    /// </summary>
    public bool isMine
    {
        get
        {
            return ownerId == PhotonNetwork.player.ID
                || (PhotonNetwork.isMasterClient && PhotonPlayer.Find(ownerId) == null);
        }
    }

    /// <summary>
    /// The owning player while they are in the room; null for scene objects.
    /// </summary>
    public PhotonPlayer owner
    {
        get { return PhotonPlayer.Find(ownerId); }
    }

    /// <summary>
    /// The live view with this ID, or null.
    /// </summary>
    public static PhotonView Find(int viewID)
    {
        PhotonView view;
        if (views.TryGetValue(viewID, out view) && view != null)
        {
            return view;
        }
        return null;
    }

    private void Awake()
    {
        Register();
    }

    private void OnDestroy()
    {
        Unregister();
    }

    /// <summary>
    /// Sets ID and owner without registering: used on a prefab before it is cloned.
    /// </summary>
    internal void SetPrefabIds(int id, int owner)
    {
        viewIdField = id;
        ownerId = owner;
    }

    private void Register()
    {
        if (viewIdField != 0)
        {
            views[viewIdField] = this;
        }
    }

    private void Unregister()
    {
        PhotonView registered;
        if (views.TryGetValue(viewIdField, out registered) && ReferenceEquals(registered, this))
        {
            views.Remove(viewIdField);
        }
    }

    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        if (!PhotonNetwork.inRoom)
        {
            Debug.LogError("RPC \"" + methodName + "\" can only be sent inside a room.");
            return;
        }
        if (target == PhotonTargets.AllBuffered || target == PhotonTargets.OthersBuffered
            || target == PhotonTargets.AllBufferedViaServer)
        {
            PhotonNetwork.room.bufferedRpcs.Add(new BufferedRpc
            {
                sender = PhotonNetwork.player,
                viewID = viewID,
                methodName = methodName,
                parameters = parameters
            });
        }
        bool reachesLocal = target != PhotonTargets.Others && target != PhotonTargets.OthersBuffered
            && (target != PhotonTargets.MasterClient || PhotonNetwork.isMasterClient);
        if (reachesLocal)
        {
            ExecuteRpc(methodName, parameters);
        }
    }

    public void RPC(string methodName, PhotonPlayer targetPlayer, params object[] parameters)
    {
        if (!PhotonNetwork.inRoom)
        {
            Debug.LogError("RPC \"" + methodName + "\" can only be sent inside a room.");
            return;
        }
        if (targetPlayer == null)
        {
            Debug.LogError("RPC \"" + methodName + "\" has no target player.");
            return;
        }
        if (targetPlayer.IsLocal)
        {
            ExecuteRpc(methodName, parameters);
        }
    }

    /// <summary>
    /// On each component of this GameObject, calls the first [PunRPC] method of that name (most
    /// derived class first) whose parameters take the arguments, with a PhotonMessageInfo added when
    /// the method has one more, last parameter of that type. An exception in the method reaches the
    /// caller, as a locally run RPC's does in PUN.
    /// </summary>
    private void ExecuteRpc(string methodName, object[] parameters)
    {
        if (parameters == null)
        {
            parameters = new object[0];
        }
        PhotonMessageInfo info = new PhotonMessageInfo(PhotonNetwork.player, this);
        bool found = false;
        foreach (UnityEngine.MonoBehaviour component in GetComponents<UnityEngine.MonoBehaviour>())
        {
            if (component == null)
            {
                continue;
            }
            object[] args;
            MethodInfo method = FindRpcMethod(component.GetType(), methodName, parameters, info, out args);
            if (method == null)
            {
                continue;
            }
            found = true;
            try
            {
                method.Invoke(component, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
        if (!found)
        {
            Debug.LogError("PhotonView " + viewID + " (" + gameObject.name + ") has no [PunRPC] method \""
                + methodName + "\" taking " + parameters.Length + " argument(s).");
        }
    }

    private static MethodInfo FindRpcMethod(Type type, string methodName, object[] parameters, PhotonMessageInfo info, out object[] args)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (Type t = type; t != null && t != typeof(UnityEngine.MonoBehaviour); t = t.BaseType)
        {
            foreach (MethodInfo method in t.GetMethods(flags))
            {
                if (method.Name != methodName || !Attribute.IsDefined(method, typeof(PunRPC)))
                {
                    continue;
                }
                ParameterInfo[] p = method.GetParameters();
                bool withInfo = p.Length == parameters.Length + 1 && p[p.Length - 1].ParameterType == typeof(PhotonMessageInfo);
                if (p.Length != parameters.Length && !withInfo)
                {
                    continue;
                }
                bool fits = true;
                for (int i = 0; i < parameters.Length && fits; i++)
                {
                    Type want = p[i].ParameterType;
                    fits = parameters[i] == null ? !want.IsValueType : want.IsInstanceOfType(parameters[i]);
                }
                if (!fits)
                {
                    continue;
                }
                if (withInfo)
                {
                    args = new object[p.Length];
                    Array.Copy(parameters, args, parameters.Length);
                    args[p.Length - 1] = info;
                }
                else
                {
                    args = parameters;
                }
                return method;
            }
        }
        args = null;
        return null;
    }
}
