/*
 * Drives one thrown ball in the dodgeball minigame through three states: hidden and IDLE until its
 * owner calls THROW, MOVING each fixed step along a path set by the thrower's character, and DEAD
 * for a short pause before REARM gives it back to the owner. ToMove is the shared countdown. While
 * moving it measures what is left of a stretch; when it runs out, MovePrep asks MotherBrain
 * whether the way ahead is open and then keeps the heading, turns it, or calls POP. While DEAD the
 * same field times the pause before rearming.
 */
using UnityEngine;

public class DODGEBALL : MonoBehaviour
{
    /// <summary>
    /// Heading read by FixedUpdate and rewritten by MovePrep. A heading that the thrower's switch
    /// does not list moves nothing, though ToMove still counts down.
    /// </summary>
    MotherBrain.DIRECTION DIR; //Direction it is WIP heading
    MotherBrain.DIRECTION SEND_DIR; //Direction it was fired or bounced from
    /// <summary>
    /// Set by THROW; both FixedUpdate and MovePrep switch on it to pick the character's movement
    /// and bounce rules.
    /// </summary>
    DODGEBALL_PLAYER.PLAYER THROWER; //Who's holding it?
    /// <summary>
    /// Set by the owning DODGEBALL_PLAYER in its Awake. REARM calls back into it and moves the ball
    /// onto its position.
    /// </summary>
    public DODGEBALL_PLAYER OWNER;

    private enum STATUS
    {
        IDLE, //Being held
        MOVING, //Being flung
        DEAD //Just ran out of time or gone off screen, remove from holder and return to owner
    }

    Animator ANIM;
    SpriteRenderer SpriteRen;

    /// <summary>
    /// Pixels per step. It is also what ToMove drops by on each moving step, so a stretch of 8
    /// takes 8 / XSPEED steps.
    /// </summary>
    float XSPEED = 0;
    /// <summary>
    /// Vertical speed, used only by the TANK arc and kept between -4 and 4.
    /// </summary>
    float YSPEED = 0;

    /// <summary>
    /// Counts the pixels of a stretch while MOVING and the steps of the pause while DEAD; MovePrep
    /// and POP refill it.
    /// </summary>
    int ToMove = 0; //How long until they hit a wall?

    STATUS STATE = STATUS.IDLE;

    private void Awake()
    {
        ANIM = GetComponent<Animator>();
        SpriteRen = GetComponent<SpriteRenderer>();
        SpriteRen.enabled = false; //Hidden by default
        STATE = STATUS.IDLE;
    }

    /// <summary>
    /// Launches the ball from wherever the owner placed it, with speed and starting heading taken
    /// from the thrower. ToMove is left as it is: it starts at 0 or at the non-positive value where
    /// the DEAD countdown stopped, so the first moving step takes it below zero. MovePrep therefore
    /// checks the way before the first stretch.
    /// </summary>
    public void THROW(DODGEBALL_PLAYER.PLAYER T)
    {
        THROWER = T;
        switch (THROWER)
        {
            case DODGEBALL_PLAYER.PLAYER.TANK:
                XSPEED = 1f;
                DIR = MotherBrain.DIRECTION.LEFT;
                break;
            case DODGEBALL_PLAYER.PLAYER.FLARE:
                XSPEED = 4f;
                DIR = MotherBrain.DIRECTION.LEFT;
                break;
            case DODGEBALL_PLAYER.PLAYER.WEB:
                XSPEED = 2f;
                DIR = MotherBrain.DIRECTION.UPLEFT; //Always comes at you diagonally
                break;
        }

        // Shown again after REARM hid it.
        SpriteRen.enabled = true;
        GetComponent<Collider2D>().enabled = true; //It was turned off already on hit
        STATE = STATUS.MOVING;
    }

    private void FixedUpdate()
    {
        switch (STATE)
        {
            case STATUS.MOVING:
                switch (THROWER)
                {
                    case DODGEBALL_PLAYER.PLAYER.FLARE:
                        //SUPER SIMPLE
                        //ALL SPEED 4, REVERSE AND ROTATE ON REACHING 0
                        ToMove -= Mathf.RoundToInt(XSPEED);

                        // FLARE drops ToMove by 4, so a refill of 8 lasts two steps. The distance
                        // moved is scaled by TimeMulti but the count is not, so at TimeMulti 0.5 a
                        // stretch covers 4 pixels.
                        switch (DIR)
                        {
                            case MotherBrain.DIRECTION.LEFT:
                                transform.position -= Vector3.right * (XSPEED * GameMaster.GM.TimeMulti);
                                break;
                            case MotherBrain.DIRECTION.RIGHT:
                                transform.position += Vector3.right * (XSPEED * GameMaster.GM.TimeMulti);
                                break;
                        }

                        if (ToMove <= 0)
                        {
                            MovePrep();
                        }
                        break;
                    case DODGEBALL_PLAYER.PLAYER.WEB:
                        //SIMPLE
                        //ROTATES 90 DEGREES ON CORNER HIT
                        ToMove -= Mathf.RoundToInt(XSPEED);

                        // WEB drops ToMove by 2, so a stretch of 8 takes four steps and moves 8
                        // pixels on each axis. These steps are not scaled by TimeMulti.
                        switch (DIR)
                        {
                            case MotherBrain.DIRECTION.UPLEFT:
                                transform.position += new Vector3(-1, 1, 0) * XSPEED;
                                break;
                            case MotherBrain.DIRECTION.UPRIGHT:
                                transform.position += new Vector3(1, 1, 0) * XSPEED;
                                break;
                            case MotherBrain.DIRECTION.DOWNLEFT:
                                transform.position += new Vector3(-1, -1, 0) * XSPEED;
                                break;
                            case MotherBrain.DIRECTION.DOWNRIGHT:
                                transform.position += new Vector3(1, -1, 0) * XSPEED;
                                break;
                        }

                        if (ToMove <= 0)
                        {
                            MovePrep();
                        }
                        break;
                    case DODGEBALL_PLAYER.PLAYER.TANK:
                        //MOVING LEFT OR RIGHT, BOUNCES
                        ToMove -= Mathf.RoundToInt(XSPEED);

                        // TANK moves 1 pixel sideways each step, so a stretch takes eight steps.
                        // The hop comes from YSPEED, and each new position passes through
                        // PixelLock.
                        switch (DIR)
                        {
                            case MotherBrain.DIRECTION.LEFT:
                                transform.position = MotherBrain.MB.PixelLock(transform.position + (Vector3.up * YSPEED) - (Vector3.right * XSPEED));
                                break;
                            case MotherBrain.DIRECTION.RIGHT:
                                transform.position = MotherBrain.MB.PixelLock(transform.position + (Vector3.up * YSPEED) + (Vector3.right * XSPEED));
                                break;
                        }

                        // Gravity is 1/8 per step, so from the bounce speed of 3 the upward motion
                        // ends after 24 steps.
                        YSPEED = Mathf.Clamp(YSPEED - (1f / 8f), -4, 4); //Fall down constantly
                        // When MotherBrain reports ground (checked with 8), the ball is kicked
                        // back up at 3, which gives it a steady hop.
                        if (MotherBrain.MB.GROUND_CHECK(8, transform))
                        {
                            ANIM.SetTrigger("BOUNCE");
                            YSPEED = 3; //Shoot up!
                        }

                        if (ToMove <= 0)
                        {
                            MovePrep();
                        }
                        break;
                }
                break;
            case STATUS.DEAD:
                // While DEAD, ToMove falls by the rounded TimeMulti. At TimeMulti 1 the 16 set by
                // POP lasts 16 steps; if TimeMulti rounds to 0, the count holds still.
                ToMove -= Mathf.RoundToInt(GameMaster.GM.TimeMulti);

                if (ToMove <= 0)
                {
                    REARM();
                }
                break;
        }
    }

    /// <summary>
    /// Runs when a stretch ends. Each branch treats a true result from MotherBrain.MoveCheck as an
    /// open way, then keeps the heading, turns it or pops the ball, and refills ToMove unless POP
    /// has already set DEAD.
    /// </summary>
    private void MovePrep()
    {
        switch (THROWER)
        {
            // WEB tests the vertical and horizontal parts of its diagonal, 16 ahead. Leftward
            // headings reflect off whichever side is blocked: UPLEFT with the left side blocked
            // turns UPRIGHT, and with both sides blocked it reverses to DOWNRIGHT. Rightward
            // headings turn only on a ceiling or floor; a blocked right side pops the ball.
            case DODGEBALL_PLAYER.PLAYER.WEB:
                switch (DIR) //Adjusts direction, checks for bounceback
                {
                    case MotherBrain.DIRECTION.UPLEFT:
                        if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.UP, false, 16))
                        {
                            if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.LEFT, false, 16))
                            {
                                DIR = MotherBrain.DIRECTION.UPLEFT;
                            }
                            else
                            {
                                ANIM.SetTrigger("BOUNCE");
                                DIR = MotherBrain.DIRECTION.UPRIGHT;
                            }
                        }
                        else if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.LEFT, false, 16))
                        {
                            ANIM.SetTrigger("BOUNCE");
                            DIR = MotherBrain.DIRECTION.DOWNLEFT;
                        }
                        else
                        {
                            ANIM.SetTrigger("BOUNCE");
                            DIR = MotherBrain.DIRECTION.DOWNRIGHT; //Reverse
                        }
                        break;
                    case MotherBrain.DIRECTION.DOWNLEFT:
                        if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.DOWN, false, 16))
                        {
                            if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.LEFT, false, 16))
                            {
                                DIR = MotherBrain.DIRECTION.DOWNLEFT;
                            }
                            else
                            {
                                ANIM.SetTrigger("BOUNCE");
                                DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                            }
                        }
                        else if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.LEFT, false, 16))
                        {
                            ANIM.SetTrigger("BOUNCE");
                            DIR = MotherBrain.DIRECTION.UPLEFT;
                        }
                        else
                        {
                            ANIM.SetTrigger("BOUNCE");
                            DIR = MotherBrain.DIRECTION.UPRIGHT; //Reverse
                        }
                        break;
                    case MotherBrain.DIRECTION.UPRIGHT:
                        if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.UP, false, 16))
                        {
                            if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.RIGHT, false, 16))
                            {
                                DIR = MotherBrain.DIRECTION.UPRIGHT;
                            }
                            else
                            {
                                POP(); //Pop
                            }
                        }
                        else if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.RIGHT, false, 16))
                        {
                            ANIM.SetTrigger("BOUNCE");
                            DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                        }
                        else
                        {
                            POP(); //Pop
                        }
                        break;
                    case MotherBrain.DIRECTION.DOWNRIGHT:
                        if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.DOWN, false, 16))
                        {
                            if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.RIGHT, false, 16))
                            {
                                DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                            }
                            else
                            {
                                POP(); //Pop
                            }
                        }
                        else if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.RIGHT, false, 16))
                        {
                            ANIM.SetTrigger("BOUNCE");
                            DIR = MotherBrain.DIRECTION.UPRIGHT;
                        }
                        else
                        {
                            POP(); //Pop
                        }
                        break;
                }

                // POP has already set ToMove to 16 for the DEAD pause, so only a ball that is
                // still live gets a new stretch of 8.
                if (STATE != STATUS.DEAD)
                {
                    ToMove = 8;
                    STATE = STATUS.MOVING;
                }
                break;
            case DODGEBALL_PLAYER.PLAYER.FLARE:

                // FLARE checks 8 ahead along its heading. If blocked while going LEFT it bounces
                // back RIGHT; if blocked while going RIGHT it pops. The ball crosses once and ends
                // at the first wall it meets on the way back.
                if (MotherBrain.MB.MoveCheck(transform.position, DIR, false, 8))
                {
                    ToMove = 8;
                }
                else
                {
                    SpriteRen.flipX = !SpriteRen.flipX; //Keep flying in opposite direction

                    switch (DIR)
                    {
                        case MotherBrain.DIRECTION.LEFT:
                            ANIM.SetTrigger("BOUNCE");
                            DIR = MotherBrain.DIRECTION.RIGHT;
                            break;
                        case MotherBrain.DIRECTION.RIGHT:
                            POP(); //Pop
                            break;
                    }

                    if (STATE != STATUS.DEAD) ToMove = 8;
                }
                break;
            case DODGEBALL_PLAYER.PLAYER.TANK:

                // TANK never turns: the first blocked check in either direction flips the sprite
                // and pops the ball.
                if (MotherBrain.MB.MoveCheck(transform.position, DIR, false, 8))
                {
                    ToMove = 8;
                }
                else
                {
                    SpriteRen.flipX = !SpriteRen.flipX; //Keep flying in opposite direction

                    switch (DIR)
                    {
                        case MotherBrain.DIRECTION.LEFT:
                            POP();
                            break;
                        case MotherBrain.DIRECTION.RIGHT:
                            POP();
                            break;
                    }
                }
                break;
            // Used only for a THROWER value other than the three named characters. It checks 16
            // ahead and pops at a wall.
            default:
                if (MotherBrain.MB.MoveCheck(transform.position, DIR, false, 16))
                {
                    ToMove = 16;
                    STATE = STATUS.MOVING;
                }
                else
                {
                    POP();
                }
                break;
        }
    }

    /// <summary>
    /// Ends the throw. DEAD stops movement, ToMove becomes the 16-step pause counted down in
    /// FixedUpdate, and the collider goes off so the ball passes through players until THROW turns
    /// it on again. The sprite stays visible until REARM.
    /// </summary>
    private void POP() //Missed! Counts down from 16
    {
        STATE = STATUS.DEAD; //Missed, brb
        ToMove = 16; //Pause before returning

        GetComponent<Collider2D>().enabled = false; //Passes over everyone
    }

    /// <summary>
    /// CATCH rearms the owner only if the owner is not dead, but the ball is hidden and parked on
    /// the owner in either case.
    /// </summary>
    private void REARM()
    {
        STATE = STATUS.IDLE;
        OWNER.CATCH(); //Back to owner!
        SpriteRen.enabled = false; //Bye bye

        transform.position = OWNER.transform.position;
    }
}
