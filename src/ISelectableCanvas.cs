/// <summary>
/// A pop-up canvas that reports hover and selection, and can take controller focus.
/// </summary>
public interface ISelectableCanvas
{
    void ElementEnterCanvas(bool enter);

    /// <summary>
    /// Returns true when something on the canvas got the focus.
    /// </summary>
    bool SetFocus();
}
