using UnityEngine;

/// <summary>
/// Controls the wave the rider surfs.
/// </summary>
public class YRWaveCtrl : MonoBehaviour {
}
