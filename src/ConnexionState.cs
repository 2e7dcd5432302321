using UnityEngine;

/// <summary>
/// Whether the device can reach the network.
/// </summary>
public static class ConnexionState
{
    public static bool IsOnline
    {
        get { return Application.internetReachability != NetworkReachability.NotReachable; }
    }
}
