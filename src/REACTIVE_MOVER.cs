using UnityEngine;

/// <summary>
/// Drives a Floor of type REACTIVE. Landing or stepping on the floor while it is STOPPED calls
/// ACTIVATE: it travels to DESTINATION (STATUS ANIMATION), waits DELAY ticks (DELAY), travels back
/// (RETURNING) and is STOPPED again, ready for the next touch.
/// </summary>
public class REACTIVE_MOVER : MonoBehaviour
{
    public Transform DESTINATION;
    public int SPEED = 1;
    public int DELAY = 60;
    Floor FLOOR;
    Vector3 ORIGIN, GOAL;
    int COUNTER;

    void Awake()
    {
        FLOOR = GetComponent<Floor>();
        ORIGIN = transform.position;
        GOAL = DESTINATION.position;
    }

    public void ACTIVATE()
    {
        FLOOR.STATUS = Floor.STATE.ANIMATION;
    }

    void FixedUpdate()
    {
        switch (FLOOR.STATUS)
        {
            case Floor.STATE.ANIMATION:
                transform.position = MotherBrain.MB.PixelLock(Vector3.MoveTowards(transform.position, GOAL, SPEED * GameMaster.GM.TimeMulti));
                if (transform.position == GOAL) { COUNTER = DELAY; FLOOR.STATUS = Floor.STATE.DELAY; }
                break;
            case Floor.STATE.DELAY:
                COUNTER--;
                if (COUNTER <= 0) { FLOOR.STATUS = Floor.STATE.RETURNING; }
                break;
            case Floor.STATE.RETURNING:
                transform.position = MotherBrain.MB.PixelLock(Vector3.MoveTowards(transform.position, ORIGIN, SPEED * GameMaster.GM.TimeMulti));
                if (transform.position == ORIGIN) { FLOOR.STATUS = Floor.STATE.STOPPED; }
                break;
        }
    }
}
