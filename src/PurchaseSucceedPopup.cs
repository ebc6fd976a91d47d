/*
 * Shows a confirmation popup when OnPurchaseSucceed fires. It picks an icon and a localized
 * subtitle for the product type and moves the popup to the end of its sibling list so it draws on
 * top. Closing moves it back to the front of the list and deactivates it.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PurchaseSucceedPopup : MonoBehaviour {

    [SerializeField]
    private Sprite removeAdsSprite;
    [SerializeField]
    private Sprite smallCoinsSprite;
    [SerializeField]
    private Sprite mediumCoinsSprite;
    [SerializeField]
    private Sprite largeCoinsSprite;
    [SerializeField]
    private Sprite storySprite;
    [SerializeField]
    private Sprite woodSprite;
    [SerializeField]
    private Sprite foodSprite;
    [SerializeField]
    private Sprite electroSprite;
    [SerializeField]
    private Sprite reviveSprite;
    [SerializeField]
    private Image purchasedItemImage;
    [SerializeField]
    private TextMeshProUGUI popupSubtitle;

    private RectTransform m_Rect;
    private RectTransform Rect {
        get {
            if (m_Rect == null) {
                m_Rect = GetComponent<RectTransform>();
            }
            return m_Rect;
        }
    }

    /// <summary>
    /// Count then text, e.g. a count of N with the diamonds text gives "N " followed by that text.
    /// </summary>
    private readonly string BOUGHT_FORMAT = "{0} {1}";

    private void Start() {
        gameObject.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        // The handler is subscribed before the object is deactivated, so it stays registered while
        // hidden; ShowPopup itself reactivates the object.
        ApplicationEvents.OnPurchaseSucceed += ShowPopup;
        gameObject.SetActive(false);
    }

    private void OnDestroy() {
        ApplicationEvents.OnPurchaseSucceed -= ShowPopup;
    }

    /// <summary>
    /// Store-bought resources use DIAMOND_RESOURCES_COUNT, while the ad-reward variants reuse the
    /// same sprites with ADS_RESOURCES_COUNT.
    /// </summary>
    private void ShowPopup(ProductList.ProductType product) {
        switch(product) {
            case ProductList.ProductType.remove_ads:
                purchasedItemImage.sprite = removeAdsSprite;
                popupSubtitle.text = I2.Loc.ScriptLocalization.Menu.adsBought;
                break;
            case ProductList.ProductType.small_diamonds:
                purchasedItemImage.sprite = smallCoinsSprite;
                popupSubtitle.text = string.Format(BOUGHT_FORMAT, IAPManager.SMALL_DIAMONDS_COUNT, I2.Loc.ScriptLocalization.Menu.diamondsBought);
                break;
            case ProductList.ProductType.medium_diamonds:
                purchasedItemImage.sprite = mediumCoinsSprite;
                popupSubtitle.text = string.Format(BOUGHT_FORMAT, IAPManager.MEDIUM_DIAMONDS_COUNT, I2.Loc.ScriptLocalization.Menu.diamondsBought);
                break;
            case ProductList.ProductType.large_diamonds:
                purchasedItemImage.sprite = largeCoinsSprite;
                popupSubtitle.text = string.Format(BOUGHT_FORMAT, IAPManager.LARGE_DIAMONDS_COUNT, I2.Loc.ScriptLocalization.Menu.diamondsBought);
                break;
            case ProductList.ProductType.story:
                purchasedItemImage.sprite = storySprite;
                popupSubtitle.text = I2.Loc.ScriptLocalization.Menu.storyBought;
                break;
            case ProductList.ProductType.wood:
                purchasedItemImage.sprite = woodSprite;
                popupSubtitle.text = string.Format(BOUGHT_FORMAT, IAPManager.DIAMOND_RESOURCES_COUNT, I2.Loc.ScriptLocalization.Menu.resourcesWoodAdded);
                break;
            case ProductList.ProductType.food:
                purchasedItemImage.sprite = foodSprite;
                popupSubtitle.text = string.Format(BOUGHT_FORMAT, IAPManager.DIAMOND_RESOURCES_COUNT, I2.Loc.ScriptLocalization.Menu.resourcesFoodAdded);
                break;
            case ProductList.ProductType.electro:
                purchasedItemImage.sprite = electroSprite;
                popupSubtitle.text = string.Format(BOUGHT_FORMAT, IAPManager.DIAMOND_RESOURCES_COUNT, I2.Loc.ScriptLocalization.Menu.resourcesElectroAdded);
                break;
            case ProductList.ProductType.adWood:
                purchasedItemImage.sprite = woodSprite;
                popupSubtitle.text = string.Format(BOUGHT_FORMAT, IAPManager.ADS_RESOURCES_COUNT, I2.Loc.ScriptLocalization.Menu.resourcesWoodAdded);
                break;
            case ProductList.ProductType.adFood:
                purchasedItemImage.sprite = foodSprite;
                popupSubtitle.text = string.Format(BOUGHT_FORMAT, IAPManager.ADS_RESOURCES_COUNT, I2.Loc.ScriptLocalization.Menu.resourcesFoodAdded);
                break;
            case ProductList.ProductType.adElectro:
                purchasedItemImage.sprite = electroSprite;
                popupSubtitle.text = string.Format(BOUGHT_FORMAT, IAPManager.ADS_RESOURCES_COUNT, I2.Loc.ScriptLocalization.Menu.resourcesElectroAdded);
                break;
            case ProductList.ProductType.revive:
                purchasedItemImage.sprite = reviveSprite;
                popupSubtitle.text = I2.Loc.ScriptLocalization.Menu.reviveBought;
                break;
            // An unlisted product keeps the sprite and subtitle from the previous popup but is
            // still shown.
            default:
                break;
        }
        // Last sibling renders above the other children of the same parent; closing sets it first
        // again.
        Rect.SetAsLastSibling();
        gameObject.SetActive(true);
    }

    public void ClosePurchaseSucceedPopup() {
        Rect.SetAsFirstSibling();
        gameObject.SetActive(false);
        AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);
    }
}
