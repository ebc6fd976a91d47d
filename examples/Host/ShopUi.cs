// The shop and the purchase popup, which the menu and the game scene both hold.
using UnityEngine;
using static Host.Kit;

namespace Host
{
    public static class ShopUi
    {
        /// <summary>
        /// Builds the shop view under the canvas. The root gets the ShopView component, with the
        /// main shop panel and the diamonds panel as children. Each button is wired to a method of
        /// that view, and the panels, the restore button and the count texts are then handed to it
        /// through chained Set calls.
        /// </summary>
        public static ShopView Build(GameObject canvas)
        {
            var go = Ui("ShopView", canvas);
            var shop = go.AddComponent<ShopView>();
            var shopPanel = Ui("ShopPanel", go);
            var diamondsPanel = Ui("BuyDiamondsPanel", go);
            // Each purchase button gets a PriceButton keyed by its product type. The diamonds
            // entry button below gets none, since it only opens the diamonds panel.
            Priced(Button("BuyRemoveAds", shopPanel, shop.BuyRemoveAds), "remove_ads");
            Priced(Button("BuyStory", shopPanel, shop.BuyStory), "story");
            Button("ShopBuyDiamonds", shopPanel, shop.ShowBuyDiamondsPanel);
            Priced(Button("BuySmallDiamonds", diamondsPanel, shop.BuySmallDiamonds), "coins1");
            Priced(Button("BuyMediumDiamonds", diamondsPanel, shop.BuyMediumDiamonds), "coins2");
            Priced(Button("BuyLargeDiamonds", diamondsPanel, shop.BuyLargeDiamonds), "coins3");
            shop.Set("shopPanel", shopPanel)
                .Set("buyDiamondsPanel", diamondsPanel)
                .Set("restorePurchaseButton", Button("RestorePurchase", go, shop.OnRestoreButtonTapped).gameObject)
                .Set("playerDiamondsNumber", Tmp("PlayerDiamonds", go))
                .Set("smallDiamondsMesh", Tmp("SmallDiamondsCount", diamondsPanel))
                .Set("mediumDiamondsMesh", Tmp("MediumDiamondsCount", diamondsPanel))
                .Set("largeDiamondsMesh", Tmp("LargeDiamondsCount", diamondsPanel));
            Button("ShopBack", go, shop.OnBackButtonTapped);
            return shop;
        }

        /// <summary>
        /// Builds the purchase popup under the canvas. It hands over every listed sprite, then the
        /// purchased item image and the subtitle text, and wires a close button to the popup.
        /// </summary>
        public static PurchaseSucceedPopup BuildPurchasePopup(GameObject canvas)
        {
            var go = Ui("PurchaseSucceedPopup", canvas);
            var popup = go.AddComponent<PurchaseSucceedPopup>();
            // Each string is both the key given to Set and the name passed to Sprite, so it must
            // fit on both sides.
            foreach (string sprite in new[] { "removeAdsSprite", "smallCoinsSprite", "mediumCoinsSprite", "largeCoinsSprite", "storySprite", "woodSprite", "foodSprite", "electroSprite", "reviveSprite" })
            {
                popup.Set(sprite, Sprite(sprite));
            }
            popup.Set("purchasedItemImage", Image("PurchasedItem", go))
                .Set("popupSubtitle", Tmp("PurchaseSubtitle", go));
            Button("PurchaseSucceedClose", go, popup.ClosePurchaseSucceedPopup);
            return popup;
        }

        /// <summary>
        /// Adds a PriceButton with the product type and a price text made as the button's child and
        /// named after it, so "BuyStory" gets "BuyStoryPrice".
        /// </summary>
        static void Priced(UnityEngine.UI.Button button, string type)
        {
            button.gameObject.AddComponent<PriceButton>()
                .Set("buttonType", type)
                .Set("priceMesh", Tmp(button.name + "Price", button.gameObject));
        }
    }
}
