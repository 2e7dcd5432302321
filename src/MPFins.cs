/*
 * Applies one shared texture to both fin renderers, which are looked up by child name in Awake.
 * SetTexture therefore needs Awake to have run and both named children to exist.
 */
using UnityEngine;

public class MPFins : MeshPrefab {

    private MeshRenderer m_MeshRendererRight;
    private MeshRenderer m_MeshRendererLeft;

    public void Awake()
    {
        m_MeshRendererRight = transform.Find("palme_droite").GetComponent<MeshRenderer>();
        m_MeshRendererLeft = transform.Find("palme_gauche").GetComponent<MeshRenderer>();
    }

    public override void SetTexture(Texture texture)
    {
        m_MeshTexture = texture;
        m_MeshRendererRight.material.mainTexture = texture;
        m_MeshRendererLeft.material.mainTexture = texture;
    }

}
