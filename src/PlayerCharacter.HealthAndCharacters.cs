/*
 * Handles what happens to the player character when the world pushes, hurts, heals or swaps it.
 * Damage flows through TakeDMG, which checks SPECIALSTATE for immunity, then POCKET for an item
 * that absorbs the hit. Only after that does it drop the player off any ladder, rope, ledge or
 * float, subtract HP, and either call Death or start the Itime coroutine. Itime and IMMUNE_TIME
 * share I_FRAMES and SPECIALSTATE, and overlapping AnimationLock runs share HELD_STATUS. The heal
 * paths keep HP within 0 to 3, the character swaps reload the Animator controller from Resources,
 * and Revive undoes Death.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class PlayerCharacter : MonoBehaviour
{
    /// <summary>
    /// Each axis moves only when MoveCheck allows that side; a blocked side zeroes that axis's
    /// forced speed so the push stops building up against a wall.
    /// </summary>
    public void ENVIRONMENTAL_FORCE(Vector2 FORCE)
    {
        //DIRECTION CHECK
        //INPUT FORCE
        if (FORCE.x != 0)
        {
            // A zero component skips its axis entirely, so it never clears that axis's forced
            // speed. For example, FORCE (0.1, -0.2) with the right side free and the floor
            // blocking moves x by 0.1 and sets ForcedYSpeed to 0.
            if (FORCE.x > 0.0f)
            {
                if (MoveCheck(MotherBrain.DIRECTION.RIGHT) == true)
                {
                    // Z is pinned to 0 on every move so the sprite stays on the 2D plane.
                    transform.position = new Vector3(transform.position.x + FORCE.x, transform.position.y, 0);
                }
                else
                    ForcedXSpeed = 0;
            }
            else
            {
                if (MoveCheck(MotherBrain.DIRECTION.LEFT) == true)
                {
                    transform.position = new Vector3(transform.position.x + FORCE.x, transform.position.y, 0);
                }
                else
                    ForcedXSpeed = 0;
            }
        }
        if (FORCE.y != 0)
        {
            if (FORCE.y > 0.0f)
            {
                if (MoveCheck(MotherBrain.DIRECTION.UP) == true)
                {
                    transform.position = new Vector3(transform.position.x, transform.position.y + FORCE.y, 0);
                }
                else
                    ForcedYSpeed = 0;
            }
            else
            {
                if (MoveCheck(MotherBrain.DIRECTION.DOWN) == true)
                {
                    transform.position = new Vector3(transform.position.x, transform.position.y + FORCE.y, 0);
                }
                else
                    ForcedYSpeed = 0;
            }
        }
    }

    /// <summary>
    /// Freezes input for T seconds by swapping PSTATUS to a locked variant, keeping the crouch
    /// flavour so the pose survives the lock.
    /// </summary>
    IEnumerator AnimationLock(float T)
    {
        // HELD_STATUS is a single shared field, so a second lock started during the wait
        // overwrites it with the first lock's locked state.
        HELD_STATUS = PSTATUS;
        switch (PSTATUS)
        {
            case STATUS.CROUCH:
                PSTATUS = STATUS.CROUCH_LOCKED;
                break;
            case STATUS.CROUCH_WATER:
                PSTATUS = STATUS.CROUCH_LOCKEDW;
                break;
            // A cutscene already in progress is left alone and the lock only waits.
            case STATUS.CUTSCENE:
                break;
            default:
                PSTATUS = STATUS.LOCKED;
                break;
        }

        yield return new WaitForSeconds(T);
        // If a cutscene began during the wait, it keeps control and the held state is dropped.
        if (PSTATUS != STATUS.CUTSCENE)
        {
            PSTATUS = HELD_STATUS;
        }

        switch (PSTATUS)
        {
            // A held LOCKED state comes from an overlapping lock and resolves to NORMAL through
            // CHANGE_PSTATE rather than a bare assignment.
            case STATUS.LOCKED:
                CHANGE_PSTATE(STATUS.NORMAL);
                break;
            case STATUS.CROUCH:
                ANIM.SetTrigger("CROUCH");
                break;
            case STATUS.CROUCH_WATER:
                ANIM.SetTrigger("CROUCH");
                break;
            // Nested case: the first lock held CROUCH_LOCKED, so it is turned back into the real
            // crouch state here. Example: CROUCH is locked, a second lock arrives, and both then
            // finish in CROUCH.
            case STATUS.CROUCH_LOCKED:
                ANIM.SetTrigger("CROUCH");
                PSTATUS = STATUS.CROUCH;
                break;
            case STATUS.CROUCH_LOCKEDW:
                ANIM.SetTrigger("CROUCH");
                PSTATUS = STATUS.CROUCH_WATER;
                break;
            case STATUS.CUTSCENE:
                break;
            case STATUS.KNOCKBACK:
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Every 7th call resets the counter and heals one point if HP is below 3. At full HP the
    /// counter still resets, so that cycle gives nothing; calls from 6 to 7 trigger the check and
    /// the count returns to 0.
    /// </summary>
    public void OATHCOUNT()
    {
        OATH_COUNT += 1;
        if(OATH_COUNT >= 7)
        {
            OATH_COUNT = 0;
            if (HP < 3)
            {//     HP_FX
                PlaySFX(14);
                OBJ_SPAWNER.MainSpawner.SpawnFromPool("HEAL", new Vector3(transform.position.x, transform.position.y, 0)).GetComponent<PLAYER_FX>().BEGIN();
                HEAL(1);
            }
        }
    }

    /// <summary>
    /// Clamps to the 0 to 3 HP range, so AMT can overshoot or be negative. With HP 2 and AMT 5 the
    /// result is 3; with HP 1 and AMT -4 it is 0.
    /// </summary>
    public void HEAL(int AMT)
    {
        HP = Mathf.Clamp(HP + AMT, 0, 3);
        GameMaster.GM.UI.Update_HP();
    }

    public void TakeDMG(int AMT, Vector3 Pos)       //YOU CAN CHECK THE IMMUNITY FRAME NONSENSE WITH THIS
    {
        // The swing pose is cleared before any branch, so even an ignored hit drops the rope-swing
        // animation.
        AnimInt("SWINGMOD", 0);
        switch (SPECIALSTATE)
        {
            // A barrier absorbs one hit: it turns into IMMUNE and starts the invulnerability
            // window without touching HP.
            case SPECIAL.BARRIER:
                SPECIALSTATE = SPECIAL.IMMUNE;
                
                StartCoroutine(Itime());
                break;
            // These special states ignore the hit entirely, with no HP loss, sound or pain
            // animation.
            case SPECIAL.IMMUNE:
                break;
            case SPECIAL.SHINING:
                break;
            case SPECIAL.GHOSTING:
                break;
            case SPECIAL.EMA_IMMUE:
                break;
            default:

                if(Key != null)
                {
                    // A carried crystal key is returned to its spawn on any hit that gets past the
                    // special states, including hits that a pocket item then absorbs.
                    if(Key.Type == Pickup.PType.CRYSTALKEY)
                    {
                        Key.KEY_RESET();
                        Key = null;
                    }
                }

                switch (POCKET)
                {
                    // The ring is consumed in place of HP: the pocket slot is emptied and the ring
                    // effect is spawned.
                    case POCKET_ITEM.MAGIC_RING:

                        GameMaster.GM.C_CNTRL.SET_PLAYER(SaveSystem.COLOR_PREF.COLOR_OW);
                        POCKET = POCKET_ITEM.NULL;
                        Instantiate(Resources.Load<GameObject>("PLAYER/MAGIC_RING"));
                        StartCoroutine(Itime());
                        break;

                    case POCKET_ITEM.FORGE_ARMOR:

                        // Random.Range with ints excludes the upper bound, so the roll is 0 to 99
                        // and values 51 to 99 pass. That is a 49% chance, and only with at least
                        // 25 coins.
                        if (GameMaster.GM.Save.Data.COINS >= 25 && UnityEngine.Random.Range(0, 100) > 50)
                        {
                            MotherBrain.MB.PLAY_ENEMY_SFX(97);      //  FORGE ARMOR
                            SPECIALSTATE = SPECIAL.IMMUNE;
                            GameMaster.GM.Save.ADDCOINS(-25);
                            StartCoroutine(Itime());
                            // This break leaves the POCKET switch, skipping the damage path below;
                            // a failed roll falls through to the same damage steps as an empty
                            // pocket.
                            break;
                        }

                        switch (PSTATUS)
                        {
                            // The player is detached from the parent transform before the state
                            // change, so it no longer moves with the ladder, rope or ledge; the
                            // ladder is reset and released after it.
                            case STATUS.CLIMB:
                                // The player is detached from the parent transform before the
                                // state change, so it no longer moves with the ladder, rope or
                                // ledge; the ladder is reset and released after it.
                                transform.parent = null;
                                CurInt.CD();
                                CHANGE_PSTATE(STATUS.NORMAL);
                                ANIM.SetTrigger("JUMP");
                                ANIM.SetBool("GROUNDED", false);
                                if (CurInt)
                                {
                                    CurInt.LADDER_RESET();
                                    CurInt = null;
                                }
                                break;
                            case STATUS.TIGHTROPE:
                                transform.parent = null;
                                CurInt.CD();
                                CurInt = null;
                                CHANGE_PSTATE(STATUS.NORMAL);
                                ANIM.SetTrigger("JUMP");
                                ANIM.SetBool("GROUNDED", false);
                                break;
                            case STATUS.HANG:
                                transform.parent = null;
                                CurInt.CD();
                                CurInt = null;
                                CHANGE_PSTATE(STATUS.NORMAL);
                                ANIM.SetTrigger("JUMP");
                                ANIM.SetBool("GROUNDED", false);
                                break;
                            // Floating is ended by stopping the float music, closing the float on
                            // Ball and clearing WILLE, then the player is sent airborne.
                            case STATUS.FLOATING: //OW EMA FLOATING REFLECTION
                                                  //OW BALLOON REFLECTION    RE:FRYING PAN
                                GameMaster.GM.BGM.PLAY_FOOD(0, false);
                                Ball.Float_Over();
                                WILLE = 0;
                                CHANGE_PSTATE(STATUS.NORMAL);
                                ANIM.SetTrigger("JUMP");
                                ANIM.SetBool("GROUNDED", false);

                                Grounded = false;
                                break;
                            case STATUS.WINGS:

                                break;
                            case STATUS.WATER:

                                break;
                            default:

                                break;
                        }
                        // Immunity is set before HP changes so a second hit in the same frame
                        // lands in the IMMUNE case and is ignored.
                        SPECIALSTATE = SPECIAL.IMMUNE;
                        // Random.Range(0, 2) picks clip 0 or 1 on the priority source.
                        Play_PRIO_SFX(Random.Range(0, 2));

                        // With HP at its maximum of 3, a SKULLED hit leaves 3 - 6 = -3, so Death
                        // always follows at full health.
                        if (POCKET == POCKET_ITEM.SKULLED)
                            HP -= 6;
                        else
                            HP -= AMT;

                        // Any HP loss marks the level as not cleared undamaged, even when it
                        // kills.
                        GameMaster.GM.LEVEL.UNDAMAGED = false;
                        GameMaster.GM.UI.Update_HP();
                        if (HP <= 0)
                        {
                            Death();
                        }
                        else
                        {
                            // The hurt colour is applied here and restored by Itime after 0.25
                            // seconds.
                            GameMaster.GM.C_CNTRL.SET_PLAYER(SaveSystem.COLOR_PREF.COLOR_OW);
                            StartCoroutine(Itime());
                        }
                        break;
                    default:
                        // Same dismount and damage steps as the FORGE_ARMOR fall-through above; a
                        // change to one copy must be made in both.
                        switch (PSTATUS)
                        {
                            case STATUS.CLIMB:
                                transform.parent = null;
                                CurInt.CD();
                                CHANGE_PSTATE(STATUS.NORMAL);
                                ANIM.SetTrigger("JUMP");
                                ANIM.SetBool("GROUNDED", false);
                                if (CurInt)
                                {
                                    CurInt.LADDER_RESET();
                                    CurInt = null;
                                }
                                break;
                            case STATUS.TIGHTROPE:
                                transform.parent = null;
                                CurInt.CD();
                                CurInt = null;
                                CHANGE_PSTATE(STATUS.NORMAL);
                                ANIM.SetTrigger("JUMP");
                                ANIM.SetBool("GROUNDED", false);
                                break;
                            case STATUS.HANG:
                                transform.parent = null;
                                CurInt.CD();
                                CurInt = null;
                                CHANGE_PSTATE(STATUS.NORMAL);
                                ANIM.SetTrigger("JUMP");
                                ANIM.SetBool("GROUNDED", false);
                                break;
                            case STATUS.FLOATING: //OW EMA FLOATING REFLECTION
                                                  //OW BALLOON REFLECTION    RE:FRYING PAN
                                GameMaster.GM.BGM.PLAY_FOOD(0, false);
                                Ball.Float_Over();
                                WILLE = 0;
                                CHANGE_PSTATE(STATUS.NORMAL);
                                ANIM.SetTrigger("JUMP");
                                ANIM.SetBool("GROUNDED", false);

                                Grounded = false;
                                break;
                            case STATUS.WINGS:

                                break;
                            case STATUS.WATER:

                                break;
                            default:

                                break;
                        }
                        SPECIALSTATE = SPECIAL.IMMUNE;
                        Play_PRIO_SFX(Random.Range(0, 2));

                        if (POCKET == POCKET_ITEM.SKULLED)
                            HP -= 6;
                        else
                            HP -= AMT;

                        GameMaster.GM.LEVEL.UNDAMAGED = false;
                        GameMaster.GM.UI.Update_HP();
                        if (HP <= 0)
                        {
                            Death();
                        }
                        else
                        {
                            GameMaster.GM.C_CNTRL.SET_PLAYER(SaveSystem.COLOR_PREF.COLOR_OW);
                            StartCoroutine(Itime());
                        }
                        break;
                }
                break;
        }


    }

    /// <summary>
    /// Plays the pain sound and animation and grants the 120-frame window through Itime, without
    /// changing HP, pocket or PSTATUS.
    /// </summary>
    public void FAKE_OW()
    {
        AnimInt("SWINGMOD", 0);
        Play_PRIO_SFX(Random.Range(0, 2));
        StartCoroutine(Itime());
    }

    /// <summary>
    /// Sets both forced speeds outright, replacing any existing push rather than adding to it.
    /// </summary>
    public void FORCE_BOOST(float X, float Y)
    {
        ForcedXSpeed = X;
        
        if (Y > 0)
        {
            Grounded = false;
            ANIM.SetBool("GROUNDED", false);
            ANIM_MODS = ANIMATION_MODS.FEET_FIRST;
            ANIM.SetTrigger("HIGHJUMP");
            // Only an upward boost zeroes YSpeed, so any fall speed so far does not eat into the
            // boost; a downward or zero Y keeps it.
            YSpeed = 0; //RESET TO ZERO
        }
        ForcedYSpeed = Y;
    }

    /// <summary>
    /// Releases the current hold object the same way TakeDMG does for ropes and ledges, but with no
    /// damage or animation trigger.
    /// </summary>
    public void DROP()
    {
         transform.parent = null;
         CurInt.CD();
         CurInt = null;
         CHANGE_PSTATE(STATUS.NORMAL);
    }

    public void SLIDE_REFLECT()
    {
        // Random.Range(9, 11) picks 9 or 10.
        GameMaster.GM.LoadSFX(Random.Range(9, 11));
        // At least 15 immune frames: a longer window already running is kept.
        IMMUNE_TIME(15);
        KNOCKBACK_FRAMES = 20;
        ANIM.SetBool("GROUNDED", false);
        ANIM.SetTrigger("JUMP");
        PSTATUS = STATUS.KNOCKBACK;
        // The push is always away from the facing side: facing left gives +4 on x, and facing
        // right gives -4, with 3 upward either way.
        if (FACING == MotherBrain.DIRECTION.LEFT)
        {
            ForcedXSpeed = 4;
            ForcedYSpeed = 3f;
        }
        else
        {
            ForcedXSpeed = -4;
            ForcedYSpeed = 3f;
        }
    }

    /// <summary>
    /// Raises HP by one whatever AMT holds; the heal effect spawns only when there was room to
    /// heal.
    /// </summary>
    public void Heal(int AMT)
    {
        if (HP < 3)
        {//     HP_FX
            OBJ_SPAWNER.MainSpawner.SpawnFromPool("HEAL", new Vector3(transform.position.x, transform.position.y, 0)).GetComponent<PLAYER_FX>().BEGIN();
            
        }
        HP = Mathf.Clamp(HP + 1, 0, 3);
        GameMaster.GM.UI.Update_HP();
    }

    /// <summary>
    /// Only raises I_FRAMES and never shortens it. With 50 frames left, IMMUNE_TIME(15) keeps 50,
    /// while IMMUNE_TIME(120) lifts it to 120.
    /// </summary>
    void IMMUNE_TIME(int F)
    {
        if(I_FRAMES < F)
            I_FRAMES = F;
        SPECIALSTATE = SPECIAL.IMMUNE;
    }

    public void STEAL_IMMUNITY()
    {
        // Ends the window early, leaving SPECIALSTATE unchanged here.
        I_FRAMES = 0;
    }    


    /// <summary>
    /// Runs after every hit that is taken or absorbed, starting the 120-frame window and the pain
    /// pose.
    /// </summary>
    IEnumerator Itime()
    {
        ANIM_MODS = ANIMATION_MODS.NORMAL;
        IMMUNE_TIME(120);
        ANIM.SetTrigger("PAIN");
        ANIM.SetBool("OW", true);
        yield return new WaitForSeconds(0.25f);
        // The saved player colour replaces the hurt colour after 0.25 seconds.
        GameMaster.GM.C_CNTRL.SET_PLAYER(GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR);
        ANIM.SetBool("OW", false);
        // The pain animation overrides the crouch pose, so crouching states re-trigger CROUCH once
        // it ends.
        switch (PSTATUS)        //WILL ENACT AFTER PAIN ANIMATION
        {
            case STATUS.CROUCH:
                ANIM.SetTrigger("CROUCH");
                break;
            case STATUS.CROUCH_WATER:
                ANIM.SetTrigger("CROUCH");
                break;
        }

    }
    public void PlaySFX(int ID)
    {
        // Assigning a clip and calling Play restarts this source, cutting off whatever it was
        // playing.
        SFX.clip = SOUNDS[ID];
        SFX.Play();
    }

    //  HIGH PRIORITY OVERRIDE
    public void Play_PRIO_SFX(int ID)
    {
        // A separate AudioSource, so hurt sounds never cut off regular effects on SFX and vice
        // versa.
        HIGH_PRIO_SFX.clip = SOUNDS[ID];
        HIGH_PRIO_SFX.Play();
    }

    public void ITEM_GET(Sprite S)
    {
        // Both the global game state and the player state enter cutscene mode; ITEM_TIMER undoes
        // both.
        GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.CUTSCENE);
        PSTATUS = STATUS.CUTSCENE;
        // The sprite starts hidden and ITEM_TIMER reveals it after 0.8 seconds.
        ITEM_SPRITE.color = Color.clear;
        ITEM_SPRITE.sprite = S;
        ANIM.SetTrigger("ITEM");
        StartCoroutine(ITEM_TIMER());
    }

    IEnumerator ITEM_TIMER()
    {
        // Timeline: hidden for 0.8 s, shown for 1.2 s, then the pop effect, so at least 2.0 s pass
        // before control returns.
        yield return new WaitForSeconds(0.8f);
        ITEM_SPRITE.color = Color.white;
        yield return new WaitForSeconds(1.2f);
        ANIM.SetTrigger("REVIVE");
        Instantiate(Resources.Load<GameObject>("FX/ITEM_POP"), ITEM_SPRITE.transform.position, transform.rotation);
        ITEM_SPRITE.color = Color.clear;
        // Polled every frame until Typer reaches 0, so control returns only after the UI finishes
        // with it.
        while (GameMaster.GM.UI.Typer != 0)
            yield return null;
        CHANGE_PSTATE(STATUS.NORMAL);
        GameMaster.GM.CUTSCENE(false);
    }

    /// <summary>
    /// Shows the sprite with the same 0.8 s and 1.2 s timing as ITEM_GET, but with no cutscene,
    /// animation or state change, so the player keeps moving.
    /// </summary>
    public void COMBO_GET(Sprite S)
    {
        ITEM_SPRITE.color = Color.clear;
        ITEM_SPRITE.sprite = S;
        StartCoroutine(COMBONUM_TIMER());
    }

    IEnumerator COMBONUM_TIMER()
    {
        yield return new WaitForSeconds(0.8f);
        ITEM_SPRITE.color = Color.white;
        yield return new WaitForSeconds(1.2f);
        Instantiate(Resources.Load<GameObject>("FX/ITEM_POP"), ITEM_SPRITE.transform.position, transform.rotation);
        ITEM_SPRITE.color = Color.clear;
    }

    /// <summary>
    /// Unlike the other swaps, HP is left as it was; DODGEBALL additionally puts SPECIALSTATE into
    /// EMA mode.
    /// </summary>
    public void GO_EMA(bool DODGEBALL)
    {
        GameMaster.GM.UI.GO_EMA();
        // The controller is swapped before REVIVE is set so the trigger plays on the new
        // character's animations.
        ANIM.runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("PLAYER/EMA"); 
        ANIM.SetTrigger("REVIVE");

        if (DODGEBALL)
        {
            SPECIALSTATE = SPECIAL.EMA;
        }
        ACTIVE_CHARACTER = CHARACTER.EMA;
    }

    public void GO_BELLE()
    {
        // HP is refilled to 3 on this swap.
        HP = 3;
        GameMaster.GM.UI.GO_BELLE();
        ANIM.runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("PLAYER/BELLE");
        ANIM.SetTrigger("REVIVE");
        ACTIVE_CHARACTER = CHARACTER.BELLE;
    }

    public void GO_BONNIE()
    {
        HP = 3;
        // The pocket item is cleared when switching to this character, on top of the HP refill.
        EQUIP_POCKET(POCKET_ITEM.NULL);
        GameMaster.GM.UI.GO_BONNIE();
        ANIM.runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("PLAYER/BONNIE");
        ANIM.SetTrigger("REVIVE");
        ACTIVE_CHARACTER = CHARACTER.BONNIE;
    }

    public void Death()
    {
        // Repeat calls while already dead do nothing, so overlapping lethal hits trigger one
        // death.
        if (PSTATUS != STATUS.DEAD)
        {
            HP = 0;
            ANIM_MODS = ANIMATION_MODS.NORMAL;
            GameMaster.GM.UI.Update_HP();
            SpriteRen.flipX = false;
            GameMaster.GM.MainCamera.STATESWAP(CameraControl.CAMERASTATE.LOCKED);
            WILLE = 60;
            // Gravity is turned off and speed halted so the body stays in place while the death
            // animation plays.
            GameMaster.GM.PC.SPECIALSTATE = SPECIAL.NO_GRAVITY;
            PSTATUS = STATUS.DEAD;
            HALT_SPEED();
            LOOK_TIMER = 80;
            ANIM.SetBool("LOOKUP", false);
            ANIM.SetBool("DEAD", true);
            if (Key != null)
            {
                Key.KEY_RESET();
                Key = null;
            }
            Ball.DEATH_CLEAR();
            // The immunity window is cleared before GameMaster is told of the death.
            I_FRAMES = 0;
            GameMaster.GM.PlayerDied(this);
        }
    }

    public void Revive()
    {
        // The Belle swap runs first because it replaces the Animator controller, which the REVIVE
        // trigger below then plays on.
        if (ACTIVE_CHARACTER == CHARACTER.EMA)
            GO_BELLE();

        // SPECIALSTATE is cleared to drop the no-gravity flag set by Death.
        SPECIALSTATE = SPECIAL.NULL;
        HP = 3;
        HALT_SPEED();
        FORCED_ROOM_CHECK(false);
        GameMaster.GM.UI.Update_HP();
        GameMaster.GM.PC.SPECIALSTATE = SPECIAL.NULL;
        GameMaster.GM.MainCamera.STATESWAP(CameraControl.CAMERASTATE.FULLROOM);
        Hide(false);
        AnimInt("SWINGMOD", 0);
        ANIM.SetBool("DEAD", false);
        ANIM.SetTrigger("REVIVE");
        PSTATUS = PlayerCharacter.STATUS.NORMAL;
    }

    /// <summary>
    /// Maps the rope angle to swing poses 1 to 4, mirrored by facing so the same angle gives 1 and
    /// 4 swapped, and 2 and 3 swapped.
    /// </summary>
    public void SWING_ANGLE(int CUR_ANG, int MAX_ANG, MotherBrain.DIRECTION SWING_DIR)
    {
        if(FACING == MotherBrain.DIRECTION.LEFT)
        {
            switch (SWING_DIR)
            {
                case MotherBrain.DIRECTION.LEFT:
                    // Thresholds differ on each side of zero. With MAX_ANG 40, a leftward swing
                    // while facing left gives -35 → 4, -10 → 3, 10 → 2, 30 → 1.
                    if (CUR_ANG < 0)
                    {
                        if (CUR_ANG < (MAX_ANG * -0.75f))
                            AnimInt("SWINGMOD", 4);
                        else
                            AnimInt("SWINGMOD", 3);
                    }
                    else
                    {
                        if (CUR_ANG < (MAX_ANG * 0.5f))
                            AnimInt("SWINGMOD", 2);
                        else
                            AnimInt("SWINGMOD", 1);
                    }
                    break;
                case MotherBrain.DIRECTION.RIGHT:
                    // Rightward while facing left with MAX_ANG 40: 35 → 1, 10 → 2, -10 → 3, -25 →
                    // 4. An angle of exactly 0 takes the else branch and gives 3 here, but 2 for a
                    // leftward swing.
                    if (CUR_ANG > 0)
                    {
                        if (CUR_ANG > (MAX_ANG * 0.75f))
                            AnimInt("SWINGMOD", 1);
                        else
                            AnimInt("SWINGMOD", 2);
                    }
                    else
                    {
                       if (CUR_ANG > (MAX_ANG * -0.5f))
                            AnimInt("SWINGMOD", 3);
                        else
                            AnimInt("SWINGMOD", 4);
                    }
                    break;
                default:
                    break;
            }
        }
        else
        {
            // Facing right uses the same thresholds with the poses mirrored.
            switch (SWING_DIR)
            {
                case MotherBrain.DIRECTION.LEFT:
                    if (CUR_ANG < 0)
                    {
                        if (CUR_ANG < (MAX_ANG * -0.75f))
                            AnimInt("SWINGMOD", 1);
                        else
                            AnimInt("SWINGMOD", 2);
                    }
                    else
                    {
                        if (CUR_ANG < (MAX_ANG * 0.5f))
                            AnimInt("SWINGMOD", 3);
                        else
                            AnimInt("SWINGMOD", 4);
                    }
                    break;
                case MotherBrain.DIRECTION.RIGHT:
                    if(CUR_ANG > 0)
                    {
                        if (CUR_ANG > (MAX_ANG * 0.75f))
                            AnimInt("SWINGMOD", 4);
                        else
                            AnimInt("SWINGMOD", 3);
                    }
                    else
                    {
                        if (CUR_ANG > (MAX_ANG * -0.5f))
                            AnimInt("SWINGMOD", 2);
                        else
                            AnimInt("SWINGMOD", 1);
                    }
                    break;
                default:
                    break;
            }
        }
    }

    public void CUTSCENE_JUMP()
    {
        // Random.Range(3, 5) picks jump clip 3 or 4.
        PlaySFX(Random.Range(3,5));
        // Detaching first stops a parent such as a rope from carrying the player during the jump.
        transform.parent = null;
        WILLE = 0;
        ANIM.SetTrigger("JUMP");
        YSpeed = 4.5f;
        ANIM.SetBool("GROUNDED", false);
        Grounded = false;
    }
}
