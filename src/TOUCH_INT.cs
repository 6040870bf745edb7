using UnityEngine;

/// <summary>
/// Interactable TOUCH_INT: reacts when the player or the ball touches it (the Interactable turns
/// its collider off for the cooldown) by playing its TOUCH animation.
/// </summary>
public class TOUCH_INT : MonoBehaviour
{
    public void TOUCH()
    {
        GetComponent<Animator>().SetTrigger("TOUCH");
    }
}
