/*
 * Turns controller button presses and releases into player actions. The choice depends on the
 * current PSTATUS, on which character is active and on the ball's STATUS and CHIME_MODE. It also
 * launches the player from a cannon, moves them between the overworld and a level, and passes
 * animator calls through. Most handlers work by writing shared movement fields (YSpeed,
 * ForcedXSpeed, ForcedYSpeed, FORCEDDIR, MSTATUS) and animator parameters, which other movement
 * code then reads. Timed actions end with an AnimationLock coroutine. ForcedCheck reads the
 * FORCEDDIR that CannonBoost sets, and both it and Swing write their physics results into the
 * shared Struck array.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public partial class PlayerCharacter : MonoBehaviour
{
    /// <summary>
    /// Launches the player in one of eight directions at 8.5 units per step. Upward and sideways
    /// launches use ForcedYSpeed and ForcedXSpeed, while downward launches put -8.5 into YSpeed
    /// itself. Every speed is zeroed before the switch, so an axis the chosen case does not set
    /// stays at 0. A direction with no case leaves all speeds at 0 and keeps the old FORCEDDIR.
    /// PSTATUS always ends the call as NORMAL.
    /// </summary>
    public void CannonBoost(MotherBrain.DIRECTION DIR)
    {
        ANIM_MODS = ANIMATION_MODS.NORMAL;
        WILLE     = 0;

        YSpeed = 0;
        ForcedXSpeed = 0;
        ForcedYSpeed = 0;
        PSTATUS      = STATUS.REBOUNDING;
        // Unparents the player so that the launch moves it in world space and not relative to any
        // object it was attached to.
        transform.parent = null;

        ANIM.SetFloat  ("YSPEED", 6f);
        ANIM.SetBool   ("GROUNDED", false);

        Grounded = false;

        ANIM.SetTrigger("JUMP");

        switch (DIR)
        {
            
            case MotherBrain.DIRECTION.DOWN:
                YSpeed       = -8.5f;
                FORCEDDIR    = MotherBrain.DIRECTION.DOWN;
                break;

            case MotherBrain.DIRECTION.RIGHT:
                // The sideways launches also get a small upward ForcedYSpeed of 1, so the player
                // drifts slightly upward rather than flying perfectly level.
                ForcedYSpeed = 1f;
                ForcedXSpeed = 8.5f;
                YSpeed       = 0;
                FORCEDDIR    = MotherBrain.DIRECTION.RIGHT;
                break;

            case MotherBrain.DIRECTION.LEFT:
                ForcedYSpeed = 1f;
                ForcedXSpeed = -8.5f;
                YSpeed       = 0;
                FORCEDDIR    = MotherBrain.DIRECTION.LEFT;
                break;

            case MotherBrain.DIRECTION.UP:
                ForcedYSpeed = 8.5f;
                YSpeed       = 0;
                FORCEDDIR    = MotherBrain.DIRECTION.UP;
                break;

            case MotherBrain.DIRECTION.UPLEFT:
                ForcedYSpeed = 8.5f;
                ForcedXSpeed = -8.5f;
                YSpeed       = 0;
                FORCEDDIR    = MotherBrain.DIRECTION.UPLEFT;
                break;

            case MotherBrain.DIRECTION.UPRIGHT:
                ForcedYSpeed = 8.5f;
                ForcedXSpeed = 8.5f;
                YSpeed       = 0;
                FORCEDDIR    = MotherBrain.DIRECTION.UPRIGHT;
                break;

            case MotherBrain.DIRECTION.DOWNLEFT:
                YSpeed       = -8.5f;
                ForcedXSpeed = -8.5f;
                FORCEDDIR    = MotherBrain.DIRECTION.DOWNLEFT;
                break;

            case MotherBrain.DIRECTION.DOWNRIGHT:
                YSpeed       = -8.5f;
                ForcedXSpeed = 8.5f;
                FORCEDDIR    = MotherBrain.DIRECTION.DOWNRIGHT;
                break;
        }

        PSTATUS = STATUS.NORMAL;
    }

    /// <summary>
    /// Passes the catch straight to the ball; no player state changes here.
    /// </summary>
    public void ForceCatch()
    {
        Ball.Catch();
    }

    /// <summary>
    /// Puts the player in LOCKED and then tests for overlap: a circle cast of radius 32 with zero
    /// direction and zero distance finds every HITABLES collider around the player at this moment.
    /// </summary>
    private void Swing()
    {
        PSTATUS = STATUS.LOCKED;
        ANIM.SetTrigger("SWING");
        Struck = Physics2D.CircleCastAll(transform.position, 32f, Vector2.zero, 0f, (int)MotherBrain.MB.HITABLES);
        foreach (RaycastHit2D H in Struck)
        {
            // Of the three tags checked, only Boss-tagged colliders get a call in this loop; each
            // one found receives one Hit().
            if (H.collider.CompareTag("Enemy"))
            {
            }
            else if (H.collider.CompareTag("Boss"))
            {
                H.collider.GetComponent<BOSS>().Hit();
            }
            else if (H.collider.CompareTag("Destructable"))
            {
            }
        }
        // The lock lasts 0.4 seconds, twice as long as the 0.2 used for throws, slashes and drops
        // in this file.
        StartCoroutine(AnimationLock(0.4f));
    }

    /// <summary>
    /// Applies the effect of the held pocket item. The food items (FIREBALL to INVULN) only work
    /// while grounded and with an IDLE ball. They clear the pocket and then call Eat with a pickup
    /// type, so using one has the same effect as eating that food. BANDAGE has no conditions. Any
    /// item without a case here does nothing.
    /// </summary>
    private void USE_POCKET()
    {
        switch (POCKET)
        {
            case POCKET_ITEM.COWARDS_CHICKEN:
                EQUIP_POCKET(POCKET_ITEM.NULL);
                // The pocket is cleared before LevelComplete(false) runs, so the item is already
                // gone whatever that call goes on to do.
                GameMaster.GM.LevelComplete(false);
                break;

            case POCKET_ITEM.FIREBALL:
                // If the ball is out or the player is airborne, nothing happens and the item stays
                // in the pocket, so the press can be tried again later.
                if (Ball.STATUS == JesterBall.STATE.IDLE && Grounded)
                {
                    EQUIP_POCKET(POCKET_ITEM.NULL);
                    Eat(Pickup.PType.CUPCAKE);
                }
                break;

            case POCKET_ITEM.WINGS:
                if (Ball.STATUS == JesterBall.STATE.IDLE && Grounded)
                {
                    EQUIP_POCKET(POCKET_ITEM.NULL);
                    Eat(Pickup.PType.COOKIE);
                }
                break;

            case POCKET_ITEM.FREE_SAMPLE:
                if (Ball.STATUS == JesterBall.STATE.IDLE && Grounded)
                {
                    EQUIP_POCKET(POCKET_ITEM.NULL);
                    Eat(Pickup.PType.PANCAKE);
                }
                break;

            case POCKET_ITEM.FLOAT:
                if (Ball.STATUS == JesterBall.STATE.IDLE && Grounded)
                {
                    EQUIP_POCKET(POCKET_ITEM.NULL);
                    Eat(Pickup.PType.PANCAKE);
                }
                break;

            case POCKET_ITEM.INVULN:
                if (Ball.STATUS == JesterBall.STATE.IDLE && Grounded)
                {
                    EQUIP_POCKET(POCKET_ITEM.NULL);
                    Eat(Pickup.PType.PHANTOM_FLAN);
                }
                break;

            case POCKET_ITEM.BANDAGE:
                PlaySFX(14);
                OBJ_SPAWNER.MainSpawner.SpawnFromPool("HEAL", new Vector3(transform.position.x, transform.position.y, 0f)).GetComponent<PLAYER_FX>().BEGIN();
                // Besides refilling the player to 3 HP, the bandage also sets the level's
                // BOSS_STARTHP to 6.
                GameMaster.GM.LEVEL.BOSS_STARTHP = 6;
                HP = 3;
                GameMaster.GM.UI.Update_HP();
                EQUIP_POCKET(POCKET_ITEM.NULL);
                break;

            case POCKET_ITEM.GOLDEN_BANDAGE:
                // The golden bandage stays in the pocket and costs coins on each use instead. It
                // only works with at least 100 coins and when HP is below 3. For example, 250
                // coins and 1 HP gives 150 coins and 3 HP; at full HP nothing is spent.
                if (GameMaster.GM.Save.Data.COINS >= 100 && HP < 3)
                {
                    OBJ_SPAWNER.MainSpawner.SpawnFromPool("HEAL", new Vector3(transform.position.x, transform.position.y, 0f)).GetComponent<PLAYER_FX>().BEGIN();
                    PlaySFX(14);
                    GameMaster.GM.LEVEL.BOSS_STARTHP = 6;
                    HP = 3;
                    GameMaster.GM.UI.Update_HP();
                    GameMaster.GM.Save.ADDCOINS(-100);
                }

                break;
            
            case POCKET_ITEM.SHINOBI:
            case POCKET_ITEM.SUPER_BALL:
            case POCKET_ITEM.BELL_CRUSHER:
            case POCKET_ITEM.SIGHT:
                break;

        }
    }

    /// <summary>
    /// Handles A for both press (Up false) and release (Up true). In most states a press jumps.
    /// States with an empty case, and any state not listed here, such as LOCKED, ignore A
    /// completely.
    /// </summary>
    public void AButton(bool Up)
    {
        switch (PSTATUS)
        {
            case STATUS.OVERWORLD:
                if (!Up) { InteractChecks(); }
                break;

            case STATUS.ROCKING:
                // The guitar only answers in PASSIVE rooms. HeldInt's first child must carry a
                // CITY_GUITAR component, or GetComponent returns null and the call fails.
                if (Up || GameMaster.GM.ActiveRoom.Type != Room.RoomType.PASSIVE) return;

                ANIM.SetTrigger("BACK");

                GameMaster.GM.HeldInt.transform.GetChild(0).GetComponent<CITY_GUITAR>().PLAY_A();
                break;

            case STATUS.BATHING:
                if (Up) return;
                Jump();
                break;

            case STATUS.SLEEPING:
                if (Up) return;
                Jump();
                break;

            case STATUS.CANNON:
                if (Up) return;
                // While in the cannon, A is handed to the current interactable's COMMAND rather
                // than making the player jump.
                CurInt.COMMAND();
                break;


            case STATUS.CROUCH_WATER:
                // Releasing A cuts a rising jump short, but in water only when the upward speed is
                // above 1.5. For example, releasing at YSpeed 4 stops the rise, while releasing at
                // 1.2 keeps it.
                if (Up) { if (YSpeed > 1.5f) YSpeed = 0f; }
                else    { Jump(); }
                break;

            case STATUS.WATER:
                if (Up) { if (YSpeed > 1.5f) YSpeed = 0f; }
                else    { Jump(); }
                break;

            case STATUS.CUTSCENE:
                break;
            
            case STATUS.NORMAL:
                // On land, releasing A zeroes any positive YSpeed, so a short tap gives a low hop.
                // Falling speed (0 or below) is left alone.
                if (Up) { if (YSpeed > 0f) YSpeed = 0f; }
                else    { Jump(); }
                break;
            
            case STATUS.WINGS:
                if (Up) return;
                // Flying with wings adds sound effect 5 before each flap's jump.
                PlaySFX(5);
                Jump();
                break;

            case STATUS.CLIMB:
                if (Up) return;
                Jump();
                break;

            case STATUS.FLOATING:
                if (Up) return;
                Jump();
                break;

            case STATUS.TIGHTROPE:
                if (Up) return;
                Jump();
                break;
            
            case STATUS.VAULTING:
                break;

            case STATUS.HANG:
                if (Up) return;
                Jump();
                break;

            case STATUS.CROUCH:
                if (Up) return;
                Jump();
                break;

            case STATUS.DEAD:
                break;

            case STATUS.KNOCKBACK:
                break;

            case STATUS.CROUCH_LOCKED:
                break;

            case STATUS.CROUCH_LOCKEDW:
                break;

            case STATUS.ROCK_ANIM:
                break;

            case STATUS.LOAD_LOCK:
                break;

            case STATUS.SCYTHE_DASH:
                break;

            case STATUS.SCYTHE_DROP:
                break;
        }
    }

    /// <summary>
    /// Handles X, acting on press only. BONNIE throws or dashes whatever PSTATUS is. Any other
    /// character is routed by PSTATUS and then by the ball's STATUS. Each throw sends the stick
    /// input direction and the current PSTATUS to Ball.Throw.
    /// </summary>
    public void XButton(bool Up)
    {
        if (ACTIVE_CHARACTER == CHARACTER.BONNIE)
        {
            if (!Up)
            {
                // With the scythe already thrown, X only acts when the pocket holds SCYTHE_THROW.
                // It freezes the ball and dashes toward it; without that item the press is
                // ignored.
                if (Ball.STATUS == JesterBall.STATE.SCYTHE_THROWN)
                {
                    if (POCKET == POCKET_ITEM.SCYTHE_THROW)
                    {
                        Ball.FREEZE();
                        ANIM.SetTrigger("SCYTHE_DASH");
                        CHANGE_PSTATE(STATUS.SCYTHE_DASH);
                        StartCoroutine(AnimationLock(0.2f));
                        return;
                    }
                }
                else
                {
                    // For BONNIE, any ball status other than SCYTHE_THROWN allows a throw. Both
                    // vertical speeds are zeroed so that the player hangs in place for the throw
                    // animation.
                    ANIM_MODS    = ANIMATION_MODS.FEET_FIRST;
                    YSpeed       = 0;
                    ForcedYSpeed = 0;
                    Ball.Throw(new Vector2(InputHorizontal, InputVertical), PSTATUS);
                    ANIM.SetTrigger("THROW");
                    StartCoroutine(AnimationLock(.2f));
                }
            }
        }
        else
        {
            if (!Up)
            {
                switch (PSTATUS)
                {
                    case STATUS.WINGS:
                    case STATUS.TIGHTROPE:
                    case STATUS.CANNON:
                        break;

                    case STATUS.FLOATING:
                        // While floating, X sets a drift velocity of twice the stick input. For
                        // example, input (1, -0.5) gives ForcedXSpeed 2 and ForcedYSpeed -1.
                        ForcedXSpeed = InputHorizontal * 2f;
                        ForcedYSpeed = InputVertical   * 2f;
                        break;

                    case STATUS.ROCKING:
                        if (GameMaster.GM.ActiveRoom.Type != Room.RoomType.PASSIVE) break;
                        ANIM.SetTrigger("UP");
                        GameMaster.GM.HeldInt.transform.GetChild(0).GetComponent<CITY_GUITAR>().PLAY_X();
                        break;

                    case STATUS.CROUCH:
                        // The ball's status decides what the throw does. IDLE and SCYTHE get a
                        // full animated throw with a 0.2 second lock. BURNING is thrown again with
                        // no animation or lock. SWALLOWED fires with SWALLOW_SHOOT. Any other ball
                        // status ignores the press.
                        switch (Ball.STATUS)
                        {
                            case JesterBall.STATE.IDLE:
                                ANIM_MODS    = ANIMATION_MODS.FEET_FIRST;
                                YSpeed       = 0;
                                ForcedYSpeed = 0;
                                Ball.Throw(new Vector2(InputHorizontal, InputVertical), PSTATUS);
                                ANIM.SetTrigger("THROW");
                                StartCoroutine(AnimationLock(.2f));
                                break;
                            case JesterBall.STATE.BURNING:
                                Ball.Throw(new Vector2(InputHorizontal, InputVertical), PSTATUS);
                                break;
                            case JesterBall.STATE.SWALLOWED:
                                Ball.SWALLOW_SHOOT();
                                break;
                            case JesterBall.STATE.SCYTHE:
                                ANIM_MODS    = ANIMATION_MODS.FEET_FIRST;
                                YSpeed       = 0;
                                ForcedYSpeed = 0;
                                Ball.Throw(new Vector2(InputHorizontal, InputVertical), PSTATUS);
                                ANIM.SetTrigger("THROW");
                                StartCoroutine(AnimationLock(.2f));
                                break;

                        }

                        break;
                    
                    case STATUS.CROUCH_WATER:
                        // This case has no BURNING branch, so a burning ball cannot be thrown
                        // again while crouching in water. The other cases match CROUCH.
                        switch (Ball.STATUS)
                        {
                            case JesterBall.STATE.IDLE:
                                ANIM_MODS    = ANIMATION_MODS.FEET_FIRST;
                                YSpeed       = 0;
                                ForcedYSpeed = 0;
                                Ball.Throw(new Vector2(InputHorizontal, InputVertical), PSTATUS);
                                ANIM.SetTrigger("THROW");
                                StartCoroutine(AnimationLock(.2f));
                                break;
                            case JesterBall.STATE.SWALLOWED:
                                Ball.SWALLOW_SHOOT();
                                break;
                            case JesterBall.STATE.SCYTHE:
                                ANIM_MODS    = ANIMATION_MODS.FEET_FIRST;
                                YSpeed       = 0;
                                ForcedYSpeed = 0;
                                Ball.Throw(new Vector2(InputHorizontal, InputVertical), PSTATUS);
                                ANIM.SetTrigger("THROW");
                                StartCoroutine(AnimationLock(.2f));
                                break;
                        }

                        break;

                    case STATUS.NORMAL:
                        switch (Ball.STATUS)
                        {
                            case JesterBall.STATE.IDLE:
                                ANIM_MODS    = ANIMATION_MODS.FEET_FIRST;
                                YSpeed       = 0;
                                ForcedYSpeed = 0;
                                Ball.Throw(new Vector2(InputHorizontal, InputVertical), PSTATUS);
                                ANIM.SetTrigger("THROW");
                                StartCoroutine(AnimationLock(.2f));
                                break;
                            case JesterBall.STATE.BURNING:
                                Ball.Throw(new Vector2(InputHorizontal, InputVertical), PSTATUS);
                                break;
                            case JesterBall.STATE.SWALLOWED:
                                Ball.SWALLOW_SHOOT();
                                break;
                            case JesterBall.STATE.SCYTHE:
                                ANIM_MODS    = ANIMATION_MODS.FEET_FIRST;
                                YSpeed       = 0;
                                ForcedYSpeed = 0;
                                Ball.Throw(new Vector2(InputHorizontal, InputVertical), PSTATUS);
                                ANIM.SetTrigger("THROW");
                                StartCoroutine(AnimationLock(.2f));
                                break;
                        }

                        break;
                    case STATUS.WATER:
                        switch (Ball.STATUS)
                        {
                            case JesterBall.STATE.IDLE:
                                ANIM_MODS    = ANIMATION_MODS.FEET_FIRST;
                                YSpeed       = 0;
                                ForcedYSpeed = 0;
                                Ball.Throw(new Vector2(InputHorizontal, InputVertical), PSTATUS);
                                ANIM.SetTrigger("THROW");
                                StartCoroutine(AnimationLock(.2f));
                                break;
                            case JesterBall.STATE.BURNING:
                                Ball.Throw(new Vector2(InputHorizontal, InputVertical), PSTATUS);
                                break;
                            case JesterBall.STATE.SWALLOWED:
                                Ball.SWALLOW_SHOOT();
                                break;
                            case JesterBall.STATE.SCYTHE:
                                ANIM_MODS    = ANIMATION_MODS.FEET_FIRST;
                                YSpeed       = 0;
                                ForcedYSpeed = 0;
                                Ball.Throw(new Vector2(InputHorizontal, InputVertical), PSTATUS);
                                ANIM.SetTrigger("THROW");
                                StartCoroutine(AnimationLock(.2f));
                                break;
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Handles Y. For BONNIE, a press with an IDLE ball starts a scythe drop; all other cases do
    /// nothing. For other characters it leaves floating or wings, or in most states recalls the
    /// ball. The recall happens on release, so holding Y keeps the ball out until the button is let
    /// go.
    /// </summary>
    public void YButton(bool Up)
    {
        if (ACTIVE_CHARACTER == CHARACTER.BONNIE)
        {
            if (!Up && Ball.STATUS == JesterBall.STATE.IDLE)
            {
                ANIM_MODS    = ANIMATION_MODS.FEET_FIRST;
                YSpeed       = 0;
                ForcedYSpeed = 0;
                CHANGE_PSTATE(STATUS.SCYTHE_DROP);
                ANIM.SetTrigger("DROP");
                StartCoroutine(AnimationLock(.2f));
                return;
            }
        }
        else
        {
            switch (PSTATUS)
            {
                case STATUS.FLOATING:
                    // Floating ends on release, not on press. Speed is halted, the ball's float is
                    // ended, and the player is set airborne in NORMAL so that falling starts from
                    // here.
                    if (!Up) return;
                    HALT_SPEED();
                    PlaySFX(23);
                    GameMaster.GM.BGM.PLAY_FOOD(0,false);
                    Ball.Float_Over();
                    WILLE    = 0;
                    CHANGE_PSTATE(STATUS.NORMAL);
                    ANIM.SetTrigger("JUMP");
                    Emote.SetTrigger("WHISTLE");
                    ANIM.SetBool   ("GROUNDED", false);
                    Grounded = false;
                    break;
                
                case STATUS.WINGS:
                    // There is no Up check here, so both the press and the release of Y reach this
                    // code.
                    GameMaster.GM.BGM.PLAY_FOOD(0,false);
                    Emote.SetTrigger("WHISTLE");
                    PlaySFX(23);
                    END_WINGS();
                    break;

                case STATUS.ROCKING:
                    if (GameMaster.GM.ActiveRoom.Type != Room.RoomType.PASSIVE) break;
                    // In a PASSIVE room, Y leaves the guitar. There is no Up check, so both the
                    // press and the release reach this code.
                    GameMaster.GM.HeldInt.CD();
                    ROCK_TIME(false);
                    break;

                default:
                    // When the ball is in SCYTHE mode, the recall below is skipped entirely.
                    if (Ball.CHIME_MODE != JesterBall.MODE.SCYTHE)
                    {
                        switch (Ball.STATUS)
                        {
                            case JesterBall.STATE.IDLE:
                                break;
                            case JesterBall.STATE.BURNING:
                                if (!Up) return;
                                Emote.SetTrigger("WHISTLE");
                                PlaySFX(23);
                                Ball.Return_Ball();
                                break;
                            case JesterBall.STATE.DEAD:
                                // With a DEAD ball, releases alternate. The first release sets
                                // DEPRESSED and whistles; the next one clears it silently. A press
                                // falls through to the break and does nothing.
                                if (Up&&!DEPRESSED)
                                {
                                    DEPRESSED = true;
                                    Emote.SetTrigger("WHISTLE");
                                    PlaySFX(23);
                                    return;
                                }
                                else if (Up)
                                {
                                    DEPRESSED = false;
                                    return;
                                }
                                break;
                            default:
                                // For any other ball status, the release whistles and calls the
                                // ball back.
                                if (Up)
                                {
                                    Emote.SetTrigger("WHISTLE");
                                    PlaySFX(23);
                                    Ball.Return_Ball();
                                }

                                break;
                        }
                    }
                    break;
            }
        }
        
    }

    /// <summary>
    /// Maps B to actions on press only. BELLE uses the pocket item only in NORMAL and plays the
    /// guitar while ROCKING; BONNIE slashes only in NORMAL. The long list of empty cases makes B do
    /// nothing in every other state.
    /// </summary>
    public void BButton(bool Up)
    {
        if (!Up)
        {
            switch (ACTIVE_CHARACTER)
            {
                case CHARACTER.BELLE:
                    switch (PSTATUS)
                    {
                        case STATUS.DEAD:
                            break;
                        case STATUS.KNOCKBACK:
                            break;
                        case STATUS.CROUCH_LOCKED:
                            break;
                        case STATUS.CROUCH_LOCKEDW:
                            break;
                        case STATUS.ROCK_ANIM:
                            break;
                        case STATUS.LOAD_LOCK:
                            break;
                        case STATUS.SCYTHE_DASH:
                            break;
                        case STATUS.SCYTHE_DROP:
                            break;
                        case STATUS.OVERWORLD:
                            break;
                        case STATUS.ROCKING:
                            if (GameMaster.GM.ActiveRoom.Type != Room.RoomType.PASSIVE) return;
                            ANIM.SetTrigger("UP");
                            GameMaster.GM.HeldInt.transform.GetChild(0).GetComponent<CITY_GUITAR>().PLAY_B();
                            break;
                        case STATUS.CROUCH:
                            break;

                        case STATUS.CANNON:
                            break;

                        case STATUS.CROUCH_WATER:
                            break;

                        case STATUS.NORMAL:
                            // USE_POCKET checks per item whether the ball is idle and the player
                            // grounded, so in NORMAL a press here can still do nothing.
                            USE_POCKET();
                            break;

                        case STATUS.CLIMB:
                            break;

                        case STATUS.WINGS:
                            break;

                        case STATUS.FLOATING:
                            break;

                        case STATUS.TIGHTROPE:
                            break;

                        case STATUS.WATER:
                            break;

                        case STATUS.CUTSCENE:
                            break;

                        case STATUS.VAULTING:
                            break;

                        case STATUS.HANG:
                            break;

                        default:
                            break;
                    }

                    break;
                case CHARACTER.BONNIE:
                    if (PSTATUS == STATUS.NORMAL)
                    {
                        // BONNIE's slash here only sets the animation trigger and the lock; no hit
                        // test runs in this method.
                        ANIM.SetTrigger("SLASH");
                        StartCoroutine(AnimationLock(.2f));
                        return;
                    }
                    break;
            }

            
        }
    }

    /// <summary>
    /// LT and RT both write the same MSTATUS. Holding either one makes the player run, and
    /// releasing either sets NORMAL even if the other is still held.
    /// </summary>
    public void LTButton(bool Up)
    {
        if (!Up) { MSTATUS = MovementState.RUNNING; }
        else          { MSTATUS = MovementState.NORMAL; }
    }

    public void RTButton(bool Up)
    {
        if (!Up) { MSTATUS = MovementState.RUNNING; }
        else          { MSTATUS = MovementState.NORMAL; }
    }

    /// <summary>
    /// Only LEFT flips the sprite. Every other direction, including UPLEFT and DOWNLEFT, faces the
    /// player right.
    /// </summary>
    public void ANIM_FACE(MotherBrain.DIRECTION D)
    {
        switch (D)
        {
            case MotherBrain.DIRECTION.LEFT:
                FACING = MotherBrain.DIRECTION.LEFT;
                SpriteRen.flipX   = true;
            break;
            
            default:
                FACING = MotherBrain.DIRECTION.RIGHT;
                SpriteRen.flipX   = false;
            break;
        }
        
    }


    /// <summary>
    /// Starting a cutscene stops all motion and clears the animator's movement parameters so that
    /// no walk animation keeps playing. Ending it returns to OVERWORLD or to NORMAL, depending on
    /// the game state at that moment. Both paths zero MovementVector so that stale input does not
    /// carry over.
    /// </summary>
    public void CutsceneLock(bool Start)
    {
        if (Start) { HALT_SPEED(); PSTATUS = STATUS.CUTSCENE;  ANIM.SetBool("PUSHING", false); ANIM.SetBool("MOVING", false); ANIM.SetFloat("XSPEED", 0f);  }
        else       { if (GameMaster.GM.GAMESTATE == GameMaster.STATE.OVERWORLD) { PSTATUS = STATUS.OVERWORLD; } else { WILLE    = 0; PSTATUS = STATUS.NORMAL; }                            }
        MovementVector = new Vector2(0f, 0f);
    }

    public void GoOverworld()
    {
        PSTATUS = STATUS.OVERWORLD;
        Grounded = true;

        // Any held key object is destroyed when entering the overworld, so it does not carry over.
        if (Key != null)
        {
            Destroy(Key.gameObject);
            Key = null;
        }
        FORCED_ROOM_CHECK(true);
        // The camera target is placed 23 units below the player before the camera is snapped onto
        // it. The camera is then bounded and rounded so that it starts in place rather than
        // panning.
        CAM_TAR.position = transform.position - Vector3.up * 23f;
        GameMaster.GM.MainCamera.transform.position = CAM_TAR.position;
        GameMaster.GM.MainCamera.SEEK_BOUNDS(CAM_TAR);
        GameMaster.GM.MainCamera.BoundAndRound();
        Ball.Hide(true);
        ANIM.SetBool("LOOKUP", false);
        ANIM.SetTrigger("OVERWORLD");
        // The RIP_CHIME animation plays only while save entry 22 is COMPLETE and entry 24 is not.
        if (GameMaster.GM.Save.Data.LEVELS[22].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE &&
            GameMaster.GM.Save.Data.LEVELS[24].COMPLETIONSTATE != SaveSystem.LEVEL.STATE.COMPLETE)
        {
            ANIM.SetTrigger("RIP_CHIME");
        }
        MovementVector = new Vector2(0f, 0f);
    }

    /// <summary>
    /// Prepares the player for a level. It shows the ball, clears invulnerability frames and
    /// restores HP to 3, then moves the player to the level's START point. GroundCheck runs after
    /// the move so that grounding is measured at the new position.
    /// </summary>
    public void GO_LEVEL()
    {
        Ball.Hide(false);
        I_FRAMES = 0;
        HP       = 3;
        GameMaster.GM.UI.Update_HP();
        // With GAZE_RING in the pocket, the MASK_ANIMATOR on the player's fourth child (index 3)
        // is switched on.
        if (POCKET == POCKET_ITEM.GAZE_RING) { transform.GetChild(3).GetComponent<MASK_ANIMATOR>().GAZE_RING(true); }

        ANIM.SetTrigger("REVIVE");
        transform.position   = GameMaster.GM.LEVEL.START.position;
        GroundCheck();
        FORCED_ROOM_CHECK(false);
    }



    /// <summary>
    /// Returns true when the space ahead in the FORCEDDIR launch direction holds no GROUND
    /// collider. The box casts use zero distance, so they only test for overlap. Sideways boxes are
    /// 8 by 8 and sit one step of ForcedXSpeed further out. For example, a RIGHT launch at 8.5
    /// centres the box at x + 15.5, y - 8. Upward boxes are a thin 8 by 2 strip at y + 7.
    /// </summary>
    bool ForcedCheck()
    {
        switch (FORCEDDIR)
        {
            case MotherBrain.DIRECTION.UP:
                Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y + 7f), new Vector2(8, 2f), 0f, Vector2.zero, 0f, (int)MotherBrain.MB.GROUND);
                break;
            case MotherBrain.DIRECTION.RIGHT:
                Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x + 7f + ForcedXSpeed, transform.position.y - 8f), new Vector2(8, 8f), 0, Vector2.zero, 0f, (int)MotherBrain.MB.GROUND);
                break;
            case MotherBrain.DIRECTION.LEFT:
                // This LEFT form works out to x - 7 + ForcedXSpeed. With ForcedXSpeed -8.5 that is
                // x - 15.5, the mirror of the RIGHT case.
                Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x - (7f - ForcedXSpeed), transform.position.y - 8f), new Vector2(8, 8f), 0f, Vector2.zero, 0f, (int)MotherBrain.MB.GROUND);
                break;
            case MotherBrain.DIRECTION.UPLEFT:
                Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x - (7f - ForcedXSpeed), transform.position.y + 7f), new Vector2(8, 2f), 0f, Vector2.zero, 0f, (int)MotherBrain.MB.GROUND);
                break;
            case MotherBrain.DIRECTION.UPRIGHT:
                Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x + 7f + ForcedXSpeed, transform.position.y + 7f), new Vector2(8, 2f), 0f, Vector2.zero, 0f, (int)MotherBrain.MB.GROUND);
                break;
            case MotherBrain.DIRECTION.DOWNLEFT:
                Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x - 7f + ForcedXSpeed, transform.position.y - 8f), new Vector2(8, 8f), 0f, Vector2.zero, 0f, (int)MotherBrain.MB.GROUND);
                break;
            case MotherBrain.DIRECTION.DOWNRIGHT:
                Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x + 7f + ForcedXSpeed, transform.position.y - 8f), new Vector2(8, 8f), 0, Vector2.zero, 0f, (int)MotherBrain.MB.GROUND);
                break;
        }
        if (Struck.Length == 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// AnimBool, AnimInt and AnimTrigger pass values straight to the animator. Each name must match
    /// a parameter defined on that animator.
    /// </summary>
    public void AnimBool(string Name, bool Setting)
    {
        ANIM.SetBool(Name, Setting);
    }

    public void AnimInt(string Name, int ID)
    {
        ANIM.SetInteger(Name, ID);
    }
    public void AnimTrigger(string Name)
    {
        ANIM.SetTrigger(Name);
    }

    /// <summary>
    /// Unlike the direct AnimationLock calls elsewhere in this file, this method first sets PSTATUS
    /// to LOCKED and then starts the timed lock.
    /// </summary>
    public void ANIMATION_LOCK(float T)
    {
        PSTATUS = STATUS.LOCKED;
        StartCoroutine(AnimationLock(T));
    }
}
