using UnityEngine;



/// <summary>
/// Patrols back and forth in 16-unit steps along DIR, pausing 60 fixed steps at each turn.
/// </summary>
public class BIRD : MonoBehaviour
{
    enum STATUS
    {
        IDLE,
        MOVING,
        STUNNED,
        WAITING
    }

    public MotherBrain.DIRECTION DIR;
    STATUS STATE;

    Animator ANIM;

    int Turns;
    int ToMove;

    public int FrameDelay;          //frames to wait
    int DelayedFrames;

    public int Speed;
    public int DIST;
    int DIST_LEFT;

    Enemy E;

    void Awake()
    {
        ANIM = GetComponent<Animator>();
        E = GetComponent<Enemy>();
        // With DIR NULL the bird stays in IDLE, the enum default, and never moves.
        if(DIR == MotherBrain.DIRECTION.NULL)
        {
            ANIM.SetTrigger("STATIC");
        }
        else
        {
            DIST_LEFT = DIST;
            MovePrep();
        }
    }

    void FixedUpdate()
    {
        switch (STATE)
        {
            case STATUS.WAITING:
                DelayedFrames -= 1;
                if(DelayedFrames <= 0)
                {
                    STATE = STATUS.MOVING;
                }
                break;

            case STATUS.STUNNED:
                if(FrameDelay > 0)
                {
                    FrameDelay -= 1;        //after waiting, make transition back to normal
                }
                else
                {
                    ANIM.SetTrigger("RECOVER");
                    STATE = STATUS.MOVING;
                }
                break;

            case STATUS.MOVING:
                if (ToMove > 0)
                {
                    // One step every FrameDelay+1 fixed steps. With FrameDelay 2, DelayedFrames
                    // goes 0, 1, 2 and the bird moves on the third.
                    if (DelayedFrames >= FrameDelay)
                    {
                        DelayedFrames = 0;
                        switch (DIR)
                        {
                            case MotherBrain.DIRECTION.LEFT:
                                transform.position -= Vector3.right * Speed;
                                break;
                            case MotherBrain.DIRECTION.RIGHT:
                                transform.position += Vector3.right * Speed;
                                break;
                            case MotherBrain.DIRECTION.UP:
                                transform.position += Vector3.up * Speed;
                                break;
                            case MotherBrain.DIRECTION.DOWN:
                                transform.position -= Vector3.up * Speed;
                                break;
                        }
                        // ToMove can drop below zero when Speed does not divide 16: Speed 5 moves
                        // 20 units in four steps. With Speed 0 a step never finishes.
                        ToMove -= Speed;

                        if (ToMove <= 0)
                        {
                            STATE = STATUS.IDLE;
                            MovePrep();
                        }
                    }
                    else
                    {
                        DelayedFrames += 1;
                    }
                }
                break;
        }
    }

    void MovePrep()
    {
        // DIST is spent 16 at a time and effectively rounded up. DIST 40 gives three steps (40,
        // 24, 8) before turning.
        if(DIST_LEFT <= 0)
        {
            TurnAround();
        }
        else
        {
            if(MotherBrain.MB.MoveCheck(transform.position, DIR, false, 16))
            {
                DIST_LEFT -= 16;
                ToMove = 16;
                STATE = STATUS.MOVING;
            }
            else
            {
                TurnAround();
            }
        }
    }

    void TurnAround()
    {
        DIST_LEFT = DIST;
        switch (DIR)
        {
            case MotherBrain.DIRECTION.LEFT:
                DIR = MotherBrain.DIRECTION.RIGHT;
                break;
            case MotherBrain.DIRECTION.RIGHT:
                DIR = MotherBrain.DIRECTION.LEFT;
                break;
            case MotherBrain.DIRECTION.UP:
                DIR = MotherBrain.DIRECTION.DOWN;
                break;
            case MotherBrain.DIRECTION.DOWN:
                DIR = MotherBrain.DIRECTION.UP;
                break;
        }
        // The first step after turning is queued directly, without MoveCheck and without reducing
        // DIST_LEFT.
        ToMove = 16;
        DelayedFrames = 60;
        STATE = STATUS.WAITING;
    }

    public void BallHit(JesterBall Ball)
    {
        // IDLE halts the patrol for good, since only a finished step calls MovePrep again.
        STATE = STATUS.IDLE;
        E.TAKE_DAMAGE();
    }

    public void VaultHit()
    {
        STATE = STATUS.IDLE;
        E.TAKE_DAMAGE();
        GameMaster.GM.PC.Vault();
    }
}
