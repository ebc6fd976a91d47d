/// <summary>
/// A pop-up whose action button reports hover and selection.
/// </summary>
public interface ISelectableActionButton
{
    void ElementEnterButton(bool enter);
}
