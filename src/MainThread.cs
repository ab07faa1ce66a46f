using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs work handed over from plugin callbacks (which may come on other threads) on Unity's main
/// thread: Call queues an action and Update runs the queue. Instance is set in Awake; the first
/// Call makes one if the scene has none.
/// </summary>
public class MainThread : MonoBehaviour
{
    public static MainThread Instance;

    static readonly Queue<KeyValuePair<Action<object>, object>> pending = new Queue<KeyValuePair<Action<object>, object>>();

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>Runs action(arg) on the main thread in the next Update.</summary>
    public static void Call(Action<object> action, object arg)
    {
        lock (pending)
        {
            pending.Enqueue(new KeyValuePair<Action<object>, object>(action, arg));
        }
        if (!Instance)
            new GameObject("MainThread").AddComponent<MainThread>();
    }

    void Update()
    {
        while (true)
        {
            KeyValuePair<Action<object>, object> call;
            lock (pending)
            {
                if (pending.Count == 0)
                    return;
                call = pending.Dequeue();
            }
            call.Key(call.Value);
        }
    }
}
