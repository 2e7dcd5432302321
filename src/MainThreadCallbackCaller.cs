using UnityEngine;
using System;
using System.Collections.Concurrent;

/// <summary>
/// Runs on the main loop the callbacks that other threads (Parse tasks) enqueue.
/// </summary>
public class MainThreadCallbackCaller : Singleton<MainThreadCallbackCaller>
{
    public ConcurrentQueue<Action> CallbackList = new ConcurrentQueue<Action>();

    void Update()
    {
        Action callback;
        while (CallbackList.TryDequeue(out callback)) {
            callback();
        }
    }
}
