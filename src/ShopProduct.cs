/// <summary>
/// A product of the shop: its product type (bodyboard, bodyboard_fins, wetsuit...) and the id of its
/// prefab under Shop/Prefabs/&lt;type&gt;/.
/// </summary>
public class ShopProduct {

    public string Type { get; set; }
    public string PrefabId { get; set; }
}
