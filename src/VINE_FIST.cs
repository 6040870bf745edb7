/*
 * Runs a fist through one punch in FixedUpdate. PUNCH starts a slow wind-up toward a point 48
 * units from the start; the fist then strikes out to 168 units, holds, slides back and calls
 * COMPLETE on its GARDENER owner. The collider is enabled only from the strike until the fist is
 * back at ORIGIN.
 */
using UnityEngine;

public class VINE_FIST : MonoBehaviour
{
    enum STATE
    {
        IDLE, TELEGRAPH, PUNCHING, HOLDING, RESET
    }
    STATE STATUS;
    int FRAMES;
    Animator ANIM;
    public MotherBrain.DIRECTION DIR;
    public GARDENER OWNER;
    /// <summary>
    /// ORIGIN is the position at Awake; every target is measured from it, and RESET returns the
    /// fist to it.
    /// </summary>
    Vector3 TARGET, ORIGIN;
    Collider2D COLL;


    void Awake()
    {
        ANIM = GetComponent<Animator>();
        ORIGIN = transform.position;

        COLL = GetComponent<Collider2D>();
        COLL.enabled = false;
    }

    void FixedUpdate()
    {
        // IDLE has no case, so an idle fist stays still until PUNCH is called.
        switch(STATUS)
        {
            case STATE.HOLDING:
                if(FRAMES <= 0)
                {
                    STATUS = STATE.RESET;
                }
                else
                {
                    FRAMES -= 1;
                }
                break;
            case STATE.TELEGRAPH:
                transform.position = Vector3.MoveTowards(transform.position, TARGET, GameMaster.GM.TimeMulti * 2);
                // FRAMES starts at 48 and drops by one each tick, so the strike begins on the 49th
                // fixed step; until then the fist creeps toward the wind-up point at TimeMulti * 2
                // per step.
                if(FRAMES <= 0)
                {
                    switch(DIR)
                    {
                        case MotherBrain.DIRECTION.UP:
                            // 28 * 6 puts the strike target 168 units from ORIGIN in the punch
                            // direction.
                            TARGET = ORIGIN + Vector3.up * 28 * 6;
                            break;
                        case MotherBrain.DIRECTION.DOWN:
                            TARGET = ORIGIN - Vector3.up * 28 * 6;
                            break;
                        case MotherBrain.DIRECTION.LEFT:
                            TARGET = ORIGIN - Vector3.right * 28 * 6;
                            break;
                        default: // right
                            TARGET = ORIGIN + Vector3.right * 28 * 6;
                            break;
                    }        
                    COLL.enabled = true;   
                    STATUS = STATE.PUNCHING;             
                }
                else
                {
                    FRAMES -= 1;
                }
                break;
            case STATE.PUNCHING:
                transform.position = Vector3.MoveTowards(transform.position, TARGET, GameMaster.GM.TimeMulti * 6);
                // MoveTowards lands exactly on the target once the distance left is under one
                // step, so this check is reached.
                if(transform.position == TARGET)
                {
                    CONTACT();
                }
                break;
            case STATE.RESET:
                transform.position = Vector3.MoveTowards(transform.position, ORIGIN, GameMaster.GM.TimeMulti * 4);
                if(transform.position == ORIGIN)
                {
                    SLEEP();
                }
                break;
        }
    }

    public void PUNCH()
    {
        FRAMES = 16 * 3;
        STATUS = STATE.TELEGRAPH;

        switch(DIR)
        {
            case MotherBrain.DIRECTION.UP:
                TARGET = ORIGIN + Vector3.up * 48;
                break;
            case MotherBrain.DIRECTION.DOWN:
                TARGET = ORIGIN - Vector3.up * 48;
                break;
            case MotherBrain.DIRECTION.LEFT:
                TARGET = ORIGIN - Vector3.right * 48;
                break;
            // Any DIR other than UP, DOWN or LEFT, diagonals included, is treated as right.
            default: // right
                TARGET = ORIGIN + Vector3.right * 48;
                break;
        }
    }

    void CONTACT()
    {
        // An upward punch skips the camera shake and the SLAM animation; every other direction
        // plays both.
        if(DIR != MotherBrain.DIRECTION.UP)
        {
            GameMaster.GM.MainCamera.CameraShake(1, 1);
            ANIM.SetTrigger("SLAM");
        }
        // The fist holds for 31 ticks (30 down to 0, then the switch), and then RESET pulls it
        // back at TimeMulti * 4 per step.
        FRAMES = 10 * 3;
        STATUS = STATE.HOLDING;
    }

    void SLEEP()
    {
        STATUS = STATE.IDLE;
        COLL.enabled = false;
        OWNER.COMPLETE();
    }
}
