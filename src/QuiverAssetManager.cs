/*
 * A static helper that loads shop assets through Resources: textures, brand textures, meshes and
 * prefab instances. The constants hold the folder names and asset IDs. Each loader builds a path
 * from a folder and an ID. When the load fails, it logs an error naming the ID or path and returns
 * null, so callers must check for null.
 */
using UnityEngine;

public static class QuiverAssetManager {

    // Temp for Quiver
    private const string PrefabPath = "Shop/Prefabs";
    private const string MeshesPath = "Meshes/";
    private const string TexturesPath = "Shop/Textures";
    private const string BrandTexturesPath = "Shop/brands";

    // Resource Paths //

    #region Mesh IDs

    public const string Mesh_Bodyboard_1 = "mesh_bodyboard_1";
    public const string Mesh_Bodyboard_2 = "mesh_bodyboard_2";
    public const string Mesh_Bodyboard_3 = "mesh_bodyboard_3";
    public const string Mesh_Bodyboard_4 = "mesh_bodyboard_4";

    #endregion

    #region Prefabs IDs

    public const string Prefab_Bodyboard_1 = "Shop/PrefabsBodyboard 1";
    public const string Prefab_Fins_1 = "Shop/PrefabsFins 1";

    #endregion

    #region Textures IDs

    public const string Texture_Bodyboard_1 = "Shop/Texturesboard/texture_board_yellow";
    public const string Texture_Bodyboard_2 = "Shop/Texturesboard/texture_board_blue";
    public const string Texture_Bodyboard_3 = "Shop/Texturesboard/texture_board_grey";
    public const string Texture_Bodyboard_4 = "Shop/Texturesboard/texture_board_pink";

    public const string Texture_Fins_1 = "Shop/Texturesfins/fins 1";
    public const string Texture_Fins_2 = "Shop/Texturesfins/fins 2";
    public const string Texture_Fins_3 = "Shop/Texturesfins/fins 3";

    #endregion

    #region Brands IDs

    public const string Brand_Quicksilver = "texture_quicksilver_1";
    public const string Brand_Billabong = "texture_billabong_1";

    #endregion

    #region GENERIC

    public static Texture GetTextureFromId(string textureID) {
        Texture result;
        // The path is the textures folder plus "/" plus the ID; for example, "abc" loads
        // "Shop/Textures/abc". Requesting Texture2D skips other asset types stored at the same
        // path.
        result = (Texture)Resources.Load(TexturesPath + "/"+ textureID, typeof(Texture2D));
        if (result == null) {
            Debug.LogError("[ShopAssets] Error Loading Texture with ID : " + textureID);
            return null;
        }      
        return result;
    }

    public static Texture GetBrandTexture(string textureID) {
        Texture result;
        // The same scheme is used under the brands folder: ID "xyz" loads "Shop/brands/xyz".
        result = (Texture)Resources.Load(BrandTexturesPath + "/" + textureID, typeof(Texture2D));
        if (result == null) {
            Debug.LogError("[ShopAssets] Error Loading Brand Texture with ID : " + textureID);
            return null;
        }      
        return result;
    }

    public static Mesh GetMeshFromId(string meshID) {
        Mesh result;
        // The mesh ID is used as the whole Resources path with no folder, so Mesh_Bodyboard_1
        // loads "mesh_bodyboard_1" from the Resources root.
        result = (Mesh)Resources.Load(meshID, typeof(Mesh));
        if (result == null) {
            Debug.LogError("[ShopAssets] Error Loading Mesh with ID : " + meshID);
            return null;
        }      
        return result;
    }

    public static GameObject GetPrefabFromMeshId(string prefabId) {
        Debug.LogWarning("Trying to instantiate prefab with id : " + prefabId);
        GameObject result;
        Object prefab = Resources.Load(PrefabPath + "/" + prefabId);
        // Instantiation happens only when the load succeeded. The clone is created at the root of
        // the scene, and the caller owns it.
        result = prefab == null ? null : (GameObject)GameObject.Instantiate(prefab);
        if (result == null) {
            Debug.LogError("[ShopAssets] Error Loading Prefab with ID : " + prefabId);
            return null;
        }      
        return result;
    }

    public static GameObject GetPrefabFromProduct(ShopProduct product) {
        Debug.LogWarning("Trying to instantiate prefab with id : " + product.PrefabId);
        GameObject result;
        // A subfolder named after the product type sits between the folder and the ID; type "Fins"
        // with ID "X" gives "Shop/Prefabs/Fins/X".
        Object prefab = Resources.Load( PrefabPath + "/" + product.Type + "/" + product.PrefabId );
        result = prefab == null ? null : (GameObject)GameObject.Instantiate( prefab );
        if (result == null) {
            Debug.LogError("[ShopAssets] Error Loading Prefab at path : " + ( PrefabPath + "/" + product.Type + "/" + product.PrefabId ));
            return null;
        }      
        return result;
    }

    #endregion
}
