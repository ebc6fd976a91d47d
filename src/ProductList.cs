/// <summary>
/// Holds ProductType, the enum that tags purchases and rewards sent through OnPurchaseSucceed.
/// </summary>
public class ProductList
{
    public enum ProductType
    { 
        remove_ads,
        small_diamonds,
        medium_diamonds,
        large_diamonds,
        story,
        wood,
        food,
        electro,
        revive,
        adWood,
        adFood,
        adElectro
    }
}
