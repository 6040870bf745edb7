using UnityEngine;

/// <summary>
/// Interactable ELEVATOR: the grounded player presses up on it and BEGIN carries the player between
/// where it starts and DESTINATION, one end per ride, SPEED units per tick.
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
        // The player rides as a child and is locked until the car stops.
        GameMaster.GM.PC.CutsceneLock(true);
        GameMaster.GM.PC.transform.parent = transform;
    }

    void FixedUpdate()
    {
        if (STATUS != STATE.MOVING) { return; }
        transform.position = Vector3.MoveTowards(transform.position, GOAL, SPEED * GameMaster.GM.TimeMulti);
        if (transform.position == GOAL)
        {
            STATUS = STATE.IDLE;
            GameMaster.GM.PC.transform.parent = null;
            GameMaster.GM.PC.CutsceneLock(false);
            GetComponent<Collider2D>().enabled = true;
        }
    }
}
