/*
 * Runs one computer-controlled opponent in the dodgeball minigame. FixedUpdate branches first on
 * GROUND (on the floor or in the air) and then on STATUS, a state machine that runs to random x
 * targets, idles, webs, jumps and throws. FRAMES is the countdown shared by the timed states, and
 * HELD_STATUS is the state resumed after ANIMATION_DELAY. While WEAPON is ARMED, THROW_DELAY runs
 * down and THROW then launches the child DODGEBALL; the ball's REARM later calls CATCH to arm it
 * again. Hits arrive through BALL_HIT, and BONK flings the player away, marks it DEAD and tells
 * DODGEBALL_GAME.
 */
using UnityEngine;

public class DODGEBALL_PLAYER : MonoBehaviour
{
    public enum PLAYER { TANK, FLARE, WEB}
    public PLAYER CHARACTER; //TANK, FLARE, WEB
    DODGEBALL BALL;

    /// <summary>
    /// WEAPON starts as ARMED, the enum's first value, so the throw countdown runs from the start.
    /// THROWN lasts until CATCH, and DEAD blocks rearming.
    /// </summary>
    enum BALL_STATE { ARMED, THROWN, WAIT, DEAD}
    BALL_STATE WEAPON;

    int DICE;

    public enum PLAYER_STATE { NULL, IDLE, MOVING, DEAD, JUMPING, GUARDING, ANIMATION_DELAY, FALLING, WEBBED, FUCKING_HARD_LOCKED}
    /// <summary>
    /// DODGEBALL_GAME reads this to decide whether the whole team is dead.
    /// </summary>
    public PLAYER_STATE STATUS; //Keep track
    /// <summary>
    /// The state taken up when a grounded ANIMATION_DELAY ends; ground throws set it to IDLE or
    /// MOVING.
    /// </summary>
    PLAYER_STATE HELD_STATUS; //Between hitting?

    Animator ANIM;
    SpriteRenderer SPRITEREN;

    enum GroundState { GROUNDED, FALLING, KICKED }
    /// <summary>
    /// Steps of ball-in-hand time left. It counts down only while grounded and ARMED. Awake sets
    /// the first value per character, and CATCH later picks one from 120 to 319.
    /// </summary>
    private int THROW_DELAY = 90; //Keeps track of when they'll toss the ball
    private int FRAMES = 60; //Countdown for the current state

    /// <summary>
    /// Targets come from Random.Range(MINX, MAXX + 1); the integer form excludes its upper bound,
    /// so MAXX itself can be picked.
    /// </summary>
    int MINX;
    int MAXX; //Screen boundary, clamp run target
    Vector3 TARGET; //Walking target

    int SPEED_STAT; //DIFFERENT SPEED FOR DIFFERENT CHARACTERS
    int DELAY; //HOW MANY FRAMES SINCE LAST MOVE (Slower moving for certain characters)

    /// <summary>
    /// Vertical speed in the air. It loses 0.11 a step (1.375 / 12.5) and is kept within -4.5 and
    /// 6.
    /// </summary>
    float YSpeed; //Jump
    public DODGEBALL_GAME GAME; //Parent
    /// <summary>
    /// Defaults to GROUNDED, the first GroundState value; only FLARE's jump sets FALLING.
    /// </summary>
    GroundState GROUND; //FLYING (JUMPING / KICK JUMP)

    /// <summary>
    /// GAME must be assigned before Awake runs, because both the ball and the player are reparented
    /// under it; the ball must be child 0. Moving the ball up a level lets it fly free of the
    /// player's transform.
    /// </summary>
    private void Awake()
    {
        STATUS = PLAYER_STATE.FUCKING_HARD_LOCKED;
        HELD_STATUS = PLAYER_STATE.IDLE;
        BALL = transform.GetChild(0).GetComponent<DODGEBALL>();
        BALL.OWNER = this; //Set up dad
        BALL.transform.parent = GAME.transform; //Yeet up a level
        BALL.transform.position = transform.position;

        ANIM = GetComponent<Animator>();
        SPRITEREN = GetComponent<SpriteRenderer>();

        switch (CHARACTER) //Each character is STATISTIC DIFFERENT
        {
            case PLAYER.TANK:
                ANIM.SetBool("SHIELD", true);
                SPEED_STAT = 1;
                MINX = 1728;
                MAXX = 1768;
                THROW_DELAY = 120;
                break;
            case PLAYER.FLARE:
                SPEED_STAT = 2;
                MINX = 1784;
                MAXX = 1832;
                THROW_DELAY = 160;
                break;
            case PLAYER.WEB:
                SPEED_STAT = 1; //Doesn't matter!
                MINX = 1800;
                MAXX = 1848;
                THROW_DELAY = 200;
                break;
        }

        // With FRAMES still at 60, this gives a 60-step opening pause before HELD_STATUS IDLE
        // takes over.
        STATUS = PLAYER_STATE.ANIMATION_DELAY; //Startup anim
        TARGET = new Vector3(Random.Range(MINX, MAXX + 1), transform.position.y, 0);
        transform.parent = GAME.transform; //Minigame UI and stuffs gang
    }

    private void FixedUpdate()
    {
        switch (GROUND)
        {
            case GroundState.GROUNDED: //GROUND BASED STATE CHANGES
                switch (STATUS) //Do certain things based on previous state
                {
                    case PLAYER_STATE.MOVING: //Was moving?
                        if (CHARACTER == PLAYER.TANK) //Stop after one frame
                        {
                            // TANK moves only when DELAY has reached 1 and then resets it, so it
                            // advances every second step: half a pixel per step on average at
                            // TimeMulti 1.
                            if (DELAY >= 1)
                            {
                                DELAY = 0;
                                transform.position = Vector3.MoveTowards(transform.position, TARGET, SPEED_STAT * GameMaster.GM.TimeMulti);
                            }
                            else
                            {
                                DELAY++;
                            }
                        }
                        else
                        {
                            transform.position = Vector3.MoveTowards(transform.position, TARGET, SPEED_STAT * GameMaster.GM.TimeMulti);
                        }

                        // MoveTowards stops exactly on TARGET rather than overshooting, so this
                        // test is met. WEB webs on a roll of 50 to 99, for 60 to 119 steps;
                        // otherwise the player idles for 20 to 59 steps.
                        if (transform.position == TARGET)
                        {
                            ANIM.SetBool("MOVING", false);

                            if (CHARACTER == PLAYER.WEB)
                            {
                                DICE = Random.Range(0, 100);
                                if (DICE >= 50)
                                {
                                    FRAMES = Random.Range(60, 120);
                                    ANIM.SetTrigger("WEB");
                                    STATUS = PLAYER_STATE.WEBBED;
                                }
                                else //Idle
                                {
                                    FRAMES = Random.Range(20, 60);
                                    STATUS = PLAYER_STATE.IDLE;
                                }
                            }
                            else
                            {
                                FRAMES = Random.Range(20, 60);
                                STATUS = PLAYER_STATE.IDLE;
                            }
                        }
                        break;
                    // WEBBED and IDLE both run FRAMES down, then pick a fresh target and start
                    // running.
                    case PLAYER_STATE.WEBBED:
                        FRAMES--;
                        if (FRAMES <= 0)
                        {
                            ANIM.SetBool("MOVING", true); //Back into running anim
                            TARGET = new Vector3(Random.Range(MINX, MAXX + 1), transform.position.y, 0);
                            STATUS = PLAYER_STATE.MOVING;
                        }
                        break;
                    case PLAYER_STATE.IDLE:
                        FRAMES--;
                        if (FRAMES <= 0) //Countdown to movement
                        {
                            ANIM.SetBool("MOVING", true);
                            TARGET = new Vector3(Random.Range(MINX, MAXX + 1), transform.position.y, 0);
                            STATUS = PLAYER_STATE.MOVING;
                        }
                        break;
                    // Glides toward the point BONK chose, at 6 per step scaled by TimeMulti, and
                    // then deactivates the whole object.
                    case PLAYER_STATE.DEAD:
                        transform.position = Vector3.MoveTowards(transform.position, TARGET, 6 * GameMaster.GM.TimeMulti);

                        if (transform.position == TARGET)
                        {
                            gameObject.SetActive(false);
                        }
                        break;
                    // Moves toward TARGET at 4 per step and makes an air throw on arrival; THROW
                    // replaces the 30 set here with 18.
                    case PLAYER_STATE.JUMPING:
                        transform.position = Vector3.MoveTowards(transform.position, TARGET, 4 * GameMaster.GM.TimeMulti); //Fast

                        if (transform.position == TARGET)
                        {
                            FRAMES = 30;
                            THROW(true);
                        }
                        break;
                    // Moves down to TARGET, then lands and idles for 20 to 59 steps.
                    case PLAYER_STATE.FALLING: //Back above head
                        transform.position = Vector3.MoveTowards(transform.position, TARGET, 4 * GameMaster.GM.TimeMulti); //Fast

                        if (transform.position == TARGET)
                        {
                            ANIM.SetTrigger("LAND");
                            FRAMES = Random.Range(20, 60);
                            STATUS = PLAYER_STATE.IDLE;
                        }
                        break;
                    // Ends a throw pause or the opening pause. Its 30 to 89 steps go into FRAMES,
                    // so when IDLE resumes it waits that long before moving.
                    case PLAYER_STATE.ANIMATION_DELAY:
                        FRAMES--;
                        if (FRAMES <= 0) //Throw over, start moving
                        {
                            FRAMES = Random.Range(30, 90);
                            STATUS = HELD_STATUS;
                        }
                        break;
                }

                // Runs in every grounded state, alongside the switch above.
                if (WEAPON == BALL_STATE.ARMED) //Ball in hand?
                {
                    THROW_DELAY--;
                    if (THROW_DELAY <= 0)
                    {
                        if (CHARACTER == PLAYER.FLARE) //Flare jumps for her throw
                        {
                            // A roll of 50 to 99 starts a jump at upward speed 2. WEAPON stays
                            // ARMED until the throw at the top, and THROW_DELAY is not counted
                            // down while airborne.
                            DICE = Random.Range(0, 100);
                            if (DICE >= 50)
                            {
                                ANIM.SetTrigger("JUMP");
                                YSpeed = 2; //POP
                                GROUND = GroundState.FALLING;
                                STATUS = PLAYER_STATE.JUMPING;
                            }
                            else //Throw on ground
                            {
                                THROW(false);
                            }
                        }
                        else //Throw on ground
                        {
                            THROW(false);
                        }
                    }
                }
                break; //END OF GROUNDED STATE
            case GroundState.FALLING:
                switch (STATUS)
                {
                    // Rises by YSpeed, snapped by PixelLock. Starting at 2 and losing 0.11 a step,
                    // YSpeed reaches zero after about 19 steps; the throw animation then starts
                    // and an 18-step hover follows.
                    case PLAYER_STATE.JUMPING:
                        transform.position = MotherBrain.MB.PixelLock(transform.position + Vector3.up * YSpeed); //JUMP THE JUMPIN' MAN
                        YSpeed = Mathf.Clamp(YSpeed - (1.375f / 12.5f), -4.5f, 6); //Gravity flow up
                        if (YSpeed <= 0)
                        {
                            ANIM.SetTrigger("THROW");
                            FRAMES = 18;
                            STATUS = PLAYER_STATE.ANIMATION_DELAY; //Back to standby and prepare for fall
                        }
                        break;
                    // Falls under the same gravity until GROUND_CHECK with 24 reports ground, then
                    // lands and idles for 20 to 59 steps.
                    case PLAYER_STATE.FALLING:
                        transform.position = MotherBrain.MB.PixelLock(transform.position + Vector3.up * YSpeed); //JUMP THE JUMPIN' MAN
                        YSpeed = Mathf.Clamp(YSpeed - (1.375f / 12.5f), -4.5f, 6); //Gravity flow up

                        if (MotherBrain.MB.GROUND_CHECK(24, transform))
                        {
                            ANIM.SetTrigger("LAND");
                            YSpeed = 0;
                            GROUND = GroundState.GROUNDED;
                            FRAMES = Random.Range(20, 60);
                            STATUS = PLAYER_STATE.IDLE;
                        }
                        break;
                    // THROW sets STATUS to ANIMATION_DELAY, so FALLING must be assigned after it
                    // for the descent to start.
                    case PLAYER_STATE.ANIMATION_DELAY:
                        FRAMES--;
                        if (FRAMES <= 0) //Throw over, start falling
                        {
                            THROW(true);
                            STATUS = PLAYER_STATE.FALLING;
                        }
                        break;
                }

                break;
        }
    }

    /// <summary>
    /// Places the ball on the player, launches it and pauses for 18 steps. A ground throw records
    /// whether TARGET had been reached, so the pause ends in IDLE or MOVING. An air throw sets
    /// TARGET 32 units below and leaves HELD_STATUS unchanged.
    /// </summary>
    private void THROW(bool AIR) //Throw off screen, with delay
    {
        WEAPON = BALL_STATE.THROWN;
        BALL.transform.position = transform.position;
        BALL.THROW(CHARACTER); //ANIM TIME

        FRAMES = 18;
        STATUS = PLAYER_STATE.ANIMATION_DELAY; //Back to standby
        if (AIR)
        {
            TARGET = new Vector3(transform.position.x, transform.position.y - 32f, 0);
        }
        else
        {
            ANIM.SetTrigger("THROW");
            if (transform.position == TARGET) //Did we stop?
            {
                HELD_STATUS = PLAYER_STATE.IDLE; //If she's stopped, be idle
            }
            else
            {
                HELD_STATUS = PLAYER_STATE.MOVING; //Otherwise, keep going
            }
        }
    }

    /// <summary>
    /// Ignored once the player is DEAD. TANK takes no harm when D is RIGHT, UPRIGHT or DOWNRIGHT,
    /// the directions in which BONK would fling it rightward. Any other D, and any D for the other
    /// characters, calls BONK.
    /// </summary>
    public void BALL_HIT(MotherBrain.DIRECTION D) //Ball hit a player!
    {
        if (STATUS != PLAYER_STATE.DEAD) //Already dead? DON'T CARE
        {
            switch (CHARACTER)
            {
                case PLAYER.TANK:
                    switch (D) //TANK BARELY CARES
                    {
                        case MotherBrain.DIRECTION.RIGHT:
                            break;
                        case MotherBrain.DIRECTION.UPRIGHT:
                            break;
                        case MotherBrain.DIRECTION.DOWNRIGHT:
                            break;
                        default:
                            BONK(D);
                            break;
                    }
                    break;
                default:
                    BONK(D);
                    break;
            }
        }
    }

    /// <summary>
    /// Sets the fling point from D: 256 units sideways, 152 up or down, or both for diagonals.
    /// STATUS must be DEAD before GAME.PLAYER_DIED runs, because COMPLETE_CHECK reads it. WEAPON
    /// DEAD keeps CATCH from rearming.
    /// </summary>
    private void BONK(MotherBrain.DIRECTION D) //So death, throw that way
    {
        switch (D)
        {
            case MotherBrain.DIRECTION.UP:
                TARGET = transform.position + new Vector3(0, 128 + 24, 0);
                break;
            case MotherBrain.DIRECTION.RIGHT:
                TARGET = transform.position + new Vector3(8 * 32, 0, 0);
                break;
            case MotherBrain.DIRECTION.LEFT:
                TARGET = transform.position + new Vector3(-8 * 32, 0, 0);
                break;
            case MotherBrain.DIRECTION.DOWN:
                TARGET = transform.position + new Vector3(0, -128 - 24, 0);
                break;
            case MotherBrain.DIRECTION.UPRIGHT:
                TARGET = transform.position + new Vector3(8 * 32, (4 * 32) + 24, 0);
                break;
            case MotherBrain.DIRECTION.UPLEFT:
                TARGET = transform.position + new Vector3(-8 * 32, (4 * 32) + 24, 0);
                break;
            case MotherBrain.DIRECTION.DOWNLEFT:
                TARGET = transform.position + new Vector3(-8 * 32, -((4 * 32) + 24), 0);
                break;
            case MotherBrain.DIRECTION.DOWNRIGHT:
                TARGET = transform.position + new Vector3(8 * 32, -((4 * 32) + 24), 0);
                break;
        }

        // With the collider off, no further hits reach this player.
        GetComponent<Enemy>().enabled = false;//Tally up
        GetComponent<Collider2D>().enabled = false;
        WEAPON = BALL_STATE.DEAD;
        STATUS = PLAYER_STATE.DEAD; //Because ded kthxbai
        GAME.PLAYER_DIED();

        ANIM.SetTrigger("DEAD");
    }

    /// <summary>
    /// Called by the ball's REARM. Unless the player is dead, it rearms with a fresh wait of 120 to
    /// 319 steps.
    /// </summary>
    public void CATCH() //Little bit of a wait after catching
    {
        if (WEAPON != BALL_STATE.DEAD) //Player already dead?
        {
            WEAPON = BALL_STATE.ARMED;
            THROW_DELAY = Random.Range(120, 320);
        }
    }
}
