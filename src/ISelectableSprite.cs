/// <summary>
/// A building's world-space pop-up, driven by the pointer on the building's sprite trigger.
/// </summary>
public interface ISelectableSprite
{
    void ElementEnterSprite(bool enter);
    void ElementClickSprite();
}
