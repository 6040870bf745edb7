using UnityEngine;

// An actor of a scripted scene (GameMaster.GAME_START): it plays animator triggers and moves its object
// over fixed steps. STATE is MOVING or JUMPING while a move runs and IDLE again once it has arrived.
public class CUTSCENE_MOVER : MonoBehaviour
{
    public enum STATUS { IDLE, MOVING, JUMPING }
    public STATUS STATE;
    Animator ANIM;
    Vector3 TARGET;
    float SPEED;
    float YSPEED;

    void Awake()
    {
        ANIM = GetComponent<Animator>();
    }

    public void ANIM_TRIGGER(string TRIGGER)
    {
        ANIM.SetTrigger(TRIGGER);
    }

    /// <summary>
    /// Straight line to TAR at SPD units per step.
    /// </summary>
    public void MOVE_TO(Vector3 TAR, float SPD)
    {
        TARGET = TAR; SPEED = SPD; STATE = STATUS.MOVING;
    }

    /// <summary>
    /// Leaves the ground at JUMP units per step, slowed by the player's gravity of 0.22 per step, while
    /// drifting toward TAR's x at XSPD per step; it lands on TAR once it falls back to TAR's height.
    /// </summary>
    public void CUTSCENE_JUMP(Vector3 TAR, float JUMP, float XSPD)
    {
        TARGET = TAR; YSPEED = JUMP; SPEED = XSPD; STATE = STATUS.JUMPING;
    }

    void FixedUpdate()
    {
        switch (STATE)
        {
            case STATUS.MOVING:
                transform.position = Vector3.MoveTowards(transform.position, TARGET, SPEED);
                if (transform.position == TARGET) { STATE = STATUS.IDLE; }
                break;
            case STATUS.JUMPING:
                transform.position = new Vector3(Mathf.MoveTowards(transform.position.x, TARGET.x, SPEED), transform.position.y + YSPEED, TARGET.z);
                YSPEED -= 0.22f;
                if (YSPEED < 0 && transform.position.y <= TARGET.y) { transform.position = TARGET; STATE = STATUS.IDLE; }
                break;
        }
    }
}
