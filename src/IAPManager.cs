/*
 * Runs in-app purchases through the UM_InAppPurchaseManager client and keeps what was bought in
 * PlayerPrefs. Start subscribes to the client's connect, purchase and restore callbacks and then
 * connects. A successful purchase is routed by product id in HandleProductBuy, which updates the
 * stored flags or diamond count and raises ApplicationEvents.OnPurchaseSucceed. UI code calls the
 * Purchase methods, which connect instead of buying when the client is offline, and reads prices
 * and ownership through the getters.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class IAPManager : MonoBehaviour
{
    /// <summary>
    /// These values are the store product ids sent to the client and matched by the switch in
    /// HandleProductBuy, so each must equal the id configured in the store.
    /// </summary>
    public const string remove_ads = "remove_ads";
    public const string small_diamonds = "small_coins";
    public const string medium_diamonds = "medium_coins";
    public const string large_diamonds = "large_coins";
    private const string story = "story";

    /// <summary>
    /// Diamonds granted per pack, also shown on shop labels.
    /// </summary>
    public static readonly int
        SMALL_DIAMONDS_COUNT = 10,
        MEDIUM_DIAMONDS_COUNT = 25,
        LARGE_DIAMONDS_COUNT = 50,
        DIAMOND_RESOURCES_COUNT = 5,
        ADS_RESOURCES_COUNT = 1;

    /// <summary>
    /// PlayerPrefs keys; renaming one makes earlier saved progress unreadable.
    /// </summary>
    private readonly string
        ADS_REM_PREF = "IAPads",
        DIAMONDS_PREF = "IAPdiamonds",
        STORY_PREF = "IAPstory",

        PRICE_FORMAT = "{0} <size=-10>{1}</size>";

    public int diamondsNumber
    {
        get
        {
            // GetInt returns 0 for an absent key, so a fresh install reads 0 diamonds.
            return PlayerPrefs.GetInt(DIAMONDS_PREF);
        }
        set
        {
            PlayerPrefs.SetInt(DIAMONDS_PREF, value);
        }
    }

    public bool didBoughtRemoveAds
    {
        get
        {
            // An absent key reads 0, which counts as not bought.
            return 1 == PlayerPrefs.GetInt(ADS_REM_PREF);
        }
        set
        {
            if (value)
            {
                PlayerPrefs.SetInt(ADS_REM_PREF, 1);
            }
            else
            {
                PlayerPrefs.SetInt(ADS_REM_PREF, 0);
            }
        }
    }

    public bool didBoughtStory
    {
        get
        {
            return 1 == PlayerPrefs.GetInt(STORY_PREF);
        }
        set
        {
            if (value)
            {
                PlayerPrefs.SetInt(STORY_PREF, 1);
            }
            else
            {
                PlayerPrefs.SetInt(STORY_PREF, 0);
            }
        }
    }


    /// <summary>
    /// Found by scene search on first use and cached; stays null when no IAPManager exists, and the
    /// search repeats on the next access.
    /// </summary>
    public static IAPManager Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType<IAPManager>();
            }
            return s_Instance;
        }
    }

    private static IAPManager s_Instance;


    void Start()
    {
        // Keeps the manager and its subscriptions alive across scene loads.
        DontDestroyOnLoad(gameObject);
        UM_InAppPurchaseManager.Client.OnServiceConnected += OnConnectFinished;
        UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
        UM_InAppPurchaseManager.Client.OnRestoreFinished += OnRestoreFinished;
        // Connecting after the handlers are attached ensures the connection result reaches
        // OnConnectFinished.
        UM_InAppPurchaseManager.Client.Connect();
    }

    void OnDestroy()
    {
        UM_InAppPurchaseManager.Client.OnServiceConnected -= OnConnectFinished;
        UM_InAppPurchaseManager.Client.OnPurchaseFinished -= OnPurchaseFlowFinishedAction;
        UM_InAppPurchaseManager.Client.OnRestoreFinished -= OnRestoreFinished;
    }
    

    void OnConnectFinished(UM_BillingConnectionResult result)
    {    
        Debug.Log("SYMMETRY: OnConnectFinished result " + result.message);
        if(result.isSuccess)
        {
            Debug.Log("SYMMETRY: Billing init succeed");
            return;
        }
        Debug.Log("SYMMETRY: Billing init Failed");
    }


    void OnPurchaseFlowFinishedAction (UM_PurchaseResult result) {
        Debug.Log("SYMMETRY: OnPurchaseFlowFinishedAction isSuccess " + result.isSuccess);
        if(result.isSuccess) {
            Debug.Log("SYMMETRY: Product " + result.product.id + " purchase Success");
            HandleProductBuy(result.product.id);
        } else {
            Debug.Log("SYMMETRY: Product " + result.product.id + " purchase Failed");
        }
    }

    /// <summary>
    /// Unknown ids return without raising OnPurchaseSucceed. With 0 diamonds, a medium pack sets
    /// diamondsNumber to 25 and then consumes the product.
    /// </summary>
    void HandleProductBuy(string productId)
    {
        switch(productId) {
            case remove_ads:
                // The flag is set before the banner is removed and listeners are told, so
                // listeners that check IsAdsRemoved see the new state.
                didBoughtRemoveAds = true;
                AdsManager.Instance.DestroyBanner();
                ApplicationEvents.OnPurchaseSucceed(ProductList.ProductType.remove_ads);
                break;

            case small_diamonds:
                // The += reads PlayerPrefs, adds the count and writes it back.
                diamondsNumber += SMALL_DIAMONDS_COUNT;
                // Consuming the product lets the same pack be bought again.
                UM_InAppPurchaseManager.Client.Consume(small_diamonds);
                ApplicationEvents.OnPurchaseSucceed(ProductList.ProductType.small_diamonds);
                break;

            case medium_diamonds:
                diamondsNumber += MEDIUM_DIAMONDS_COUNT;
                UM_InAppPurchaseManager.Client.Consume(medium_diamonds);
                ApplicationEvents.OnPurchaseSucceed(ProductList.ProductType.medium_diamonds);
                break;

            case large_diamonds:
                diamondsNumber += LARGE_DIAMONDS_COUNT;
                UM_InAppPurchaseManager.Client.Consume(large_diamonds);
                ApplicationEvents.OnPurchaseSucceed(ProductList.ProductType.large_diamonds);
                break;

            case story: 
                didBoughtStory = true;
                ApplicationEvents.OnPurchaseSucceed(ProductList.ProductType.story);
                break;

            default:
                return;
        }
    }


    void OnRestoreFinished(UM_BaseResult result)
    {
        if(result.IsSucceeded)
        {
            Debug.Log("SYMMETRY: Restore Finished Successfully");
            return;
        }
        Debug.Log("SYMMETRY: Restore Finished with error");
    }

    /// <summary>
    /// A stored true answers at once. Otherwise the client is asked, and its answer is written to
    /// PlayerPrefs so a later call can skip the client.
    /// </summary>
    public bool IsAdsRemoved()
    {
        if(didBoughtRemoveAds)
        {
            return didBoughtRemoveAds;
        }
        else
        {
            if(UM_InAppPurchaseManager.Client.IsProductPurchased(remove_ads))
            {
                didBoughtRemoveAds = true;
            }
            else
            {
                didBoughtRemoveAds = false;
            }
            return didBoughtRemoveAds;
        }
    }

    /// <summary>
    /// Same scheme as IsAdsRemoved, applied to the story product and its own key.
    /// </summary>
    public bool IsStoryPurchased()
    {
        if(didBoughtStory)
        {
            return didBoughtStory;
        }
        else
        {
            if(UM_InAppPurchaseManager.Client.IsProductPurchased(story))
            {
                didBoughtStory = true;
            }
            else
            {
                didBoughtStory = false;
            }
            return didBoughtStory;
        }
    }

    public void RestorePurchase()
    { 
        UM_InAppPurchaseManager.Client.RestorePurchases();
    }
    
    /// <summary>
    /// When offline this only starts a connection and no purchase flow opens, so the player must
    /// tap again after connecting. An owned product is not bought twice.
    /// </summary>
    public void PurchaseRemoveAds()
    {
        if(UM_InAppPurchaseManager.Client.IsConnected)
        {
            if(!UM_InAppPurchaseManager.Client.IsProductPurchased(remove_ads))
            {
                UM_InAppPurchaseManager.Client.Purchase(remove_ads);
            }
        }
        else
        {
            UM_InAppPurchaseManager.Client.Connect();
        }
    }
    
    /// <summary>
    /// Consumable packs skip the ownership check, so they can be bought repeatedly.
    /// </summary>
    public void PurchaseSmallDiamonds()
    {
        if(UM_InAppPurchaseManager.Client.IsConnected)
        {
            UM_InAppPurchaseManager.Client.Purchase(small_diamonds);
        }
        else
        {
            UM_InAppPurchaseManager.Client.Connect();
        }
    }

    public void PurchaseMediumDiamonds()
    {
        if(UM_InAppPurchaseManager.Client.IsConnected)
        {
            UM_InAppPurchaseManager.Client.Purchase(medium_diamonds);
        }
        else
        {
            UM_InAppPurchaseManager.Client.Connect();
        }
    }

    public void PurchaseLargeDiamonds()
    {
        if(UM_InAppPurchaseManager.Client.IsConnected)
        {
            UM_InAppPurchaseManager.Client.Purchase(large_diamonds);
        }
        else
        {
            UM_InAppPurchaseManager.Client.Connect();
        }
    }

    public void PurchaseStory()
    {
        if(UM_InAppPurchaseManager.Client.IsConnected)
        {
            if(!UM_InAppPurchaseManager.Client.IsProductPurchased(story))
            {
                UM_InAppPurchaseManager.Client.Purchase(story);
            }
        }
        else
        {
            UM_InAppPurchaseManager.Client.Connect();
        }
    }

    /// <summary>
    /// With a price value of 0.99 and code USD the result is "0.99
    /// &lt;size=-10&gt;USD&lt;/size&gt;".
    /// </summary>
    public string GetSmallDiamondsPrice()
    {
        return string.Format(PRICE_FORMAT, UM_InAppPurchaseManager.GetProductById(small_diamonds).ActualPriceValue, UM_InAppPurchaseManager.GetProductById(small_diamonds).CurrencyCode);
    }

    public string GetMediumDiamondsPrice()
    {
        return string.Format(PRICE_FORMAT, UM_InAppPurchaseManager.GetProductById(medium_diamonds).ActualPriceValue, UM_InAppPurchaseManager.GetProductById(medium_diamonds).CurrencyCode);
    }

    public string GetLargeDiamondsPrice()
    {
        return string.Format(PRICE_FORMAT, UM_InAppPurchaseManager.GetProductById(large_diamonds).ActualPriceValue, UM_InAppPurchaseManager.GetProductById(large_diamonds).CurrencyCode);
    }
    
    public string GetRemoveAdsPrice()
    {
        return string.Format(PRICE_FORMAT, UM_InAppPurchaseManager.GetProductById(remove_ads).ActualPriceValue, UM_InAppPurchaseManager.GetProductById(remove_ads).CurrencyCode);
    }

    public string GetStoryPrice()
    {
        return string.Format(PRICE_FORMAT, UM_InAppPurchaseManager.GetProductById(story).ActualPriceValue, UM_InAppPurchaseManager.GetProductById(story).CurrencyCode);
    }
}
