/*
 * Each frame asks the wave mesh controller for the face under this object. It draws that face when
 * one is found and logs NULL when none is. It then draws down and right rays from the object and
 * resets its rotation to identity.
 */
using UnityEngine;

public class DebugSphere : MonoBehaviour {

	private YRWaveCtrl waveCtrl;
	public YRWaveMeshCtrl waveMeshCtrl;
	
	private Transform myTransform;
	
	public Vector3 offset;
	public float scale;
	
	// Use this for initialization
	void Awake () {
		myTransform = base.transform;
	}
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		YRQuadFace3D face = waveMeshCtrl.WorldToProjectedFace(myTransform.position);
		if(face != null)
		{
			face.draw();
			face.GetPositionOnPlane(myTransform.position);
		}
		else
			Debug.Log("NULL");
		DrawVerticalRay();
		DrawXRay();
		
		myTransform.rotation = Quaternion.identity;
	}

	private void DrawVerticalRay() {
		Debug.DrawRay(myTransform.position, Vector3.down * 10, Color.red);
	}
	
	private void DrawXRay() {
		Debug.DrawRay(myTransform.position, Vector3.right * 10, Color.red);
	}
}
