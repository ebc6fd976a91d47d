/*
 * Shows the localized price on one shop button and hides the button once a one-time product is
 * owned. It refreshes when the object is enabled and after each successful purchase event, reading
 * prices and ownership from IAPManager.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PriceButton : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI priceMesh;
    [SerializeField]
    private PriceButtonType buttonType;
    /// <summary>
    /// Selects which IAPManager price getter the button uses; set per button in the inspector.
    /// </summary>
    private enum PriceButtonType
    {
        coins1,
        coins2,
        coins3,
        remove_ads,
        story
    };

    void Start()
    {
        // OnEnable runs before Start, so the first refresh comes from OnEnable and this
        // subscription serves later purchases.
        ApplicationEvents.OnPurchaseSucceed += RefreshButton;
    }

    void OnDestroy()
    {
        ApplicationEvents.OnPurchaseSucceed -= RefreshButton;
    }

    /// <summary>
    /// The product argument is ignored, so any purchase refreshes every active button. Inactive
    /// buttons, and buttons in scenes with no IAPManager, are skipped.
    /// </summary>
    private void RefreshButton(ProductList.ProductType product)
    {
        if(gameObject.activeSelf)
        {
            if(IAPManager.Instance != null)
            {
                switch(buttonType)
                {
                    case PriceButtonType.coins1:
                        priceMesh.text = IAPManager.Instance.GetSmallDiamondsPrice();
                        break;
                    case PriceButtonType.coins2:
                        priceMesh.text = IAPManager.Instance.GetMediumDiamondsPrice();
                        break;
                    case PriceButtonType.coins3:
                        priceMesh.text = IAPManager.Instance.GetLargeDiamondsPrice();
                        break;
                    case PriceButtonType.remove_ads:
                        if(IAPManager.Instance.IsAdsRemoved())
                        {
                            // Hiding the object also stops later refreshes, because the activeSelf
                            // check fails.
                            gameObject.SetActive(false);
                        }
                        else
                        {
                            priceMesh.text = IAPManager.Instance.GetRemoveAdsPrice();
                        }
                        break;
                    case PriceButtonType.story:
                        if(IAPManager.Instance.IsStoryPurchased())
                        {
                            gameObject.SetActive(false);
                        }
                        else
                        {
                            priceMesh.text = IAPManager.Instance.GetStoryPrice();
                        }
                        break;
                }
            }
        }
    }

    void OnEnable()
    {
        // RefreshButton ignores its argument, so any ProductType value works here.
        RefreshButton(ProductList.ProductType.adElectro);
    }
}
