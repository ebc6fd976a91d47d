/*
 * Offers to revive a player for 5 diamonds. It pauses the game on show if the game is running at
 * normal speed or faster. Buying with too few diamonds opens the shop view.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class RevivePopup : MonoBehaviour {
    private const int REVIVE_COST = 5;

    [SerializeField]
    private TextMeshProUGUI playerDiamondsNumber;

    private Player currentPlayer;

    private void Start() {
        ApplicationEvents.OnRevivePopupShow += ShowPopup;
        gameObject.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        gameObject.SetActive(false);
    }

    private void OnDestroy() {
        ApplicationEvents.OnRevivePopupShow -= ShowPopup;
    }

    public void ShowPopup(Player player) {
        if(GameManager.GameSpeed >= TimeSettings.NormalGameSpeed) {
            GameUiView.Instance.PauseGame();
        }
        gameObject.SetActive(true);
        // The player is stored for OnBuyReviveButtonTapped, which must only be reached after
        // ShowPopup.
        currentPlayer = player;
        playerDiamondsNumber.text = IAPManager.Instance.diamondsNumber.ToString();
    }

    public void OnCloseButtonTapped() {
        ClosePopup();
    }

    public void OnBuyReviveButtonTapped() {
        // The popup closes, including its pause check, before the diamond check runs. Example: 7
        // diamonds revives the player, leaves 2 and fires the revive success popup.
        ClosePopup();
        if(IAPManager.Instance.diamondsNumber >= REVIVE_COST) {
            currentPlayer.Revive();
            IAPManager.Instance.diamondsNumber -= REVIVE_COST;
            ApplicationEvents.OnPurchaseSucceed.Invoke(ProductList.ProductType.revive);
        }
        else {
            ApplicationEvents.OnChangeView.Invoke(ViewList.ViewType.ShopView);
        }
    }

    public void ClosePopup() {
        gameObject.SetActive(false);
        // PauseGame is called again only when the speed is 0 at close time.
        if (GameManager.GameSpeed == 0) {
            GameUiView.Instance.PauseGame();
        }
    }
}
