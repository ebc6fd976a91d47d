/// <summary>
/// A menu or option button that can be entered and clicked by pointer or controller.
/// </summary>
public interface ISelectableUI
{
    void ElementEnterUI(bool enter);
    void ElementClickUI();
}
