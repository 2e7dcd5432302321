/*
 * Supplies dashed-line materials for the world map import. LoadAssets fetches the dot texture from
 * Resources, and GetLineMaterial clones a shared template once per dot count and caches it.
 */
using System.Collections.Generic;
using UnityEngine;

public class WorldmapImportHelper : MonoBehaviour {

	public Texture2D dashedLineTexture;
	Dictionary<int, Material> lineMaterials;
	Material model;

	public WorldmapImportHelper () {
	}

	public void LoadAssets () {
		dashedLineTexture = Resources.Load("Interface/DashedLine/Dot") as Texture2D;
	}

	/// <summary>
	/// nbDots sets the horizontal tiling, e.g. 5 gives (5, 1). Each count is built once and then
	/// reused with the texture it got at creation.
	/// </summary>
	public Material GetLineMaterial (int nbDots) {
		if (lineMaterials == null) {
			lineMaterials = new Dictionary<int, Material>();
		}
		if (model == null) {
			model = Resources.Load("Interface/DashedLine/DotLineMat") as Material;
		}
		if (lineMaterials.ContainsKey (nbDots) == false) {
			Material material = new Material(model);
			material.name = model.name + nbDots;
			material.mainTexture = dashedLineTexture;
			material.mainTextureScale = new Vector2(nbDots, 1f);
			lineMaterials.Add(nbDots, material);
		}
		return lineMaterials[nbDots];
	}
}
