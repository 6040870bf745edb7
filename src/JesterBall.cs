/*
 * Drives the player's thrown ball as a state machine stepped in whole pixels. CHIME_MODE picks the
 * variant (normal, scythe, dead or blazing) and STATUS holds the current phase, and FixedUpdate
 * moves or parks the ball once per physics step according to both. Throw launches it from the
 * Owner. While it travels, IntCheck overlaps triggers and calls BallHit on interactables, enemies
 * and bosses, and DIRCHECK casts rays ahead to bounce, hit floors or swallow lifts. GetBounce and
 * Reflect redirect it through a short BOUNCE hold, and Return_Ball or Catch bring it back beside
 * the player. Public methods let other objects steal, pot, hide, kill, revive or re-mode the ball,
 * and many of them do nothing to a DEAD ball.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Awake fetches the AudioSource, Animator, Collider2D and SpriteRenderer from the same GameObject,
/// and later code calls them directly, so a missing component fails on its first use.
/// </summary>
public class JesterBall : MonoBehaviour
{
    int DelayedFrames;
    Vector2 MovementDir;
    /// <summary>
    /// Ball variant, kept apart from STATUS. SCYTHE sends FixedUpdate to the scythe branch, BLAZING
    /// doubles the throw speed and runs the I_FRAMES countdown, and DEAD makes the handlers that
    /// check it leave the ball alone.
    /// </summary>
    public enum MODE { NORMAL, SCYTHE, DEAD, BLAZING, BOOMERANG};
    public MODE CHIME_MODE;
    /// <summary>
    /// Phase within the current mode. The normal branch of FixedUpdate acts on SCYTHE, IDLE,
    /// DEFLATING, BURNING, SWALLOWED, BOUNCE, MOVING, SCYTHE_RETURNING and SCYTHE_THROWN. The
    /// scythe branch acts only on SCYTHE, IDLE, MOVING and SCYTHE_RETURNING. A status with no case
    /// there, such as LOCKED, NULL, DOG or POT_LOCK, leaves the ball where it is.
    /// </summary>
    public enum STATE {IDLE, MOVING, BOUNCE, DOG, BURNING, PLANE, ANIM, SWALLOWED, LOCKED, STOLEN, ENEMY_STOLEN, DEFLATING, POT_LOCK, DEAD, SCYTHE, SCYTHE_THROWN, SCYTHE_RETURNING, SCYTHE_SUNK, NULL};
    public STATE STATUS;
    /// <summary>
    /// Travel direction for MOVING and SCYTHE_THROWN, one of eight MotherBrain directions. Throw,
    /// GetBounce, Reflect, ForceBounce and Hit set it, and the end of a BOUNCE hold overwrites it
    /// from HELD.
    /// </summary>
    public MotherBrain.DIRECTION DIR;
    //FURTHER DETAILS
    enum WATER_STATE { OUT, IN }
    /// <summary>
    /// Marks whether the ball counts as being in water. IntCheck changes it through EnterWater,
    /// which spawns a splash. Catch and the default path of Return_Ball set it back to OUT
    /// directly, with no splash.
    /// </summary>
    WATER_STATE WATER;
    enum REFLECTION { READY, COOLDOWN};
    /// <summary>
    /// READY lets Reflect or FLARE_REFLECT turn the ball. After one fires it stays COOLDOWN until
    /// ReflectCooldown runs out. In BURNING, Throw also sets COOLDOWN and Bounces times it instead.
    /// </summary>
    REFLECTION ReflectState;
    /// <summary>
    /// Travel steps left before reflection re-arms: 16 after Reflect, 6 after FLARE_REFLECT. It
    /// only counts down in MOVING and SCYTHE_THROWN steps, so the five still steps of a BOUNCE hold
    /// don't use any of it.
    /// </summary>
    int ReflectCooldown;
    /// <summary>
    /// Direction chosen at a bounce or reflect, copied back into DIR when the BOUNCE hold ends. Any
    /// change to DIR during the hold, for example from Hit or ForceBounce, is overwritten at that
    /// point.
    /// </summary>
    MotherBrain.DIRECTION HELD;
    /// <summary>
    /// Rays from DIRCHECK. In the diagonal checks RayA is the vertical ray and RayB the horizontal
    /// one. The single-direction checks use RayA alone, along whichever axis they face.
    /// </summary>
    RaycastHit2D RayA;
    RaycastHit2D RayB;
    /// <summary>
    /// Pixels per physics step for normal travel: 4, or 8 when thrown while BLAZING. Each Hit
    /// doubles it, EnterWater resets it to 4, and the non-scythe path of Throw sets it afresh.
    /// </summary>
    int Speed;
    /// <summary>
    /// Steps to stay still in BOUNCE. It is always set to 5, which gives five still steps plus the
    /// step that switches back to MOVING.
    /// </summary>
    int BounceHold;
    //COMPONENT REQUEST FROM:
    SpriteRenderer SpriteRen;
    Animator Anim;
    AudioSource SFX;
    Collider2D Coll;
    /// <summary>
    /// Counter with several uses that share this one field. It holds the wall bounces left on a
    /// throw (starting at 4), the DEFLATING timer (36), the BURNING shot cooldown (50) and, while
    /// BLAZING, the flare-trail timer. Changing it for one use changes it for the others.
    /// </summary>
    private int Bounces = 4;
    /// <summary>
    /// Result buffer of the zero-distance BoxCastAll overlaps in IntCheck and SCYTHE_CHECK; each
    /// call replaces it.
    /// </summary>
    RaycastHit2D[] Struck;
    /// <summary>
    /// Player the ball launches from and, in the scythe branch, flies back to. Throw reads its
    /// position, FACING and Grounded. Hovering and RETURN_TIMER follow GameMaster.GM.PC instead.
    /// </summary>
    public PlayerCharacter Owner;
    //PROJECTILE ASSIGN
    GameObject PROJECTILE;
    PLAYER_PROJECTILE PRO;
    //SWALLOW
    LIFT_OBJECT L;
    /// <summary>
    /// Last trigger object IntCheck sent BallHit to. It is a single slot: it stops repeat hits
    /// while the ball stays inside one collider, but a path touching A, then B, then A again hits A
    /// twice. Throw and each counted bounce in GetBounce clear it.
    /// </summary>
    GameObject LastHit;
    /// <summary>
    /// Per-step water flag used while WATER is IN. IntCheck clears it before scanning and sets it
    /// when a Water trigger overlaps. If it is still false after the scan, the ball leaves the
    /// water.
    /// </summary>
    bool IN_WATER;
    /// <summary>
    /// Holder of the ball after STEAL or ENEMY_STEAL. The ball goes back through
    /// HOLDER_INT.RETURN_BALL or THIEF.RELEASE_BALL.
    /// </summary>
    Interactable HOLDER_INT; Enemy THIEF; 
    /// <summary>
    /// Distance summed since the last Throw reset it to 0. Each step adds the applied step size
    /// once, so a diagonal step counts one axis although both axes move.
    /// </summary>
    public int TRAVEL_DIST;
    /// <summary>
    /// Layer mask for the downward rays in DIRCHECK. It is refreshed on every check: the CIELING
    /// mask while the player is GHOSTING, GROUND otherwise. Upward and sideways rays use fixed
    /// masks.
    /// </summary>
    LayerMask GroundMask;
    /// <summary>
    /// StartFire sets it to 1200, and FixedUpdate takes one off per step only while CHIME_MODE is
    /// BLAZING. At Unity's default 0.02 s fixed step that is 24 seconds.
    /// </summary>
    int I_FRAMES;//HOW LONG DOES THE ABSOLUTE FIRE MODE?
    /// <summary>
    /// Float speed of a scythe flight. Throw sets 20 for straight and 15 for diagonal throws. The
    /// outgoing flight subtracts 0.75 per step and the return adds 0.75, and each step moves the
    /// value clamped and rounded to whole pixels.
    /// </summary>
    float SCYTHE_SPEED;
    /// <summary>
    /// Pot given by POT_SWALLOW. PUKE_POT calls REVIVE_POT on it if one is set.
    /// </summary>
    Interactable HELD_POT;
    private void Awake()
    {
        SFX = GetComponent<AudioSource>();
        Anim = GetComponent<Animator>();
        Coll = GetComponent<Collider2D>();
        SpriteRen = GetComponent<SpriteRenderer>();
        // The collider is off from the start. Only Throw turns it on, and every return, catch,
        // steal, swallow and mode change here turns it off again.
        Coll.enabled = false;
        // The path is looked up under a Resources folder. If the asset is missing, Load returns
        // null and the first BURNING throw fails at Instantiate.
        PROJECTILE = Resources.Load<GameObject>("PLAYER/CHIME_FIREBALL");
        // The ball is detached first because Unity only keeps root GameObjects alive through
        // DontDestroyOnLoad, so one ball carries across scene loads.
        transform.parent = null;
        DontDestroyOnLoad(gameObject);

        // In ADVENTURE mode, when save LEVELS[22] is COMPLETE and LEVELS[24] is not, the ball
        // starts dead. Ball_Revive checks the same pair of flags.
        if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ADVENTURE && GameMaster.GM.Save.Data.LEVELS[22].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE
            && GameMaster.GM.Save.Data.LEVELS[24].COMPLETIONSTATE != SaveSystem.LEVEL.STATE.COMPLETE)
        {
            DIE();
        }
    }
    //EXTERNAL - EMORY/CHECKS
    //Trigger Animations from OUTSIDE
    public void ANIM_TRIGGER(string DUH)
    {
        // Fires any named Animator trigger for a caller; STATUS, CHIME_MODE and the collider are
        // left unchanged.
        Anim.SetTrigger(DUH);
    }
    /// <summary>
    /// Engine Freeze - No Move
    /// </summary>
    public void FREEZE()
    {
        // NULL has no case in FixedUpdate, so the ball stops moving and hovering until another
        // call sets a handled status. The collider, sprite and animation are left as they are.
        STATUS = STATE.NULL;
    }
    /// <summary>
    /// Empty Botched Pot
    /// </summary>
    public void PUKE_POT()
    {
        // Releases a potted, or otherwise live, ball back to a NORMAL, IDLE ball that hovers
        // beside the player. A DEAD ball stays dead.
        if(STATUS != STATE.DEAD)
        {//JB Can Only Be Forced Out If Ball Life Is Remaining
            if(HELD_POT != null)
            {//Set To Real Pot
                HELD_POT.REVIVE_POT();
            }
                CHIME_MODE = MODE.NORMAL;
            // Coroutines are stopped so that a pending RETURN_TIMER can't later move the ball or
            // set its STATUS after this reset.
            StopAllCoroutines();
            STATUS = STATE.IDLE;
            Coll.enabled = false;
            Anim.SetTrigger("RECOVER");
            // Hide(false) finds STATUS already IDLE, keeps it, shows the sprite and fires Recover.
            Hide(false);
        }
    }
    /// <summary>
    /// END ABOMB
    /// </summary>
    public void FORCE_RETURN()
    {
        //END COROUTINES BYPASS
        StopAllCoroutines();
        // Collapses every scythe phase to SCYTHE and every other live phase to IDLE without moving
        // the ball; the hover cases in FixedUpdate then drift it back beside the player.
        // Coroutines are stopped for every status, DEAD included.
        switch (STATUS)
        {
            case STATE.SCYTHE:
                {
                    Coll.enabled = false;
                    STATUS = STATE.SCYTHE;

                    SpriteRen.color = Color.white;
                    Anim.ResetTrigger("FORM");
                    Anim.SetBool("THROWN", false);
                }
                break;
            case STATE.SCYTHE_RETURNING:
                {
                    Coll.enabled = false;
                    STATUS = STATE.SCYTHE;

                    SpriteRen.color = Color.white;
                    Anim.ResetTrigger("FORM");
                    Anim.SetBool("THROWN", false);
                }
                break;
            case STATE.SCYTHE_THROWN:
                {
                    Coll.enabled = false;
                    STATUS = STATE.SCYTHE;

                    SpriteRen.color = Color.white;
                    Anim.ResetTrigger("FORM");
                    Anim.SetBool("THROWN", false);
                }
                break;
            // A DEAD ball keeps its status, collider and colour.
            case STATE.DEAD:
                {

                }
                break;
            default:
                {
                    Coll.enabled = false;
                    STATUS = STATE.IDLE;

                    SpriteRen.color = Color.white;
                    Anim.ResetTrigger("FORM");
                    Anim.SetBool("THROWN", false);
                }
                break;
        }
    }
    /// <summary>
    /// Traffic Controller For Alpha/Animations
    /// </summary>
    /// <param name="TRUE"></param>
    public void Hide(bool TRUE)
    {
        // Hiding only disables the renderer and leaves STATUS alone. Showing also rewrites STATUS
        // and fires Recover, so a caller that wants any other status must set it after
        // Hide(false), as Return_Ball and Float_Over do.
        if (TRUE)
        {
            SpriteRen.enabled = false;
        }
        else
        {
            // Every scythe phase becomes SCYTHE and every other live phase IDLE, so any flight in
            // progress stops at the current position.
            switch (STATUS)
            {
                case STATE.SCYTHE:
                    {
                        Anim.SetTrigger("Recover");
                        STATUS = STATE.SCYTHE;
                        SpriteRen.enabled = true;
                    }
                    break;
                case STATE.SCYTHE_RETURNING:
                    {
                        Anim.SetTrigger("Recover");
                        STATUS = STATE.SCYTHE;
                        SpriteRen.enabled = true;
                    }
                    break;
                case STATE.SCYTHE_THROWN:
                    {
                        Anim.SetTrigger("Recover");
                        STATUS = STATE.SCYTHE;
                        SpriteRen.enabled = true;
                    }
                    break;
                // A DEAD ball stays invisible. REVIVE sets STATUS to IDLE before calling this so
                // that the default case shows the ball.
                case STATE.DEAD:
                    {

                    }
                    break;
                default:
                    {
                        Anim.SetTrigger("Recover");
                        STATUS = STATE.IDLE;
                        SpriteRen.enabled = true;
                    }
                    break;
            }
        }
    }
    /// <summary>
    /// Decided by CHIME_MODE rather than STATUS, so scythe and dead balls ignore both calls.
    /// BATH(true) parks a normal or blazing ball at IDLE with the collider off and THROWN cleared.
    /// BATH(false) only sets IDLE, shows the sprite and fires Recover, and leaves the collider off.
    /// </summary>
    public void BATH(bool TRUE)
    {
        if (TRUE)
        {
            switch (CHIME_MODE)
            {
                case MODE.SCYTHE://CAN'T LURE A SCYTHE
                    break;
                case MODE.DEAD://YOU CANT LURE A DEAD BALL
                    break;
                default:
                    {
                        Anim.SetBool("THROWN", false);//LOCK ANIMATION
                        Coll.enabled = false;
                        STATUS = STATE.IDLE;
                        SpriteRen.enabled = true;
                        Anim.SetTrigger("BATH");
                    }
                    break;
            }
        }
        else
        {
            switch (CHIME_MODE)
            {
                case MODE.SCYTHE://CAN'T LURE A SCYTHE
                    break;
                case MODE.DEAD://YOU CANT LURE A DEAD BALL
                    break;
                default:
                    {
                        STATUS = STATE.IDLE;
                        SpriteRen.enabled = true;
                        Anim.SetTrigger("Recover");
                    }
                    break;
            }
        }
    }
    /// <summary>
    /// Each call doubles Speed, so a ball thrown at 4 moves 8 px per step after one hit and 16
    /// after two. Only Throw or EnterWater bring it back. DIR is replaced with the caller's
    /// direction and STATUS is kept.
    /// </summary>
    public void Hit(MotherBrain.DIRECTION D)
    {//Called By Baddies Hit By Chime Ball
        Speed *= 2;
        SFX.Play();
        Anim.SetTrigger("AllBounce");
        DIR = D;
    }
    /// <summary>
    /// The ball jumps to the enemy once and this method doesn't parent it. ENEMY_STOLEN has no
    /// FixedUpdate case, so the ball stays hidden at that spot with the collider off until
    /// Return_Ball calls THIEF.RELEASE_BALL. Reflect ignores it meanwhile.
    /// </summary>
    public void ENEMY_STEAL(Enemy E)
    {
        THIEF = E;
        transform.position = E.transform.position;
        STATUS = STATE.ENEMY_STOLEN;
        Coll.enabled = false;
        Hide(true);
    }
    /// <summary>
    /// Same as ENEMY_STEAL, for an Interactable holder. STOLEN is released through
    /// HOLDER_INT.RETURN_BALL by Return_Ball, ROOM_CHECK, DOOR_CHECK on entry and Ball_Revive.
    /// </summary>
    public void STEAL(Interactable INT)
    {
        HOLDER_INT = INT;
        transform.position = INT.transform.position;
        STATUS = STATE.STOLEN;
        Coll.enabled = false;
        Hide(true);
    }
    /// <summary>
    /// Forces NORMAL mode and POT_LOCK, which Throw and Catch both leave untouched, so the ball
    /// stays with the pot until PUKE_POT runs.
    /// </summary>
    public void POT_SWALLOW(Interactable P)
    {
        HELD_POT = P;
        Coll.enabled = false;
        // Dropping BLAZING here also stops the I_FRAMES countdown, because FixedUpdate only counts
        // it while the mode is BLAZING.
        Anim.SetBool("BLAZING", false);
        Anim.SetBool("THROWN", false);
        CHIME_MODE= MODE.NORMAL;
        STATUS = STATE.POT_LOCK;
        Anim.SetTrigger("POT");
    }
    /// <summary>
    /// Fires the POT trigger again and changes no state; PUKE_POT is the call that actually frees
    /// the ball.
    /// </summary>
    public void POT_FINISH()
    {
        //POINT TO POT CODE
        Anim.SetTrigger("POT");
    }

    /// <summary>
    /// In ARCADE mode any ball that isn't DEAD is restored. Otherwise the same LEVELS[22] and
    /// LEVELS[24] flags as Awake decide: both complete restores the ball, only 22 complete kills
    /// it, and 22 incomplete leaves everything unchanged.
    /// </summary>
    public void Ball_Revive()
    {
        if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
        {
            switch (STATUS)
            {
                case STATE.SCYTHE_THROWN:
                    {
                        Anim.SetBool("THROWN", false);
                    }
                    break;
                case STATE.MOVING:
                    {
                        Anim.SetBool("THROWN", false);
                    }
                    break;
                case STATE.SCYTHE_RETURNING:
                    {
                        Anim.SetBool("THROWN", false);
                    }
                    break;
                // Hide(false) sets STATUS to IDLE here, and the LOCKED assignment below then
                // replaces it.
                case STATE.STOLEN:
                    {
                        //ROOM IS GOING TO LOAD RANDOM JESTER
                        Hide(false);
                        HOLDER_INT.RETURN_BALL();
                        HOLDER_INT = null;
                    }
                    break;
                case STATE.DEAD://Ball Is Dead
                    {

                    }
                    break;
            }
            if (STATUS != STATE.DEAD)
            {//Keep The Ball Dead In Story Mode
                // LOCKED is set first so that Catch takes its default case and ends at IDLE on the
                // player. Without it, BURNING, PLANE, SWALLOWED or POT_LOCK would be kept as they
                // are, and scythe phases would become SCYTHE.
                STATUS = STATE.LOCKED;
                Catch();
            }
        }
        else if (GameMaster.GM.Save.Data.LEVELS[22].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE)
        {
            // Same normalising steps as the ARCADE path above, reached only when both level flags
            // are complete.
            if (GameMaster.GM.Save.Data.LEVELS[24].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE)
            {
                switch (STATUS)
                {
                    case STATE.SCYTHE_THROWN:
                        {
                            Anim.SetBool("THROWN", false);
                        }
                        break;
                    case STATE.MOVING:
                        {
                            Anim.SetBool("THROWN", false);
                        }
                        break;
                    case STATE.SCYTHE_RETURNING:
                        {
                            Anim.SetBool("THROWN", false);
                        }
                        break;
                    case STATE.STOLEN:
                        {
                            //ROOM IS GOING TO LOAD RANDOM JESTER
                            Hide(false);
                            HOLDER_INT.RETURN_BALL();
                            HOLDER_INT = null;
                        }
                        break;
                    case STATE.DEAD:
                        {

                        }
                        break;
                }
                if (STATUS != STATE.DEAD)
                {//Keep The Ball Dead In Story Mode
                    STATUS = STATE.LOCKED;
                    Catch();
                }
            }
            else
            {
                // Level 22 complete but 24 not: the ball is killed, matching the start-up check in
                // Awake.
                DIE();
            }
        }
    }
    /// <summary>
    /// Only a STOLEN ball is affected. It is shown, handed back through RETURN_BALL and caught at
    /// the player, ending at IDLE; every other status is ignored.
    /// </summary>
    public void ROOM_CHECK()
    {//RETURN BALL IF INT IS TOSSING IT AROUND ON ROOM CHECK
        if (STATUS == STATE.STOLEN)
        {
            Hide(false);
            HOLDER_INT.RETURN_BALL();
            HOLDER_INT = null;
            Catch();
        }
    }
    /// <summary>
    /// Thrown or returning scythes are caught at once and become SCYTHE. Every other live phase,
    /// SCYTHE and SCYTHE_SUNK included, becomes LOCKED. On entry it stays frozen where it is, since
    /// LOCKED has no FixedUpdate case; on exit Catch moves it to the player and sets IDLE.
    /// </summary>
    public void DOOR_CHECK(bool ENTRY)
    {
        switch (STATUS)
        {
            case STATE.SCYTHE_THROWN:
                {
                    Anim.SetBool("THROWN", false);
                    Catch();
                }
                break;
            case STATE.SCYTHE_RETURNING:
                {
                    Anim.SetBool("THROWN", false);
                    Catch();
                }
                break;
            // A DEAD ball is left as it is on both entry and exit.
            case STATE.DEAD:
                break;
            default:
                {
                    // Entry only tidies up first: clears THROWN for a flying ball, or hands a
                    // stolen ball back to its holder. BURNING needs no extra step but still ends
                    // LOCKED.
                    if (ENTRY)
                    {
                        switch (STATUS)
                        {
                            case STATE.BURNING:
                                {
                                    
                                }
                                break;
                            case STATE.MOVING:
                                {
                                    Anim.SetBool("THROWN", false);//Interupt For Level Set
                                }
                                break;
                            case STATE.STOLEN:
                                {
                                    Hide(false);
                                    HOLDER_INT.RETURN_BALL();
                                    HOLDER_INT = null;
                                }
                                break;
                        }
                        // The ball stays LOCKED until a later call such as Catch, EndClear or
                        // FORCE_RETURN gives it a handled status.
                        STATUS = STATE.LOCKED;
                    }
                    else
                    {
                        // LOCKED first makes Catch take its default case, so the ball lands on the
                        // player as IDLE whatever phase it was in.
                        STATUS = STATE.LOCKED;
                        Catch();
                    }
                }
                break;
                
        }
        
    }
    /// <summary>
    /// Scythe flights reverse into SCYTHE_RETURNING. Live phases BURNING, STOLEN, ENEMY_STOLEN,
    /// BOUNCE and MOVING go LOCKED and run RETURN_TIMER. DEAD, SCYTHE and SCYTHE_RETURNING are left
    /// alone, and any other phase only gets its loop and water flags reset.
    /// </summary>
    public void Return_Ball()
    {
        switch (STATUS)
        {
            case STATE.SCYTHE_THROWN:
                {
                    // SCYTHE_SPEED is not reset, so the return speeds up from whatever value the
                    // flight had reached. The flipped sprite faces back toward the Owner.
                    STATUS = STATE.SCYTHE_RETURNING;
                    Anim.SetBool("THROWN", true);//UN-LOCK ANIMATION
                    Anim.SetTrigger("Recover");
                    SpriteRen.flipX = !SpriteRen.flipX;
                }
                break;
            case STATE.SCYTHE_SUNK:
                {
                    STATUS = STATE.SCYTHE_RETURNING;
                    Anim.SetBool("THROWN", true);//UN-LOCK ANIMATION
                    Anim.SetTrigger("Recover");
                    SpriteRen.flipX = !SpriteRen.flipX;
                }
                break;
            case STATE.DEAD:
                {

                }
                break;
            case STATE.SCYTHE:
                {//DO NOTHING

                }
                break;
            case STATE.SCYTHE_RETURNING:
                {//DO NOTHING

                }
                break;
            default:
                {
                    // Loop and water flags are reset before the per-status cases, so even IDLE,
                    // DOG or LOCKED balls lose a looping sound and their water mark.
                    SFX.loop = false;
                    // WATER is set directly rather than through EnterWater, so no exit splash is
                    // spawned.
                    WATER = WATER_STATE.OUT;
                    switch (STATUS)
                    {
                        case STATE.BURNING:
                            {
                                //DEMAND RETURN SET
                                Anim.ResetTrigger("FIRE");
                                // Hide(false) leaves IDLE behind, so LOCKED is assigned after it.
                                // That keeps FixedUpdate from hovering or moving the ball while
                                // RETURN_TIMER runs.
                                Hide(false);
                                // Every live-return case below uses the same order: show, lock,
                                // play the same clip index, clear the FORM trigger and THROWN,
                                // then start RETURN_TIMER.
                                STATUS = STATE.LOCKED;
                                SFX.clip = GameMaster.GM.PullSFX(15);
                                SFX.Play();
                                Anim.ResetTrigger("FORM");
                                Anim.SetBool("THROWN", false);
                                StartCoroutine(RETURN_TIMER());
                            }
                            break;
                        case STATE.STOLEN:
                            {
                                SFX.clip = GameMaster.GM.PullSFX(15);
                                SFX.Play();
                                //ROOM IS GOING TO LOAD RANDOM JESTER
                                Hide(false);
                                STATUS = STATE.LOCKED;
                                HOLDER_INT.RETURN_BALL();
                                HOLDER_INT = null;
                                Anim.ResetTrigger("FORM");
                                Anim.SetBool("THROWN", false);
                                StartCoroutine(RETURN_TIMER());
                            }
                            break;
                        case STATE.ENEMY_STOLEN:
                            {
                                SFX.clip = GameMaster.GM.PullSFX(15);
                                SFX.Play();
                                //ROOM IS GOING TO LOAD RANDOM JESTER
                                Hide(false);
                                THIEF.RELEASE_BALL();
                                STATUS = STATE.LOCKED;
                                Anim.ResetTrigger("FORM");
                                Anim.SetBool("THROWN", false);
                                StartCoroutine(RETURN_TIMER());
                            }
                            break;
                        case STATE.BOUNCE:
                            {
                                Hide(false);
                                STATUS = STATE.LOCKED;
                                SFX.clip = GameMaster.GM.PullSFX(15);
                                SFX.Play();
                                Anim.ResetTrigger("FORM");
                                Anim.SetBool("THROWN", false);
                                StartCoroutine(RETURN_TIMER());
                            }
                            break;
                        case STATE.MOVING:
                            {
                                Hide(false);
                                STATUS = STATE.LOCKED;
                                SFX.clip = GameMaster.GM.PullSFX(15);
                                SFX.Play();
                                Anim.ResetTrigger("FORM");
                                Anim.SetBool("THROWN", false);
                                StartCoroutine(RETURN_TIMER());
                            }
                            break;
                        // DOG gets only the loop and water reset above; DogReturn is what brings
                        // it back.
                        case STATE.DOG:
                            {

                            }
                            break;
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Runs while STATUS is LOCKED. It plays RETURN for 0.4 s, then moves the ball 16 px to the
    /// player's left when the player faces RIGHT, or to the right for any other facing. It then
    /// plays FORM for another 0.4 s and sets IDLE so hovering resumes. A ball that is DEAD at the
    /// start skips all of it.
    /// </summary>
    IEnumerator RETURN_TIMER()
    {
        if (STATUS != STATE.DEAD)
        {
            SFX.loop = false;
            Coll.enabled = false;
            Anim.SetTrigger("RETURN");
            // WaitForSeconds uses scaled time, so a Time.timeScale of 0 holds the return here.
            // StopAllCoroutines in FORCE_RETURN, PUKE_POT, SCYTHE, DIE or REVIVE ends it early.
            yield return new WaitForSeconds(0.4f);
            // The side is read once, after the first wait. The sprite faces the player from either
            // side.
            if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.RIGHT)
            {
                SpriteRen.flipX = false;
                transform.position = MotherBrain.MB.PixelLock(GameMaster.GM.PC.transform.position - (Vector3.right * 16));
            }
            else
            {
                SpriteRen.flipX = true;
                transform.position = MotherBrain.MB.PixelLock(GameMaster.GM.PC.transform.position + (Vector3.right * 16));
            }
            // IDLE only comes after the second wait, so hovering can't pull the ball away while
            // FORM plays.
            Anim.SetTrigger("FORM");
            yield return new WaitForSeconds(0.4f);
            STATUS = STATE.IDLE;
        }
    }
    /// <summary>
    /// Sets IDLE for any live ball without moving it, so the hover code then drifts it to the
    /// player. A scythe phase also becomes IDLE, and in scythe mode the IDLE case still hovers.
    /// </summary>
    public void EndClear()
    {
        if(STATUS != STATE.DEAD)
        {
            STATUS = STATE.IDLE;
            Anim.SetBool("THROWN", false);
        }
    }
    /// <summary>
    /// Puts the ball on the player's position and settles its phase: scythe phases become SCYTHE
    /// and most others IDLE. BURNING, PLANE, SWALLOWED and POT_LOCK keep both status and position,
    /// though WATER and the collider are still reset.
    /// </summary>
    public void Catch()
    {
        // The sound stops even for a DEAD ball; nothing else changes for it.
        SFX.Stop();
        if (STATUS != STATE.DEAD)
        {
            WATER = WATER_STATE.OUT;
            Coll.enabled = false;
            // Callers that need IDLE whatever the current phase set STATUS to LOCKED before
            // calling, as Ball_Revive and DOOR_CHECK do.
            switch (STATUS)
            {
                case STATE.BURNING:
                    break;
                case STATE.PLANE:
                    break;
                case STATE.SWALLOWED:
                    break;
                // The ball stays with the pot; only PUKE_POT releases it.
                case STATE.POT_LOCK:
                    break;
                case STATE.SCYTHE_SUNK:
                    {
                        STATUS = STATE.SCYTHE;

                        Anim.SetTrigger("Recover");
                        Anim.SetBool("THROWN", false);
                        transform.position = GameMaster.GM.PC.transform.position;
                    }
                    break;
                case STATE.SCYTHE:
                    {
                        STATUS = STATE.SCYTHE;

                        Anim.SetTrigger("Recover");
                        Anim.SetBool("THROWN", false);
                        transform.position = GameMaster.GM.PC.transform.position;
                    }
                    break;
                case STATE.SCYTHE_RETURNING:
                    {
                        STATUS = STATE.SCYTHE;

                        Anim.SetTrigger("Recover");
                        Anim.SetBool("THROWN", false);
                        transform.position = GameMaster.GM.PC.transform.position;
                    }
                    break;
                case STATE.SCYTHE_THROWN:
                    {
                        STATUS = STATE.SCYTHE;

                        Anim.SetTrigger("Recover");
                        Anim.SetBool("THROWN", false);
                        transform.position = GameMaster.GM.PC.transform.position;
                    }
                    break;
                default:
                    {
                        STATUS = STATE.IDLE;

                        Anim.SetTrigger("Recover");
                        Anim.SetBool("THROWN", false);
                        transform.position = GameMaster.GM.PC.transform.position;
                    }
                    break;
            }
        }
    }
    /// <summary>
    /// D is the input direction and PS the player's status. A SCYTHE phase launches a slowing
    /// scythe, and BURNING fires a fireball without moving the ball. POT_LOCK, DEAD and the scythe
    /// flight phases ignore the call. Every other phase, IDLE, LOCKED and a ball already MOVING
    /// included, relaunches a normal ball from the player.
    /// </summary>
    public void Throw(Vector2 D ,PlayerCharacter.STATUS PS)
    {
        SFX.loop = false;
        switch (STATUS)
        {
            case STATE.SCYTHE:
                {
                    // The flight sound loops until the scythe's return stops it at the player, or
                    // until Catch or DEATH_CLEAR stops it.
                    SFX.loop = true;
                    SFX.clip = GameMaster.GM.PullSFX(96);
                    SFX.Play();
                    // A SINK trigger left set from an earlier flight is cleared so it can't fire
                    // on this one.
                    Anim.ResetTrigger("SINK");
                    TRAVEL_DIST = 0;
                    ReflectState = REFLECTION.READY;
                    LastHit = null;
                    transform.parent = null;
                    // Only the two water statuses set the water flags; in any other case WATER
                    // keeps its previous value.
                    switch (PS)
                    {
                        case PlayerCharacter.STATUS.WATER:
                            WATER = WATER_STATE.IN;
                            IN_WATER = true;
                            break;
                        case PlayerCharacter.STATUS.CROUCH_WATER:
                            WATER = WATER_STATE.IN;
                            IN_WATER = true;
                            break;
                    }
                    // Crouching throws start 16 px below the player and go straight along the
                    // player's facing, ignoring D.
                    switch (PS)
                    {
                        case PlayerCharacter.STATUS.CROUCH:
                            {
                                transform.position = MotherBrain.MB.VectorTo8Grid(Owner.transform.position - (Vector3.up * 16));
                                DIR = Owner.FACING;
                            }
                            break;
                        case PlayerCharacter.STATUS.CROUCH_WATER:
                            {
                                transform.position = MotherBrain.MB.VectorTo8Grid(Owner.transform.position - (Vector3.up * 16));
                                DIR = Owner.FACING;
                            }
                            break;
                        default:
                            {
                                transform.position = MotherBrain.MB.VectorTo8Grid(Owner.transform.position);

                                // Only the signs of D are read: (0, 1) gives UP, (0, -1) DOWN, (1,
                                // 0) RIGHT, (-0.5, 0.7) UPLEFT, and a zero vector uses the
                                // player's facing. Any throw with a downward part starts 16 px
                                // lower when the player is airborne.
                                if (D == Vector2.zero)
                                {
                                    DIR = Owner.FACING;
                                }
                                else
                                {
                                    if (D.x == 0)
                                    {//Non Slide
                                        if (D.y > 0)
                                        {
                                            DIR = MotherBrain.DIRECTION.UP;
                                        }
                                        else
                                        {
                                            if (!Owner.Grounded)
                                            {
                                                transform.position -= Vector3.up * 16;
                                            }
                                            DIR = MotherBrain.DIRECTION.DOWN;
                                        }
                                    }
                                    else if (D.y == 0)
                                    {
                                        if (D.x > 0)
                                        {
                                            DIR = MotherBrain.DIRECTION.RIGHT;
                                        }
                                        else
                                        {
                                            DIR = MotherBrain.DIRECTION.LEFT;
                                        }
                                    }
                                    else
                                    {//Multi
                                        if (D.x > 0)
                                        {
                                            if (D.y > 0)
                                            {
                                                DIR = MotherBrain.DIRECTION.UPRIGHT;
                                            }
                                            else
                                            {
                                                DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                                                if (!Owner.Grounded)
                                                {
                                                    transform.position -= Vector3.up * 16;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (D.y > 0)
                                            {
                                                DIR = MotherBrain.DIRECTION.UPLEFT;
                                            }
                                            else
                                            {
                                                if (!Owner.Grounded)
                                                {
                                                    transform.position -= Vector3.up * 16;
                                                }
                                                DIR = MotherBrain.DIRECTION.DOWNLEFT;
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                    }
                    // The collider is turned on only after the start position is fixed.
                    Coll.enabled = true;
                    // Straight throws start at 20 and diagonals at 15. Losing 0.75 per step with
                    // steps clamped to 5 px, an uninterrupted straight throw covers 114 px over 27
                    // steps, and a diagonal covers 81 px on each axis over 20 steps, before
                    // turning back.
                    switch (DIR)
                    {
                        case MotherBrain.DIRECTION.LEFT:
                            SCYTHE_SPEED = 20;
                            break;
                        case MotherBrain.DIRECTION.DOWN:
                            SCYTHE_SPEED = 20;
                            break;
                        case MotherBrain.DIRECTION.UP:
                            SCYTHE_SPEED = 20;
                            break;
                        case MotherBrain.DIRECTION.RIGHT:
                            SCYTHE_SPEED = 20;
                            break;
                        default:
                            SCYTHE_SPEED = 15;
                            break;
                    }
                    //END AFTER DUR
                    Bounces = 4;
                    Anim.SetBool("THROWN", true);//UN-LOCK ANIMATION
                    STATUS = STATE.MOVING;
                }
                break;
            // A burning ball stays put and shoots. STATUS is unchanged, so it goes on hovering.
            case STATE.BURNING:
                    {
                        PRO = Instantiate(PROJECTILE, transform.position, transform.rotation).GetComponent<PLAYER_PROJECTILE>();
                        // LEFT is fired only when the owner faces LEFT; any other facing fires
                        // RIGHT.
                        if (Owner.FACING == MotherBrain.DIRECTION.LEFT)
                        {
                            PRO.FIRE(MotherBrain.DIRECTION.LEFT);
                        }
                        else
                        {
                            PRO.FIRE(MotherBrain.DIRECTION.RIGHT);
                        }
                        Anim.SetTrigger("SHOOT");
                        // Bounces = 50 and COOLDOWN start the shot cooldown counted down by the
                        // BURNING case in FixedUpdate. For those 50 steps Reflect finds no READY
                        // state and does nothing.
                        Bounces = 50;
                        ReflectState = REFLECTION.COOLDOWN;
                    }
                break;
            // A potted ball, a dead ball and a scythe already in flight ignore the throw.
            case STATE.POT_LOCK:
                break;
            case STATE.DEAD:
                break;
            case STATE.SCYTHE_THROWN:
                break;
            case STATE.SCYTHE_RETURNING:
                break;
            // Normal relaunch, using the same start position and direction rules as the scythe
            // case above, with Speed in place of SCYTHE_SPEED.
            default:
                {
                    TRAVEL_DIST = 0;
                    ReflectState = REFLECTION.READY;
                    LastHit = null;
                    transform.parent = null;
                    switch (PS)
                    {
                        case PlayerCharacter.STATUS.WATER:
                            WATER = WATER_STATE.IN;
                            IN_WATER = true;
                            break;
                        case PlayerCharacter.STATUS.CROUCH_WATER:
                            WATER = WATER_STATE.IN;
                            IN_WATER = true;
                            break;
                    }
                    switch (PS)
                    {
                        case PlayerCharacter.STATUS.CROUCH:
                            {
                                transform.position = MotherBrain.MB.VectorTo8Grid(Owner.transform.position - (Vector3.up * 16));
                                DIR = Owner.FACING;
                            }
                            break;
                        case PlayerCharacter.STATUS.CROUCH_WATER:
                            {
                                transform.position = MotherBrain.MB.VectorTo8Grid(Owner.transform.position - (Vector3.up * 16));
                                DIR = Owner.FACING;
                            }
                            break;
                        default:
                            {
                                transform.position = MotherBrain.MB.VectorTo8Grid(Owner.transform.position);

                                if (D == Vector2.zero)
                                {
                                    DIR = Owner.FACING;
                                }
                                else
                                {
                                    if (D.x == 0)
                                    {//Non Slide
                                        if (D.y > 0)
                                        {
                                            DIR = MotherBrain.DIRECTION.UP;
                                        }
                                        else
                                        {
                                            if (!Owner.Grounded)
                                            {
                                                transform.position -= Vector3.up * 16;
                                            }
                                            DIR = MotherBrain.DIRECTION.DOWN;
                                        }
                                    }
                                    else if (D.y == 0)
                                    {
                                        if (D.x > 0)
                                        {
                                            DIR = MotherBrain.DIRECTION.RIGHT;
                                        }
                                        else
                                        {
                                            DIR = MotherBrain.DIRECTION.LEFT;
                                        }
                                    }
                                    else
                                    {//Multi
                                        if (D.x > 0)
                                        {
                                            if (D.y > 0)
                                            {
                                                DIR = MotherBrain.DIRECTION.UPRIGHT;
                                            }
                                            else
                                            {
                                                DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                                                if (!Owner.Grounded)
                                                {
                                                    transform.position -= Vector3.up * 16;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (D.y > 0)
                                            {
                                                DIR = MotherBrain.DIRECTION.UPLEFT;
                                            }
                                            else
                                            {
                                                if (!Owner.Grounded)
                                                {
                                                    transform.position -= Vector3.up * 16;
                                                }
                                                DIR = MotherBrain.DIRECTION.DOWNLEFT;
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                    }
                    Coll.enabled = true;
                    // A BLAZING throw moves 8 px per step instead of 4.
                    if (CHIME_MODE == MODE.BLAZING)
                    {
                        Speed = 4 * 2;
                    }
                    else
                    {
                        Speed = 4;
                    }
                    
                    //END AFTER DUR
                    Bounces = 4;
                    Anim.SetBool("THROWN", true);//UN-LOCK ANIMATION
                    // With Bounces at 4 the ball bounces off three walls, and Return_Ball runs on
                    // the fourth contact. FixedUpdate starts moving it on the next physics step.
                    STATUS = STATE.MOVING;
                }
                break;
        }
    }
    /// <summary>
    /// Shifts the ball X px sideways at once, whatever its status; a negative X moves it left.
    /// </summary>
    public void FloatMovement(int X)
    {
        transform.position += Vector3.right * X;
    }
    /// <summary>
    /// Runs once per physics step. The BLAZING countdown runs first and on its own. Then CHIME_MODE
    /// SCYTHE selects the scythe branch and every other mode the normal branch, and each branch
    /// switches on STATUS.
    /// </summary>
    private void FixedUpdate()
    {
        // The 1200 steps set by StartFire run here. On expiry the music call, Return_Ball and the
        // change back to NORMAL all happen in the same step.
        if(CHIME_MODE == MODE.BLAZING)
        {
            I_FRAMES--;
            if (I_FRAMES <= 0)
            {
                Anim.SetBool("BLAZING", false);
                GameMaster.GM.BGM.PLAY_FOOD(0, false);
                Return_Ball();
                CHIME_MODE = MODE.NORMAL;
            }
        }
        // In scythe mode only the four statuses below act; SCYTHE_SUNK, LOCKED and the rest leave
        // the scythe where it is.
        if(CHIME_MODE == MODE.SCYTHE)
        {//REFIT EVENTS TO MOVE SCYTHE AROUND
            switch (STATUS)
            {
                case STATE.SCYTHE:
                    {
                         // Hovering: each step closes one eighth of the gap to a point 16 px
                         // beside the player, before PixelLock is applied. A 32 px gap becomes 28,
                         // then 24.5, and so on.
                         if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.RIGHT)
                         {
                             SpriteRen.flipX = false;
                            transform.position = MotherBrain.MB.PixelLock(Vector3.Lerp(transform.position, GameMaster.GM.PC.transform.position - (Vector3.right * 16), 0.125f));
                         }
                         else
                         {
                             SpriteRen.flipX = true;
                            transform.position = MotherBrain.MB.PixelLock(Vector3.Lerp(transform.position , GameMaster.GM.PC.transform.position + (Vector3.right * 16), 0.125f));
                         }
                    }
                    break;
                case STATE.IDLE:
                    {
                        if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.RIGHT)
                        {
                            SpriteRen.flipX = false;
                            transform.position = MotherBrain.MB.PixelLock(Vector3.Lerp(transform.position, GameMaster.GM.PC.transform.position - (Vector3.right * 16), 0.125f));
                        }
                        else
                        {
                            SpriteRen.flipX = true;
                            transform.position = MotherBrain.MB.PixelLock(Vector3.Lerp(transform.position , GameMaster.GM.PC.transform.position + (Vector3.right * 16), 0.125f));
                        }
                    }
                    break;
                case STATE.SCYTHE_RETURNING:
                    {
                        // Return speed grows by 0.75 per step, and each step is clamped to 6,
                        // rounded and scaled by TimeMulti. From a straight throw that ended at
                        // -0.25 the steps run 0, 1, 2, 3, 4, 4, 5, 6 px and then stay at 6.
                        SCYTHE_SPEED += 0.75f;
                        // MoveTowards never overshoots the Owner, so the position can become equal
                        // to it and the catch below fires.
                        transform.position = Vector3.MoveTowards(transform.position, Owner.transform.position, Mathf.RoundToInt(Mathf.Clamp(SCYTHE_SPEED, 0, 6)) * GameMaster.GM.TimeMulti);
                        IntCheck();
                        SCYTHE_CHECK();
                        //END TRAVEL
                        if (transform.position == Owner.transform.position)
                        {
                            // The looping flight sound is stopped before Catch turns
                            // SCYTHE_RETURNING into SCYTHE at the player.
                            SFX.loop = false;
                            SFX.Stop();
                            Catch();
                        }
                    }
                    break;
                case STATE.MOVING:
                    {
                        // Speed drops before the move, so a throw at 20 first moves with 19.25,
                        // clamped to 5.
                        SCYTHE_SPEED -= 0.75f;
                        switch (DIR)
                        {
                            case MotherBrain.DIRECTION.UP:
                                {
                                    // The speed is clamped to 0..5 first, then rounded; RoundToInt
                                    // rounds halves to even, so a speed of 4.5 moves 4 px.
                                    transform.position += Vector3.up * Mathf.RoundToInt(Mathf.Clamp(SCYTHE_SPEED, 0, 5));
                                }
                                break;
                            case MotherBrain.DIRECTION.RIGHT:
                                {
                                    transform.position += Vector3.right * Mathf.RoundToInt(Mathf.Clamp(SCYTHE_SPEED, 0, 5));
                                }
                                break;
                            case MotherBrain.DIRECTION.LEFT:
                                {
                                    transform.position += Vector3.right * -Mathf.RoundToInt(Mathf.Clamp(SCYTHE_SPEED, 0, 5));
                                }
                                break;
                            case MotherBrain.DIRECTION.DOWN:
                                {
                                    transform.position += Vector3.up * -Mathf.RoundToInt(Mathf.Clamp(SCYTHE_SPEED, 0, 5));
                                }
                                break;
                            case MotherBrain.DIRECTION.DOWNLEFT:
                                {
                                    transform.position += new Vector3(-1, -1, 0) * Mathf.RoundToInt(Mathf.Clamp(SCYTHE_SPEED, 0, 5));
                                }
                                break;
                            case MotherBrain.DIRECTION.DOWNRIGHT:
                                {
                                    transform.position += new Vector3(1, -1, 0) * Mathf.RoundToInt(Mathf.Clamp(SCYTHE_SPEED, 0, 5));
                                }
                                break;
                            case MotherBrain.DIRECTION.UPLEFT:
                                {
                                    transform.position += new Vector3(-1, 1, 0) * Mathf.RoundToInt(Mathf.Clamp(SCYTHE_SPEED, 0, 5));
                                }
                                break;
                            case MotherBrain.DIRECTION.UPRIGHT:
                                {
                                    transform.position += new Vector3(1, 1, 0) * Mathf.RoundToInt(Mathf.Clamp(SCYTHE_SPEED, 0, 5));
                                }
                                break;
                        }
                        // The same rounded step is added once per move, whatever the direction.
                        TRAVEL_DIST += Mathf.RoundToInt(Mathf.Clamp(SCYTHE_SPEED, 0, 5));
                        IntCheck();
                        // This branch never calls DIRCHECK, so it has no bounce logic. The scythe
                        // turns back once SCYTHE_SPEED reaches 0 or below unless a hit changes its
                        // status first.
                        SCYTHE_CHECK();
                        //END TRAVEL
                        if (SCYTHE_SPEED <= 0)
                        {
                            // SCYTHE_SPEED keeps its value of 0 or below, and the return climbs
                            // from there.
                            STATUS = STATE.SCYTHE_RETURNING;
                            SpriteRen.flipX = !SpriteRen.flipX;
                        }
                    }
                    break;
            }
        }
        else
        {
            // Normal, blazing and dead modes all land here. DEAD has no case of its own; its
            // STATUS of DEAD simply matches nothing.
            switch (STATUS)
            {
                //IDLE - HOVER IN FRONT OF PLAYER
                case STATE.SCYTHE:
                    {
                        // In this branch a SCYTHE status still hovers exactly like IDLE.
                        if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.RIGHT)
                        {
                            SpriteRen.flipX = false;
                            transform.position = MotherBrain.MB. PixelLock(Vector3.Lerp(transform.position, GameMaster.GM.PC.transform.position - (Vector3.right * 16), 0.125f));
                        }
                        else
                        {
                            SpriteRen.flipX = true;
                            transform.position = MotherBrain.MB. PixelLock(Vector3.Lerp(transform.position, GameMaster.GM.PC.transform.position + (Vector3.right * 16), 0.125f));
                        }
                    }
                    break;
                case STATE.IDLE:
                    {
                        if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.RIGHT)
                        {
                            SpriteRen.flipX = false;
                            transform.position = MotherBrain.MB. PixelLock(Vector3.Lerp(transform.position, GameMaster.GM.PC.transform.position - (Vector3.right * 16), 0.125f));
                        }
                        else
                        {
                            SpriteRen.flipX = true;
                            transform.position = MotherBrain.MB. PixelLock(Vector3.Lerp(transform.position, GameMaster.GM.PC.transform.position + (Vector3.right * 16), 0.125f));
                        }
                    }
                    break;
                // Float_Over sets Bounces to 36, so the ball stays DEFLATING without moving for 36
                // steps before turning IDLE.
                case STATE.DEFLATING:
                    {
                        Bounces -= 1;
                        if (Bounces <= 0)
                        {
                            STATUS = STATE.IDLE;
                        }
                    }
                    break;
                // A burning ball hovers like IDLE. Bounces is the shot cooldown here: 50 from
                // Throw, so READY returns after 50 steps.
                case STATE.BURNING:
                    {
                        if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.RIGHT)
                        {
                            SpriteRen.flipX = false;
                            transform.position = MotherBrain.MB. PixelLock(Vector3.Lerp(transform.position, GameMaster.GM.PC.transform.position - (Vector3.right * 16), 0.125f));
                        }
                        else
                        {
                            SpriteRen.flipX = true;
                            transform.position = MotherBrain.MB. PixelLock(Vector3.Lerp(transform.position, GameMaster.GM.PC.transform.position + (Vector3.right * 16), 0.125f));
                        }
                        // Only COOLDOWN needs counting; READY falls through unchanged.
                        switch (ReflectState)
                        {
                            case REFLECTION.COOLDOWN:
                                {
                                    Bounces -= 1;
                                    if (Bounces <= 0)
                                    {
                                        ReflectState = REFLECTION.READY;
                                    }
                                }
                                break;
                        }
                    }
                    break;
                // A swallowed ball only hovers; SWALLOW_SHOOT ends this status.
                case STATE.SWALLOWED:
                    {
                        #region SWALLOW STANDBY
                        if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.RIGHT)
                        {
                            SpriteRen.flipX = false;
                            transform.position = MotherBrain.MB. PixelLock(Vector3.Lerp(transform.position, GameMaster.GM.PC.transform.position - (Vector3.right * 16), 0.125f));
                        }
                        else
                        {
                            SpriteRen.flipX = true;
                            transform.position = MotherBrain.MB. PixelLock(Vector3.Lerp(transform.position, GameMaster.GM.PC.transform.position + (Vector3.right * 16), 0.125f));
                        }
                        #endregion
                    }
                    break;
                // The ball stands still while BounceHold counts 5 down to 0. On the sixth step DIR
                // is restored from HELD and MOVING resumes, and the ball moves again on the step
                // after.
                case STATE.BOUNCE:
                    {
                        if (BounceHold <= 0)
                        {
                            Anim.SetTrigger("Recover");
                            DIR = HELD;
                            STATUS = STATE.MOVING;
                        }
                        else
                        {
                            BounceHold--;
                        }
                    }
                    break;
                // Per-step order: reflect cooldown, move by Speed along DIR, blazing trail,
                // distance, trigger hits, and last the wall check, which may bounce the ball from
                // its new position.
                case STATE.MOVING:
                    {
                        switch (ReflectState)
                        {
                            case REFLECTION.COOLDOWN:
                                {
                                    ReflectCooldown--;
                                    if (ReflectCooldown <= 0)
                                    {
                                        ReflectState = REFLECTION.READY;
                                    }
                                }
                                break;
                        }
                        // Diagonals move Speed on each axis, so at Speed 4 a diagonal step covers
                        // about 5.7 px in total.
                        switch (DIR)
                        {
                            case MotherBrain.DIRECTION.UP:
                                {
                                    transform.position += Vector3.up * Speed;                                    
                                }
                                break;
                            case MotherBrain.DIRECTION.RIGHT:
                                {
                                    transform.position += Vector3.right * Speed;
                                }
                                break;
                            case MotherBrain.DIRECTION.LEFT:
                                {
                                    transform.position += Vector3.right * -Speed;
                                }
                                break;
                            case MotherBrain.DIRECTION.DOWN:
                                {
                                    transform.position += Vector3.up * -Speed;
                                }
                                break;
                            case MotherBrain.DIRECTION.DOWNLEFT:
                                {
                                    transform.position += new Vector3(-1, -1, 0) * Speed;
                                }
                                break;
                            case MotherBrain.DIRECTION.DOWNRIGHT:
                                {
                                    transform.position += new Vector3(1, -1, 0) * Speed;
                                }
                                break;
                            case MotherBrain.DIRECTION.UPLEFT:
                                {
                                    transform.position += new Vector3(-1, 1, 0) * Speed;
                                }
                                break;
                            case MotherBrain.DIRECTION.UPRIGHT:
                                {
                                    transform.position += new Vector3(1, 1, 0) * Speed;
                                }
                                break;
                        }
                        // While BLAZING, Bounces is a trail timer. Starting from 4, the first
                        // FLARE_TRAIL spawns on the fourth step and then one every second step.
                        // The reset to 2 comes before DIRCHECK, and GetBounce skips its decrement
                        // in BLAZING, so GetBounce never returns a blazing ball; the I_FRAMES
                        // expiry or water ends the blaze.
                        if (CHIME_MODE == MODE.BLAZING)
                        {
                            Bounces -= 1;
                            if ( Bounces <= 0)
                            {
                                Bounces = 2;
                                OBJ_SPAWNER.MainSpawner.SpawnFromPool("FLARE_TRAIL", transform.position);
                            }
                        }
                        // Speed is added once per step; a normal throw adds 4, or 8 while BLAZING.
                        TRAVEL_DIST += Speed;
                        IntCheck();
                        DIRCHECK();
                    }
                    break;
                // Moves toward the Owner at 4 × TimeMulti px per step and checks triggers.
                // DIRCHECK isn't called here, so walls don't block the path.
                case STATE.SCYTHE_RETURNING:
                    {
                        transform.position = Vector3.MoveTowards(transform.position, Owner.transform.position, 4 * GameMaster.GM.TimeMulti);
                        TRAVEL_DIST += Speed;
                        IntCheck();
                        //END TRAVEL
                    }
                    break;
                // Straight-line travel at Speed like MOVING, but without the blazing trail. Its
                // DIRCHECK branch only hits special and push floors, so it doesn't bounce off
                // walls.
                case STATE.SCYTHE_THROWN:
                    {
                        switch (ReflectState)
                        {
                            case REFLECTION.COOLDOWN:
                                {
                                    ReflectCooldown--;
                                    if (ReflectCooldown <= 0)
                                    {
                                        ReflectState = REFLECTION.READY;
                                    }
                                }
                                break;
                        }
                        switch (DIR)
                        {
                            case MotherBrain.DIRECTION.UP:
                                {
                                    transform.position += Vector3.up * Speed;
                                }
                                break;
                            case MotherBrain.DIRECTION.RIGHT:
                                {
                                    transform.position += Vector3.right * Speed;
                                }
                                break;
                            case MotherBrain.DIRECTION.LEFT:
                                {
                                    transform.position += Vector3.right * -Speed;
                                }
                                break;
                            case MotherBrain.DIRECTION.DOWN:
                                {
                                    transform.position += Vector3.up * -Speed;
                                }
                                break;
                            case MotherBrain.DIRECTION.DOWNLEFT:
                                {
                                    transform.position += new Vector3(-1, -1, 0) * Speed;
                                }
                                break;
                            case MotherBrain.DIRECTION.DOWNRIGHT:
                                {
                                    transform.position += new Vector3(1, -1, 0) * Speed;
                                }
                                break;
                            case MotherBrain.DIRECTION.UPLEFT:
                                {
                                    transform.position += new Vector3(-1, 1, 0) * Speed;
                                }
                                break;
                            case MotherBrain.DIRECTION.UPRIGHT:
                                {
                                    transform.position += new Vector3(1, 1, 0) * Speed;
                                }
                                break;
                        }
                        TRAVEL_DIST += Speed;
                        IntCheck();
                        DIRCHECK();
                    }
                    break;
            }
        }
    }
    /// <summary>
    /// ANIMATION TRIGGER TO STOP BALL
    /// </summary>
    public void SWALLOW_SHOOT()
    {
        // Needs L from SWALLOW_LIFT. It fires SPIT, calls THROW on the stored object, drops the
        // reference and leaves the ball IDLE to hover. The collider stays off until the next
        // Throw.
        Anim.SetTrigger("SPIT");
        L.THROW();
        L = null;
        STATUS = STATE.IDLE;
        
    }
    /// <summary>
    /// Reached from DIRCHECK when a ray hits a LIFT-tagged collider. The ball stops travelling,
    /// since SWALLOWED only hovers, and picks the swallow animation by weight. A weight other than
    /// LIGHT or HEAVY fires no trigger.
    /// </summary>
    void SWALLOW_LIFT(LIFT_OBJECT LO)
    {
        Coll.enabled = false;
        STATUS = STATE.SWALLOWED;
        switch (LO.WEIGHT)
        {
            case LIFT_OBJECT.WEIGHT_CLASS.LIGHT:
                Anim.SetTrigger("SWALLOW");
                break;
            case LIFT_OBJECT.WEIGHT_CLASS.HEAVY:
                Anim.SetTrigger("BIG_SWALLOW");
                break;
        }
        // L is stored so that SWALLOW_SHOOT can later throw the same object and clear it.
        L = LO;
        LO.SWALLOW(this);//Call LIFT To Do Something
    }
    /// <summary>
    /// Sets XDIR and YDIR to the unit signs of DIR, so DOWNLEFT gives (-1, -1) and RIGHT gives (1,
    /// 0), clears flipX, then fires SINK. A direction outside the eight keeps the previous values.
    /// </summary>
    void SCYTHE_SINK(MotherBrain.DIRECTION WALL_DIR)
    {
        SpriteRen.flipX = false;
        switch (DIR)
        {
            case MotherBrain.DIRECTION.UP:
                {
                    Anim.SetInteger("XDIR", 0);
                    Anim.SetInteger("YDIR", 1);
                }
                break;
            case MotherBrain.DIRECTION.DOWN:
                {
                    Anim.SetInteger("XDIR", 0);
                    Anim.SetInteger("YDIR", -1);
                }
                break;
            case MotherBrain.DIRECTION.RIGHT:
                {
                    Anim.SetInteger("XDIR", 1);
                    Anim.SetInteger("YDIR", 0);
                }
                break;
            case MotherBrain.DIRECTION.LEFT:
                {
                    Anim.SetInteger("XDIR", -1);
                    Anim.SetInteger("YDIR", 0);
                }
                break;
            case MotherBrain.DIRECTION.UPLEFT:
                {
                    Anim.SetInteger("XDIR", -1);
                    Anim.SetInteger("YDIR", 1);
                }
                break;
            case MotherBrain.DIRECTION.UPRIGHT:
                {
                    Anim.SetInteger("XDIR", 1);
                    Anim.SetInteger("YDIR", 1);
                }
                break;
            case MotherBrain.DIRECTION.DOWNLEFT:
                {
                    Anim.SetInteger("XDIR", -1);
                    Anim.SetInteger("YDIR", -1);
                }
                break;
            case MotherBrain.DIRECTION.DOWNRIGHT:
                {
                    Anim.SetInteger("XDIR", 1);
                    Anim.SetInteger("YDIR", -1);
                }
                break;
        }
        Anim.SetTrigger("SINK");
    }
    /// <summary>
    /// A BoxCastAll with a zero direction and zero distance acts as an overlap test. It returns
    /// every WALL-layer collider touching a 28 × 28 box centred on the ball.
    /// </summary>
    void SCYTHE_CHECK()
    {
        // SPECIALFLOOR and PUSH floors get SCYTHE_HIT on every step the scythe overlaps them,
        // since nothing here records earlier hits.
        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y), new Vector2(28, 28), 0f, Vector2.zero, 0, MotherBrain.MB.WALL);
        if (Struck.Length > 0)
        {
            foreach (var item in Struck)
            {
                if(item.collider.tag == "SPECIALFLOOR")
                {
                    item.collider.GetComponent<Floor>().SCYTHE_HIT(this);
                }
                else if(item.collider.tag == "PUSH")
                {
                    item.collider.GetComponent<Floor>().SCYTHE_HIT(this);
                }
            }
        }
    }
    //SCANS DIRECTION
    void DIRCHECK()
    {//GOVERNING BOUNCE LOGIC, IF HELD BLAZING CHIME ALWAYS CHECK FOR SPECIAL FLOOR
        // Looks 8 px ahead from the ball's centre after it has moved. In the default case the
        // order of precedence is special floor, push floor, lift, then a plain bounce. Straight up
        // and straight down skip the PUSH test.
        switch (STATUS)
        {
            // A SCYTHE_THROWN ball keeps only the floor hits and never bounces or swallows.
            case STATE.SCYTHE_THROWN:
                {
                    // GHOSTING swaps only the downward mask; upward rays already use CIELING and
                    // sideways rays WALL.
                    if (GameMaster.GM.PC.SPECIALSTATE == PlayerCharacter.SPECIAL.GHOSTING)
                    {//Special Mask When Player Is Ghosting
                        GroundMask = MotherBrain.MB.CIELING;
                    }
                    else
                    {
                        GroundMask = MotherBrain.MB.GROUND;
                    }
                    switch (DIR)
                    {
                        case MotherBrain.DIRECTION.UP:
                            {//Single Postive Y Check
                                RayA = Physics2D.Raycast(transform.position, Vector2.up, 8 , MotherBrain.MB.CIELING);
                                if(RayA.collider != null)
                                {
                                    if (RayA.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                }
                            }
                            break;
                        case MotherBrain.DIRECTION.RIGHT:
                            {//Single Postive X Check
                                RayA = Physics2D.Raycast(transform.position, Vector2.right, 8, MotherBrain.MB.WALL);
                                if (RayA.collider != null)
                                {
                                    if (RayA.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "PUSH")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                }
                            }
                            break;
                        case MotherBrain.DIRECTION.LEFT:
                            {//Single Negative X Check
                                RayA = Physics2D.Raycast(transform.position, -Vector2.right, 8, MotherBrain.MB.WALL);
                                if (RayA.collider != null)
                                {
                                    if (RayA.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "PUSH")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                }
                            }
                            break;
                        case MotherBrain.DIRECTION.DOWN:
                            {//Single Negative Y Check

                                RayA = Physics2D.Raycast(transform.position, -Vector2.up, 8, GroundMask);
                                if (RayA.collider != null)
                                {
                                    if (RayA.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                }
                            }
                            break;
                        case MotherBrain.DIRECTION.DOWNLEFT:
                            {
                                RayA = Physics2D.Raycast(transform.position, -Vector2.up, 8, GroundMask);
                                RayB = Physics2D.Raycast(transform.position, -Vector2.right, 8, MotherBrain.MB.WALL);
                                // With both rays hitting, each tag is tested on RayA before RayB,
                                // and a special floor on either ray wins over a push floor.
                                if (RayA.collider != null && RayB.collider != null)
                                {
                                    if (RayA.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayB.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "PUSH")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayB.collider.tag == "PUSH")
                                    {
                                        RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                }
                                else if (RayA.collider != null)
                                {
                                    if (RayA.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "PUSH")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                }
                                else if (RayB.collider != null)
                                {
                                    if (RayB.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayB.collider.tag == "PUSH")
                                    {
                                        RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                }
                            }
                            break;
                        case MotherBrain.DIRECTION.DOWNRIGHT:
                            {
                                RayA = Physics2D.Raycast(transform.position, -Vector2.up, 8, GroundMask);
                                RayB = Physics2D.Raycast(transform.position, Vector2.right, 8, MotherBrain.MB.WALL);
                                if (RayA.collider != null && RayB.collider != null)
                                {
                                    if (RayA.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayB.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "PUSH")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayB.collider.tag == "PUSH")
                                    {
                                        RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                }
                                else if (RayA.collider != null)
                                {
                                    if (RayA.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "PUSH")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                }
                                else if (RayB.collider != null)
                                {
                                    if (RayB.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayB.collider.tag == "PUSH")
                                    {
                                        RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                }
                            }
                            break;
                        case MotherBrain.DIRECTION.UPLEFT:
                            {
                                RayA = Physics2D.Raycast(transform.position, Vector2.up, 8, MotherBrain.MB.CIELING);
                                RayB = Physics2D.Raycast(transform.position, -Vector2.right, 8, MotherBrain.MB.WALL);
                                if (RayA.collider != null && RayB.collider != null)
                                {
                                    if (RayA.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayB.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "PUSH")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayB.collider.tag == "PUSH")
                                    {
                                        RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                }
                                else if (RayA.collider != null)
                                {
                                    if (RayA.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "PUSH")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                }
                                else if (RayB.collider != null)
                                {
                                    if (RayB.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayB.collider.tag == "PUSH")
                                    {
                                        RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                }
                            }
                            break;
                        case MotherBrain.DIRECTION.UPRIGHT:
                            {
                                RayA = Physics2D.Raycast(transform.position, Vector2.up, 8, MotherBrain.MB.CIELING);
                                RayB = Physics2D.Raycast(transform.position, Vector2.right, 8, MotherBrain.MB.WALL);
                                if (RayA.collider != null && RayB.collider != null)
                                {
                                    if (RayA.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayB.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "PUSH")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayB.collider.tag == "PUSH")
                                    {
                                        RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                }
                                else if (RayA.collider != null)
                                {
                                    if (RayA.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "PUSH")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                }
                                else if (RayB.collider != null)
                                {
                                    if (RayB.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayB.collider.tag == "PUSH")
                                    {
                                        RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                }
                            }
                            break;
                    }
                }
                break;
            case STATE.SCYTHE:
                break;
            case STATE.SCYTHE_RETURNING:
                break;
            // Normal travel: contacts either hit a floor, swallow a lift or bounce.
            default:
                {
                    if (GameMaster.GM.PC.SPECIALSTATE == PlayerCharacter.SPECIAL.GHOSTING)
                    {//Special Mask When Player Is Ghosting
                        GroundMask = MotherBrain.MB.CIELING;
                    }
                    else
                    {
                        GroundMask = MotherBrain.MB.GROUND;
                    }
                    switch (DIR)
                    {
                        // UP tests SPECIALFLOOR and LIFT only, so a PUSH-tagged ceiling is bounced
                        // off like a plain one.
                        case MotherBrain.DIRECTION.UP:
                            {//Single Postive Y Check
                                RayA = Physics2D.Raycast(transform.position, Vector2.up, 8, MotherBrain.MB.CIELING);//Ghost Was Rising Through Ground; The GM Wall
                                if (RayA.collider != null)
                                {
                                    if (RayA.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if(RayA.collider.tag == "LIFT")
                                    {
                                        // A LIFT is swallowed instead of bounced off. SWALLOW_LIFT
                                        // sets SWALLOWED, so later steps stop moving the ball.
                                        SWALLOW_LIFT(RayA.collider.GetComponent<LIFT_OBJECT>());
                                    }
                                    else
                                    {
                                        // Any other ceiling bounces the ball. HitDIR is the side
                                        // of the wall, and GetBounce mirrors DIR against it.
                                        Anim.SetTrigger("YBounce");
                                        GetBounce(MotherBrain.DIRECTION.UP);
                                    }
                                }
                            }
                            break;
                        case MotherBrain.DIRECTION.RIGHT:
                            {//Single Postive X Check
                                RayA = Physics2D.Raycast(transform.position, Vector2.right, 8, MotherBrain.MB.WALL);
                                if (RayA.collider != null)
                                {
                                    // SPECIALFLOOR and PUSH contacts call BALLHIT instead of
                                    // bouncing, and the ball keeps its DIR and status unless
                                    // BALLHIT changes them.
                                    if (RayA.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "PUSH")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "LIFT")
                                    {
                                        SWALLOW_LIFT(RayA.collider.GetComponent<LIFT_OBJECT>());
                                    }
                                    else
                                    {
                                        Anim.SetTrigger("XBounce");
                                        GetBounce(MotherBrain.DIRECTION.RIGHT);
                                    }
                                }
                            }
                            break;
                        case MotherBrain.DIRECTION.LEFT:
                            {//Single Negative X Check
                                RayA = Physics2D.Raycast(transform.position, -Vector2.right, 8, MotherBrain.MB.WALL);
                                if (RayA.collider != null)
                                {
                                    if (RayA.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "PUSH")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "LIFT")
                                    {
                                        SWALLOW_LIFT(RayA.collider.GetComponent<LIFT_OBJECT>());
                                    }
                                    else
                                    {
                                        Anim.SetTrigger("XBounce");
                                        GetBounce(MotherBrain.DIRECTION.LEFT);
                                    }
                                }
                            }
                            break;
                        case MotherBrain.DIRECTION.DOWN:
                            {//Single Negative Y Check

                                // A ghosting player's ball casts down against the CIELING mask, so
                                // ground colliders outside that mask don't stop it.
                                RayA = Physics2D.Raycast(transform.position, -Vector2.up, 8, GroundMask);
                                if (RayA.collider != null)
                                {
                                    if (RayA.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "LIFT")
                                    {
                                        SWALLOW_LIFT(RayA.collider.GetComponent<LIFT_OBJECT>());
                                    }
                                    else
                                    {
                                        Anim.SetTrigger("YBounce");
                                        GetBounce(MotherBrain.DIRECTION.DOWN);
                                    }
                                }
                            }
                            break;
                        case MotherBrain.DIRECTION.DOWNLEFT:
                            {
                                RayA = Physics2D.Raycast(transform.position, -Vector2.up, 8, GroundMask);
                                RayB = Physics2D.Raycast(transform.position, -Vector2.right, 8, MotherBrain.MB.WALL);
                                // Both rays hit, so this is a corner. A plain corner passes
                                // DOWNLEFT as HitDIR, and GetBounce reverses DIR on both axes,
                                // turning DOWNLEFT into UPRIGHT.
                                if (RayA.collider != null && RayB.collider != null)
                                {
                                    if (RayA.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayB.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "PUSH")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayB.collider.tag == "PUSH")
                                    {
                                        RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "LIFT")
                                    {
                                        SWALLOW_LIFT(RayA.collider.GetComponent<LIFT_OBJECT>());
                                    }
                                    else if (RayB.collider.tag == "LIFT")
                                    {
                                        SWALLOW_LIFT(RayB.collider.GetComponent<LIFT_OBJECT>());
                                    }
                                    else
                                    {
                                        // AllBounce is fired here, and GetBounce then fires BOUNCE
                                        // through ANIMATE_BOUNCE.
                                        Anim.SetTrigger("AllBounce");
                                        GetBounce(MotherBrain.DIRECTION.DOWNLEFT);
                                    }
                                }
                                else if (RayA.collider != null)
                                {
                                    //YBounce
                                    if (RayA.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "PUSH")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "LIFT")
                                    {
                                        SWALLOW_LIFT(RayA.collider.GetComponent<LIFT_OBJECT>());
                                    }
                                    else
                                    {
                                        // Only the floor ray hit, so this counts as a DOWN wall
                                        // and DOWNLEFT becomes UPLEFT.
                                        Anim.SetTrigger("YBounce");
                                        GetBounce(MotherBrain.DIRECTION.DOWN);
                                    }
                                }
                                else if (RayB.collider != null)
                                {
                                    //XBounce
                                    if (RayB.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayB.collider.tag == "PUSH")
                                    {
                                        RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayB.collider.tag == "LIFT")
                                    {
                                        SWALLOW_LIFT(RayB.collider.GetComponent<LIFT_OBJECT>());
                                    }
                                    else
                                    {
                                        // Only the side ray hit, so this counts as a LEFT wall and
                                        // DOWNLEFT becomes DOWNRIGHT.
                                        Anim.SetTrigger("XBounce");
                                        GetBounce(MotherBrain.DIRECTION.LEFT);
                                    }
                                }
                            }
                            break;
                        case MotherBrain.DIRECTION.DOWNRIGHT:
                            {
                                RayA = Physics2D.Raycast(transform.position, -Vector2.up, 8, GroundMask);
                                RayB = Physics2D.Raycast(transform.position, Vector2.right, 8, MotherBrain.MB.WALL);
                                if (RayA.collider != null && RayB.collider != null)
                                {
                                    if (RayA.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayB.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "PUSH")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayB.collider.tag == "PUSH")
                                    {
                                        RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "LIFT")
                                    {
                                        SWALLOW_LIFT(RayA.collider.GetComponent<LIFT_OBJECT>());
                                    }
                                    else if (RayB.collider.tag == "LIFT")
                                    {
                                        SWALLOW_LIFT(RayB.collider.GetComponent<LIFT_OBJECT>());
                                    }
                                    else
                                    {
                                        Anim.SetTrigger("AllBounce");
                                        // A plain corner going DOWNRIGHT turns the ball to UPLEFT.
                                        GetBounce(MotherBrain.DIRECTION.DOWNRIGHT);
                                    }
                                }
                                else if (RayA.collider != null)
                                {
                                    //YBounce
                                    if (RayA.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "PUSH")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "LIFT")
                                    {
                                        SWALLOW_LIFT(RayA.collider.GetComponent<LIFT_OBJECT>());
                                    }
                                    else
                                    {
                                        Anim.SetTrigger("YBounce");
                                        GetBounce(MotherBrain.DIRECTION.DOWN);
                                    }
                                }
                                else if (RayB.collider != null)
                                {
                                    //XBounce
                                    if (RayB.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayB.collider.tag == "PUSH")
                                    {
                                        RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayB.collider.tag == "LIFT")
                                    {
                                        SWALLOW_LIFT(RayB.collider.GetComponent<LIFT_OBJECT>());
                                    }
                                    else
                                    {
                                        Anim.SetTrigger("XBounce");
                                        GetBounce(MotherBrain.DIRECTION.RIGHT);
                                    }
                                }
                            }
                            break;
                        case MotherBrain.DIRECTION.UPLEFT:
                            {
                                RayA = Physics2D.Raycast(transform.position, Vector2.up, 8, MotherBrain.MB.CIELING);
                                RayB = Physics2D.Raycast(transform.position, -Vector2.right, 8, MotherBrain.MB.WALL);
                                if (RayA.collider != null && RayB.collider != null)
                                {
                                        if (RayA.collider.tag == "SPECIALFLOOR")
                                        {
                                            RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                        }
                                        else if (RayB.collider.tag == "SPECIALFLOOR")
                                        {
                                            RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                        }
                                        else if (RayA.collider.tag == "PUSH")
                                        {
                                            RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                        }
                                        else if (RayB.collider.tag == "PUSH")
                                        {
                                            RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                        }
                                        else if (RayA.collider.tag == "LIFT")
                                        {
                                            SWALLOW_LIFT(RayA.collider.GetComponent<LIFT_OBJECT>());
                                        }
                                        else if (RayB.collider.tag == "LIFT")
                                        {
                                            SWALLOW_LIFT(RayB.collider.GetComponent<LIFT_OBJECT>());
                                        }
                                        else
                                        {
                                            // A plain corner going UPLEFT turns the ball to
                                            // DOWNRIGHT.
                                            Anim.SetTrigger("AllBounce");
                                            GetBounce(MotherBrain.DIRECTION.UPLEFT);
                                        }
                                }
                                else if (RayA.collider != null)
                                {
                                    //YBounce
                                    if (RayA.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "PUSH")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "LIFT")
                                    {
                                        SWALLOW_LIFT(RayA.collider.GetComponent<LIFT_OBJECT>());
                                    }
                                    else
                                    {
                                        // A ceiling-only hit while going UPLEFT sends the ball
                                        // DOWNLEFT.
                                        Anim.SetTrigger("YBounce");
                                        GetBounce(MotherBrain.DIRECTION.UP);
                                    }
                                }
                                else if (RayB.collider != null)
                                {
                                    //XBounce
                                    if (RayB.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayB.collider.tag == "PUSH")
                                    {
                                        RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayB.collider.tag == "LIFT")
                                    {
                                        SWALLOW_LIFT(RayB.collider.GetComponent<LIFT_OBJECT>());
                                    }
                                    else
                                    {
                                        // A wall-only hit while going UPLEFT sends the ball
                                        // UPRIGHT.
                                        Anim.SetTrigger("XBounce");
                                        GetBounce(MotherBrain.DIRECTION.LEFT);
                                    }
                                }
                            }
                            break;
                        case MotherBrain.DIRECTION.UPRIGHT:
                            {
                                RayA = Physics2D.Raycast(transform.position, Vector2.up, 8, MotherBrain.MB.CIELING);
                                RayB = Physics2D.Raycast(transform.position, Vector2.right, 8, MotherBrain.MB.WALL);
                                if (RayA.collider != null && RayB.collider != null)
                                {
                                    if (RayA.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayB.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "PUSH")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayB.collider.tag == "PUSH")
                                    {
                                        RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "LIFT")
                                    {
                                        SWALLOW_LIFT(RayA.collider.GetComponent<LIFT_OBJECT>());
                                    }
                                    else if (RayB.collider.tag == "LIFT")
                                    {
                                        SWALLOW_LIFT(RayB.collider.GetComponent<LIFT_OBJECT>());
                                    }
                                    else
                                    {
                                        Anim.SetTrigger("AllBounce");
                                        GetBounce(MotherBrain.DIRECTION.UPRIGHT);
                                    }
                                }
                                else if (RayA.collider != null)
                                {
                                        //YBounce
                                     if (RayA.collider.tag == "SPECIALFLOOR")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "PUSH")
                                    {
                                        RayA.collider.GetComponent<Floor>().BALLHIT(this);
                                    }
                                    else if (RayA.collider.tag == "LIFT")
                                    {
                                        SWALLOW_LIFT(RayA.collider.GetComponent<LIFT_OBJECT>());
                                    }
                                    else
                                    {
                                        // A ceiling-only hit while going UPRIGHT sends the ball
                                        // DOWNRIGHT.
                                        Anim.SetTrigger("YBounce");
                                        GetBounce(MotherBrain.DIRECTION.UP);
                                    }
                                }
                                else if (RayB.collider != null)
                                {
                                        //XBounce
                                        if (RayB.collider.tag == "SPECIALFLOOR")
                                        {
                                            RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                        }
                                        else if (RayB.collider.tag == "PUSH")
                                        {
                                            RayB.collider.GetComponent<Floor>().BALLHIT(this);
                                        }
                                        else if (RayB.collider.tag == "LIFT")
                                        {
                                            SWALLOW_LIFT(RayB.collider.GetComponent<LIFT_OBJECT>());
                                        }
                                        else
                                        {
                                            // A wall-only hit while going UPRIGHT sends the ball
                                            // UPLEFT.
                                            Anim.SetTrigger("XBounce");
                                            GetBounce(MotherBrain.DIRECTION.RIGHT);
                                        }
                                }
                            }
                            break;
                    }
                }
                break;
        }
    }
    //USED BY BOTH OBJECTS
    private void IntCheck()
    {
        // Overlaps a 24 × 24 box on the PLAYERTRIGGERS mask and sends BallHit to INT, ENEMY and
        // BOSS objects, skipping the one held in LastHit, while it tracks entering and leaving
        // water. Both scythe flight cases and the default run the same code; only a hovering
        // SCYTHE skips the check.
        switch (STATUS)
        {
            case STATE.SCYTHE_RETURNING:
                {
                    //START
                    if (WATER == WATER_STATE.IN)
                    {
                        // While in water, IN_WATER is cleared before the scan so that it ends true
                        // only if a Water trigger still overlaps on this step.
                        IN_WATER = false;
                    }
                    // A collider already in LastHit fails its tag test and falls through the
                    // chain, so it gets no second hit on this step.
                    Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y), new Vector2(24, 24), 0f, Vector2.zero, 0, MotherBrain.MB.PLAYERTRIGGERS);
                    if (Struck.Length > 0)
                    {
                        foreach (RaycastHit2D hit in Struck)
                        {
                            if ((hit.collider.CompareTag("INT")) && LastHit != hit.collider.gameObject)
                            {
                                hit.collider.gameObject.GetComponent<Interactable>().BallHit(this);
                                if (hit.collider.gameObject != this.gameObject)//Drift Hit
                                {
                                    LastHit = hit.collider.gameObject;
                                }
                            }
                            else if ((hit.collider.CompareTag("ENEMY")) && LastHit != hit.collider.gameObject)
                            {
                                // Enemy and boss hits always record LastHit, so a target
                                // overlapped over several steps is hit once until another target
                                // or a bounce clears the slot.
                                hit.collider.gameObject.GetComponent<Enemy>().BallHit(this);
                                LastHit = hit.collider.gameObject;
                            }
                            else if ((hit.collider.CompareTag("BOSS")) && LastHit != hit.collider.gameObject)
                            {
                                hit.collider.gameObject.GetComponent<BOSS>().BallHit(this);
                                LastHit = hit.collider.gameObject;
                            }
                            else if ((hit.collider.CompareTag("Water")))
                            {
                                if (WATER == WATER_STATE.IN)
                                {
                                    IN_WATER = true;
                                }
                                else
                                {//NOT IN WATER
                                    IN_WATER = true;
                                    // The first water contact spawns a splash through EnterWater
                                    // and puts out a blazing ball.
                                    EnterWater(true);
                                }
                            }
                        }
                    }
                    //REMOVE FROM WATER
                    if (WATER == WATER_STATE.IN)
                    {
                        // If no water overlapped this step while WATER is IN, the ball leaves with
                        // a splash. A ball crossing a pool therefore splashes on the first step it
                        // overlaps Water and again on the first step it doesn't.
                        if (!IN_WATER)
                        {
                            EnterWater(false);
                        }
                    }
                }
                break;
            case STATE.SCYTHE_THROWN:
                {
                    //START
                    if (WATER == WATER_STATE.IN)
                    {
                        IN_WATER = false;
                    }
                    Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y), new Vector2(24, 24), 0f, Vector2.zero, 0, MotherBrain.MB.PLAYERTRIGGERS);
                    if (Struck.Length > 0)
                    {
                        foreach (RaycastHit2D hit in Struck)
                        {
                            if ((hit.collider.CompareTag("INT")) && LastHit != hit.collider.gameObject)
                            {
                                hit.collider.gameObject.GetComponent<Interactable>().BallHit(this);
                                if (hit.collider.gameObject != this.gameObject)//Drift Hit
                                {
                                    LastHit = hit.collider.gameObject;
                                }
                            }
                            else if ((hit.collider.CompareTag("ENEMY")) && LastHit != hit.collider.gameObject)
                            {
                                hit.collider.gameObject.GetComponent<Enemy>().BallHit(this);
                                LastHit = hit.collider.gameObject;
                            }
                            else if ((hit.collider.CompareTag("BOSS")) && LastHit != hit.collider.gameObject)
                            {
                                hit.collider.gameObject.GetComponent<BOSS>().BallHit(this);
                                LastHit = hit.collider.gameObject;
                            }
                            else if ((hit.collider.CompareTag("Water")))
                            {
                                if (WATER == WATER_STATE.IN)
                                {
                                    IN_WATER = true;
                                }
                                else
                                {//NOT IN WATER
                                    IN_WATER = true;
                                    EnterWater(true);
                                }
                            }
                        }
                    }
                    //REMOVE FROM WATER
                    if (WATER == WATER_STATE.IN)
                    {
                        if (!IN_WATER)
                        {
                            EnterWater(false);
                        }
                    }
                }
                break;
            // A hovering scythe intercepts nothing; its flight phases use the cases above.
            case STATE.SCYTHE://SCYTHE CANT INTERCEPT ANYTHING
                {

                }
                break;
            // Covers MOVING, BOUNCE, IDLE and every other non-scythe status that reaches this
            // method.
            default:
                {//SPENT BALL STATES CAN STILL INTERCEPTMTHINGS
                    //START
                    if (WATER == WATER_STATE.IN)
                    {
                        IN_WATER = false;
                    }
                    Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y), new Vector2(24, 24), 0f, Vector2.zero, 0, MotherBrain.MB.PLAYERTRIGGERS);
                    if (Struck.Length > 0)
                    {
                        foreach (RaycastHit2D hit in Struck)
                        {
                            if ((hit.collider.CompareTag("INT")) && LastHit != hit.collider.gameObject)
                            {
                                hit.collider.gameObject.GetComponent<Interactable>().BallHit(this);
                                if (hit.collider.gameObject != this.gameObject)//Drift Hit
                                {
                                    LastHit = hit.collider.gameObject;
                                }
                            }
                            else if ((hit.collider.CompareTag("ENEMY")) && LastHit != hit.collider.gameObject)
                            {
                                hit.collider.gameObject.GetComponent<Enemy>().BallHit(this);
                                LastHit = hit.collider.gameObject;
                            }
                            else if ((hit.collider.CompareTag("BOSS")) && LastHit != hit.collider.gameObject)
                            {
                                hit.collider.gameObject.GetComponent<BOSS>().BallHit(this);
                                LastHit = hit.collider.gameObject;
                            }
                            else if ((hit.collider.CompareTag("Water")))
                            {//IN WATER
                                if (WATER == WATER_STATE.IN)
                                {
                                    IN_WATER = true;
                                }
                                else
                                {//NOT IN WATER
                                    IN_WATER = true;
                                    EnterWater(true);
                                }
                            }
                        }
                    }
                    //REMOVE FROM WATER
                    if (WATER == WATER_STATE.IN)
                    {
                        if (!IN_WATER)
                        {
                            EnterWater(false);
                        }
                    }
                }
                break;
        }
    }
    /// <summary>
    /// ExternalHitFLoorGetPath
    /// </summary>
    /// <param name="D"></param>
    public void ForceBounce(MotherBrain.DIRECTION D)
    {
        // Plays the bounce sound and sets DIR to D for any of the eight directions. STATUS,
        // Bounces and HELD are untouched, so a ball in a BOUNCE hold still resumes along HELD.
        SFX.clip = GameMaster.GM.PullSFX(14);
        SFX.Play();
        switch (D)
        {
            case MotherBrain.DIRECTION.UP:
                {
                    DIR = MotherBrain.DIRECTION.UP;
                }
                break;
            case MotherBrain.DIRECTION.DOWN:
                {
                    DIR = MotherBrain.DIRECTION.DOWN;
                }
                break;
            case MotherBrain.DIRECTION.RIGHT:
                {
                    DIR = MotherBrain.DIRECTION.RIGHT;
                }
                break;
            case MotherBrain.DIRECTION.LEFT:
                {
                    DIR = MotherBrain.DIRECTION.LEFT;
                }
                break;
            case MotherBrain.DIRECTION.DOWNLEFT:
                {
                    DIR = MotherBrain.DIRECTION.DOWNLEFT;
                }
                break;
            case MotherBrain.DIRECTION.DOWNRIGHT:
                {
                    DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                }
                break;
            case MotherBrain.DIRECTION.UPLEFT:
                {
                    DIR = MotherBrain.DIRECTION.UPLEFT;
                }
                break;
            case MotherBrain.DIRECTION.UPRIGHT:
                {
                    DIR = MotherBrain.DIRECTION.UPRIGHT;
                }
                break;
        }
    }
    /// <summary>
    /// Reverses the ball completely, so UP becomes DOWN and UPLEFT becomes DOWNRIGHT, and starts
    /// the same five-step BOUNCE hold as a wall bounce, without spending Bounces or clearing
    /// LastHit. Scythe and blazing modes, ENEMY_STOLEN and the scythe phases ignore it.
    /// </summary>
    public void Reflect()
    {
        switch (CHIME_MODE)
        {
            case MODE.SCYTHE:
                {//THE BALL CANT BOUNCE OFF OF ENEMIES
                }
                break;
            case MODE.BLAZING:
                {//BLAZING CANT INDIRECTLY BOUNCE
                }
                break;
            default:
                {
                    // Any other status, IDLE and LOCKED included, is sent into BOUNCE and then
                    // MOVING along the reversed DIR.
                    switch (STATUS)
                    {
                        case STATE.ENEMY_STOLEN:
                            break;
                        case STATE.SCYTHE:
                            break;
                        case STATE.SCYTHE_THROWN:
                            break;
                        case STATE.SCYTHE_RETURNING:
                            break;
                        default:
                            {
                                switch (ReflectState)
                                {
                                    case REFLECTION.READY:
                                        {
                                            SFX.clip = GameMaster.GM.PullSFX(14);
                                            SFX.Play();
                                            // A further Reflect is refused until 16 MOVING or
                                            // SCYTHE_THROWN steps have counted the cooldown down.
                                            ReflectCooldown = 16;
                                            ReflectState = REFLECTION.COOLDOWN;
                                            switch (DIR)
                                            {
                                                case MotherBrain.DIRECTION.UP:
                                                    {//Single Postive Y
                                                        Anim.SetTrigger("YBounce");
                                                        DIR = MotherBrain.DIRECTION.DOWN;
                                                    }
                                                    break;
                                                case MotherBrain.DIRECTION.RIGHT:
                                                    {//Single Postive X
                                                        Anim.SetTrigger("XBounce");
                                                        DIR = MotherBrain.DIRECTION.LEFT;
                                                    }
                                                    break;
                                                case MotherBrain.DIRECTION.LEFT:
                                                    {//Single Negative X
                                                        Anim.SetTrigger("XBounce");
                                                        DIR = MotherBrain.DIRECTION.RIGHT;
                                                    }
                                                    break;
                                                case MotherBrain.DIRECTION.DOWN:
                                                    {//Single Negative Y
                                                        Anim.SetTrigger("YBounce");
                                                        DIR = MotherBrain.DIRECTION.UP;
                                                    }
                                                    break;
                                                case MotherBrain.DIRECTION.DOWNLEFT:
                                                    {
                                                        Anim.SetTrigger("AllBounce");
                                                        DIR = MotherBrain.DIRECTION.UPRIGHT;
                                                        //STANDARD REFLECT CODE
                                                    }
                                                    break;
                                                case MotherBrain.DIRECTION.DOWNRIGHT:
                                                    {
                                                        Anim.SetTrigger("AllBounce");
                                                        DIR = MotherBrain.DIRECTION.UPLEFT;
                                                        //STANDARD REFLECT CODE
                                                    }
                                                    break;
                                                case MotherBrain.DIRECTION.UPLEFT:
                                                    {
                                                        Anim.SetTrigger("AllBounce");
                                                        DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                                                        //STANDARD REFLECT CODE
                                                    }
                                                    break;
                                                case MotherBrain.DIRECTION.UPRIGHT:
                                                    {
                                                        Anim.SetTrigger("AllBounce");
                                                        DIR = MotherBrain.DIRECTION.DOWNLEFT;
                                                        //STANDARD REFLECT CODE
                                                    }
                                                    break;
                                            }
                                            // HELD takes the reversed DIR so that the hold ends
                                            // travelling that way.
                                            HELD = DIR;
                                            SFX.Play();
                                            BounceHold = 5;
                                            STATUS = STATE.BOUNCE;
                                        }
                                        break;
                                }
                            }
                            break;
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Blazing counterpart of Reflect. Only a BLAZING ball reacts, with no status filter, and the
    /// same full reversal and five-step hold apply.
    /// </summary>
    public void FLARE_REFLECT()
    {
        switch (CHIME_MODE)
        {
            case MODE.BLAZING:
                {
                    switch (STATUS)
                    {
                        default:
                            {
                                switch (ReflectState)
                                {
                                    case REFLECTION.READY:
                                        {
                                            SFX.clip = GameMaster.GM.PullSFX(14);
                                            SFX.Play();
                                            // A 6-step cooldown instead of 16, so a blazing ball
                                            // can be turned again sooner.
                                            ReflectCooldown = 6;
                                            ReflectState = REFLECTION.COOLDOWN;
                                            switch (DIR)
                                            {
                                                case MotherBrain.DIRECTION.UP:
                                                    {//Single Postive Y
                                                        Anim.SetTrigger("YBounce");
                                                        DIR = MotherBrain.DIRECTION.DOWN;
                                                    }
                                                    break;
                                                case MotherBrain.DIRECTION.RIGHT:
                                                    {//Single Postive X
                                                        Anim.SetTrigger("XBounce");
                                                        DIR = MotherBrain.DIRECTION.LEFT;
                                                    }
                                                    break;
                                                case MotherBrain.DIRECTION.LEFT:
                                                    {//Single Negative X
                                                        Anim.SetTrigger("XBounce");
                                                        DIR = MotherBrain.DIRECTION.RIGHT;
                                                    }
                                                    break;
                                                case MotherBrain.DIRECTION.DOWN:
                                                    {//Single Negative Y
                                                        Anim.SetTrigger("YBounce");
                                                        DIR = MotherBrain.DIRECTION.UP;
                                                    }
                                                    break;
                                                case MotherBrain.DIRECTION.DOWNLEFT:
                                                    {
                                                        Anim.SetTrigger("AllBounce");
                                                        DIR = MotherBrain.DIRECTION.UPRIGHT;
                                                        //STANDARD REFLECT CODE
                                                    }
                                                    break;
                                                case MotherBrain.DIRECTION.DOWNRIGHT:
                                                    {
                                                        Anim.SetTrigger("AllBounce");
                                                        DIR = MotherBrain.DIRECTION.UPLEFT;
                                                        //STANDARD REFLECT CODE
                                                    }
                                                    break;
                                                case MotherBrain.DIRECTION.UPLEFT:
                                                    {
                                                        Anim.SetTrigger("AllBounce");
                                                        DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                                                        //STANDARD REFLECT CODE
                                                    }
                                                    break;
                                                case MotherBrain.DIRECTION.UPRIGHT:
                                                    {
                                                        Anim.SetTrigger("AllBounce");
                                                        DIR = MotherBrain.DIRECTION.DOWNLEFT;
                                                        //STANDARD REFLECT CODE
                                                    }
                                                    break;
                                            }
                                            HELD = DIR;
                                            SFX.Play();
                                            BounceHold = 5;
                                            STATUS = STATE.BOUNCE;
                                        }
                                        break;
                                }
                            }
                            break;
                    }
                }
                break;
        }
    }
    /// <summary>
    /// HANDLES SCYTHE BOUNCES, ANIMATIONS, AND DIRECTION SET.
    /// </summary>
    /// <param name="HitDIR"></param>
    private void GetBounce(MotherBrain.DIRECTION HitDIR)
    {//Raw Bounce
        // Handles a wall contact found by DIRCHECK. A live ball clears LastHit and spends one
        // bounce unless BLAZING. It then either calls Return_Ball when the count reaches 0, or
        // mirrors DIR against HitDIR and starts a five-step hold.
        switch (STATUS)
        {
            case STATE.SCYTHE_THROWN:
                {
                    // A thrown scythe sinks instead of bouncing. SCYTHE_SUNK has no FixedUpdate
                    // case, so it stays put until Return_Ball or Catch.
                    STATUS = STATE.SCYTHE_SUNK;
                }
                break;
            case STATE.SCYTHE:
                {
                    //NOTHING, BALL CANT BOUNCE AND RETURN
                }
                break;
            case STATE.SCYTHE_RETURNING:
                {
                    //NOTHING, BALL CANT BOUNCE AND RETURN

                }
                break;
            case STATE.SCYTHE_SUNK:
                {

                }
                break;
            default:
                {
                    // Clearing LastHit lets the ball hit the same target again after every bounce.
                    LastHit = null;
                    if (CHIME_MODE != MODE.BLAZING)
                    {
                        Bounces--;
                    }
                    // From 4, the first three contacts leave 3, 2 and 1 and bounce; the fourth
                    // leaves 0 and returns the ball instead.
                    if (Bounces <= 0)
                    {
                        Return_Ball();
                    }
                    else
                    {
                        SFX.clip = GameMaster.GM.PullSFX(14);
                        SFX.Play();
                        // A flat wall flips only the axis it faces. An UP wall maps UPLEFT to
                        // DOWNLEFT, UPRIGHT to DOWNRIGHT and anything else to DOWN.
                        switch (HitDIR)
                        {
                            case MotherBrain.DIRECTION.UP:
                                {
                                    switch (DIR)
                                    {
                                        case MotherBrain.DIRECTION.UPLEFT:
                                            DIR = MotherBrain.DIRECTION.DOWNLEFT;
                                            break;
                                        case MotherBrain.DIRECTION.UPRIGHT:
                                            DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                                            break;
                                        default:
                                            DIR = MotherBrain.DIRECTION.DOWN;
                                            break;
                                    }
                                }
                                break;
                            case MotherBrain.DIRECTION.RIGHT:
                                {
                                    switch (DIR)
                                    {
                                        case MotherBrain.DIRECTION.UPRIGHT:
                                            DIR = MotherBrain.DIRECTION.UPLEFT;
                                            break;
                                        case MotherBrain.DIRECTION.DOWNRIGHT:
                                            DIR = MotherBrain.DIRECTION.DOWNLEFT;
                                            break;
                                        default:
                                            DIR = MotherBrain.DIRECTION.LEFT;
                                            break;
                                    }
                                }
                                break;
                            case MotherBrain.DIRECTION.LEFT:
                                {
                                    switch (DIR)
                                    {
                                        case MotherBrain.DIRECTION.UPLEFT:
                                            DIR = MotherBrain.DIRECTION.UPRIGHT;
                                            break;
                                        case MotherBrain.DIRECTION.DOWNLEFT:
                                            DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                                            break;
                                        default:
                                            DIR = MotherBrain.DIRECTION.RIGHT;
                                            break;
                                    }
                                }
                                break;
                            case MotherBrain.DIRECTION.DOWN:
                                {
                                    switch (DIR)
                                    {
                                        case MotherBrain.DIRECTION.DOWNLEFT:
                                            DIR = MotherBrain.DIRECTION.UPLEFT;
                                            break;
                                        case MotherBrain.DIRECTION.DOWNRIGHT:
                                            DIR = MotherBrain.DIRECTION.UPRIGHT;
                                            break;
                                        default:
                                            DIR = MotherBrain.DIRECTION.UP;
                                            break;
                                    }
                                }
                                break;
                            // A corner reverses diagonal travel on both axes, and a straight DIR
                            // is reversed along its own axis.
                            case MotherBrain.DIRECTION.UPLEFT:
                                {
                                    switch (DIR)
                                    {
                                        case MotherBrain.DIRECTION.UP:
                                            DIR = MotherBrain.DIRECTION.DOWN;
                                            break;
                                        case MotherBrain.DIRECTION.RIGHT:
                                            DIR = MotherBrain.DIRECTION.LEFT;
                                            break;
                                        case MotherBrain.DIRECTION.LEFT:
                                            DIR = MotherBrain.DIRECTION.RIGHT;
                                            break;
                                        case MotherBrain.DIRECTION.DOWN:
                                            DIR = MotherBrain.DIRECTION.UP;
                                            break;
                                        default:
                                            DIR = MotherBrain.DIRECTION.DOWNRIGHT;
                                            break;
                                    }
                                }
                                break;
                            case MotherBrain.DIRECTION.UPRIGHT:
                                {
                                    switch (DIR)
                                    {
                                        case MotherBrain.DIRECTION.UP:
                                            DIR = MotherBrain.DIRECTION.DOWN;
                                            break;
                                        case MotherBrain.DIRECTION.RIGHT:
                                            DIR = MotherBrain.DIRECTION.LEFT;
                                            break;
                                        case MotherBrain.DIRECTION.LEFT:
                                            DIR = MotherBrain.DIRECTION.RIGHT;
                                            break;
                                        case MotherBrain.DIRECTION.DOWN:
                                            DIR = MotherBrain.DIRECTION.UP;
                                            break;
                                        default:
                                            DIR = MotherBrain.DIRECTION.DOWNLEFT;
                                            break;
                                    }
                                }
                                break;
                            case MotherBrain.DIRECTION.DOWNLEFT:
                                {
                                    switch (DIR)
                                    {
                                        case MotherBrain.DIRECTION.UP:
                                            DIR = MotherBrain.DIRECTION.DOWN;
                                            break;
                                        case MotherBrain.DIRECTION.RIGHT:
                                            DIR = MotherBrain.DIRECTION.LEFT;
                                            break;
                                        case MotherBrain.DIRECTION.LEFT:
                                            DIR = MotherBrain.DIRECTION.RIGHT;
                                            break;
                                        case MotherBrain.DIRECTION.DOWN:
                                            DIR = MotherBrain.DIRECTION.UP;
                                            break;
                                        default:
                                            DIR = MotherBrain.DIRECTION.UPRIGHT;
                                            break;
                                    }
                                }
                                break;
                            case MotherBrain.DIRECTION.DOWNRIGHT:
                                {
                                    switch (DIR)
                                    {
                                        case MotherBrain.DIRECTION.UP:
                                            DIR = MotherBrain.DIRECTION.DOWN;
                                            break;
                                        case MotherBrain.DIRECTION.RIGHT:
                                            DIR = MotherBrain.DIRECTION.LEFT;
                                            break;
                                        case MotherBrain.DIRECTION.LEFT:
                                            DIR = MotherBrain.DIRECTION.RIGHT;
                                            break;
                                        case MotherBrain.DIRECTION.DOWN:
                                            DIR = MotherBrain.DIRECTION.UP;
                                            break;
                                        default:
                                            DIR = MotherBrain.DIRECTION.UPLEFT;
                                            break;
                                    }
                                }
                                break;
                        }
                        // The animation follows the side of the wall, not the new DIR.
                        ANIMATE_BOUNCE(HitDIR);
                        // HELD keeps the mirrored DIR so that the BOUNCE hold restores it.
                        HELD = DIR;
                        SFX.Play();
                        BounceHold = 5;
                        STATUS = STATE.BOUNCE;
                    }
                }
                break;
        }
    }
    /// <summary>
    /// CALL WHEN BALL IS SET TO HIT A SPECIAL FLOOR TILE REDIRECT
    /// </summary>
    /// <param name="D"></param>
    private void ANIMATE_BOUNCE(MotherBrain.DIRECTION D)
    {
        // Maps the wall side to XDIR and YDIR and then fires BOUNCE.
        switch (D)
        {
            case MotherBrain.DIRECTION.UP:
                {//Single Postive Y
                    Anim.SetInteger("XDIR", 0);
                    Anim.SetInteger("YDIR", 1);
                }
                break;
            case MotherBrain.DIRECTION.RIGHT:
                {//Single Postive X

                    // Side walls depend on the sprite flip: a RIGHT wall gives XDIR 1 on a flipped
                    // sprite and -1 otherwise, and LEFT gives the opposite.
                    if (SpriteRen.flipX)
                    {
                        Anim.SetInteger("XDIR", 1);
                        Anim.SetInteger("YDIR", 0);
                    }
                    else
                    {
                        Anim.SetInteger("XDIR", -1);
                        Anim.SetInteger("YDIR", 0);
                    }
                }
                break;
            case MotherBrain.DIRECTION.LEFT:
                {//Single Negative X
                    if (SpriteRen.flipX)
                    {
                        Anim.SetInteger("XDIR", -1);
                        Anim.SetInteger("YDIR", 0);
                    }
                    else
                    {
                        Anim.SetInteger("XDIR", 1);
                        Anim.SetInteger("YDIR", 0);
                    }
                }
                break;
            case MotherBrain.DIRECTION.DOWN:
                {//Single Negative Y
                    Anim.SetInteger("XDIR", 0);
                    Anim.SetInteger("YDIR", -1);
                }
                break;
            // Corners set one axis only: DOWNLEFT gives (0, -1), DOWNRIGHT (1, 0), and UPLEFT and
            // UPRIGHT (0, 1).
            case MotherBrain.DIRECTION.DOWNLEFT:
                {
                    Anim.SetInteger("XDIR", 0);
                    Anim.SetInteger("YDIR", -1);
                    //STANDARD REFLECT CODE
                }
                break;
            case MotherBrain.DIRECTION.DOWNRIGHT:
                {
                    Anim.SetInteger("XDIR", 1);
                    Anim.SetInteger("YDIR", 0);
                    //STANDARD REFLECT CODE
                }
                break;
            case MotherBrain.DIRECTION.UPLEFT:
                {
                    Anim.SetInteger("XDIR", 0);
                    Anim.SetInteger("YDIR", 1);
                    //STANDARD REFLECT CODE
                }
                break;
            case MotherBrain.DIRECTION.UPRIGHT:
                {
                    Anim.SetInteger("XDIR", 0);
                    Anim.SetInteger("YDIR", 1);
                    //STANDARD REFLECT CODE
                }
                break;
            default:
                Anim.SetInteger("XDIR", 0);
                Anim.SetInteger("YDIR", -1);
                break;
        }
        Anim.SetTrigger("BOUNCE");
    }
    /// <summary>
    /// FUTURE PLAYER DOG GRAB
    /// </summary>
    public void DogGrab()
    {
        // DOG has no FixedUpdate case, so the ball stays where it is with the HIDE animator bool
        // set.
        STATUS = STATE.DOG;
        Anim.SetBool("HIDE", true);
    }
    /// <summary>
    /// FUTURE RETURN FROM DOG GRAB
    /// </summary>
    public void DogReturn()
    {
        // Only sets IDLE; hovering then moves the ball back beside the player.
        STATUS = STATE.IDLE;
    }
    /// <summary>
    /// SPECIALMOVE CALL
    /// </summary>
    /// <param name="FORCED">FORCE SCYTHE EXTERNALLY, USED WHEN BALL IS DEAD</param>
    public void SCYTHE(bool FORCED)
    {
        // A DEAD ball becomes a scythe only when FORCED is true; any other mode converts
        // unconditionally. Conversion stops coroutines so a pending RETURN_TIMER can't later set
        // IDLE, and leaves the scythe hovering with the collider off until Throw.
        if (CHIME_MODE == MODE.DEAD)
        {
            if (FORCED)
            {
                StopAllCoroutines();
                Anim.SetBool("THROWN", false);
                CHIME_MODE = MODE.SCYTHE;
                STATUS = STATE.SCYTHE;
                Anim.SetBool("SCYTHE", true);
                Coll.enabled = false;
                SpriteRen.enabled = true;
            }
        }
        else
        {
            StopAllCoroutines();
            Anim.SetBool("THROWN", false);
            CHIME_MODE = MODE.SCYTHE;
            STATUS = STATE.SCYTHE;
            Anim.SetBool("SCYTHE", true);
            Coll.enabled = false;
            SpriteRen.enabled = true;
        }
    }
    /// <summary>
    /// IF ON PLAYER DEATH BALL TIES OUT IN BATTLE
    /// </summary>
    public void DIE()
    {
        // DEAD is set in both CHIME_MODE and STATUS. Calls that check either one then leave the
        // ball alone until REVIVE or a forced SCYTHE.
        CHIME_MODE = MODE.DEAD;
        StopAllCoroutines();
        STATUS = STATE.DEAD;
        Coll.enabled = false;
        Hide(true);
    }
    public void REVIVE()
    {
        // STATUS is set to IDLE before Hide(false), so Hide's default case shows the sprite and
        // fires Recover; with DEAD still in place it would stay hidden.
        CHIME_MODE = MODE.NORMAL;
        StopAllCoroutines();
        STATUS = STATE.IDLE;
        Coll.enabled = false;
        Hide(false);
    }
    /// <summary>
    /// BLAZING EXTERNAL STATUS CLEAR
    /// </summary>
    public void StartFire()
    {
        // Hide(false) resets STATUS first, turning scythe phases into SCYTHE and others into IDLE,
        // so a ball in flight stops and hovers back. The next normal Throw then moves at 8 px per
        // step.
        I_FRAMES = 1200;
        Hide(false);
        CHIME_MODE = MODE.BLAZING; Anim.SetBool("BLAZING", true); 
    }
    public void Float_Over()
    {
        // Hide(false) comes first because it would overwrite DEFLATING. Bounces then becomes a
        // 36-step timer that FixedUpdate counts down to IDLE.
        Hide(false);
        Bounces = 36;
        Anim.SetTrigger("DEFLATE");
        STATUS = STATE.DEFLATING;
    }
    //BALL DIES -> NORMAL, GAME OVER -> READY TO PLAY AGAIN, LEVEL CLEAR -> READY TO GO AGAIN FLAG
    /// <summary>
    /// EXTERNAL STATUS CLEAR
    /// </summary>
    public void DEATH_CLEAR()
    {
        // A blazing ball gets the same music call as the I_FRAMES expiry in FixedUpdate before its
        // mode is cleared below.
        if (CHIME_MODE == MODE.BLAZING)
        {
            GameMaster.GM.BGM.PLAY_FOOD(0,false);
        }
        switch (CHIME_MODE)
        {
            case MODE.SCYTHE:
                // While the player still holds this pocket item the scythe is kept: the sound is
                // paused, Hide(false) restores the SCYTHE phase, and THROWN is cleared.
                if (GameMaster.GM.PC.POCKET == PlayerCharacter.POCKET_ITEM.BONNIE_SCYTHE)
                {
                    SFX.loop = false;
                    SFX.clip = GameMaster.GM.PullSFX(96);
                    SFX.Pause();
                    Hide(false);
                    Anim.SetBool("THROWN", false);
                }
                else
                {
                    // Otherwise the ball drops to NORMAL. Hide(false) first folds every scythe
                    // phase into SCYTHE, so the check below turns all of them into IDLE.
                    SFX.loop = false;
                    SFX.Pause();
                    Hide(false);
                    if (STATUS == STATE.SCYTHE)
                    {
                        STATUS = STATE.IDLE;
                    }
                    CHIME_MODE = MODE.NORMAL;
                    Anim.SetBool("THROWN", false);
                    Anim.SetBool("BLAZING", false);
                    Anim.SetBool("SCYTHE", false);
                }
                break;
            case MODE.DEAD:
                {
                    //Stay Dead!
                }
                break;
            // Normal and blazing balls are shown again with every mode bool cleared; STATUS is
            // whatever Hide(false) left, IDLE for a non-scythe phase.
            default:
                Hide(false);
                CHIME_MODE = MODE.NORMAL;
                Anim.SetBool("THROWN", false);
                Anim.SetBool("BLAZING", false);
                Anim.SetBool("SCYTHE", false);
                break;
        }
    }
    /// <summary>
    /// EXTERNAL STATUS CLEAR in Espec. Arcade GameMode, will revive the ball after a few seconds of being dead, or other conditions
    /// </summary>
    public void MODE_RESET()
    {
        print("RESETI SPAGHETTI");
        // Hide(false) leaves STATUS at SCYTHE only if it already was a scythe state. Because
        // CHIME_MODE becomes NORMAL, a ball left in STATUS SCYTHE is set to IDLE so it hovers
        // and throws as a normal ball.
        Hide(false);
        if (STATUS == STATE.SCYTHE)
        {
            STATUS = STATE.IDLE;
        }
        // I_FRAMES is left as it is. It only counts while BLAZING, and StartFire sets it back to
        // 1200.
        CHIME_MODE = MODE.NORMAL;
        Anim.SetBool("BLAZING", false);
        Anim.SetBool("SCYTHE", false);
    }

    /// <summary>
    /// IntCheck calls this on the first step in water (true) and the first step out (false). Each
    /// call spawns one splash and flips WATER.
    /// </summary>
    void EnterWater(bool TRUE)
    {
        //if Flare, put out fire
        //splash
        if (TRUE)
        {//ENTER WATER
            // Water puts out a blazing ball: the mode becomes NORMAL and Speed drops back to 4,
            // and the ball keeps travelling at that speed.
            if (CHIME_MODE == MODE.BLAZING)
            {
                CHIME_MODE = MODE.NORMAL;
                Speed = 4;
                Anim.SetBool("BLAZING", false);
            }
            // Random.Range with int arguments excludes its upper bound, so the splash appears 6 or
            // 7 px below the ball.
            OBJ_SPAWNER.MainSpawner.SpawnFromPool("BIG_SPLASH", new Vector3(transform.position.x, transform.position.y - Random.Range(6, 8), 0));
            WATER = WATER_STATE.IN;
        }
        else
        {//EXIT WATER
            OBJ_SPAWNER.MainSpawner.SpawnFromPool("BIG_SPLASH", new Vector3(transform.position.x, transform.position.y - Random.Range(6, 8), 0));
            WATER = WATER_STATE.OUT;
        }
    }
}
