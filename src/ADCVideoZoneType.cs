/*
 * Declares a serializable enum whose values None, Interstitial and V4VC take 0, 1 and 2.
 */
using UnityEngine;
using System;

[Serializable]
public enum ADCVideoZoneType {
	None,
	Interstitial,
	V4VC,
}
