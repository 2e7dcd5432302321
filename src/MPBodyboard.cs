/*
 * Applies a texture to the MeshRenderer on this same object; the renderer is cached once in Awake.
 */
using UnityEngine;

public class MPBodyboard : MeshPrefab {

    private MeshRenderer m_MeshRenderer;

    public void Awake()
    {
        m_MeshRenderer = transform.GetComponent<MeshRenderer>();
    }

    public override void SetTexture(Texture texture)
    {
        m_MeshTexture = texture;
        m_MeshRenderer.material.mainTexture = texture;
    }


}
