/*
 * Tests how QuiverAssetManager loads shop prefabs, textures, brand textures and meshes by id, and
 * the error it logs for each missing id. Also tests a MeshPrefab that puts one texture on all its
 * renderers.
 */
using UnityEngine;
using Xunit;

public class ShopAssetTests : SceneTest
{
	[Theory]
	[InlineData("bodyboard", "bodyboard_1", 1)]
	[InlineData("bodyboard_fins", "fins_1", 2)]
	[InlineData("wetsuit", "tshirt_1", 1)]
	public void MeshPrefabSetsItsTextureOnEveryRenderer(string type, string id, int renderers)
	{
		// The type and prefab id choose the prefab; the fins have two renderers, the other two
		// products one each.
		GameObject product = QuiverAssetManager.GetPrefabFromProduct(new ShopProduct { Type = type, PrefabId = id });
		Texture texture = QuiverAssetManager.GetTextureFromId(id);

		product.GetComponent<MeshPrefab>().SetTexture(texture);

		Assert.Same(texture, product.GetComponent<MeshPrefab>().m_MeshTexture);
		MeshRenderer[] all = product.GetComponentsInChildren<MeshRenderer>();
		Assert.Equal(renderers, all.Length);
		Assert.All(all, r => Assert.Same(texture, r.material.mainTexture));
	}

	[Fact]
	public void LoadersFindTheAssetsByIdAndLogAMissingOne()
	{
		Assert.Equal(QuiverAssetManager.Brand_Billabong, QuiverAssetManager.GetBrandTexture(QuiverAssetManager.Brand_Billabong).name);
		Assert.NotNull(QuiverAssetManager.GetMeshFromId(QuiverAssetManager.Mesh_Bodyboard_3));
		Assert.NotNull(QuiverAssetManager.GetPrefabFromMeshId("bodyboard/bodyboard_1").GetComponent<MPBodyboard>());

		// Missing ids give null and an error naming the kind of asset and the id.
		Assert.Null(QuiverAssetManager.GetTextureFromId("board_9"));
		Assert.Null(QuiverAssetManager.GetBrandTexture("texture_brand_9"));
		Assert.Null(QuiverAssetManager.GetMeshFromId("mesh_bodyboard_9"));
		Assert.True(Logged(LogType.Error, "[ShopAssets] Error Loading Texture with ID : board_9"));
		Assert.True(Logged(LogType.Error, "[ShopAssets] Error Loading Brand Texture with ID : texture_brand_9"));
		Assert.True(Logged(LogType.Error, "[ShopAssets] Error Loading Mesh with ID : mesh_bodyboard_9"));
	}
}
