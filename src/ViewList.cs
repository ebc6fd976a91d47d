/// <summary>
/// Named menu and game views; None, value zero, is the enum default.
/// </summary>
public class ViewList
{
	public enum ViewType
	{
		None,
		MenuRightPanelView,
		MenuNewGameView,
		ExitGameView,
		HelpView,
		ResetProgressView,
		ShopView,
		StoryLockedView,
		PlayForFreeView
	}
}
