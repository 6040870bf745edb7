/*
 * Swings the object back and forth along one axis between two end points DIST units either side of
 * where it starts. It moves in steps of SPEED units, with the steps spaced FRAME_DEL fixed steps
 * apart. At each end it shakes the main camera and waits HIT_DEL*60 fixed steps before heading for
 * the other end. DEST holds the whole state, and HELD_FRAMES is one counter shared by the travel
 * and hold phases.
 */
using UnityEngine;

public class MOVING_LAYER : MonoBehaviour
{
    public enum DIRECTION
    {
        HORIZONTAL,
        VERTICAL
    }
    public enum DESTINATION
    {
        A,
        B,
        A_HOLD,
        B_HOLD
    }

    public int DIST;
    public int FRAME_DEL;
    public int SPEED;
    public float HIT_DEL;
    /// <summary>
    /// Starts at 0, so the first fixed step drops it to -1 and moves at once.
    /// </summary>
    int HELD_FRAMES;
    public DIRECTION MOVEMENT;
    public DESTINATION DEST;
    Vector3 POSA, POSB;

    /// <summary>
    /// The end points are fixed from the position at wake, so the first leg covers DIST and every
    /// later swing covers 2*DIST.
    /// </summary>
    void Awake()
    {
        switch (MOVEMENT)
        {
            case DIRECTION.HORIZONTAL:
                POSA = transform.position + Vector3.right * DIST;
                POSB = transform.position - Vector3.right * DIST;
                break;

            case DIRECTION.VERTICAL:
                POSA = transform.position + Vector3.up * DIST;
                POSB = transform.position - Vector3.up * DIST;
                break;
        }
    }

    void FixedUpdate()
    {
        switch (DEST)
        {
            case DESTINATION.A:
                HELD_FRAMES--;
                if (HELD_FRAMES <= 0)
                {
                    // The reset comes before the move. With FRAME_DEL 3 the counter runs 2, 1, 0,
                    // giving one SPEED step every third fixed step; with 0 or 1 the object moves
                    // every step.
                    HELD_FRAMES = FRAME_DEL;
                    transform.position = Vector3.MoveTowards(transform.position, POSA, SPEED);
                    if (transform.position == POSA)
                    {
                        GameMaster.GM.MainCamera.CameraShake(1.0f, 2f);
                        // Converts HIT_DEL into a count of fixed steps; for example, 0.5 gives 30
                        // held steps before the return trip.
                        HELD_FRAMES = Mathf.RoundToInt(HIT_DEL * 60);
                        DEST = DESTINATION.A_HOLD;
                    }
                }
                break;

            case DESTINATION.B:
                HELD_FRAMES--;
                if (HELD_FRAMES <= 0)
                {
                    HELD_FRAMES = FRAME_DEL;
                    transform.position = Vector3.MoveTowards(transform.position, POSB, SPEED);
                    if (transform.position == POSB)
                    {
                        GameMaster.GM.MainCamera.CameraShake(1.0f, 2f);
                        HELD_FRAMES = Mathf.RoundToInt(HIT_DEL * 60);
                        DEST = DESTINATION.B_HOLD;
                    }
                }
                break;

            case DESTINATION.A_HOLD:
                HELD_FRAMES--;
                if (HELD_FRAMES <= 0)
                {
                    HELD_FRAMES = FRAME_DEL;
                    DEST = DESTINATION.B;
                }
                break;

            case DESTINATION.B_HOLD:
                HELD_FRAMES--;
                if (HELD_FRAMES <= 0)
                {
                    HELD_FRAMES = FRAME_DEL;
                    DEST = DESTINATION.A;
                }
                break;
        }
    }
}
