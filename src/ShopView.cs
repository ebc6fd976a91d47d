/*
 * Drives the shop screen: it shows or hides itself on view-change events, switches between the
 * main shop panel and the diamond-pack panel, and forwards button taps to IAPManager with a click
 * sound. Subscriptions are made in Awake and kept until OnDestroy, so the view still receives
 * events while its object is inactive and can turn itself back on. Opening the shop during
 * normal-speed play in the game scene pauses the game first. Each successful purchase refreshes
 * the shown diamond count.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;


public class ShopView : MonoBehaviour
{
    [SerializeField]
    private GameObject shopPanel, buyDiamondsPanel, restorePurchaseButton;
    [SerializeField]
    private TextMeshProUGUI playerDiamondsNumber;
    [SerializeField]
    private TextMeshProUGUI smallDiamondsMesh, mediumDiamondsMesh, largeDiamondsMesh;
    /// <summary>
    /// Index 0 is the pack's diamond count, so the small pack reads "x 10".
    /// </summary>
    private readonly string DIAMOND_PRICE_FORMAT = "x {0}";
    /// <summary>
    /// Cached on first use by Rect to avoid repeated GetComponent calls.
    /// </summary>
    private RectTransform m_Rect;

    private RectTransform Rect
    {
        get
        {
            if(m_Rect == null)
            {
                m_Rect = GetComponent<RectTransform>();
            }
            return m_Rect;
        }
    }

    void Start()
    {
        // Start runs after Awake, so the restore button begins hidden.
        restorePurchaseButton.SetActive(false);
    }

    private void Awake()
    {
        // Snaps the panel to its anchor so it shows centered however it was placed in the editor.
        Rect.anchoredPosition = Vector2.zero;
        // Subscribing here rather than in OnEnable keeps the handlers attached while the object is
        // disabled.
        ApplicationEvents.OnChangeView += ChangeVisibility;
        ApplicationEvents.OnPurchaseSucceed += OnPurchaseSucceed;
    }

    private void OnDestroy()
    {
        ApplicationEvents.OnChangeView -= ChangeVisibility;
        ApplicationEvents.OnPurchaseSucceed -= OnPurchaseSucceed;
    }

    public void OnBackButtonTapped()
    {
        AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);
        if(buyDiamondsPanel.activeSelf)
        {
            buyDiamondsPanel.SetActive(false);
            playerDiamondsNumber.gameObject.SetActive(false);
            shopPanel.SetActive(true);
        }
        else
        {
            // ViewType.None makes every view listening on OnChangeView hide, this one included.
            ApplicationEvents.OnChangeView(ViewList.ViewType.None);
        }
    }

    public void OnRestoreButtonTapped()
    {
        AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);
        IAPManager.Instance.RestorePurchase();
    }

    public void ShowBuyDiamondsPanel()
    {
        shopPanel.SetActive(false);
        restorePurchaseButton.SetActive(false);
        playerDiamondsNumber.gameObject.SetActive(true);
        buyDiamondsPanel.SetActive(true);
        AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);
        // The count is read from PlayerPrefs each time the panel opens, so it reflects purchases
        // made elsewhere.
        playerDiamondsNumber.text = IAPManager.Instance.diamondsNumber.ToString();
        smallDiamondsMesh.text = string.Format(DIAMOND_PRICE_FORMAT, IAPManager.SMALL_DIAMONDS_COUNT);
        mediumDiamondsMesh.text = string.Format(DIAMOND_PRICE_FORMAT, IAPManager.MEDIUM_DIAMONDS_COUNT);
        largeDiamondsMesh.text = string.Format(DIAMOND_PRICE_FORMAT, IAPManager.LARGE_DIAMONDS_COUNT);
        Debug.Log("Show Buy Diamonds Panel clicked");
    }

    public void BuySmallDiamonds()
    {
        AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);
        IAPManager.Instance.PurchaseSmallDiamonds();
        Debug.Log("Buy first revives pack clicked");
    }

    public void BuyMediumDiamonds()
    {
        AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);
        IAPManager.Instance.PurchaseMediumDiamonds();
        Debug.Log("Buy second revives pack clicked");
    }

    public void BuyLargeDiamonds()
    {
        AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);
        IAPManager.Instance.PurchaseLargeDiamonds();
        Debug.Log("Buy third revives pack clicked");
    }

    public void BuyRemoveAds()
    {
        AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);
        IAPManager.Instance.PurchaseRemoveAds();
        Debug.Log("Buy Remove ads clicked");
    }

    public void BuyStory()
    {
        AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);
        IAPManager.Instance.PurchaseStory();
        Debug.Log("Buy story clicked");
    }

    private void ChangeVisibility(ViewList.ViewType view)
    {
        if(view == ViewList.ViewType.ShopView)
        {
            // The pause applies only in the scene named "GameScene" and only when the game speed
            // is at least normal, so an already paused or slowed game is left as it is.
            if(SceneManager.GetActiveScene().name == "GameScene" && GameManager.GameSpeed >= TimeSettings.NormalGameSpeed)
            {
                GameUiView.Instance.PauseGame();
            }
            gameObject.SetActive(true);
            // Reopening always starts on the main shop panel, whatever panel was open before.
            buyDiamondsPanel.SetActive(false);
            shopPanel.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    private void OnPurchaseSucceed(ProductList.ProductType product)
    {
        // Runs for every product type, including ones that do not change diamonds.
        playerDiamondsNumber.text = IAPManager.Instance.diamondsNumber.ToString();
    }
}
