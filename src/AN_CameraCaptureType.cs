/*
 * Two-value enum: Thumbnail is 0 and FullSizePhoto is 1, by declaration order.
 */
using UnityEngine;

/// <summary>
/// <para>Describes the type of photo that was returned from the Camera. It can be a FullSizeImage or it's thumbnail.</para>
/// </summary>
public enum AN_CameraCaptureType {
	Thumbnail,
	FullSizePhoto
}
