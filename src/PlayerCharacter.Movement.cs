/*
 * Steps a player character once per physics tick, choosing behaviour first by the global game
 * state (cutscene, overworld or in-game) and then, in game, by the player status. Most in-game
 * status branches are built from the same pieces: ApplyXMovement for a forced horizontal velocity
 * with friction, direct input moves gated by MoveCheck, ApplyYMovement for vertical speed plus a
 * decaying forced vertical speed, then collision, wall and trigger checks, and finally PixelLock
 * snapping. The branches share YSpeed, ForcedXSpeed, ForcedYSpeed, Grounded, WILLE and PUFF_DELAY,
 * so a value left by one status is picked up by the next one. Status changes that end a timed
 * state go through CHANGE_PSTATE, which refuses to leave CUTSCENE. In the grounded states gravity
 * is added after the vertical move, so each new YSpeed takes effect on the following step.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.Controls;

public partial class PlayerCharacter : MonoBehaviour
{
    /// <summary>
    /// Runs once per fixed step, so every speed below is in units per step and every counter
    /// (WILLE, I_FRAMES, IDLE_COUNT, PUFF_DELAY, KNOCKBACK_FRAMES) counts fixed steps. In game, the
    /// special-state timers tick before the status branch runs, and the camera is updated after it.
    /// </summary>
    private void FixedUpdate()
    {
        switch(GameMaster.GM.GAMESTATE)
        {
            case GameMaster.STATE.CUTSCENE:
                // A dead player first waits while WILLE counts down. Once it reaches 0, the body
                // moves 4 left and 4 up on every step, with no collision checks. With WILLE at 30,
                // it holds still for 30 steps and then drifts.
                if(PSTATUS == STATUS.DEAD)
                {
                    if(WILLE > 0)
                    {
                        WILLE--;
                    }
                    else
                    {
                        transform.position += new Vector3(-4f, 4f, 0f);
                    }
                }
                else
                {
                    // With NO_GRAVITY only the forced horizontal speed is applied. YSpeed and
                    // ForcedYSpeed are left as they are, and the GROUNDED animator flag is not
                    // refreshed.
                    if(SPECIALSTATE == SPECIAL.NO_GRAVITY)
                    {
                        ApplyXMovement();

                        CollisionChecks();
                        WallCheck();

                    }
                    else
                    {
                        if(!Grounded)
                        {
                            // Gravity is added only while no forced vertical speed is active, so a
                            // scripted push is not fought. It adds 0.22 per step and clamps to
                            // -6.5..6: from rest, 29 steps give -6.38 and the 30th clamps to -6.5.
                            if(ForcedYSpeed == 0f)
                            {
                                YSpeed = Mathf.Clamp(YSpeed - 0.22f, -6.5f, 6f);
                            }
                        }
                        // Here gravity is added before the move, so the new YSpeed moves the body
                        // in the same step. In NORMAL it is added after ApplyYMovement.
                        ApplyXMovement();
                        ApplyYMovement();

                        CollisionChecks();
                        WallCheck();

                        ANIM.SetBool("GROUNDED", Grounded);
                    }
                }

                break;
            case GameMaster.STATE.OVERWORLD:
                // Ghosting ends at once in the overworld. The player colour is restored from the
                // saved options and the special state is cleared, without the music call made when
                // the in-game ghost timer runs out.
                if(SPECIALSTATE == SPECIAL.GHOSTING)
                {
                    GameMaster.GM.C_CNTRL.SET_PLAYER(GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR);
                    SPECIALSTATE = SPECIAL.NULL;
                }

                if(PSTATUS == STATUS.OVERWORLD)
                {
                    // Any nonzero input axis starts a step. The actual direction comes from
                    // MOVEMENT_DIR, not from the MovementVector values.
                    if(MovementVector.x != 0f || MovementVector.y != 0f)
                    {
                        // ForcedXSpeed is reused as the overworld step length: 1 when walking, 2
                        // when running. Any other MSTATUS keeps whatever value the field already
                        // held, and OVERWORLD_CHECK receives the same step size.
                        switch(MSTATUS)
                        {
                            
                            case MovementState.NORMAL:
                                ForcedXSpeed = 1f;

                                OVERWORLD_CHECK(1);
                                
                                break;
                            case MovementState.RUNNING:
                                ForcedXSpeed = 2f;

                                OVERWORLD_CHECK(2);

                                break;

                        }

                        // Diagonals move the full step on both axes. Running up-right therefore
                        // moves 2 right and 2 up, about 2.83 units along the diagonal.
                        // DIRECTION.NULL stops the walk animation and leaves the position
                        // unchanged even while input is held.
                        switch(MOVEMENT_DIR)
                        {
                            case MotherBrain.DIRECTION.DOWN:
                            ANIM.SetBool("MOVING", true);
                                MOVE_CONTROL = Vector3.up * (-ForcedXSpeed);
                                break;
                            case MotherBrain.DIRECTION.LEFT:
                            ANIM.SetBool("MOVING", true);
                                MOVE_CONTROL = Vector3.right * (-ForcedXSpeed);
                                break;
                            case MotherBrain.DIRECTION.RIGHT:
                            ANIM.SetBool("MOVING", true);
                                MOVE_CONTROL = Vector3.right * (ForcedXSpeed);
                                break;
                            case MotherBrain.DIRECTION.UP:
                            ANIM.SetBool("MOVING", true);
                                MOVE_CONTROL = Vector3.up * ForcedXSpeed;
                                break;
                            case MotherBrain.DIRECTION.UPLEFT:
                            ANIM.SetBool("MOVING", true);
                                MOVE_CONTROL = new Vector3(-ForcedXSpeed, ForcedXSpeed, 0f);
                                break;
                            case MotherBrain.DIRECTION.UPRIGHT:
                            ANIM.SetBool("MOVING", true);
                                MOVE_CONTROL = new Vector3(ForcedXSpeed, ForcedXSpeed, 0f);
                                break;
                            case MotherBrain.DIRECTION.DOWNLEFT:
                            ANIM.SetBool("MOVING", true);
                                MOVE_CONTROL = new Vector3(-ForcedXSpeed, -ForcedXSpeed, 0f);
                                break;
                            case MotherBrain.DIRECTION.DOWNRIGHT:
                            ANIM.SetBool("MOVING", true);
                                MOVE_CONTROL = new Vector3(ForcedXSpeed, -ForcedXSpeed, 0f);
                                break;
                            case MotherBrain.DIRECTION.NULL:
                            ANIM.SetBool("MOVING", false);
                                MOVE_CONTROL = Vector3.zero;
                                break;
                        }


                        // This is the only placement in the overworld: there is no collision call
                        // and no PixelLock, and z is forced to 0.
                        transform.position = new Vector3(MOVE_CONTROL.x + transform.position.x, MOVE_CONTROL.y + transform.position.y, 0f);

                    
                    }
                    else
                    {
                        // With no input only the animator is updated; the position is untouched.
                        ANIM.SetBool("MOVING", false);
                        ANIM.SetFloat("XSPEED", 0f);
                    }

                    TriggerChecks();
                    // GROUNDED is always true in the overworld, so the grounded animations play
                    // regardless of the Grounded field.
                    ANIM.SetBool("GROUNDED", true);
                    CAM_UPDATE();
                }                
                break;
            case GameMaster.STATE.INGAME:

                // Each timed special state decrements I_FRAMES once per step and, at 0 or below,
                // moves to its follow-up state: IMMUNE goes to NULL, EMA_IMMUE goes to EMA, and
                // GHOSTING goes to NULL after also restoring the music and player colour. Other
                // special states leave I_FRAMES alone.
                switch(SPECIALSTATE)
                {
                    case SPECIAL.IMMUNE:
                        I_FRAMES--;
                        if(I_FRAMES <= 0)
                        {
                            SPECIALSTATE = SPECIAL.NULL;
                        }
                        break;
                    case SPECIAL.EMA_IMMUE:
                        I_FRAMES--;
                        if(I_FRAMES <= 0)
                        {
                            SPECIALSTATE = SPECIAL.EMA;
                        }
                        break;
                    case SPECIAL.GHOSTING:
                        I_FRAMES--;
                        if(I_FRAMES <= 0)
                        {
                            GameMaster.GM.BGM.PLAY_FOOD(0, false);
                            GameMaster.GM.C_CNTRL.SET_PLAYER(GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR);
                            SPECIALSTATE = SPECIAL.NULL;
                        }
                        break;
                }


                switch(PSTATUS)
                {
                    // A locked player gets no input or speed movement. Only the collision and wall
                    // checks run, keeping the body resolved against the level.
                    case STATUS.LOCKED:
                        CollisionChecks();
                        WallCheck();
                        break;

                    // A running-game copy of the cutscene body above, reached through PSTATUS
                    // instead of the game state. It uses the same 0.22 gravity and the same
                    // NO_GRAVITY exception.
                    case STATUS.CUTSCENE:

                        if(SPECIALSTATE == SPECIAL.NO_GRAVITY)
                        {
                            ApplyXMovement();

                            CollisionChecks();
                            WallCheck();

                        }
                        else
                        {
                            if(!Grounded)
                            {
                                if(ForcedYSpeed == 0f)
                                {
                                    YSpeed = Mathf.Clamp(YSpeed - 0.22f, -6.5f, 6f);
                                }
                            }
                            ApplyXMovement();
                            ApplyYMovement();

                            CollisionChecks();
                            WallCheck();

                            ANIM.SetBool("GROUNDED", Grounded);
                        }


                        break;

                    // Wings use lighter gravity than on foot: 0.16 per step with a -4.5 fall cap,
                    // against 0.22 and -6.5. Horizontal input moves 2 per step, gated only by
                    // MoveCheck, and ForcedXSpeed is not applied in this state.
                    case STATUS.WINGS:
                        //Side Movement
                        CRUSHCHECK();

                        if(MovementVector.x != 0f && MoveCheck(FACING))
                        {
                            transform.position += Vector3.right * (MovementVector.x * 2f);
                        }

                        //Gravity
                        if(!Grounded)
                        {

                            if(ForcedYSpeed == 0f)
                            {
                                YSpeed = Mathf.Clamp(YSpeed - 0.16f, -4.5f, 6f);
                            }

                        }

                        CollisionChecks();
                        WallCheck();

                        // The vertical move comes after the collision and wall checks here, so
                        // those checks see the position from before this step's vertical movement.
                        ApplyYMovement();

                        TriggerChecks();

                        transform.position = MotherBrain.MB.PixelLock(transform.position);

                        break;

                    // Floating rises exactly 1 per step in every branch, and horizontal input adds
                    // 1 per step when MoveCheck allows. The ApplyXMovement and ApplyYMovement
                    // calls below add any remaining speeds on top of this, and no gravity term is
                    // added.
                    case STATUS.FLOATING:

                        CRUSHCHECK();

                        //Horizontal

                        if(MovementVector.x != 0f)
                        {
                            if(MoveCheck(FACING))
                            {
                                transform.position = new Vector3(MovementVector.x * 1f + transform.position.x, transform.position.y + 1f, 0f);
                            }
                            else
                            {
                                transform.position = new Vector3(transform.position.x, transform.position.y + 1f, 0f);
                            }
                        }
                        else
                        {
                            transform.position = new Vector3(transform.position.x, transform.position.y + 1f, 0f);
                        }

                        CollisionChecks();
                        WallCheck();
                        ApplyXMovement();
                        ApplyYMovement();

                        TriggerChecks();

                        transform.position = MotherBrain.MB.PixelLock(transform.position);

                        break;

                    // While vaulting the body does not move, and WILLE counts the steps until the
                    // vault ends. At 0, CurInt is released and the player is launched upward with
                    // ForcedYSpeed 4.5, which suppresses gravity. In ApplyYMovement that speed
                    // decays by 0.22 per step, so it moves 4.5, 4.28 and so on down to 0.1 over 21
                    // steps, about 48 units of rise if nothing blocks it.
                    case STATUS.VAULTING:
                        WILLE--;

                        if(WILLE <= 0)
                        {
                            CurInt = null;
                            WILLE = 0;
                            CHANGE_PSTATE(STATUS.NORMAL);

                            YSpeed = 0f;
                            ForcedYSpeed = 4.5f;
                            Grounded = false;

                        }
                        break;

                    // FORCEDDIR selects how the forced speeds wind down, by 0.1 per step. When the
                    // push is spent the player returns to NORMAL. The move below adds the speeds
                    // directly instead of going through ApplyXMovement and ApplyYMovement, and
                    // YSpeed gets no gravity in this state.
                    case STATUS.REBOUNDING:
                        switch(FORCEDDIR)
                        {
                            case MotherBrain.DIRECTION.NULL:
                                CHANGE_PSTATE(STATUS.NORMAL);
                                break;
                            // Winding down from the left expects a negative ForcedXSpeed. At -1.0
                            // it reaches 0 after about 10 steps, and float rounding can add one
                            // more. A positive value ends the rebound on the first step.
                            case MotherBrain.DIRECTION.LEFT:
                                ForcedXSpeed += 0.1f;

                                if(ForcedXSpeed >= 0f)
                                {
                                    ForcedXSpeed = 0f;
                                    CHANGE_PSTATE(STATUS.NORMAL);
                                    FORCEDDIR = MotherBrain.DIRECTION.NULL;
                                }
                                break;
                            
                            case MotherBrain.DIRECTION.RIGHT:
                                ForcedXSpeed -= 0.1f;

                                if(ForcedXSpeed <= 0f)
                                {
                                    ForcedXSpeed = 0f;
                                    CHANGE_PSTATE(STATUS.NORMAL);
                                    FORCEDDIR = MotherBrain.DIRECTION.NULL;
                                }
                                break;
                                
                            // An upward push loses 0.1 per step, so a push of 3.0 lasts about 30
                            // steps.
                            case MotherBrain.DIRECTION.UP:
                                ForcedYSpeed = Mathf.Clamp(ForcedYSpeed - 0.1f, -6.5f, 6f);

                                if(ForcedYSpeed <= 0f)
                                {
                                    ForcedYSpeed = 0f;
                                    CHANGE_PSTATE(STATUS.NORMAL);
                                    FORCEDDIR = MotherBrain.DIRECTION.NULL;
                                }
                                break;
                                
                            // Nothing decays in the down case; the rebound ends only on landing.
                            case MotherBrain.DIRECTION.DOWN:
                                if(Grounded)
                                {
                                    ForcedYSpeed = 0f;
                                    CHANGE_PSTATE(STATUS.NORMAL);
                                    FORCEDDIR = MotherBrain.DIRECTION.NULL;
                                }
                                break;

                            // The down-diagonal cases ease the horizontal speed but never end the
                            // rebound themselves. On landing they zero the vertical speed and
                            // switch to the plain LEFT or RIGHT case, which then finishes it.
                            case MotherBrain.DIRECTION.DOWNLEFT:
                                ForcedXSpeed += 0.1f;

                                if(Grounded)
                                {
                                    ForcedYSpeed = 0f;
                                    FORCEDDIR = MotherBrain.DIRECTION.LEFT;
                                }
                                break;

                            case MotherBrain.DIRECTION.DOWNRIGHT:
                                ForcedXSpeed -= 0.1f;

                                if(Grounded)
                                {
                                    ForcedYSpeed = 0f;
                                    FORCEDDIR = MotherBrain.DIRECTION.RIGHT;
                                }
                                break;

                            // The up-diagonal cases end on the horizontal speed alone. The
                            // vertical speed is zeroed at that moment whether or not it has run
                            // out.
                            case MotherBrain.DIRECTION.UPRIGHT:
                                ForcedXSpeed -= 0.1f;
                                ForcedYSpeed = Mathf.Clamp(ForcedYSpeed - 0.1f, -6.5f, 6f);

                                if(ForcedXSpeed <= 0f)
                                {
                                    ForcedYSpeed = 0f;
                                    ForcedXSpeed = 0f;
                                    CHANGE_PSTATE(STATUS.NORMAL);
                                    FORCEDDIR = MotherBrain.DIRECTION.NULL;
                                }
                                break;

                            case MotherBrain.DIRECTION.UPLEFT:
                                ForcedXSpeed += 0.1f;
                                ForcedYSpeed = Mathf.Clamp(ForcedYSpeed - 0.1f, -6.5f, 6f);

                                if(ForcedXSpeed >= 0f)
                                {
                                    ForcedYSpeed = 0f;
                                    ForcedXSpeed = 0f;
                                    CHANGE_PSTATE(STATUS.NORMAL);
                                    FORCEDDIR = MotherBrain.DIRECTION.NULL;
                                }
                                break;

                        }

                        //Apply forced

                        if(FORCEDDIR != MotherBrain.DIRECTION.NULL)
                        {
                            // A failing ForcedCheck cancels the rebound at once, and the forced
                            // speeds keep their current values. This block is skipped entirely
                            // when a case above has already set FORCEDDIR to NULL this step.
                            if(ForcedCheck())
                            {
                                transform.position = new Vector3(transform.position.x + ForcedXSpeed, transform.position.y + ForcedYSpeed + YSpeed, 0f);
                            }
                            else
                            {
                                CHANGE_PSTATE(STATUS.NORMAL);
                                FORCEDDIR = MotherBrain.DIRECTION.NULL;
                            }
                        }



                        // The rebound runs no WallCheck and no PixelLock.
                        CollisionChecks();
                        TriggerChecks();
                        break;

                    // Climbing needs CurInt to be set; its position is the centre of the climb
                    // area. Movement is clamped to that centre: x within plus or minus LADDER_X,
                    // and y from LADDER_Y-16 below to LADDER_Y-3 above, so LADDER_Y of 48 allows
                    // -32..+45. Input on either axis moves 1 per step, and no gravity or
                    // CollisionChecks run here.
                    case STATUS.CLIMB:

                        if(MovementVector.y != 0f || MovementVector.x != 0f)
                        {
                            if(MoveCheck(FACING))
                            {
                                transform.position = new Vector3(Mathf.Clamp(transform.position.x + MovementVector.x * 1f,CurInt.transform.position.x - LADDER_X, CurInt.transform.position.x + LADDER_X), Mathf.Clamp(transform.position.y + MovementVector.y * 1f, CurInt.transform.position.y - (LADDER_Y - 16),CurInt.transform.position.y + (LADDER_Y - 3)), 0f);
                                ANIM.SetBool("MOVING", true);
                            }
                            else
                            {
                                ANIM.SetBool("MOVING", false);
                            }
                        }                  
                        else
                        {
                            ANIM.SetBool("MOVING", false);
                        }

                        CAM_UPDATE();
                        TriggerChecks();
                        WallCheck();

                        break;

                    // On the tightrope only x changes, by 2 per step when running and 1 otherwise,
                    // clamped to Min_X..Max_X. The y position stays fixed and no gravity is
                    // applied.
                    case STATUS.TIGHTROPE:
                        if(MovementVector.x != 0f)
                        {
                            if(MoveCheck(FACING))
                            {
                                if(MSTATUS == MovementState.RUNNING)
                                {
                                    transform.position = new Vector3(Mathf.Clamp(transform.position.x + MovementVector.x * 2f,Min_X, Max_X), transform.position.y, 0f);
                                }
                                else
                                {
                                    transform.position = new Vector3(Mathf.Clamp(transform.position.x + MovementVector.x * 1f,Min_X, Max_X), transform.position.y, 0f);
                                }
                                ANIM.SetBool("MOVING", true);
                            }
                            else
                            {
                                ANIM.SetBool("MOVING", false);
                            }
                        }
                        else
                        {
                            ANIM.SetBool("MOVING", false);
                        }

                        CAM_UPDATE();
                        TriggerChecks();
                        CollisionChecks();
                        WallCheck();

                        break;

                    // The on-foot order is fixed: crush check, then forced horizontal speed, then
                    // input move, then collisions, then the vertical move. After that come the
                    // gravity or crouch decision, the animator, wall and trigger checks, and pixel
                    // snapping last.
                    case STATUS.NORMAL:


                        CRUSHCHECK();

                        ANIM.SetBool("PUSHING", false);


                        ApplyXMovement();

                        
                        //Moving

                        if(MovementVector.x != 0)
                        {
                            // Any horizontal input cancels a running idle countdown. When the
                            // player stops, the countdown restarts with a fresh random delay.
                            if(IDLE_SPECIAL_STATE == COUNTER.COUNTING)
                            {
                                IDLE_SPECIAL_STATE = COUNTER.IDLE;
                            }


                            if(MoveCheck(FACING))
                            {
                                // Input moves 2 per step when walking, 3 when running and 4 when
                                // running with HEARTH_BOOT, each times MovementVector.x. Any
                                // forced speed already applied by ApplyXMovement this step stacks
                                // on top of it.
                                switch(MSTATUS)
                                {
                                    case MovementState.NORMAL:
                                        transform.position = new Vector3(MovementVector.x * 2f + transform.position.x, transform.position.y, 0f);
                                        //MAIN MOVEMENT HERE
                                        break;
                                    
                                    case MovementState.RUNNING:

                                        if(POCKET == POCKET_ITEM.HEARTH_BOOT)
                                        {
                                            transform.position = new Vector3(MovementVector.x * 4f + transform.position.x, transform.position.y, 0f);
                                        }
                                        else
                                        {
                                            transform.position = new Vector3(MovementVector.x * 3f + transform.position.x, transform.position.y, 0f);
                                        }

                                        
                                        //DUST FOOTSTEP CLOUDS
                                        if(PUFF_DELAY >= 24)
                                        {
                                            // PUFF_DELAY counts from 0 to 24, so a puff comes on
                                            // every 25th running step. The counter still resets
                                            // while airborne, but the puff is skipped. Integer
                                            // Random.Range excludes its maximum, so the x offset
                                            // is -1 or 0, and the puff sits 16 below the player's
                                            // position.
                                            PUFF_DELAY = 0;

                                            if(Grounded)
                                            {
                                                OBJ_SPAWNER.MainSpawner.SpawnFromPool("DUST", new Vector3(transform.position.x + Random.Range(-1,1), transform.position.y - 16f));
                                            }
                                        }
                                        else
                                        {
                                            PUFF_DELAY++;
                                        }
                                        
                                        break;
                                }

                                MOVEMENT = MOVING_CHECK.MOVING;

                                ANIM.SetBool("MOVING", true);
                                ANIM.SetFloat("XSPEED", 1f);

                            }
                            else
                            {

                                // When MoveCheck blocks the move, PUSH_CHECK runs. The pushing
                                // animation shows only when grounded.
                                PUSH_CHECK();

                                ANIM.SetBool("PUSHING", Grounded);

                                MOVEMENT = MOVING_CHECK.STATIC;
                                //PLAY FACING AND NOT MOVING ANIM
                                ANIM.SetBool("MOVING", false);
                                ANIM.SetFloat("XSPEED", 0f);
                            }


                            // Pressing up while walking uses MOVE_InteractChecks; pressing up
                            // while standing uses InteractChecks below.
                            if(MovementVector.y > 0f)
                            {
                                //Check interactions but run
                                MOVE_InteractChecks();
                            }


                        }
                        else
                        {
                            //Reset Position And Set Not Moving
                            transform.position = new Vector3(transform.position.x, transform.position.y, 0f);
                            MOVEMENT = MOVING_CHECK.STATIC;
                            ANIM.SetBool("MOVING", false);
                            ANIM.SetFloat("XSPEED", 0f);

                            //if pressing up
                                //Check interactions
                            if(MovementVector.y > 0f)
                            {
                                InteractChecks();
                            }
                            else
                            {

                                // The first grounded idle step arms IDLE_COUNT with 240..479
                                // steps. Each later grounded idle step counts it down; at 0 the
                                // IDLE_SPECIAL trigger fires and the count is re-armed with
                                // 300..539. Leaving the ground returns the counter to IDLE.
                                switch(IDLE_SPECIAL_STATE)
                                {
                                    case COUNTER.IDLE:
                                        if(Grounded)
                                        {
                                            IDLE_SPECIAL_STATE = COUNTER.COUNTING;
                                            IDLE_COUNT = Random.Range(240, 480);
                                        }
                                        break;
                                    case COUNTER.COUNTING:

                                        if(Grounded)
                                        {
                                            IDLE_COUNT--;

                                            if(IDLE_COUNT <= 0)
                                            {
                                                IDLE_COUNT = Random.Range(300, 540);
                                                ANIM.SetTrigger("IDLE_SPECIAL");
                                            }
                                        }
                                        else
                                        {
                                            IDLE_SPECIAL_STATE = COUNTER.IDLE;
                                        }

                                        break;

                                }
                            }


                        }


                        CollisionChecks();
                        

                        ApplyYMovement();

                        if(!Grounded)
                        {

                            // On foot, WILLE decrements only while airborne.
                            if(WILLE > 0)
                            {
                                WILLE--;
                            }

                            if(ForcedYSpeed == 0f)
                            {
                                YSpeed = Mathf.Clamp(YSpeed - 0.22f, -6.5f, 6f);
                            }
                            

                        }
                        else
                        {
                            // Holding down on the ground crouches. With MoveCheck passing, the
                            // slide speed becomes 2×x when walking or 3×x when running, unless
                            // ForcedXSpeed is already larger in magnitude. With no horizontal
                            // input it becomes 0, so there is no sound and the player crouches in
                            // place. Running right from rest gives 3, which CROUCH decays by 0.11
                            // per step over 28 steps, about 42 units of slide.
                            if(MovementVector.y < 0f)
                            {
                                
                                if(MoveCheck(FACING))
                                {
                                    switch(MSTATUS)
                                    {
                                        case MovementState.NORMAL:
                                            if(2f > Mathf.Abs(ForcedXSpeed))
                                            {
                                                ForcedXSpeed = 2f * MovementVector.x;
                                            }
                                            break;
                                        case MovementState.RUNNING:

                                            if(3f > Mathf.Abs(ForcedXSpeed))
                                            {
                                                ForcedXSpeed = 3f * MovementVector.x;
                                            }

                                            break;
                                    }
                                }

                                if(ForcedXSpeed != 0f)
                                {
                                    PlaySFX(5);
                                }

                                ANIM.SetFloat("YSPEED", 0f);
                                ANIM.SetBool("GROUNDED", true);
                                
                                ANIM.SetTrigger("CROUCH");

                                // PSTATUS is set directly here. CHANGE_PSTATE would give the same
                                // result, since the status is NORMAL at this point.
                                PSTATUS = STATUS.CROUCH;
                                
                            }
                        }

                        ANIM.SetBool("GROUNDED", Grounded);
                        // The animator receives the combined vertical speed, so a forced launch
                        // reads as rising even while YSpeed is 0.
                        ANIM.SetFloat("YSPEED", YSpeed + ForcedYSpeed);

                        WallCheck();

                        TriggerChecks();

                        // Snapping comes last, after every move in this step, so all the checks
                        // above work with the unsnapped position.
                        transform.position = MotherBrain.MB.PixelLock(transform.position);

                        break;

                    // Crouching combines three things: the slide from ApplyXMovement with 0.11
                    // friction, a crawl of 1×x per step from input, and standing up through
                    // RISE_CHECK. A dust puff spawns on every step while any slide speed remains.
                    case STATUS.CROUCH:
                        //crush check

                        CRUSHCHECK();
                        ApplyXMovement();
                        ANIM.SetFloat("XSPEED", Mathf.Abs(ForcedXSpeed));

                        //Movement
                        if(MovementVector.x != 0f)
                        {
                            if(MoveCheck(FACING))
                            {
                                transform.position = new Vector3(MovementVector.x + transform.position.x, transform.position.y, 0f);
                                MOVEMENT = MOVING_CHECK.MOVING;
                                ANIM.SetBool("MOVING", true);
                            }
                            else
                            {
                                MOVEMENT = MOVING_CHECK.STATIC;
                                ANIM.SetBool("MOVING", false);
                            }
                        }
                        else
                        {
                            MOVEMENT = MOVING_CHECK.STATIC;
                            ANIM.SetBool("MOVING", false);
                        }

                        // The player stands only when down is released and RISE_CHECK returns
                        // true.
                        if(MovementVector.y >= 0f)
                        {
                            if(RISE_CHECK())
                            {

                                CHANGE_PSTATE(STATUS.NORMAL);
                                ANIM.SetTrigger("REVIVE");

                            }
                        }

                        //DUST SPAWNING
                        if(ForcedXSpeed != 0f)
                        {
                            if(FACING == MotherBrain.DIRECTION.LEFT)
                            {
                                // Integer Random.Range excludes its maximum, so facing left the
                                // dust x offset is always -5. Facing right it is 3 or 4, and the y
                                // offset is -18..-15.
                                OBJ_SPAWNER.MainSpawner.SpawnFromPool("DUST", new Vector3(transform.position.x + Random.Range(-5, -4), transform.position.y + Random.Range(-18, -14)));
                            }
                            else
                            {
                                OBJ_SPAWNER.MainSpawner.SpawnFromPool("DUST", new Vector3(transform.position.x + Random.Range(3, 5), transform.position.y + Random.Range(-18, -14)));
                            }
                        }


                        CollisionChecks();

                        // If the player is airborne after collisions and RISE_CHECK passes, the
                        // crouch ends. Otherwise gravity is added whether grounded or not, and
                        // ApplyYMovement then moves by it.
                        if(!Grounded && RISE_CHECK())
                        {
                            ANIM.SetTrigger("REVIVE");
                            CHANGE_PSTATE(STATUS.NORMAL);
                        }
                        else
                        {
                            YSpeed = Mathf.Clamp(YSpeed - 0.22f, -6.5f, 6f);
                        }

                        ApplyYMovement();
                        TriggerChecks();
                        WallCheck();


                        transform.position = MotherBrain.MB.PixelLock(transform.position);


                        break;

                    // Water runs the on-foot loop with water physics: gravity of 0.08 per step
                    // clamped to -2.5..5, and forced vertical speed decaying by 0.08 in
                    // ApplyYMovement. Here ApplyYMovement runs before CollisionChecks, the reverse
                    // of NORMAL.
                    case STATUS.WATER:

                        CRUSHCHECK();

                        ApplyXMovement();

                        ANIM.SetBool("PUSHING", false);


                        // Without MOURN_SUIT the player moves 1×x per step here, before and
                        // without any MoveCheck; the MoveCheck branch below moves only suited
                        // players. PUFF_DELAY counts down here to a random gap of 36..67 steps,
                        // while suited running counts the same field up.
                        if(POCKET != POCKET_ITEM.MOURN_SUIT)
                        {
                            transform.position = new Vector3(MovementVector.x * 1f + transform.position.x, transform.position.y, 0f);
                            
                            //AIR BUBBLES
                            
                            if(PUFF_DELAY <= 0)
                            {
                                PUFF_DELAY = Random.Range(36, 68);

                                if(Grounded)
                                {
                                    OBJ_SPAWNER.MainSpawner.SpawnFromPool("AIR", new Vector3(transform.position.x + Random.Range(-1,1), transform.position.y));
                                }

                            }
                            else
                            {
                                PUFF_DELAY--;
                            }
                        }


                        //Moving

                        if(MovementVector.x != 0)
                        {
                            

                            if(MoveCheck(FACING))
                            {

                                // With the suit, a grounded player walks at 2 or runs at 3 per
                                // step, and an airborne one moves 1 per step.
                                if(POCKET == POCKET_ITEM.MOURN_SUIT)
                                {
                                    //Suit form check

                                    if(Grounded)
                                    {
                                        switch(MSTATUS)
                                        {
                                            case MovementState.NORMAL:
                                                transform.position = new Vector3(MovementVector.x * 2f + transform.position.x, transform.position.y, 0f);
                                                //MAIN MOVEMENT HERE
                                                break;
                                            
                                            case MovementState.RUNNING:

                                                transform.position = new Vector3(MovementVector.x * 3f + transform.position.x, transform.position.y, 0f);

                                                //AIR BUBBLES
                                                if(PUFF_DELAY >= 24)
                                                {
                                                    PUFF_DELAY = 0;

                                                    if(Grounded)
                                                    {
                                                        OBJ_SPAWNER.MainSpawner.SpawnFromPool("AIR", new Vector3(transform.position.x + Random.Range(-1,1), transform.position.y - 16f));
                                                    }
                                                }
                                                else
                                                {
                                                    PUFF_DELAY++;
                                                }
                                                
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        transform.position = new Vector3(MovementVector.x * 1f + transform.position.x, transform.position.y, 0f);
                                    }
                                    
                                }

                                MOVEMENT = MOVING_CHECK.MOVING;


                                ANIM.SetBool("MOVING", true);
                                ANIM.SetFloat("XSPEED", 1f);

                            }
                            else
                            {

                                PUSH_CHECK();

                                ANIM.SetBool("PUSHING", Grounded);

                                MOVEMENT = MOVING_CHECK.STATIC;
                                //PLAY FACING AND NOT MOVING ANIM
                                ANIM.SetBool("MOVING", false);
                                ANIM.SetFloat("XSPEED", 0f);
                            }


                        }
                        else
                        {
                            //Reset Position And Set Not Moving
                            transform.position = new Vector3(transform.position.x, transform.position.y, 0f);
                            MOVEMENT = MOVING_CHECK.STATIC;
                            ANIM.SetBool("MOVING", false);
                            ANIM.SetFloat("XSPEED", 0f);

                            //if pressing up
                                //Check interactions
                            if(MovementVector.y > 0f)
                            {
                                InteractChecks();
                            }


                        }

                        ApplyYMovement();
                        CollisionChecks();

                        if(!Grounded)
                        {

                            if(WILLE > 0)
                            {
                                WILLE--;
                            }

                            if(ForcedYSpeed == 0f)
                            {
                                YSpeed = Mathf.Clamp(YSpeed - 0.08f, -2.5f, 5f);
                            }
                            

                        }
                        else
                        {
                            // Holding down on the ground enters CROUCH_WATER. ForcedXSpeed is
                            // overwritten with 1×x when walking or 2×x when running, whatever its
                            // current size and without MoveCheck, and no sound plays.
                            if(MovementVector.y < 0f)
                            {
                                switch(MSTATUS)
                                {
                                    case MovementState.NORMAL:
                                        ForcedXSpeed = 1f * MovementVector.x;
                                        break;
                                    case MovementState.RUNNING:
                                        ForcedXSpeed = 2f * MovementVector.x;
                                        break;
                                }
                                                                    
                                
                                ANIM.SetTrigger("CROUCH");

                                PSTATUS = STATUS.CROUCH_WATER;
                                
                            }
                        }

                        ANIM.SetBool("GROUNDED", Grounded);
                        ANIM.SetFloat("YSPEED", YSpeed + ForcedYSpeed);

                        WallCheck();

                        TriggerChecks();

                        transform.position = MotherBrain.MB.PixelLock(transform.position);

                        break;

                    // Crouching in water keeps the suitless drift and a suited crawl of 1×x per
                    // step. The slide loses 0.22 per step, so 2 reaches 0 in 10 steps. YSpeed is
                    // not changed in this state, and ApplyYMovement takes its default path,
                    // decaying ForcedYSpeed by 0.22 instead of the water rate.
                    case STATUS.CROUCH_WATER:

                        //AIR PUFFS
                        if(POCKET != POCKET_ITEM.MOURN_SUIT)
                        {
                            transform.position = new Vector3(MovementVector.x * 1f + transform.position.x, transform.position.y, 0f);
                            
                            //AIR BUBBLES
                            
                            if(PUFF_DELAY <= 0)
                            {
                                PUFF_DELAY = Random.Range(36, 68);

                                if(Grounded)
                                {
                                    OBJ_SPAWNER.MainSpawner.SpawnFromPool("AIR", new Vector3(transform.position.x + Random.Range(-1,1), transform.position.y));
                                }

                            }
                            else
                            {
                                PUFF_DELAY--;
                            }
                        }

                        CRUSHCHECK();

                        ApplyXMovement();
                        ANIM.SetFloat("XSPEED", Mathf.Abs(ForcedXSpeed));

                        //Movement
                        if(MovementVector.x != 0f)
                        {
                            if(MoveCheck(FACING))
                            {

                                MOVEMENT = MOVING_CHECK.MOVING;
                                ANIM.SetBool("MOVING", true);

                                if(POCKET == POCKET_ITEM.MOURN_SUIT)
                                {
                                    transform.position = new Vector3(MovementVector.x * 1f + transform.position.x, transform.position.y, 0f);
                                }
                            }
                            else
                            {
                                MOVEMENT = MOVING_CHECK.STATIC;
                                ANIM.SetBool("MOVING", false);
                            }
                        }
                        else
                        {
                            MOVEMENT = MOVING_CHECK.STATIC;
                            ANIM.SetBool("MOVING", false);
                        }

                        if(MovementVector.y >= 0f)
                        {
                            // This status is left for WATER either when down is released and
                            // RISE_CHECK passes, or below when the player is not grounded after
                            // collisions, with no rise check in that case.
                            if(RISE_CHECK())
                            {
                                PSTATUS = STATUS.WATER;
                                ANIM.SetTrigger("REVIVE");
                            }
                        }

                        //AIR PUFFS
                        if(ForcedXSpeed != 0f)
                        {
                            // While sliding a bubble spawns on every step, 20..23 below the
                            // player's position, since integer Random.Range excludes its maximum.
                            OBJ_SPAWNER.MainSpawner.SpawnFromPool("AIR", new Vector3(transform.position.x + Random.Range(-1,1), transform.position.y - Random.Range(20,24)));
                        }

                        ApplyYMovement();
                        CollisionChecks();

                        if(!Grounded)
                        {
                            PSTATUS = STATUS.WATER;
                            ANIM.SetTrigger("REVIVE");
                        }

                        WallCheck();
                        TriggerChecks();

                        transform.position = MotherBrain.MB.PixelLock(transform.position);


                        break;

                    // In the cannon the body is pinned to CurInt's position after TriggerChecks,
                    // so CurInt must be set. No collision runs here.
                    case STATUS.CANNON:
                        CAM_UPDATE();
                        TriggerChecks();
                        transform.position = CurInt.transform.position;
                        break;
                    // Hanging runs only trigger checks; the position does not change.
                    case STATUS.HANG:
                        TriggerChecks();
                        break;
                    // Knockback movement comes only from the forced speeds, with gravity added by
                    // the knockback path of ApplyYMovement. KNOCKBACK_FRAMES counts the steps. At
                    // 0 both forced speeds are zeroed and the player returns to NORMAL, while
                    // YSpeed keeps its value.
                    case STATUS.KNOCKBACK:
                        CRUSHCHECK();

                        ApplyXMovement();
                        ApplyYMovement();
                        CollisionChecks();

                        WallCheck();

                        KNOCKBACK_FRAMES--;
                        if(KNOCKBACK_FRAMES <= 0)
                        {
                            ForcedXSpeed = 0f;
                            ForcedYSpeed = 0f;
                            CHANGE_PSTATE(STATUS.NORMAL);
                        }

                        TriggerChecks();
                        transform.position = MotherBrain.MB.PixelLock(transform.position);
                        break;
                }
                

                // The camera updates after every in-game status branch.
                CAM_UPDATE();
                break;
        }
    }



    /// <summary>
    /// Requests are ignored while PSTATUS is CUTSCENE, so the timed endings of rebound, vault and
    /// knockback cannot pull the player out of a scripted sequence. Direct assignments to PSTATUS
    /// bypass this rule.
    /// </summary>
    private void CHANGE_PSTATE(STATUS PS)
    {
        if(PSTATUS != STATUS.CUTSCENE)
        {
            PSTATUS = PS;
        }
    }

    /// <summary>
    /// Applies the forced horizontal velocity. If MoveCheck passes in the direction of its sign,
    /// the body moves by the full speed; if not, the speed is zeroed. Friction then pulls it toward
    /// 0. Starting at 1.0 in NORMAL, the body moves 1, 0.78, 0.56, 0.34 and 0.12, for 2.8 units
    /// over 5 steps. A speed of zero skips the method.
    /// </summary>
    private void ApplyXMovement()
    {
        if(ForcedXSpeed != 0f)
        {
            if(ForcedXSpeed > 0f)
            {
                if(MoveCheck(MotherBrain.DIRECTION.RIGHT))
                {
                    transform.position = new Vector3(transform.position.x + ForcedXSpeed, transform.position.y, 0f);
                }
                else
                {
                    ForcedXSpeed = 0f;
                }
            }
            else
            {
                if(MoveCheck(MotherBrain.DIRECTION.LEFT))
                {
                    transform.position = new Vector3(transform.position.x + ForcedXSpeed, transform.position.y, 0f);
                }
                else
                {
                    ForcedXSpeed = 0f;
                }
            }
            
            // MoveTowards never overshoots 0. Crouching loses 0.11 per step, so slides last twice
            // as long as in other states, which lose 0.22.
            switch(PSTATUS)
            {
                case STATUS.CROUCH:
                    ForcedXSpeed = Mathf.MoveTowards(ForcedXSpeed, 0f, 0.11f);
                    break;
                
                case STATUS.CROUCH_WATER:
                    ForcedXSpeed = Mathf.MoveTowards(ForcedXSpeed, 0f, 0.22f);
                    break;
                default:
                    ForcedXSpeed = Mathf.MoveTowards(ForcedXSpeed, 0f, 0.22f);
                    break;
            }

            

            
        }
    }

    /// <summary>
    /// Moves by YSpeed plus ForcedYSpeed with no MoveCheck; vertical blocking is left to the
    /// collision calls around it in FixedUpdate. The forced part then decays, by 0.08 in water and
    /// 0.22 elsewhere. YSpeed itself is changed only on the knockback path.
    /// </summary>
    private void ApplyYMovement()
    {
        switch(PSTATUS)
        {
            //Gravity sections for water states as applied here
            case STATUS.WATER:
                transform.position = new Vector3(transform.position.x, transform.position.y + YSpeed + ForcedYSpeed, 0f);

                if(ForcedYSpeed != 0f)
                {
                    ForcedYSpeed = Mathf.MoveTowards(ForcedYSpeed, 0f, 0.08f);
                }
                break;
            case STATUS.KNOCKBACK:
                transform.position = new Vector3(transform.position.x, transform.position.y + YSpeed + ForcedYSpeed, 0f);

                if(ForcedYSpeed != 0f)
                {
                    ForcedYSpeed = Mathf.MoveTowards(ForcedYSpeed, 0f, 0.22f);
                }
                if(!Grounded)
                {
                    // Knockback adds its own gravity here, after the move, because its FixedUpdate
                    // branch has no gravity step; the new speed applies next step.
                    YSpeed = Mathf.Clamp(YSpeed - 0.22f, -6.5f, 6f);
                }

                break;
            default:
                transform.position = new Vector3(transform.position.x, transform.position.y + YSpeed + ForcedYSpeed, 0f);

                if(ForcedYSpeed != 0f)
                {
                    ForcedYSpeed = Mathf.MoveTowards(ForcedYSpeed, 0f, 0.22f);
                }
                break;
        }
        
    }
}
