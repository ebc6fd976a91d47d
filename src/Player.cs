using UnityEngine;

/// <summary>
/// A crew member.
/// </summary>
public class Player : MonoBehaviour
{
    public bool isDead;

    /// <summary>
    /// Brings a dead crew member back.
    /// </summary>
    public void Revive()
    {
        isDead = false;
    }
}
