using UnityEngine;

/// <summary>
/// Something on the game board that a tap selects. Only one entity is selected at a time.
/// </summary>
public abstract class GameplayEntity : MonoBehaviour
{
    private static GameplayEntity s_Selected;

    /// <summary>
    /// Deselects whatever a tap or Select() selected, so its pop-up closes.
    /// </summary>
    public static void ForceDeselectEntity()
    {
        if (s_Selected != null)
        {
            GameplayEntity entity = s_Selected;
            s_Selected = null;
            entity.Deselect();
        }
    }

    /// <summary>
    /// Makes this the selected entity; a different one selected before is deselected first.
    /// </summary>
    protected void MarkSelected()
    {
        if (s_Selected != this)
        {
            ForceDeselectEntity();
        }
        s_Selected = this;
    }

    protected void ClearSelected()
    {
        if (s_Selected == this)
        {
            s_Selected = null;
        }
    }

    protected abstract void Deselect();
}
