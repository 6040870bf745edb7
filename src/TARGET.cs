using UnityEngine;

/// <summary>
/// Interactable TARGET: broken by the ball, by fire, or by the player landing on it from above
/// (the Interactable turns the collider off first). BROKEN stays set for the level's medal check.
/// </summary>
public class TARGET : MonoBehaviour
{
    public bool BROKEN;

    public void BREAK()
    {
        BROKEN = true;
        GetComponent<Animator>().SetTrigger("BREAK");
    }
}
