/*
 * Runs the behaviour of many kinds of interactive level tiles from one MonoBehaviour. The
 * serialized Type picks which branch of each switch applies, and STATUS holds a small state
 * machine for each tile. Awake caches the Animator and Collider2D for the types that use them.
 * Contact and hit methods (StepOn, LandOn, HIT, BALLHIT, SCYTHE_HIT, FIREHIT, AXE_HIT, PUSH) start
 * a timer or a slide by setting COUNTER, TARGET, SPEED and STATUS. FixedUpdate then advances those
 * states once per physics step until the tile deactivates its GameObject or returns to IDLE.
 * Collision probes, crush checks and sounds go through the MotherBrain and GameMaster singletons,
 * and some types hand off to sibling or parent components.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Floor : MonoBehaviour
{
    /// <summary>
    /// Every public method switches on this value, and a type with no case in a method is ignored
    /// by that method.
    /// </summary>
    public enum FloorType
    {
        NULL,
        DEATH,
        DAMAGE,
        COLLAPSE,
        COUNTDOWNER,
        BREAKABLE,
        DOOR,
        GHOSTFLOOR,
        LIFT,
        FALLER,
        BREAKABLE_BIG,
        BREAKABLE_SMALL,
        REACTIVE,
        PUSHABLE,
        SKELE_PLAT,
        METAL_CRATE,
        DOG_CART,
        AXE_GOAL,
        CHEAT_BLOCK
    }

    /// <summary>
    /// Only AXE_GOAL reads this in this class, where NORMAL and SPIKED choose the argument passed
    /// to the parent's GOAL call.
    /// </summary>
    public enum MATERIAL
    {
        NORMAL,
        SPIKED,
        GRASS,
        METAL,
        STONE,
        DIRT,
        SAND
    }

    /// <summary>
    /// Each FloorType uses only some of these states. IDLE is value 0, so a tile starts IDLE unless
    /// the inspector sets STATUS or Awake overrides it.
    /// </summary>
    public enum STATE
    {
        IDLE,
        COLLAPSING,
        GHOSTED,
        DEAD,
        ANIMATION,
        RETURNING,
        STOPPED,
        RETURN_STOP,
        DELAY
    }

    /// <summary>
    /// Awake reads this to decide which components to cache, so changing Type at runtime leaves
    /// ANIM and COLL matching the old type.
    /// </summary>
    public FloorType Type;
    private Animator ANIM;
    private Collider2D COLL;
    /// <summary>
    /// Public so a scene can place a tile in a starting state; Awake reads it for GHOSTFLOOR, and
    /// REACTIVE has it overwritten to STOPPED.
    /// </summary>
    public STATE STATUS;
    public MATERIAL FLOOR_MAT;
    /// <summary>
    /// A countdown shared by all states. Its meaning depends on Type and STATUS: hits left for
    /// COUNTDOWNER while IDLE, physics steps left in timed states, or distance left before the next
    /// fall probe.
    /// </summary>
    int COUNTER;
    /// <summary>
    /// Slide destination for a PUSHABLE in ANIMATION. It is written by PUSH, SCYTHE_HIT, BALLHIT
    /// and GET_TAR.
    /// </summary>
    Vector3 TARGET;
    Vector3 ORIGIN;
    MotherBrain.DIRECTION DIR;
    /// <summary>
    /// Maximum distance per physics step handed to Vector3.MoveTowards; it is set to 1 for a PUSH
    /// and 2 for ball or scythe hits.
    /// </summary>
    int SPEED;
    int ToMove;

    /// <summary>
    /// Caches components once, per type. Types not listed here keep ANIM and COLL null, and any
    /// path that touches them throws a NullReferenceException for such a tile.
    /// </summary>
    private void Awake()
    {
        switch (Type)
        {
            // StepOn and LandOn only call ACTIVATE while REACTIVE is STOPPED, so this replaces any
            // inspector value with the state that accepts activation.
            case FloorType.REACTIVE:
                STATUS = STATE.STOPPED;
                break;

            // FALLER needs only the collider, which it disables on landing; its shaking goes
            // through the child's SHAKE_OBJECT instead of an Animator.
            case FloorType.FALLER:
                COLL = GetComponent<Collider2D>();
                break;

            case FloorType.CHEAT_BLOCK:
                ANIM = GetComponent<Animator>();
                break;

            case FloorType.BREAKABLE:
                ANIM = GetComponent<Animator>();
                COLL = GetComponent<Collider2D>();
                break;

            case FloorType.BREAKABLE_BIG:
                ANIM = GetComponent<Animator>();
                COLL = GetComponent<Collider2D>();
                break;

            case FloorType.SKELE_PLAT:
                ANIM = GetComponent<Animator>();
                COLL = GetComponent<Collider2D>();
                break;

            case FloorType.BREAKABLE_SMALL:
                ANIM = GetComponent<Animator>();
                COLL = GetComponent<Collider2D>();
                break;

            case FloorType.COLLAPSE:
                ANIM = GetComponent<Animator>();
                COLL = GetComponent<Collider2D>();
                break;

            case FloorType.COUNTDOWNER:
                ANIM = GetComponent<Animator>();
                COLL = GetComponent<Collider2D>();
                // Three contacts or hits, each playing STAGE, before the tile collapses.
                COUNTER = 3;
                break;

            case FloorType.METAL_CRATE:
                ANIM = GetComponent<Animator>();
                COLL = GetComponent<Collider2D>();
                break;

            // These types read no cached component. PUSHABLE moves through transform alone, and
            // the others look up Door, DOG_CART or the parent when they are hit.
            case FloorType.DOOR:
            case FloorType.LIFT:
            case FloorType.PUSHABLE:
            case FloorType.DOG_CART:
            case FloorType.AXE_GOAL:
                break;

            case FloorType.GHOSTFLOOR:
                ANIM = GetComponent<Animator>();
                COLL = GetComponent<Collider2D>();

                // Brings a tile whose STATUS is GHOSTED in the inspector into line with that state
                // at load. The collider is disabled and the animator is told it is inactive,
                // matching what GhostFloorFlip does when it enters GHOSTED.
                switch (STATUS)
                {
                    case STATE.IDLE:
                        break;

                    case STATE.GHOSTED:
                        COLL.enabled = false;
                        ANIM.SetTrigger("FORCEOFF");
                        ANIM.SetBool("ACTIVE", false);
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// All timers here count physics steps rather than rendered frames, so each COUNTER value is a
    /// number of FixedUpdate calls.
    /// </summary>
    private void FixedUpdate()
    {
        switch (Type)
        {
            case FloorType.PUSHABLE:
                switch (STATUS)
                {
                    // Falls 2 units per step while COUNTER drops by 2. From 8 that is 4 steps and
                    // 8 units, after which the code probes below to decide whether to keep
                    // falling.
                    case STATE.COLLAPSING:
                        transform.position -= (Vector3.up* 2);
                        COUNTER-= 2;
                        if (COUNTER <= 0)
                        {
                            // When MoveCheck at 17 units below returns true, COUNTER is rearmed to
                            // 8 for another 8-unit drop, and a crush check is run at each 8-unit
                            // mark.
                            if (MotherBrain.MB.MoveCheck(transform.position - (Vector3.up * 17), MotherBrain.DIRECTION.DOWN, false, 6))
                            {
                                COUNTER = 8;
                                MotherBrain.MB.FALL_CrushCheck(transform.position);
                            }
                            else
                            {
                                MotherBrain.MB.FALL_CrushCheck(transform.position);
                                // The player is released only if it is still a child of this
                                // block, so a player who has already left is not affected.
                                if (GameMaster.GM.PC.transform.parent == transform)
                                {
                                    GameMaster.GM.PC.transform.parent = null;
                                }
                                STATUS = STATE.IDLE;
                            }
                        }
                        break;

                    // Moves at most SPEED units per step toward TARGET. For example, a 16-unit
                    // slide at SPEED 2 arrives after 8 steps, and MoveTowards lands exactly on
                    // TARGET on the last one.
                    case STATE.ANIMATION:
                        transform.position = Vector3.MoveTowards(transform.position, TARGET, SPEED);
                        if (transform.position == TARGET)
                        {
                            // Unlike the falling branch, this clears the player's parent and the
                            // cutscene lock with no check for whether the player was on the block.
                            GameMaster.GM.PC.transform.parent = null;
                            GameMaster.GM.PC.CutsceneLock(false);

                            // After a slide ends, a true result from INT_FALL_CHECK at 17 units
                            // below starts the 8-unit fall cycle in COLLAPSING.
                            if (MotherBrain.MB.INT_FALL_CHECK(transform.position - (Vector3.up * 17), 15))
                            {
                                COUNTER = 8;
                                STATUS = STATE.COLLAPSING;
                            }
                            else
                            {
                                STATUS = STATE.IDLE;
                            }
                        }
                        break;
                }
                break;

            // Entered from StepOn, LandOn, SCYTHE_HIT or BALLHIT with COUNTER at 20, so the tile
            // disappears 20 steps after being triggered.
            case FloorType.COLLAPSE:
                switch (STATUS)
                {
                    case STATE.COLLAPSING:
                        COUNTER--;
                        if (COUNTER <= 0)
                        {
                            gameObject.SetActive(false);
                        }
                        break;
                }
                break;

            // Two timed phases: 90 steps in COLLAPSING, then 60 in ANIMATION with child 0 shown,
            // after which the animator gets RESET and the tile is IDLE again, 150 steps in total.
            case FloorType.SKELE_PLAT:
                switch (STATUS)
                {
                    case STATE.COLLAPSING:
                        COUNTER--;
                        if (COUNTER <= 0)
                        {
                            COUNTER = 60;
                            STATUS = STATE.ANIMATION;
                            GameMaster.GM.LEVEL.LEVEL_SFX(95);
                            transform.GetChild(0).gameObject.SetActive(true);
                        }
                        break;

                    case STATE.ANIMATION:
                        COUNTER--;
                        if (COUNTER <= 0)
                        {
                            ANIM.SetTrigger("RESET");
                            STATUS = STATE.IDLE;
                            transform.GetChild(0).gameObject.SetActive(false);
                        }
                        break;
                }
                break;

            // Reached after the third counted hit sets COUNTER to 20, so the tile deactivates 20
            // steps later.
            case FloorType.COUNTDOWNER:
                switch (STATUS)
                {
                    case STATE.COLLAPSING:
                        COUNTER--;
                        if (COUNTER <= 0)
                        {
                            gameObject.SetActive(false);
                        }
                        break;
                }
                break;

            // FALLER goes IDLE, then ANIMATION (20 steps of shaking), then COLLAPSING (falling),
            // then DEAD (16 steps), and then deactivates.
            case FloorType.FALLER:
                switch (STATUS)
                {
                    // The first drop starts from COUNTER 16, which is 8 steps and 16 units. Each
                    // later drop is rearmed to 8, which is 4 steps and 8 units.
                    case STATE.COLLAPSING:
                        transform.position -= (Vector3.up * 2);
                        COUNTER -= 2;
                        if (COUNTER <= 0)
                        {
                            // The probe here starts 8 units below with argument 8, which differs
                            // from the PUSHABLE probe at 17 below with 6.
                            if (MotherBrain.MB.MoveCheck(transform.position - (Vector3.up * 8), MotherBrain.DIRECTION.DOWN, false, 8))
                            {
                                COUNTER = 8;
                                MotherBrain.MB.FALL_CrushCheck(transform.position);
                            }
                            else
                            {
                                MotherBrain.MB.FALL_CrushCheck(transform.position);
                                if (GameMaster.GM.PC.transform.parent == transform)
                                {
                                    GameMaster.GM.PC.transform.parent = null;
                                }

                                // Disabling the collider at once stops anything from standing on
                                // the tile during the 16 DEAD steps before it deactivates.
                                COUNTER = 16;
                                COLL.enabled = false;
                                STATUS = STATE.DEAD;
                            }
                        }
                        break;

                    case STATE.DEAD:
                        COUNTER--;
                        if (COUNTER <= 0)
                        {
                            gameObject.SetActive(false);
                        }
                        break;

                    // When the shake timer ends, the shake is stopped and the tile is retagged as
                    // MOVINGFLOOR before the fall begins.
                    case STATE.ANIMATION:
                        COUNTER--;
                        if (COUNTER <= 0)
                        {
                            transform.GetChild(0).GetComponent<SHAKE_OBJECT>().enabled = false;
                            gameObject.tag = "MOVINGFLOOR";
                            COUNTER = 16;
                            STATUS = STATE.COLLAPSING;
                        }
                        break;
                }
                break;
        }
    }
    void MovePrep()
    {

    }

    /// <summary>
    /// Breaks the breakable types and METAL_CRATE on any call, with no state check; a repeat call
    /// retriggers BREAK and the sound.
    /// </summary>
    public void FIREHIT()
    {
        switch (Type)
        {
            case FloorType.BREAKABLE:
                MotherBrain.MB.PLAY_ENEMY_SFX(91);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;
                break;

            case FloorType.BREAKABLE_BIG:
                MotherBrain.MB.PLAY_ENEMY_SFX(91);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;
                break;

            case FloorType.BREAKABLE_SMALL:
                MotherBrain.MB.PLAY_ENEMY_SFX(92);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;
                break;

            case FloorType.METAL_CRATE:
                MotherBrain.MB.PLAY_ENEMY_SFX(91);
                // The reflect goes to the player's own ball through GameMaster, since this method
                // is given no ball.
                GameMaster.GM.PC.Ball.FLARE_REFLECT();
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;
                break;
        }
    }
    /// <summary>
    /// Every contact call goes here. SKELE_PLAT, COUNTDOWNER and FALLER act only from certain
    /// states, while DAMAGE and DEATH act on every call.
    /// </summary>
    public void StepOn(PlayerCharacter PC)      //ACTIONS DURING CONTACT
    {
        switch (Type)
        {
            case FloorType.DOG_CART:
                // Needs a DOG_CART component on the parent transform; the tile itself holds no
                // cart state.
                transform.parent.GetComponent<DOG_CART>().GO();
                break;

            // SKELE_PLAT carries the player by parenting it to the tile in every state, and it
            // starts the 90-step spike timer only from IDLE, RETURNING, RETURN_STOP or DELAY.
            case FloorType.SKELE_PLAT:
                switch (STATUS)
                {
                    case STATE.IDLE:
                        PC.transform.parent = transform;
                        COUNTER = 90;
                        STATUS = STATE.COLLAPSING;
                        ANIM.SetTrigger("SPIKE");
                        break;

                    case STATE.RETURNING:
                        PC.transform.parent = transform;
                        COUNTER = 90;
                        STATUS = STATE.COLLAPSING;
                        ANIM.SetTrigger("SPIKE");
                        break;

                    case STATE.RETURN_STOP:
                        PC.transform.parent = transform;
                        COUNTER = 90;
                        STATUS = STATE.COLLAPSING;
                        ANIM.SetTrigger("SPIKE");
                        break;

                    case STATE.DELAY:
                        PC.transform.parent = transform;
                        COUNTER = 90;
                        STATUS = STATE.COLLAPSING;
                        ANIM.SetTrigger("SPIKE");
                        break;

                    // While already COLLAPSING or ANIMATION, contact only keeps the player
                    // parented, so the running timer is not restarted.
                    default:
                        PC.transform.parent = transform;
                        break;
                }
                break;

            // Gated on IDLE so that standing on the tile does not keep resetting the 20-step
            // collapse timer.
            case FloorType.COLLAPSE:
                switch (STATUS)
                {
                    case STATE.IDLE:
                        GameMaster.GM.LEVEL.LEVEL_SFX(98);
                        COUNTER = 20;
                        STATUS = STATE.COLLAPSING;
                        ANIM.SetTrigger("FALL");
                        break;
                }
                break;

            // Only counts while IDLE. For example, COUNTER 3 becomes 2, then 1, then 0, and the
            // third contact switches to COLLAPSING with 20 steps; STAGE fires on all three.
            case FloorType.COUNTDOWNER:
                switch (STATUS)
                {
                    case STATE.IDLE:
                        COUNTER--;
                        if (COUNTER <= 0)
                        {
                            COUNTER = 20;
                            STATUS = STATE.COLLAPSING;
                        }
                        ANIM.SetTrigger("STAGE");
                        break;
                }
                break;

            case FloorType.DAMAGE:
                // Applies 1 damage on each call, with no cooldown in this class, so any limit on
                // repeated damage has to come from PlayerCharacter.
                PC.TakeDMG(1, PC.transform.position);
                break;

            case FloorType.DEATH:
                PC.Death();
                break;

            case FloorType.FALLER:
                // Only an IDLE FALLER starts to shake, so contact during the shake or the fall is
                // ignored.
                switch (STATUS)
                {
                    case STATE.IDLE:
                        COUNTER = 20;
                        STATUS = STATE.ANIMATION;
                        transform.GetChild(0).GetComponent<SHAKE_OBJECT>().SHAKE(1, 40);
                        break;
                }
                break;

            case FloorType.REACTIVE:
                switch (STATUS)
                {
                    // While the mover is in ANIMATION, contact is ignored, so ACTIVATE is not
                    // called again during a move.
                    case STATE.ANIMATION:
                        break;

                    case STATE.STOPPED:
                        GetComponent<REACTIVE_MOVER>().ACTIVATE();
                        break;
                }
                break;
        }
    }
    /// <summary>
    /// Switches only on STATUS and not on Type, so it starts a slide for any tile that is IDLE and
    /// passes the probe. Only a PUSHABLE has FixedUpdate code to carry out the slide.
    /// </summary>
    public void PUSH(MotherBrain.DIRECTION D)
    {
        switch (STATUS)
        {
            case STATE.IDLE:
                switch (D)
                {
                    case MotherBrain.DIRECTION.LEFT:
                        // Probes 17 units to the side with argument 3. On true, the tile slides 4
                        // units at SPEED 1, which takes 4 physics steps.
                        if (MotherBrain.MB.MoveCheck(transform.position - (Vector3.right * 17), D, false, 3))
                        {
                            SPEED = 1;
                            TARGET = transform.position - (Vector3.right * 4);
                            STATUS = STATE.ANIMATION;
                        }
                        break;

                    case MotherBrain.DIRECTION.RIGHT:
                        if (MotherBrain.MB.MoveCheck(transform.position + (Vector3.right * 17), D, false, 3))
                        {
                            SPEED = 1;
                            TARGET = transform.position + (Vector3.right * 4);
                            STATUS = STATE.ANIMATION;
                        }
                        break;
                }
                break;
        }
    }
    /// <summary>
    /// Only plain BREAKABLE breaks here; the big, small and metal variants need a ball, scythe,
    /// fire or axe.
    /// </summary>
    public void HIT(PlayerCharacter PC)
    {
        switch (Type)
        {
            case FloorType.BREAKABLE:
                MotherBrain.MB.PLAY_ENEMY_SFX(91);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;
                break;

            case FloorType.DOOR:
                GetComponent<Door>().HITOPEN();
                break;
        }
    }
    /// <summary>
    /// Scythe hits act like ball hits without reflecting the ball, and COLLAPSE and COUNTDOWNER
    /// react here without checking STATUS.
    /// </summary>
    public void SCYTHE_HIT(JesterBall Ball)
    {
        switch (Type)
        {
            case FloorType.PUSHABLE:
                switch (STATUS)
                {
                    case STATE.IDLE:
                        // Only LEFT and RIGHT are handled; a hit travelling in any other direction
                        // leaves the block in place.
                        switch (Ball.DIR)
                        {
                            case MotherBrain.DIRECTION.LEFT:
                                // Tries the long slide first: if the probe with argument 14
                                // returns true, the block moves 16 units over 8 steps. Otherwise
                                // the probe with argument 6 allows 8 units over 4 steps, and if
                                // neither returns true the block stays IDLE.
                                if (MotherBrain.MB.MoveCheck(transform.position- (Vector3.right*17), Ball.DIR, false, 14))
                                {
                                    SPEED = 2;
                                    TARGET = transform.position - (Vector3.right * 16);
                                    STATUS = STATE.ANIMATION;
                                }
                                else if (MotherBrain.MB.MoveCheck(transform.position - (Vector3.right * 17), Ball.DIR, false, 6))
                                {
                                    SPEED = 2;
                                    TARGET = transform.position - (Vector3.right * 8);
                                    STATUS = STATE.ANIMATION;
                                }
                                break;

                            case MotherBrain.DIRECTION.RIGHT:
                                if (MotherBrain.MB.MoveCheck(transform.position + (Vector3.right * 17), Ball.DIR, false, 14))
                                {
                                    SPEED = 2;
                                    TARGET = transform.position + (Vector3.right * 16);
                                    STATUS = STATE.ANIMATION;
                                }
                                else if (MotherBrain.MB.MoveCheck(transform.position + (Vector3.right * 17), Ball.DIR, false, 6))
                                {
                                    SPEED = 2;
                                    TARGET = transform.position + (Vector3.right * 8);
                                    STATUS = STATE.ANIMATION;
                                }
                                break;
                        }
                        break;
                }
                break;

            // With no STATUS check, a hit on a tile that is already collapsing resets the
            // countdown to 20 steps and retriggers FALL and its sound.
            case FloorType.COLLAPSE:
                GameMaster.GM.LEVEL.LEVEL_SFX(98);
                COUNTER = 20;
                STATUS = STATE.COLLAPSING;
                ANIM.SetTrigger("FALL");
                break;

            // With no STATUS check, a hit during COLLAPSING lowers the 20-step countdown by one,
            // and STAGE plays again.
            case FloorType.COUNTDOWNER:
                COUNTER--;
                if (COUNTER <= 0)
                {
                    COUNTER = 20;
                    STATUS = STATE.COLLAPSING;
                }
                ANIM.SetTrigger("STAGE");
                break;

            case FloorType.DOOR:
                GetComponent<Door>().OPEN(Ball);
                break;

            case FloorType.BREAKABLE:
                MotherBrain.MB.PLAY_ENEMY_SFX(91);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;
                break;

            case FloorType.BREAKABLE_BIG:
                MotherBrain.MB.PLAY_ENEMY_SFX(91);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;
                break;

            case FloorType.BREAKABLE_SMALL:
                MotherBrain.MB.PLAY_ENEMY_SFX(92);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;
                break;

            // Only a ball in BLAZING mode breaks the crate from a scythe hit, and this path plays
            // no sound.
            case FloorType.METAL_CRATE:
                if (Ball.CHIME_MODE == JesterBall.MODE.BLAZING)
                {
                    ANIM.SetTrigger("BREAK");
                    COLL.enabled = false;
                }
                break;
        }
    }
    /// <summary>
    /// Most handled types reflect the ball after reacting. CHEAT_BLOCK, PUSHABLE and METAL_CRATE
    /// also call FLARE_REFLECT for a BLAZING ball.
    /// </summary>
    public void BALLHIT(JesterBall Ball)
    {
        switch (Type)
        {
            case FloorType.CHEAT_BLOCK:
                // Needs a CHEAT_TURNER on the same GameObject.
                GetComponent<CHEAT_TURNER>().BONK();
                Ball.Reflect();
                if (Ball.CHIME_MODE == JesterBall.MODE.BLAZING)
                {
                    Ball.FLARE_REFLECT();
                }
                break;

            case FloorType.PUSHABLE:
                switch (STATUS)
                {
                    case STATE.IDLE:
                        switch (Ball.DIR)
                        {
                            case MotherBrain.DIRECTION.LEFT:
                                if (MotherBrain.MB.MoveCheck(transform.position - (Vector3.right * 17), Ball.DIR, false, 14))
                                {
                                    SPEED = 2;
                                    TARGET = transform.position - (Vector3.right * 16);
                                    STATUS = STATE.ANIMATION;
                                }
                                else if (MotherBrain.MB.MoveCheck(transform.position - (Vector3.right * 17), Ball.DIR, false, 6))
                                {
                                    SPEED = 2;
                                    TARGET = transform.position - (Vector3.right * 8);
                                    STATUS = STATE.ANIMATION;
                                }
                                break;

                            case MotherBrain.DIRECTION.RIGHT:
                                if (MotherBrain.MB.MoveCheck(transform.position + (Vector3.right * 17), Ball.DIR, false, 14))
                                {
                                    SPEED = 2;
                                    TARGET = transform.position + (Vector3.right * 16);
                                    STATUS = STATE.ANIMATION;
                                }
                                else if (MotherBrain.MB.MoveCheck(transform.position + (Vector3.right * 17), Ball.DIR, false, 6))
                                {
                                    SPEED = 2;
                                    TARGET = transform.position + (Vector3.right * 8);
                                    STATUS = STATE.ANIMATION;
                                }
                                break;
                        }
                        break;
                }
                
                // The ball reflects whether or not the block moved, including when the block is
                // mid-slide or falling.
                Ball.Reflect();
                if (Ball.CHIME_MODE == JesterBall.MODE.BLAZING)
                {
                    Ball.FLARE_REFLECT();
                }
                break;

            // Like the scythe case, this ignores STATUS and restarts the 20-step collapse.
            case FloorType.COLLAPSE:
                GameMaster.GM.LEVEL.LEVEL_SFX(98);
                COUNTER = 20;
                STATUS = STATE.COLLAPSING;
                ANIM.SetTrigger("FALL");
                Ball.Reflect();
                break;

            case FloorType.COUNTDOWNER:
                COUNTER--;
                if (COUNTER <= 0)
                {
                    COUNTER = 20;
                    STATUS = STATE.COLLAPSING;
                }
                ANIM.SetTrigger("STAGE");
                Ball.Reflect();
                break;

            case FloorType.DOOR:
                GetComponent<Door>().OPEN(Ball);
                Ball.Reflect();
                break;

            case FloorType.BREAKABLE:
                MotherBrain.MB.PLAY_ENEMY_SFX(91);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;
                Ball.Reflect();
                break;

            case FloorType.BREAKABLE_BIG:
                MotherBrain.MB.PLAY_ENEMY_SFX(91);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;
                Ball.Reflect();
                break;

            case FloorType.BREAKABLE_SMALL:
                MotherBrain.MB.PLAY_ENEMY_SFX(92);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;
                break;

            // A BLAZING ball breaks the crate and gets FLARE_REFLECT in place of Reflect. Any
            // other ball bounces off and leaves the crate whole.
            case FloorType.METAL_CRATE:
                if (Ball.CHIME_MODE == JesterBall.MODE.BLAZING)
                {
                    MotherBrain.MB.PLAY_ENEMY_SFX(91);
                    ANIM.SetTrigger("BREAK");
                    COLL.enabled = false;
                    Ball.FLARE_REFLECT();
                }
                else
                {
                    Ball.Reflect();
                }
                break;
        }
    }
    /// <summary>
    /// The breakables break as they do for other hits. AXE_GOAL reports to the parent's DEAD_KNIGHT
    /// and then makes the axe be caught.
    /// </summary>
    public void AXE_HIT(DK_AXE DA)
    {
        switch (Type)
        {
            case FloorType.BREAKABLE:
                MotherBrain.MB.PLAY_ENEMY_SFX(91);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;
                break;

            case FloorType.BREAKABLE_BIG:
                MotherBrain.MB.PLAY_ENEMY_SFX(91);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;
                break;

            case FloorType.BREAKABLE_SMALL:
                MotherBrain.MB.PLAY_ENEMY_SFX(92);
                ANIM.SetTrigger("BREAK");
                COLL.enabled = false;
                break;

            case FloorType.AXE_GOAL:
                MotherBrain.MB.PLAY_ENEMY_SFX(83);
                // Only NORMAL and SPIKED call GOAL; a goal tile with another material plays the
                // sound and catches the axe without reporting.
                switch (FLOOR_MAT)
                {
                    case MATERIAL.NORMAL:
                        transform.parent.GetComponent<DEAD_KNIGHT>().GOAL(true);
                        break;

                    case MATERIAL.SPIKED:
                        transform.parent.GetComponent<DEAD_KNIGHT>().GOAL(false);
                        break;
                }
                // Runs for AXE_GOAL whatever the material, so the axe is caught even when GOAL is
                // not called.
                DA.FORCE_CATCH();
                break;
        }
    }
    /// <summary>
    /// Reacts when the player lands, as opposed to StepOn during contact. CHEAT_BLOCK reacts here
    /// but not in StepOn, FALLER is not handled, and SKELE_PLAT restarts its timer only from IDLE.
    /// </summary>
    public void LandOn(PlayerCharacter PC)
    {
        switch (Type)
        {
            case FloorType.CHEAT_BLOCK:
                GetComponent<CHEAT_TURNER>().BONK();
                break;

            case FloorType.DOG_CART:
                transform.parent.GetComponent<DOG_CART>().GO();
                break;

            case FloorType.SKELE_PLAT:
                switch (STATUS)
                {
                    // Only IDLE starts the 90-step spike timer here, so landing on a RETURNING or
                    // DELAY platform only parents the player.
                    case STATE.IDLE:
                        PC.transform.parent = transform;
                        COUNTER = 90;
                        STATUS = STATE.COLLAPSING;
                        ANIM.SetTrigger("SPIKE");
                        break;

                    default:
                        PC.transform.parent = transform;
                        break;
                }
                
                break;

            case FloorType.COLLAPSE:
                switch (STATUS)
                {
                    case STATE.IDLE:
                        GameMaster.GM.LEVEL.LEVEL_SFX(98);
                        COUNTER = 20;
                        STATUS = STATE.COLLAPSING;
                        ANIM.SetTrigger("FALL");
                        break;
                }
                break;

            case FloorType.COUNTDOWNER:
                switch (STATUS)
                {
                    case STATE.IDLE:
                        COUNTER--;
                        if (COUNTER <= 0)
                        {
                            COUNTER = 20;
                            STATUS = STATE.COLLAPSING;
                        }
                        ANIM.SetTrigger("STAGE");
                        break;
                }
                break;

            case FloorType.DAMAGE:
                PC.TakeDMG(1, PC.transform.position);
                break;

            case FloorType.DEATH:
                PC.Death();
                break;

            case FloorType.REACTIVE:
                switch (STATUS)
                {
                    case STATE.ANIMATION:
                        break;

                    case STATE.STOPPED:
                        GetComponent<REACTIVE_MOVER>().ACTIVATE();
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Overwrites TARGET with the given transform's current position. On a PUSHABLE in ANIMATION
    /// this changes where the running slide ends.
    /// </summary>
    public void GET_TAR(Transform T)
    {
        TARGET = T.position;
    }
    /// <summary>
    /// Toggles between IDLE and GHOSTED and does nothing in any other state. It relies on COLL and
    /// ANIM, which Awake caches for GHOSTFLOOR and several other types but not all.
    /// </summary>
    public void GhostFloorFlip()
    {
        switch (STATUS)
        {
            case STATE.IDLE:
                STATUS = STATE.GHOSTED;
                COLL.enabled = false;
                ANIM.SetBool("ACTIVE", false);
                break;

            case STATE.GHOSTED:
                STATUS = STATE.IDLE;
                COLL.enabled = true;
                ANIM.SetBool("ACTIVE", true);
                break;
        }
    }
    /// <summary>
    /// Returns true only when Type is LIFT; no other state is consulted.
    /// </summary>
    public bool LIFT_CHECK()
    {
        if (Type == FloorType.LIFT)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Opens a DOOR with HITOPEN, the same as HIT, but without a player. Any other type ignores the
    /// call.
    /// </summary>
    public void DOOR_PING()
    {
        if (Type == FloorType.DOOR)
        {
            GetComponent<Door>().HITOPEN();
        }
    }
}
