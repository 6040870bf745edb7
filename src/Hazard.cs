using UnityEngine;

/// <summary>
/// Anything tagged HAZARD that the player's trigger box (or Interactable types SKULL_BARRIER and
/// ROCK_HAND) touches. DAMAGE costs one hit, DEATH kills outright.
/// </summary>
public class Hazard : MonoBehaviour
{
    public enum HType { DAMAGE, DEATH }
    public HType Type;

    public void HurtPlayer(PlayerCharacter PC)
    {
        switch (Type)
        {
            case HType.DEATH: PC.Death(); break;
            default: PC.TakeDMG(1, transform.position); break;
        }
    }

    /// <summary>
    /// Used while the player rides a cannon: only a deadly hazard has any effect there.
    /// </summary>
    public void DEATH_ONLY(PlayerCharacter PC)
    {
        if (Type == HType.DEATH) { PC.Death(); }
    }
}
