using UnityEngine;

public abstract class MeshPrefab : MonoBehaviour {

    public Texture m_MeshTexture;

    // Unique texture setter function
    public abstract void SetTexture(Texture texture);

}
