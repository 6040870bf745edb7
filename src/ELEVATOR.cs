using UnityEngine;

/// <summary>
/// Interactable ELEVATOR: the grounded player presses up on it and BEGIN moves the car between where
/// it starts and DESTINATION, one end per ride, SPEED units per tick. The player rides on the car's
/// floor (a MOVINGFLOOR child, which the player's ground check parents her to) and is locked until
/// the car stops.
/// </summary>
public class ELEVATOR : MonoBehaviour
{
    public Transform DESTINATION;
    public int SPEED = 1;
    enum STATE { IDLE, MOVING }
    STATE STATUS;
    Vector3 BOTTOM, TOP, GOAL;

    void Awake()
    {
        BOTTOM = transform.position;
        TOP = DESTINATION.position;
    }

    public void BEGIN()
    {
        if (STATUS == STATE.MOVING) { return; }
        GOAL = transform.position == BOTTOM ? TOP : BOTTOM;
        STATUS = STATE.MOVING;
        GetComponent<Collider2D>().enabled = false;
        GameMaster.GM.PC.CutsceneLock(true);
    }

    void FixedUpdate()
    {
        if (STATUS != STATE.MOVING) { return; }
        transform.position = Vector3.MoveTowards(transform.position, GOAL, SPEED * GameMaster.GM.TimeMulti);
        if (transform.position == GOAL)
        {
            STATUS = STATE.IDLE;
            GameMaster.GM.PC.CutsceneLock(false);
            GetComponent<Collider2D>().enabled = true;
        }
    }
}
