/*
 * The wave's surface mesh: a regular grid of m_Columns by m_Rows quads of side m_QuadSize in this
 * object's local x-z plane, built at Awake. The vertex of column c and row r has index
 * r * (m_Columns + 1) + c. WorldToProjectedFace projects the grid and the point on the horizontal
 * plane and gives the face of the quad holding the point, or null when none does.
 */
using UnityEngine;

public class YRWaveMeshCtrl : MonoBehaviour {

	public int m_Columns = 10;
	public int m_Rows = 10;
	public float m_QuadSize = 1f;
	public Mesh m_Mesh;

	void Awake () {
		Vector3[] vertices = new Vector3[(m_Columns + 1) * (m_Rows + 1)];
		for (int r = 0; r <= m_Rows; r++) {
			for (int c = 0; c <= m_Columns; c++) {
				vertices[r * (m_Columns + 1) + c] = new Vector3(c * m_QuadSize, 0, r * m_QuadSize);
			}
		}
		m_Mesh = new Mesh();
		m_Mesh.vertices = vertices;
		MeshFilter filter = GetComponent<MeshFilter>();
		if (filter != null) {
			filter.mesh = m_Mesh;
		}
	}

	public YRQuadFace3D WorldToProjectedFace (Vector3 worldPosition) {
		Vector3[] vertices = m_Mesh.vertices;
		for (int r = 0; r < m_Rows; r++) {
			for (int c = 0; c < m_Columns; c++) {
				int i = r * (m_Columns + 1) + c;
				Vector3 v00 = transform.TransformPoint(vertices[i]);
				Vector3 v10 = transform.TransformPoint(vertices[i + 1]);
				Vector3 v01 = transform.TransformPoint(vertices[i + m_Columns + 1]);
				Vector3 v11 = transform.TransformPoint(vertices[i + m_Columns + 2]);
				if (HoldsProjected(worldPosition, v00, v10, v11, v01)) {
					// Corners ordered so that the face's normal points up the grid's y.
					return new YRQuadFace3D(v00, v01, v10, v11);
				}
			}
		}
		return null;
	}

	// Whether the point lies inside the convex polygon once both are projected on the x-z plane.
	static bool HoldsProjected (Vector3 p, params Vector3[] corners) {
		bool left = false, right = false;
		for (int k = 0; k < corners.Length; k++) {
			Vector3 e = corners[(k + 1) % corners.Length] - corners[k];
			Vector3 v = p - corners[k];
			float cross = e.x * v.z - e.z * v.x;
			left |= cross > 0;
			right |= cross < 0;
		}
		return !(left && right);
	}
}
