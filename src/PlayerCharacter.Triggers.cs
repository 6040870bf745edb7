/*
 * Matches the player against trigger colliders and wall geometry. TriggerChecks picks a box size
 * and offset from the current STATUS and overlaps it against the trigger layer into the shared
 * Struck array. It passes each hit to the interactable, enemy, hazard, water or secret handling
 * that state allows. Water and secret regions use flags that are cleared before the scan, set by
 * overlapping colliders and checked afterwards, which drives EnterWater and EnterReveal on entry
 * and exit. ANGLE_CHECK casts three parallel wall rays into the shared Ray1, Ray2 and RayM fields
 * and turns a requested direction into that direction, a diagonal or NULL.
 */
using UnityEngine;
using UnityEngine.UI;
using textAssets;

public partial class PlayerCharacter : MonoBehaviour
{
    /// <summary>
    /// Runs one overlap pass for the player's current STATUS and reacts to what it touches. Nothing
    /// follows the outer switch, so every case ends the method after its own pass and the early
    /// returns have the same effect as the breaks.
    /// </summary>
    private void TriggerChecks()
    {
        switch (PSTATUS)
        {
            case PlayerCharacter.STATUS.OVERWORLD:
                // A BoxCastAll with a zero direction and zero distance acts as an overlap test of
                // the box itself. Here the box is 8x8, centred 23 units below the transform and
                // masked to PLAYERTRIGGERS, and the hits are kept in the Struck field.
                Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y - 23), new Vector2(8,8), 0, Vector2.zero, 0f, MotherBrain.MB.PLAYERTRIGGERS);
                if (Struck.Length != 0)
                {
                    foreach (RaycastHit2D ray in Struck)
                    {
                        // In the overworld only interactables react; enemies, hazards and other
                        // tags are ignored. An INT tag must come with an Interactable component,
                        // because GetComponent returns null otherwise and the call would throw.
                        if (ray.collider.CompareTag("INT"))
                            ray.collider.gameObject.GetComponent<Interactable>().Contact(this);
                    }
                    return;
                }
                break;
            case PlayerCharacter.STATUS.CLIMB:
                // Climbing uses the upright box, 12 wide and 24 tall, centred 8 units below the
                // transform.
                Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y - 8), new Vector2(12, 24), 0, Vector2.zero, 0f, MotherBrain.MB.PLAYERTRIGGERS);
                if (Struck.Length != 0)
                {
                    foreach (RaycastHit2D ray in Struck)
                    {
                        // While climbing, interactables get Climb_Contact instead of Contact.
                        if (ray.collider.CompareTag("INT"))
                            ray.collider.gameObject.GetComponent<Interactable>().Climb_Contact(this);
                        else if (ray.collider.CompareTag("ENEMY"))
                        {
                            // In this state CurInt.CD() runs before the enemy's own handler, so it
                            // happens even if PlayerContact changes the player's state.
                            CurInt.CD();
                            // Enemies receive the combined vertical speed, regular plus forced;
                            // for example, YSpeed 3 with ForcedYSpeed -1 passes 2.
                            ray.collider.gameObject.GetComponent<Enemy>().PlayerContact(this, YSpeed + ForcedYSpeed);
                        }
                        else if (ray.collider.CompareTag("HAZARD"))
                        {
                            // GHOSTING makes the player ignore hazards here, and the CurInt.CD()
                            // call is skipped along with the damage.
                            if (SPECIALSTATE != SPECIAL.GHOSTING)
                            {
                                CurInt.CD();
                                ray.collider.gameObject.GetComponent<Hazard>().HurtPlayer(this);
                            }
                        }
                    }
                    return;
                }
                break;
            case PlayerCharacter.STATUS.TIGHTROPE:
                // TIGHTROPE is handled exactly like CLIMB: it uses the same box, Climb_Contact,
                // enemy response and ghosting-aware hazard response.
                Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y - 8), new Vector2(12, 24), 0, Vector2.zero, 0f, MotherBrain.MB.PLAYERTRIGGERS);
                if (Struck.Length != 0)
                {
                    foreach (RaycastHit2D ray in Struck)
                    {
                        if (ray.collider.CompareTag("INT"))
                            ray.collider.gameObject.GetComponent<Interactable>().Climb_Contact(this);
                        else if (ray.collider.CompareTag("ENEMY"))
                        {
                            CurInt.CD();
                            ray.collider.gameObject.GetComponent<Enemy>().PlayerContact(this, YSpeed + ForcedYSpeed);
                        }
                        else if (ray.collider.CompareTag("HAZARD"))
                        {
                            if (SPECIALSTATE != SPECIAL.GHOSTING)
                            {
                                CurInt.CD();
                                ray.collider.gameObject.GetComponent<Hazard>().HurtPlayer(this);
                            }
                        }
                    }
                    return;
                }
                break;
            case PlayerCharacter.STATUS.WINGS:
                Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y - 8), new Vector2(12, 24), 0, Vector2.zero, 0f, MotherBrain.MB.PLAYERTRIGGERS);
                if (Struck.Length != 0)
                {
                    foreach (RaycastHit2D ray in Struck)
                    {
                        if (ray.collider.CompareTag("INT"))
                            ray.collider.gameObject.GetComponent<Interactable>().Climb_Contact(this);
                        else if (ray.collider.CompareTag("ENEMY"))
                        {
                            // With WINGS, enemy contact does not call CurInt.CD(), unlike CLIMB
                            // and TIGHTROPE.
                            ray.collider.gameObject.GetComponent<Enemy>().PlayerContact(this, YSpeed + ForcedYSpeed);
                        }
                        else if (ray.collider.CompareTag("HAZARD"))
                        {
                            // A hazard ends the wings state before dealing damage, and GHOSTING
                            // gives no protection in this state.
                            END_WINGS();
                            ray.collider.gameObject.GetComponent<Hazard>().HurtPlayer(this); 
                        }
                    }
                    return;
                }
                break;
            case PlayerCharacter.STATUS.HANG:
                Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y - 8), new Vector2(12, 24), 0, Vector2.zero, 0f, MotherBrain.MB.PLAYERTRIGGERS);
                if (Struck.Length != 0)
                {
                    foreach (RaycastHit2D ray in Struck)
                    {
                        // Hanging handles only interactables and hazards; ENEMY-tagged colliders
                        // fall through every branch and are ignored.
                        if (ray.collider.CompareTag("INT"))
                            ray.collider.gameObject.GetComponent<Interactable>().Climb_Contact(this);
                        else if (ray.collider.CompareTag("HAZARD"))
                        {
                            if (SPECIALSTATE != SPECIAL.GHOSTING)
                            {
                                CurInt.CD();
                                ray.collider.gameObject.GetComponent<Hazard>().HurtPlayer(this);
                            }
                        }
                    }
                    return;
                }
                break;
            case PlayerCharacter.STATUS.CANNON:
                // The cannon uses the upright 12x24 box, but only hazards matter here, and they
                // call DEATH_ONLY rather than HurtPlayer.
                Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y - 8), new Vector2(12, 24), 0, Vector2.zero, 0f, MotherBrain.MB.PLAYERTRIGGERS);
                if (Struck.Length != 0)
                {
                    foreach (RaycastHit2D ray in Struck)
                    {
                        if (ray.collider.CompareTag("HAZARD"))
                        {
                            // This switch has only a default arm, so DEATH_ONLY is called whatever
                            // SPECIALSTATE holds.
                            switch (SPECIALSTATE)
                            {
                                default:
                                    ray.collider.gameObject.GetComponent<Hazard>().DEATH_ONLY(this);
                                    break;
                            }
                        }
                    }
                    return;
                }
                break;
            // Vaulting runs no trigger check, so Struck keeps whatever the previous pass stored.
            case PlayerCharacter.STATUS.VAULTING:

                break;
                // Every other status shares one pass that also tracks water and secret regions;
                // the first step is choosing the box.
                default:
                switch (PSTATUS)
                {
                    // A crouch, dry or in water, uses a lower 14x14 box centred 16 units below the
                    // transform.
                    case STATUS.CROUCH:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y - 16), new Vector2(14, 14), 0, Vector2.zero, 0f, MotherBrain.MB.PLAYERTRIGGERS);
                        break;
                    case STATUS.CROUCH_WATER:
                        Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y - 16), new Vector2(14, 14), 0, Vector2.zero, 0f, MotherBrain.MB.PLAYERTRIGGERS);
                        break;
                    default:
                        // Outside a crouch, the EMA and EMA_IMMUE special states also use the low
                        // 14x14 box; everything else uses the upright 12x24 box.
                        switch (SPECIALSTATE)
                        {
                            case SPECIAL.EMA:
                                Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y - 16), new Vector2(14, 14), 0, Vector2.zero, 0f, MotherBrain.MB.PLAYERTRIGGERS);
                                break;
                            case SPECIAL.EMA_IMMUE:
                                Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y - 16), new Vector2(14, 14), 0, Vector2.zero, 0f, MotherBrain.MB.PLAYERTRIGGERS);
                                break;
                            default:
                                Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y - 8), new Vector2(12, 24), 0, Vector2.zero, 0f, MotherBrain.MB.PLAYERTRIGGERS);
                                break;
                        }
                        break;
                }

                // IN_SECRET is cleared before the scan only when REVEAL_STATE is INACTIVE or
                // ACTIVE. Any SECRET hit below sets it again, and if the flag is still false after
                // the loop, an active reveal ends.
                switch (REVEAL_STATE)
                {
                    case REVEALER.INACTIVE:
                        IN_SECRET = false;
                        break;
                    case REVEALER.ACTIVE:
                        IN_SECRET = false;
                        break;
                }

                // IN_WATER is cleared only in a water status, so after the scan the code can tell
                // whether the player has left every water collider.
                switch (PSTATUS)
                {
                    case STATUS.WATER:
                        IN_WATER = false;
                        break;
                    case STATUS.CROUCH_WATER:
                        IN_WATER = false;
                        break;
                }

                // Each hit goes to the first branch whose tag matches; a collider with none of
                // these tags is ignored.
                if (Struck.Length != 0)
                {
                    foreach (RaycastHit2D ray in Struck)
                    {
                        if (ray.collider.CompareTag("INT"))
                            ray.collider.gameObject.GetComponent<Interactable>().Contact(this);
                        else if (ray.collider.CompareTag("ENEMY"))
                        {
                            // While crouching with a nonzero ForcedXSpeed, enemies get SlideKick
                            // instead of PlayerContact; a crouch with no forced horizontal speed
                            // counts as ordinary contact.
                            switch (PSTATUS)
                            {
                                case STATUS.CROUCH:
                                    if (ForcedXSpeed != 0)
                                        ray.collider.gameObject.GetComponent<Enemy>().SlideKick();
                                    else
                                        ray.collider.gameObject.GetComponent<Enemy>().PlayerContact(this, YSpeed + ForcedYSpeed);
                                    break;
                                case STATUS.CROUCH_WATER:
                                    if (ForcedXSpeed != 0)
                                        ray.collider.gameObject.GetComponent<Enemy>().SlideKick();
                                    else
                                        ray.collider.gameObject.GetComponent<Enemy>().PlayerContact(this, YSpeed + ForcedYSpeed);
                                    break;
                                default:
                                    ray.collider.gameObject.GetComponent<Enemy>().PlayerContact(this, YSpeed + ForcedYSpeed);
                                    break;
                            }
                        }
                        else if (ray.collider.CompareTag("HAZARD"))
                        {
                            // Hazards hurt the player unless GHOSTING is active; unlike CLIMB, no
                            // CurInt.CD() call comes before the damage.
                            if (SPECIALSTATE != SPECIAL.GHOSTING)
                                ray.collider.gameObject.GetComponent<Hazard>().HurtPlayer(this);
                        }
                        else if (ray.collider.CompareTag("Water"))
                        {
                            // PSTATUS is read again for each hit. After the first water collider
                            // switches the status to WATER through EnterWater, further water
                            // colliders in the same pass only set the flag. CROUCH_WATER keeps its
                            // status.
                            switch (PSTATUS)
                            {
                                case STATUS.WATER:
                                    IN_WATER = true;
                                    break;
                                case STATUS.CROUCH_WATER:
                                    IN_WATER = true;
                                    break;
                                default:
                                    IN_WATER = true;
                                    EnterWater(true);
                                    break;
                            }
                        }
                        else if (ray.collider.CompareTag("SECRET"))
                        {
                            // Secrets follow the same pattern: the first SECRET hit starts the
                            // reveal, which sets REVEAL_STATE to ACTIVE, and later hits in the
                            // pass only mark IN_SECRET.
                            if(REVEAL_STATE == REVEALER.ACTIVE)
                                IN_SECRET = true;
                            else
                            {
                                IN_SECRET = true;
                                EnterReveal(true);
                            }
                        }
                    }
                }

                // Leaving water needs no water collider: a water status whose IN_WATER is still
                // false calls EnterWater(false). An empty Struck array also reaches this point,
                // which is how the exit fires when nothing at all is touched.
                switch (PSTATUS)
                {
                    case STATUS.WATER:
                        if (!IN_WATER)
                            EnterWater(false);
                        break;
                    case STATUS.CROUCH_WATER:
                        if (!IN_WATER)
                            EnterWater(false);
                        break;
                }
                // An active reveal with no SECRET overlap in this pass is switched off.
                if(REVEAL_STATE == REVEALER.ACTIVE)
                {
                    if(!IN_SECRET)
                        EnterReveal(false);
                }
                break;
        }
    }

    /// <summary>
    /// Sets the reveal state and plays the mask transition on the fourth child of this transform.
    /// The child index depends on hierarchy order, so reordering the children changes which object
    /// is driven.
    /// </summary>
    void EnterReveal(bool TRUE)
    {
        if(TRUE)
        {
            // Achievement 39 is requested each time a reveal starts, not only the first time.
            GameMaster.GM.GrantAchievement(39);
            REVEAL_STATE = REVEALER.ACTIVE;
            transform.GetChild(3).GetComponent<MASK_ANIMATOR>().TRANSITION(true);
        }
        else
        {
            REVEAL_STATE = REVEALER.INACTIVE;
            transform.GetChild(3).GetComponent<MASK_ANIMATOR>().TRANSITION(false);
        }
    }

    /// <summary>
    /// Applies the side effects of entering water (TRUE) or leaving it; a DEAD player gets none of
    /// them.
    /// </summary>
    void EnterWater(bool TRUE)
    {
        if (PSTATUS != STATUS.DEAD)
        {
            // On entry, a negative YSpeed is halved and rounded, so -6 becomes -3; zero and
            // positive speeds are left alone.
            if (TRUE)
            {
                //if player is in water, cut height of jumps in half
                if (YSpeed < 0)
                    YSpeed = Mathf.RoundToInt(YSpeed / 2);
                /////////////////////////////////////////////////////////
                //if jesterball is blazing, put it out
                if (Ball.CHIME_MODE == JesterBall.MODE.BLAZING)
                {
                    // Leaving blazing mode also calls BGM.PLAY_FOOD with 0 and false.
                    Ball.MODE_RESET();
                    GameMaster.GM.BGM.PLAY_FOOD(0, false);
                }
                // Entry and exit both play sound 6 and spawn a pooled BIG_SPLASH 6 or 7 units
                // below the transform, since the integer Random.Range excludes its upper bound 8.
                PlaySFX(6);
                OBJ_SPAWNER.MainSpawner.SpawnFromPool("BIG_SPLASH", new Vector3(transform.position.x, transform.position.y - Random.Range(6, 8), 0));
                // Entry assigns PSTATUS directly, whereas exit goes through CHANGE_PSTATE.
                PSTATUS = STATUS.WATER;
            }
            else
            {
                // On exit, any positive YSpeed is clamped to 4, so a rise at YSpeed 10 continues
                // at 4; zero and negative speeds are kept.
                if (YSpeed > 0)
                    YSpeed = 4;
                PlaySFX(6);
                OBJ_SPAWNER.MainSpawner.SpawnFromPool("BIG_SPLASH", new Vector3(transform.position.x, transform.position.y - Random.Range(6, 8), 0));
                CHANGE_PSTATE(STATUS.NORMAL);
            }
        }
    }

    /// <summary>
    /// Turns a requested direction D into the direction the player may actually move, looking Mod +
    /// 16 units ahead on the WALL layer. Ray1 and Ray2 run along two opposite edges of the player
    /// and RayM runs through the middle. The result is D when the way is clear, NULL when it is
    /// blocked, or a diagonal or sideways direction that slides around a corner. The rays are
    /// stored in fields, and the running case also writes ForcedXSpeed.
    /// </summary>
    MotherBrain.DIRECTION ANGLE_CHECK(MotherBrain.DIRECTION D, int Mod)
    {
        switch (D)
        {
            // Upward: Ray1 starts BOUNDS.x to the left of centre, Ray2 BOUNDS.x to the right and
            // RayM at the centre, all 23 units below the transform.
            case MotherBrain.DIRECTION.UP:
                ////ARROWS///////////////////////////////////////////////////////////////
                Ray1 = Physics2D.Raycast(new Vector2(transform.position.x - BOUNDS.x, transform.position.y - 23), Vector2.up, Mod + 16, MotherBrain.MB.WALL);
                Ray2 = Physics2D.Raycast(new Vector2(transform.position.x + BOUNDS.x, transform.position.y - 23), Vector2.up, Mod + 16, MotherBrain.MB.WALL);
                RayM = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 23), Vector2.up, Mod + 16, MotherBrain.MB.WALL);
                //Determines Left and Right boundary for appropriate directions to go based on structure, otherwise passthrough
                if ((Ray1.collider != null) || (Ray2.collider != null))
                {
                    //// LSP ////////// SHARED COORDINATES///////////////////////////////////
                    if ((Ray1.collider != null) && (Ray2.collider != null))
                    {
                        // With both edges blocked, the centre ray decides; if it misses, the gap
                        // between the edges counts as open and D is returned.
                        if (RayM.collider != null)
                        {
                            // A centre hit within BOUNDS.y passes only if it is also at least
                            // BOUNDS.y + Mod away, or BOUNDS.y + Mod/2 while running. Mod/2 is
                            // integer division, so Mod 5 gives 2.
                            if (RayM.distance <= BOUNDS.y)
                            {
                                if (MSTATUS == PlayerCharacter.MovementState.RUNNING)
                                {
                                    if (RayM.distance >= BOUNDS.y + Mod / 2)
                                    {
                                        // A pass while running also sets ForcedXSpeed to 1.
                                        ForcedXSpeed = 1;
                                        return MotherBrain.DIRECTION.UP;
                                    }
                                    else
                                        return MotherBrain.DIRECTION.NULL;
                                }
                                else
                                {
                                    if (RayM.distance >= BOUNDS.y + Mod)
                                        return MotherBrain.DIRECTION.UP;
                                    else
                                        return MotherBrain.DIRECTION.NULL;
                                }
                            }
                            // If both edges hit at the same height within BOUNDS.y, a flat wall
                            // lies straight ahead and movement is refused.
                            if (Ray1.point.y == Ray2.point.y)
                            {
                                if (Ray1.distance <= BOUNDS.y)
                                    return MotherBrain.DIRECTION.NULL;
                            }
                            // An edge hit nearer than the centre marks a corner on that side, and
                            // the player is steered diagonally away from it. With BOUNDS.y 8 and
                            // Mod 4 the limit is 8*2+4 = 20, so Ray1 at 10 with RayM at 14 gives
                            // UPRIGHT. A distance of 0, as for a ray starting inside a collider,
                            // does not count.
                            if ((Ray1.distance < RayM.distance) && (Ray1.distance <= BOUNDS.y * 2 + Mod) && (Ray1.distance > 0))
                            {
                                return MotherBrain.DIRECTION.UPRIGHT;
                            }
                            else if ((Ray2.distance < RayM.distance) && (Ray2.distance <= BOUNDS.y * 2 + Mod) && (Ray2.distance > 0))
                            {
                                return MotherBrain.DIRECTION.UPLEFT;
                            }
                            else
                                return MotherBrain.DIRECTION.UP;
                        }
                        else
                            return MotherBrain.DIRECTION.UP;
                    }
                    //// LEFT ONLY ///////// SHARED COORDINATES///////////////////////////////////
                    if (Ray1.collider != null)
                    {
                        // Only the left edge is blocked here: with the centre clear and the left
                        // hit within BOUNDS.y, the player slides up and right past the corner.
                        if (RayM.collider == null)
                        {
                            if (Ray1.distance <= BOUNDS.y)
                                return MotherBrain.DIRECTION.UPRIGHT;
                        }
                        // If the left and centre rays hit at one height within BOUNDS.y, the wall
                        // covers the left half ahead and the result is a sideways RIGHT.
                        if (Ray1.point.y == RayM.point.y)
                        {
                            if (Ray1.distance <= BOUNDS.y)
                                return MotherBrain.DIRECTION.RIGHT;
                        }
                        // Otherwise a nearer left hit within BOUNDS.y * 2 + Mod gives UPRIGHT, and
                        // every remaining case lets UP through.
                        if ((Ray1.distance < RayM.distance) && (Ray1.distance <= BOUNDS.y * 2 + Mod))
                        {
                            return MotherBrain.DIRECTION.UPRIGHT;
                        }
                        else if(Ray1.distance >= BOUNDS.y * 2 + Mod)
                        {
                            return MotherBrain.DIRECTION.UP;
                        }
                        else
                            return MotherBrain.DIRECTION.UP;
                    }
                    //// RIGHT ONLY ////////// SHARED COORDINATES///////////////////////////////////
                    if (Ray2.collider != null)
                    {
                        // The right-only case mirrors the left one, using UPLEFT and LEFT.
                        if (RayM.collider == null)
                        {
                            if (Ray2.distance <= BOUNDS.y)
                                return MotherBrain.DIRECTION.UPLEFT;
                        }
                        if (Ray2.point.y == RayM.point.y)
                        {
                            if (Ray2.distance <= BOUNDS.y)
                                return MotherBrain.DIRECTION.LEFT;
                        }
                        if ((Ray2.distance < RayM.distance) && (Ray2.distance <= BOUNDS.y * 2 + Mod))
                        {
                            return MotherBrain.DIRECTION.UPLEFT;
                        }
                        else if (Ray1.distance >= BOUNDS.y * 2 + Mod)
                        {
                            return MotherBrain.DIRECTION.UP;
                        }
                        else
                            return MotherBrain.DIRECTION.UP;
                    }
                    else
                        return MotherBrain.DIRECTION.NULL;
                }
                // When neither edge ray hits, D is returned whatever the centre ray found.
                return MotherBrain.DIRECTION.UP;

            // Downward checks mirror the upward ones, casting along -Vector2.up from the same
            // three origins and giving DOWN, DOWNLEFT or DOWNRIGHT.
            case MotherBrain.DIRECTION.DOWN:
                ////ARROWS///////////////////////////////////////////////////////////////
                Ray1 = Physics2D.Raycast(new Vector2(transform.position.x - BOUNDS.x, transform.position.y - 23), -Vector2.up, Mod + 16, MotherBrain.MB.WALL);
                Ray2 = Physics2D.Raycast(new Vector2(transform.position.x + BOUNDS.x, transform.position.y - 23), -Vector2.up, Mod + 16, MotherBrain.MB.WALL);
                RayM = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 23), -Vector2.up, Mod + 16, MotherBrain.MB.WALL);
                //Determines Left and Right boundary for appropriate directions to go based on structure, otherwise passthrough
                if ((Ray1.collider != null) || (Ray2.collider != null))
                {
                    if ((Ray1.collider != null) && (Ray2.collider != null))
                    {
                        if (RayM.collider != null)
                        {
                            if (RayM.distance <= BOUNDS.y)
                            {
                                if (MSTATUS == PlayerCharacter.MovementState.RUNNING)
                                {
                                    if (RayM.distance >= BOUNDS.y + Mod / 2)
                                    {
                                        ForcedXSpeed = 1;
                                        return MotherBrain.DIRECTION.DOWN;
                                    }
                                    else
                                        return MotherBrain.DIRECTION.NULL;
                                }
                                else
                                {
                                    if (RayM.distance >= BOUNDS.y + Mod)
                                        return MotherBrain.DIRECTION.DOWN;
                                    else
                                        return MotherBrain.DIRECTION.NULL;
                                }
                            }
                            if (Ray1.point.y == Ray2.point.y)
                            {
                                if (Ray1.distance <= BOUNDS.y)
                                    return MotherBrain.DIRECTION.NULL;
                            }
                            // As above, a nearer left-edge hit steers DOWNRIGHT and a nearer
                            // right-edge hit steers DOWNLEFT.
                            if ((Ray1.distance < RayM.distance) && (Ray1.distance <= BOUNDS.y * 2 + Mod) && (Ray1.distance > 0))
                            {
                                return MotherBrain.DIRECTION.DOWNRIGHT;
                            }
                            else if ((Ray2.distance < RayM.distance) && (Ray2.distance <= BOUNDS.y * 2 + Mod) && (Ray2.distance > 0))
                            {
                                return MotherBrain.DIRECTION.DOWNLEFT;
                            }
                            else
                                return MotherBrain.DIRECTION.DOWN;
                        }
                        else
                            return MotherBrain.DIRECTION.DOWN;
                    }
                    //LEFT
                    if (Ray1.collider != null)
                    {
                        if (RayM.collider == null)
                        {
                            if (Ray1.distance <= BOUNDS.y)
                                return MotherBrain.DIRECTION.DOWNRIGHT;
                        }
                        if (Ray1.point.y == RayM.point.y)
                        {
                            if (Ray1.distance <= BOUNDS.y)
                                return MotherBrain.DIRECTION.RIGHT;
                        }
                        if ((Ray1.distance < RayM.distance) && (Ray1.distance <= BOUNDS.y * 2 + Mod))
                        {
                            return MotherBrain.DIRECTION.DOWNRIGHT;
                        }
                        else if (Ray1.distance >= BOUNDS.y * 2 + Mod)
                        {
                            return MotherBrain.DIRECTION.DOWN;
                        }
                        else
                            return MotherBrain.DIRECTION.DOWN;
                    }
                    //RIGHT
                    if (Ray2.collider != null)
                    {
                        if (RayM.collider == null)
                        {
                            if (Ray2.distance <= BOUNDS.y)
                                return MotherBrain.DIRECTION.DOWNLEFT;
                        }
                        if (Ray2.point.y == RayM.point.y)
                        {
                            if (Ray2.distance <= BOUNDS.y)
                                return MotherBrain.DIRECTION.LEFT;
                        }
                        if ((Ray2.distance < RayM.distance) && (Ray2.distance <= BOUNDS.y * 2 + Mod))
                        {
                            return MotherBrain.DIRECTION.DOWNLEFT;
                        }
                        else if (Ray1.distance >= BOUNDS.y * 2 + Mod)
                        {
                            return MotherBrain.DIRECTION.DOWN;
                        }
                        else
                            return MotherBrain.DIRECTION.DOWN;
                    }
                    else
                        return MotherBrain.DIRECTION.NULL;
                }
                return MotherBrain.DIRECTION.DOWN;

            // Horizontal checks cast from the centre x at three heights: Ray1 at 19 below the
            // transform, RayM at 23 and Ray2 at 27, so the edge rays sit 4 units above and below
            // the middle one.
            case MotherBrain.DIRECTION.LEFT:
                ////ARROWS///////////////////////////////////////////////////////////////
                Ray1 = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 19), -Vector2.right, Mod + 16, MotherBrain.MB.WALL);
                Ray2 = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 27), -Vector2.right, Mod + 16, MotherBrain.MB.WALL);
                RayM = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 23), -Vector2.right, 16 + Mod, MotherBrain.MB.WALL);
                //Determines Left and Right boundary for appropriate directions to go based on structure, otherwise passthrough
                if ((Ray1.collider != null) || (Ray2.collider != null))
                {
                    if ((Ray1.collider != null) && (Ray2.collider != null))
                    {
                        if (RayM.collider != null)
                        {
                            // Here most distance thresholds use BOUNDS.x instead of BOUNDS.y.
                            if (RayM.distance <= BOUNDS.x)
                            {
                                if (MSTATUS == PlayerCharacter.MovementState.RUNNING)
                                {
                                    if (RayM.distance >= BOUNDS.x + Mod / 2)
                                    {
                                        ForcedXSpeed = 1;
                                        return MotherBrain.DIRECTION.LEFT;
                                    }
                                    else
                                        return MotherBrain.DIRECTION.NULL;
                                }
                                else
                                {
                                    if (RayM.distance >= BOUNDS.x + Mod)
                                        return MotherBrain.DIRECTION.LEFT;
                                    else
                                        return MotherBrain.DIRECTION.NULL;
                                }
                            }
                            // If both edges hit at the same x within BOUNDS.x, a flat wall lies
                            // ahead and movement is refused.
                            if (Ray1.point.x == Ray2.point.x)
                            {
                                if (Ray1.distance <= BOUNDS.x)
                                    return MotherBrain.DIRECTION.NULL;
                            }
                            // A nearer upper hit steers DOWNLEFT, under the obstruction, and a
                            // nearer lower hit steers UPLEFT, over it.
                            if ((Ray1.distance < RayM.distance) && (Ray1.distance <= BOUNDS.x * 2 + Mod) && (Ray1.distance > 0))
                            {
                                return MotherBrain.DIRECTION.DOWNLEFT;
                            }
                            else if ((Ray2.distance < RayM.distance) && (Ray2.distance <= BOUNDS.x * 2 + Mod) && (Ray2.distance > 0))
                            {
                                return MotherBrain.DIRECTION.UPLEFT;
                            }
                            else
                                return MotherBrain.DIRECTION.LEFT;
                        }
                        else
                            return MotherBrain.DIRECTION.LEFT;
                    }
                    //L
                    if (Ray1.collider != null)
                    {
                        // Upper edge only: with the centre clear and the upper hit close, LEFT
                        // continues; if the upper and centre rays meet the same x within BOUNDS.x,
                        // the result is DOWN.
                        if (RayM.collider == null)
                        {
                            if (Ray1.distance <= BOUNDS.y)
                                return MotherBrain.DIRECTION.LEFT;
                        }
                        if (Ray1.point.x == RayM.point.x)
                        {
                            if (Ray1.distance <= BOUNDS.x)
                                return MotherBrain.DIRECTION.DOWN;
                        }
                        if ((Ray1.distance < RayM.distance) && (Ray1.distance <= BOUNDS.x * 2 + Mod))
                        {
                            return MotherBrain.DIRECTION.DOWNLEFT;
                        }
                        else if (Ray1.distance >= BOUNDS.x * 2 + Mod)
                        {
                            return MotherBrain.DIRECTION.LEFT;
                        }
                        else
                            return MotherBrain.DIRECTION.LEFT;
                    }
                    //R
                    if (Ray2.collider != null)
                    {
                        // The lower-edge-only case mirrors this, giving UP for a flat face and
                        // UPLEFT for a nearer lower corner.
                        if (RayM.collider == null)
                        {
                            if (Ray2.distance <= BOUNDS.y)
                                return MotherBrain.DIRECTION.LEFT;
                        }
                        if (Ray2.point.x == RayM.point.x)
                        {
                            if (Ray2.distance <= BOUNDS.x)
                                return MotherBrain.DIRECTION.UP;
                        }
                        if ((Ray2.distance < RayM.distance) && (Ray2.distance <= BOUNDS.x * 2 + Mod))
                        {
                            return MotherBrain.DIRECTION.UPLEFT;
                        }
                        else if (Ray2.distance >= BOUNDS.x * 2 + Mod)
                        {
                            return MotherBrain.DIRECTION.LEFT;
                        }
                        else
                            return MotherBrain.DIRECTION.LEFT;
                    }
                    else
                        return MotherBrain.DIRECTION.NULL;
                }
                return MotherBrain.DIRECTION.LEFT;

            // Rightward checks repeat the leftward logic along Vector2.right, returning RIGHT,
            // DOWNRIGHT, UPRIGHT or NULL.
            case MotherBrain.DIRECTION.RIGHT:
                ////ARROWS///////////////////////////////////////////////////////////////
                Ray1 = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 19), Vector2.right, Mod + 16, MotherBrain.MB.WALL);
                Ray2 = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 27), Vector2.right, Mod + 16, MotherBrain.MB.WALL);
                RayM = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 23), Vector2.right, Mod + 16, MotherBrain.MB.WALL);
                //Determines Left and Right boundary for appropriate directions to go based on structure, otherwise passthrough
                if ((Ray1.collider != null) || (Ray2.collider != null))
                {
                    if ((Ray1.collider != null) && (Ray2.collider != null))
                    {
                        if (RayM.collider != null)
                        {
                            if (RayM.distance <= BOUNDS.x)
                            {
                                if (MSTATUS == PlayerCharacter.MovementState.RUNNING)
                                {
                                    if (RayM.distance >= BOUNDS.x + Mod / 2)
                                    {
                                        ForcedXSpeed = 1;
                                        return MotherBrain.DIRECTION.RIGHT;
                                    }
                                    else
                                        return MotherBrain.DIRECTION.NULL;
                                }
                                else
                                {
                                    if (RayM.distance >= BOUNDS.x + Mod)
                                        return MotherBrain.DIRECTION.RIGHT;
                                    else
                                        return MotherBrain.DIRECTION.NULL;
                                }
                            }
                            if (Ray1.point.x == Ray2.point.x)
                            {
                                if (Ray1.distance <= BOUNDS.x)
                                    return MotherBrain.DIRECTION.NULL;
                            }
                            // A nearer upper hit gives DOWNRIGHT and a nearer lower hit gives
                            // UPRIGHT.
                            if ((Ray1.distance < RayM.distance) && (Ray1.distance <= BOUNDS.x * 2 + Mod) && (Ray1.distance > 0))
                            {
                                return MotherBrain.DIRECTION.DOWNRIGHT;
                            }
                            else if ((Ray2.distance < RayM.distance) && (Ray2.distance <= BOUNDS.x * 2 + Mod) && (Ray2.distance > 0))
                            {
                                return MotherBrain.DIRECTION.UPRIGHT;
                            }
                            else
                                return MotherBrain.DIRECTION.RIGHT;
                        }
                        else
                            return MotherBrain.DIRECTION.RIGHT;
                    }
                    //R
                    if (Ray1.collider != null)
                    {
                        // Upper edge only: DOWN for a wall at the same x close ahead, DOWNRIGHT
                        // for a nearer upper corner within BOUNDS.x * 2 + Mod, otherwise RIGHT.
                        if (RayM.collider == null)
                        {
                            if (Ray1.distance <= BOUNDS.y)
                                return MotherBrain.DIRECTION.RIGHT;
                        }
                        if (Ray1.point.x == RayM.point.x)
                        {
                            if (Ray1.distance <= BOUNDS.x)
                                return MotherBrain.DIRECTION.DOWN;
                        }
                        if ((Ray1.distance < RayM.distance) && (Ray1.distance <= BOUNDS.x * 2 + Mod))
                        {
                            return MotherBrain.DIRECTION.DOWNRIGHT;
                        }
                        else if (Ray1.distance >= BOUNDS.x * 2 + Mod)
                        {
                            return MotherBrain.DIRECTION.RIGHT;
                        }
                        else
                            return MotherBrain.DIRECTION.RIGHT;
                    }
                    //L
                    if (Ray2.collider != null)
                    {
                        // Lower edge only: UP for a flat face close ahead, UPRIGHT for a nearer
                        // lower corner, otherwise RIGHT.
                        if (RayM.collider == null)
                        {
                            if (Ray2.distance <= BOUNDS.y)
                                return MotherBrain.DIRECTION.RIGHT;
                        }
                        if (Ray2.point.x == RayM.point.x)
                        {
                            if (Ray2.distance <= BOUNDS.x)
                                return MotherBrain.DIRECTION.UP;
                        }
                        if ((Ray2.distance < RayM.distance) && (Ray2.distance <= BOUNDS.x * 2 + Mod))
                        {
                            return MotherBrain.DIRECTION.UPRIGHT;
                        }
                        else if (Ray2.distance >= BOUNDS.x * 2 + Mod)
                        {
                            return MotherBrain.DIRECTION.RIGHT;
                        }
                        else
                            return MotherBrain.DIRECTION.RIGHT;
                    }
                    else
                        return MotherBrain.DIRECTION.NULL;
                }
                // With neither edge blocked, RIGHT is allowed.
                return MotherBrain.DIRECTION.RIGHT;
            // Any direction other than the four cardinal ones, such as a diagonal or NULL, is
            // refused with NULL.
            default:
                return MotherBrain.DIRECTION.NULL;
        }
    }
}
