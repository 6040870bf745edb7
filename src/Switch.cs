using UnityEngine;

/// <summary>
/// Interactable SWITCH, AIR_SWITCH or CHIME_SWITCH. Every Flip toggles the switch and everything it
/// drives: a ghost floor flips, a door opens or locks, a REACTIVE_MOVER starts, and any other
/// object is shown or hidden. A chime switch flips once when it takes the ball and again when it
/// gives it back (Interactable.RETURN_BALL).
/// </summary>
public class Switch : MonoBehaviour
{
    public GameObject[] TARGETS;
    public bool ON;

    public void Flip()
    {
        ON = !ON;
        GetComponent<Animator>().SetBool("ON", ON);
        foreach (GameObject T in TARGETS)
        {
            Floor F = T.GetComponent<Floor>();
            Door D = T.GetComponent<Door>();
            REACTIVE_MOVER R = T.GetComponent<REACTIVE_MOVER>();
            if (F != null && F.Type == Floor.FloorType.GHOSTFLOOR) { F.GhostFloorFlip(); }
            else if (D != null) { if (ON) { D.UNLOCK(); } else { D.LOCKDOWN(); } }
            else if (R != null) { R.ACTIVATE(); }
            else { T.SetActive(!T.activeSelf); }
        }
    }
}
