/*
 * Global static callbacks that let game systems talk without references to each other: senders
 * invoke a field such as OnSave() and listeners attach with += and detach with -=. Each one starts
 * as an empty delegate, so invoking never needs a null check while nobody listens.
 */
using System;
using UnityEngine;

public static class ApplicationEvents
{
	/// <summary>
	/// These are plain public fields, not events, so any code can invoke them or assign with =,
	/// which drops every listener already attached; assigning null would make later invocations
	/// throw.
	/// </summary>
	public static Action OnLoadingStart = delegate {};
	public static Action OnLoadingEnd = delegate {};
	public static Action OnSave = delegate {};

	public static Action<string> OnLanguageChanged = delegate {};
	public static Action<ViewList.ViewType> OnChangeView = delegate {};

	/// <summary>
	/// Carries a string and two callback actions to whichever listener handles the confirmation;
	/// this class does not decide which callback runs.
	/// </summary>
	public static Action<string, Action, Action> OnConfirmationRequired = delegate {};

	public static Action OnZoomIn = delegate {};
	public static Action OnZoomOut = delegate {};

	//  tooltip
	public static Action OnResourcesUIupdate = delegate {};

	public static Action OnWorldSpaceCanvasUpdate = delegate {};

	public static Action<string, bool> OnToolTipShow = delegate {};

	//	Notification alarms call props
	public static Action<bool> OnFurnaceNotWorking = delegate {};
	public static Action<bool> OnNoPower = delegate {};
    public static Action<bool> OnPowerplantNotWorking = delegate { };
	public static Action<bool, bool> OnSunnyWeather = delegate {};
	public static Action OnBodyInFridge = delegate {};

	// game pause & speed
	public static Action<bool> OnGamePause = delegate {};
	public static Action<bool> OnFastForward = delegate {};

    // STORY
    public static Action<StoryEvent.Type> OnStoryEvent = delegate {};

	//  notification
    public static Action<NotificationManager.Type, bool> OnNotification = delegate {};

    // feel bad
    public static Action<Player, bool> OnFeelBad = delegate {};

    //  tutorial
    public static Action<bool,int> OnHintHover = delegate {};

    // input 
    public static Action OnMouseInputActivated = delegate {};
    public static Action OnGamepadInputActivated = delegate {};

    // shop
    public static Action<ProductList.ProductType> OnPurchaseSucceed = delegate {};

    public static Action<ResourceList.ResourceType> OnResourcesBuyPopupShow = delegate {};

    // ads
    public static Action OnVideoAdRewardPlayer = delegate {};
    public static Action<Player> OnRevivePopupShow = delegate {};
    public static Action<Player> OnKillPopupShow = delegate {};
} 
