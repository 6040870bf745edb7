/*
 * Drives several projectile kinds from one component: PROJ picks the setup in Awake, the movement
 * branch in FixedUpdate and the wall handling in MovePrep. A launch call (Fire, CUSTOM_FIRE,
 * AIMED_FIRE or BG_FIRE) sets DIR, speeds and STATE. FixedUpdate then advances the object each
 * physics tick while STATE is MOVING, counting ToMove down and calling MovePrep when a stretch of
 * travel is used up, so it can probe ahead and then turn, bounce or Pop. Pop switches to DEAD,
 * which the first switch in FixedUpdate counts down to Destroy. BG and LEADRA_BOLT run their own
 * status chains before moving or dying.
 */
using UnityEngine;
using MB = MotherBrain;
using UnityEngine.SceneManagement;

public class Projectile : MonoBehaviour {
    /// <summary>
    /// Set per prefab; it selects the Awake setup, the FixedUpdate movement branch, the MovePrep
    /// probe rules and the Pop animation target.
    /// </summary>
    public enum PROJ_TYPE { NORM, BOUNCER, ANGLER, TRACKER, SHARP_BOUNCER, AIMED, BG, BOUNCING_SKULL, PLAYER, AUTO, SPARK, ICE_ARROW, BOOMERANG, LEADRA_BOLT }
    private enum STATUS { NULL, MOVING, DEAD, AIMED, BG, POST_BG, POP, BOLT_UP }
    public MB.DIRECTION DIR;
    MB.DIRECTION SEND_DIR;
    STATUS STATE;
    /// <summary>
    /// Distance in units left before the next MovePrep probe while moving; in DEAD it is reused as
    /// a tick countdown, which Pop sets to 30.
    /// </summary>
    int ToMove;
    public int Speed;
    public GameObject FX;
    /// <summary>
    /// Point the BG drift heads for, fixed once in BG_FIRE rather than re-read from the player each
    /// tick.
    /// </summary>
    Vector3 TAR;
    public PROJ_TYPE PROJ;

    /// <summary>
    /// Per-tick drift step for BG, sized in BG_FIRE so the trip takes 66 ticks at TimeMulti 1.
    /// </summary>
    float FLOAT_SPEED;

    /// <summary>
    /// Vertical velocity for BOUNCER; BOOMERANG reuses it as a signed horizontal speed that drag
    /// pulls through zero.
    /// </summary>
    float YSpeed;
    /// <summary>
    /// Subtracted from YSpeed each tick by BOOMERANG; a larger value makes it turn back sooner.
    /// </summary>
    public float DRAG = 0.11f;
    SpriteRenderer SpriteRen;
    /// <summary>
    /// Wall or ground contacts left before the projectile pops; set to 4 in Awake and again by both
    /// BOUNCER launch paths.
    /// </summary>
    int Bounces;
    /// <summary>
    /// Tick budget: 800 by default, shorter for AIMED, SPARK and BOOMERANG; BG_FIRE and the BG
    /// follow-on states overwrite it with their own phase lengths.
    /// </summary>
    int LIFETIME;
    /// <summary>
    /// When set, Fire leaves the sprite's flipX alone instead of mirroring it to match DIR.
    /// </summary>
    public bool IGNORE_ADAPT_REN;

    /// <summary>
    /// Sets the lifetime and SpriteRen per type before any launch call. AIMED draws through its
    /// first child. SPARK, BOOMERANG and BG leave SpriteRen unset, so code that flips SpriteRen
    /// must not be reached for them. ICE_ARROW and AUTO launch themselves here, using the DIR set
    /// on the prefab.
    /// </summary>
    private void Awake() {
        LIFETIME = 800;
        switch (PROJ) {
            case PROJ_TYPE.AIMED:
                LIFETIME = 240;
                SpriteRen = transform.GetChild(0).GetComponent<SpriteRenderer>();
                break;
            case PROJ_TYPE.ICE_ARROW:
                SpriteRen = GetComponent<SpriteRenderer>();
                Fire(DIR);
                break;
            case PROJ_TYPE.LEADRA_BOLT:
                SpriteRen = GetComponent<SpriteRenderer>();
                // LEADRA_BOLT plays its rising animation and enters BOLT_UP. FixedUpdate later
                // repositions it and calls Fire(DOWN).
                GetComponent<Animator>().SetTrigger("BG");
                STATE = STATUS.BOLT_UP;
                break;
            case PROJ_TYPE.AUTO:
                SpriteRen = GetComponent<SpriteRenderer>();
                Fire(DIR);
                break;
            case PROJ_TYPE.SPARK:
                LIFETIME = 180;
                break;
            case PROJ_TYPE.BOOMERANG:
                LIFETIME = 240;
                break;
            case PROJ_TYPE.BG:
                break;
            default:
                SpriteRen = GetComponent<SpriteRenderer>();
                break;
        }
        // Parenting under the active room's ACTIVE_Obs container makes localPosition relative to
        // that container, which the BOLT_UP height test uses.
        transform.parent = GameMaster.GM.ActiveRoom.ACTIVE_Obs.transform;
        // Runs after the switch, so it also applies to ICE_ARROW and AUTO, which have already
        // fired above; Fire sets Bounces itself only for BOUNCER.
        Bounces = 4;
    }
    /// <summary>
    /// First handles the statuses that do not depend on PROJ: the rising bolt, the death countdown,
    /// and the BG drift with its aftermath. Then, if STATE is MOVING, it runs the movement branch
    /// for PROJ. A projectile that enters MOVING during the first switch, as LEADRA_BOLT does
    /// through Fire, already moves in the same tick.
    /// </summary>
    private void FixedUpdate() {
        switch (STATE) {
            case STATUS.BOLT_UP:
                // Rises 2 units per tick without TimeMulti scaling, until it is more than 72 units
                // above the container origin.
                transform.position += Vector3.up * 2;
                if (transform.localPosition.y > 72f) {
                    GetComponent<Collider2D>().enabled = true;
                    // Drops in from 88 units above the room origin, at the player's x snapped by
                    // INT_TO_8GRID, then launches downward; Fire's MovePrep pops it at once if the
                    // 16 units below are blocked.
                    transform.position = new Vector3(MB.MB.INT_TO_8GRID(Mathf.RoundToInt(GameMaster.GM.PC.transform.position.x)), GameMaster.GM.ActiveRoom.transform.position.y + 88, 0);
                    GetComponent<Animator>().SetTrigger("FALL");
                    Fire(MB.DIRECTION.DOWN);
                }
                break;
            case STATUS.DEAD:
                // Pop sets ToMove to 30, so at TimeMulti 1 the pop animation has 30 ticks before
                // the object is removed.
                ToMove -= Mathf.RoundToInt(GameMaster.GM.TimeMulti);
                if (ToMove <= 0) {
                    Destroy(gameObject);
                }
                break;
            case STATUS.BG:
                // MoveTowards stops at TAR, but LIFETIME counts raw ticks, so with TimeMulti below
                // 1 the drift can end before TAR is reached.
                transform.position = Vector3.MoveTowards(transform.position, TAR, GameMaster.GM.TimeMulti * FLOAT_SPEED);
                // The root moves in fractional steps; only the first child is snapped to whole
                // pixels, which keeps the drawn image on the pixel grid.
                transform.GetChild(0).transform.position = MB.MB.PixelLock(transform.position);
                LIFETIME--;
                if (LIFETIME <= 0) {
                    // At the end of the drift, the collider turns on for a 12-tick POST_BG window.
                    // It then turns off for a 30-tick POP phase before the object is destroyed.
                    GameMaster.GM.LoadSFX(88);
                    GetComponent<Collider2D>().enabled = true;
                    LIFETIME = 12;
                    STATE = STATUS.POST_BG;
                }
                break;
            case STATUS.POST_BG:
                LIFETIME--;
                if (LIFETIME <= 0) {
                    GetComponent<Collider2D>().enabled = false;
                    LIFETIME = 30;
                    STATE = STATUS.POP;
                }
                break;
            case STATUS.POP:
                LIFETIME--;
                if (LIFETIME <= 0) {
                    Destroy(gameObject);
                }
                break;
        }
        // Every type below runs only while MOVING. AIMED, BOOMERANG and SPARK never call MovePrep
        // from here, so its wall probes do not apply to them.
        if (STATE == STATUS.MOVING) {
            switch (PROJ) {
                case PROJ_TYPE.BOUNCING_SKULL:
                    // BOUNCING_SKULL moves Speed units along both axes per tick, with no TimeMulti
                    // scaling, and re-probes the walls after each 8 units that MovePrep put into
                    // ToMove.
                    ToMove -= Mathf.RoundToInt(Speed);
                    switch (DIR) {
                        case MB.DIRECTION.UPLEFT:
                            transform.position += new Vector3(-1, 1, 0) * Speed;
                            break;
                        case MB.DIRECTION.UPRIGHT:
                            transform.position += new Vector3(1, 1, 0) * Speed;
                            break;
                        case MB.DIRECTION.DOWNLEFT:
                            transform.position += new Vector3(-1, -1, 0) * Speed;
                            break;
                        case MB.DIRECTION.DOWNRIGHT:
                            transform.position += new Vector3(1, -1, 0) * Speed;
                            break;
                    }
                    if (ToMove <= 0) {
                        MovePrep();
                    }
                    break;
                case PROJ_TYPE.SPARK:
                    if(GameMaster.GM.PC.PSTATUS == PlayerCharacter.STATUS.CROUCH) {
                        // SPARK homes on the player at TimeMulti units per tick, aiming 16 units
                        // below the player's position while they crouch.
                        transform.position = Vector3.MoveTowards(transform.position, GameMaster.GM.PC.transform.position - Vector3.up * 16, GameMaster.GM.TimeMulti);
                    } else {
                        transform.position = Vector3.MoveTowards(transform.position, GameMaster.GM.PC.transform.position, GameMaster.GM.TimeMulti);
                    }
                    // SPARK counts ToMove down by its travel, so after the first POP_CHECK fails it
                    // is rechecked every 8 units.
                    ToMove -= Mathf.RoundToInt(GameMaster.GM.TimeMulti);
                    if (ToMove <= 0) {
                        if (MB.MB.POP_CHECK(transform)) {
                            Pop();
                        } else {
                            ToMove = 8;
                        }
                    }
                    // Separately from POP_CHECK, SPARK pops once the 180 ticks from Awake run out.
                    LIFETIME--;
                    if(LIFETIME <= 0) {
                        Pop();
                    }
                    break;
                case PROJ_TYPE.SHARP_BOUNCER:
                    // SHARP_BOUNCER moves Speed per axis per tick; while heading down, a
                    // GROUND_CHECK hit within 16 units turns it upward on the same side.
                    LIFETIME--;
                    ToMove -= Mathf.RoundToInt(Speed);
                    switch (DIR) {
                        case MB.DIRECTION.UPLEFT:
                            transform.position += new Vector3(-1, 1, 0) * Speed;
                            break;
                        case MB.DIRECTION.UPRIGHT:
                            transform.position += new Vector3(1, 1, 0) * Speed;
                            break;
                        case MB.DIRECTION.DOWNLEFT:
                            transform.position += new Vector3(-1, -1, 0) * Speed;
                            if (MB.MB.GROUND_CHECK(16, transform)) {
                                print("GROUNDED");
                                DIR = MB.DIRECTION.UPLEFT;
                            }
                            break;
                        case MB.DIRECTION.DOWNRIGHT:
                            transform.position += new Vector3(1, -1, 0) * Speed;
                            if (MB.MB.GROUND_CHECK(16, transform)) {
                                print("GROUNDED");
                                DIR = MB.DIRECTION.UPRIGHT;
                            }
                            break;
                    }
                    if (ToMove <= 0) {
                        MovePrep();
                    }
                    break;
                case PROJ_TYPE.BOUNCER:
                    // BOUNCER follows a gravity arc: Speed horizontally plus YSpeed vertically per
                    // tick, with each step pixel-locked.
                    LIFETIME--;
                    switch (STATE) {
                        case STATUS.MOVING:
                            ToMove -= Mathf.RoundToInt(Speed);
                            switch (DIR) {
                                case MB.DIRECTION.LEFT:
                                    transform.position = MB.MB.PixelLock(transform.position + Vector3.up * YSpeed - Vector3.right * Speed);
                                    break;
                                case MB.DIRECTION.RIGHT:
                                    transform.position = MB.MB.PixelLock(transform.position + Vector3.up * YSpeed + Vector3.right * Speed);
                                    break;
                            }
                            // Gravity takes 0.16 off YSpeed per tick, clamped to -4.5..6; from a
                            // launch of 3 it peaks after about 19 ticks (3 / 0.16 = 18.75).
                            YSpeed = Mathf.Clamp(YSpeed - 0.16f, -4.5f, 6);
                            // Each ground contact costs a bounce. With bounces left, it relaunches
                            // at YSpeed 3 unless it has fallen below the room's lower edge, taken
                            // as the room's y minus 8 times its y scale.
                            if (MB.MB.GROUND_CHECK(8, transform)) {
                                Bounces -= 1;
                                if (Bounces <= 0) {
                                    Pop();
                                } else if (transform.position.y < GameMaster.GM.ActiveRoom.transform.position.y - (GameMaster.GM.ActiveRoom.transform.localScale.y * 8)) {
                                    Pop();
                                } else {
                                    YSpeed = 3;
                                }
                            }
                            // A blocked cell within 16 units above forces it down at 2 per tick,
                            // so it cannot climb through a ceiling.
                            if (!MB.MB.MoveCheck(transform.position, MB.DIRECTION.UP, false, 16)) {
                                YSpeed = -2;
                            }
                            // MovePrep checks the wall ahead after each 8 horizontal units;
                            // LIFETIME (800 from Awake) pops it if the bounces never run out.
                            if (ToMove <= 0) {
                                MovePrep();
                            }
                            if (LIFETIME <= 0) {
                                Pop();
                            }
                            break;
                        case STATUS.DEAD:
                            ToMove -= Mathf.RoundToInt(Speed * GameMaster.GM.TimeMulti);
                            if (ToMove <= 0) {
                                Destroy(gameObject);
                            }
                            break;
                    }
                    break;
                case PROJ_TYPE.AIMED:
                    // Travels along the direction AIMED_FIRE set on transform.right, at Speed
                    // scaled by TimeMulti. It is destroyed outright after 240 ticks, with no pop
                    // animation.
                    transform.position += transform.right * GameMaster.GM.TimeMulti * Speed;
                    LIFETIME--;
                    if (LIFETIME <= 0) {
                        Destroy(gameObject);
                    }
                    break;
                case PROJ_TYPE.BOOMERANG:
                    // YSpeed starts at Speed (from Fire) and loses DRAG each tick, so the
                    // projectile slows, reverses and comes back. With Speed 3 and DRAG 0.11 it
                    // stops after about 27 ticks and reaches full return speed after about 55.
                    YSpeed = Mathf.Clamp(YSpeed - DRAG, -Speed, Speed);
                    if (DIR == MB.DIRECTION.LEFT) {
                        transform.position = MB.MB.PixelLock(transform.position - Vector3.right * (YSpeed));
                    } else {
                        transform.position = MB.MB.PixelLock(transform.position + Vector3.right * (YSpeed));
                    }
                    LIFETIME--;
                    if (LIFETIME <= 0) {
                        // The timeout skips Pop: the collider goes off and the POP status removes
                        // the object 30 ticks later, with no POP trigger or FX.
                        GetComponent<Collider2D>().enabled = false;
                        LIFETIME = 30;
                        STATE = STATUS.POP;
                    }
                    break;
                default:
                    switch (STATE) {
                        case STATUS.MOVING:
                            // Covers every type not handled above, such as NORM, AUTO and
                            // LEADRA_BOLT. Example: at Speed 2 and TimeMulti 1 it uses up a
                            // 16-unit ToMove in 8 ticks before MovePrep checks the next 16.
                            ToMove -= Mathf.RoundToInt(Speed * GameMaster.GM.TimeMulti);
                            switch (DIR) {
                                case MB.DIRECTION.LEFT:
                                    transform.position -= Vector3.right * (Speed * GameMaster.GM.TimeMulti);
                                    break;
                                case MB.DIRECTION.RIGHT:
                                    transform.position += Vector3.right * (Speed * GameMaster.GM.TimeMulti);
                                    break;
                                case MB.DIRECTION.DOWN:
                                    transform.position -= Vector3.up * (Speed * GameMaster.GM.TimeMulti);
                                    break;
                                case MB.DIRECTION.UP:
                                    transform.position += Vector3.up * (Speed * GameMaster.GM.TimeMulti);
                                    break;
                                case MB.DIRECTION.UPLEFT:
                                    // A diagonal adds the full step on both axes, so it covers
                                    // about 1.41 times the distance of a straight move per tick
                                    // while ToMove drops by the same amount.
                                    transform.position += -Vector3.right * (Speed * GameMaster.GM.TimeMulti) + Vector3.up * (Speed * GameMaster.GM.TimeMulti);
                                    break;
                                case MB.DIRECTION.UPRIGHT:
                                    transform.position += Vector3.right * (Speed * GameMaster.GM.TimeMulti) + Vector3.up * (Speed * GameMaster.GM.TimeMulti);
                                    break;
                                case MB.DIRECTION.DOWNLEFT:
                                    transform.position += -Vector3.up * (Speed * GameMaster.GM.TimeMulti) + -Vector3.right * (Speed * GameMaster.GM.TimeMulti);
                                    break;
                                case MB.DIRECTION.DOWNRIGHT:
                                    transform.position += -Vector3.up * (Speed * GameMaster.GM.TimeMulti) + Vector3.right * (Speed * GameMaster.GM.TimeMulti);
                                    break;
                            }
                            if (ToMove <= 0) {
                                MovePrep();
                            }
                            break;
                        case STATUS.DEAD:
                            ToMove -= Mathf.RoundToInt(GameMaster.GM.TimeMulti);
                            if (ToMove <= 0) {
                                Destroy(gameObject);
                            }
                            break;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Called when a stretch of travel ends, and once by each launch call. It looks ahead with
    /// MoveCheck, then picks the next direction, refills ToMove, or pops the projectile. Which
    /// probes run, and how far ahead, depends on PROJ.
    /// </summary>
    private void MovePrep() {
        switch (PROJ) {
            // Reflects like a ball. It probes 16 units ahead on the vertical side it is heading
            // toward and on its horizontal side, then reverses whichever part is blocked. flipX is
            // true when the new direction goes left. Example: heading UPLEFT with the ceiling
            // blocked but the left open, it turns DOWNLEFT. Any turn costs one bounce, even when
            // both parts reverse.
            case PROJ_TYPE.BOUNCING_SKULL:
                switch (DIR) {
                    case MB.DIRECTION.UPLEFT:
                        if (MB.MB.MoveCheck(transform.position, MB.DIRECTION.UP, false, 16)) {
                            if (MB.MB.MoveCheck(transform.position, MB.DIRECTION.LEFT, false, 16)) {
                                SpriteRen.flipX = true;
                                DIR = MB.DIRECTION.UPLEFT;
                            } else {
                                SpriteRen.flipX = false;
                                DIR = MB.DIRECTION.UPRIGHT;
                                Bounces -= 1;
                            }
                        } else if (MB.MB.MoveCheck(transform.position, MB.DIRECTION.LEFT, false, 16)) {
                            SpriteRen.flipX = true;
                            DIR = MB.DIRECTION.DOWNLEFT;
                            Bounces -= 1;
                        } else {
                            SpriteRen.flipX = false;
                            DIR = MB.DIRECTION.DOWNRIGHT;
                            Bounces -= 1;
                        }
                        break;
                    case MB.DIRECTION.DOWNLEFT:
                        if (MB.MB.MoveCheck(transform.position, MB.DIRECTION.DOWN, false, 16)) {
                            if (MB.MB.MoveCheck(transform.position, MB.DIRECTION.LEFT, false, 16)) {
                                SpriteRen.flipX = true;
                                DIR = MB.DIRECTION.DOWNLEFT;
                            } else {
                                SpriteRen.flipX = false;
                                DIR = MB.DIRECTION.DOWNRIGHT;
                                Bounces -= 1;
                            }
                        } else if (MB.MB.MoveCheck(transform.position, MB.DIRECTION.LEFT, false, 16)) {
                            SpriteRen.flipX = true;
                            DIR = MB.DIRECTION.UPLEFT;
                            Bounces -= 1;
                        } else {
                            SpriteRen.flipX = false;
                            DIR = MB.DIRECTION.UPRIGHT;
                            Bounces -= 1;
                        }
                        break;
                    case MB.DIRECTION.UPRIGHT:
                        if (MB.MB.MoveCheck(transform.position, MB.DIRECTION.UP, false, 16)) {
                            if (MB.MB.MoveCheck(transform.position, MB.DIRECTION.RIGHT, false, 16)) {
                                SpriteRen.flipX = false;
                                DIR = MB.DIRECTION.UPRIGHT;
                            } else {
                                SpriteRen.flipX = true;
                                DIR = MB.DIRECTION.UPLEFT;
                                Bounces -= 1;
                            }
                        } else if (MB.MB.MoveCheck(transform.position, MB.DIRECTION.RIGHT, false, 16)) {
                            SpriteRen.flipX = false;
                            DIR = MB.DIRECTION.DOWNRIGHT;
                            Bounces -= 1;
                        } else {
                            SpriteRen.flipX = true;
                            DIR = MB.DIRECTION.DOWNLEFT;
                            Bounces -= 1;
                        }
                        break;
                    case MB.DIRECTION.DOWNRIGHT:
                        if (MB.MB.MoveCheck(transform.position, MB.DIRECTION.DOWN, false, 16)) {
                            if (MB.MB.MoveCheck(transform.position, MB.DIRECTION.RIGHT, false, 16)) {
                                SpriteRen.flipX = false;
                                DIR = MB.DIRECTION.DOWNRIGHT;
                            } else {
                                SpriteRen.flipX = true;
                                DIR = MB.DIRECTION.DOWNLEFT;
                                Bounces -= 1;
                            }
                        } else if (MB.MB.MoveCheck(transform.position, MB.DIRECTION.RIGHT, false, 16)) {
                            SpriteRen.flipX = false;
                            DIR = MB.DIRECTION.UPRIGHT;
                            Bounces -= 1;
                        } else {
                            SpriteRen.flipX = true;
                            DIR = MB.DIRECTION.UPLEFT;
                            Bounces -= 1;
                        }
                        break;
                }
                // Re-probes after each 8 units; once Bounces reaches 0 (after four turns, counting
                // from Awake's 4) it pops instead of moving on.
                ToMove = 8;
                if (Bounces <= 0) {
                    Pop();
                } else {
                    STATE = STATUS.MOVING;
                }
                break;
            case PROJ_TYPE.BOUNCER:
                // Checks only 8 units ahead along DIR. A blocked wall reverses LEFT/RIGHT and
                // mirrors the sprite, and the hit that uses the last bounce pops it; wall hits and
                // ground contacts share one Bounces count.
                if (MB.MB.MoveCheck(transform.position, DIR, false, 8)) {
                    ToMove = 8;
                } else {
                    Bounces -= 1;
                    if (Bounces > 0) {
                        SpriteRen.flipX = !SpriteRen.flipX;
                        switch (DIR) {
                            case MB.DIRECTION.LEFT:
                                DIR = MB.DIRECTION.RIGHT;
                                break;
                            case MB.DIRECTION.RIGHT:
                                DIR = MB.DIRECTION.LEFT;
                                break;
                        }
                        ToMove = 8;
                    } else {
                        Pop();
                    }
                }
                break;
            case PROJ_TYPE.SHARP_BOUNCER:
                // Picks the side to probe: upward directions test the side opposite their
                // horizontal motion, and downward ones test the side they are moving toward.
                switch (DIR) {
                    case MB.DIRECTION.UPLEFT:
                        SEND_DIR = MB.DIRECTION.RIGHT;
                        break;
                    case MB.DIRECTION.UPRIGHT:
                        SEND_DIR = MB.DIRECTION.LEFT;
                        break;
                    case MB.DIRECTION.DOWNLEFT:
                        SEND_DIR = MB.DIRECTION.LEFT;
                        break;
                    case MB.DIRECTION.DOWNRIGHT:
                        SEND_DIR = MB.DIRECTION.RIGHT;
                        break;
                }
                // If that side is open, upward motion turns downward on the same side and downward
                // motion keeps its direction.
                if (MB.MB.MoveCheck(transform.position, SEND_DIR, false, 16)) {
                    switch (DIR) {
                        case MB.DIRECTION.UPLEFT:
                            DIR = MB.DIRECTION.DOWNLEFT;
                            break;
                        case MB.DIRECTION.UPRIGHT:
                            DIR = MB.DIRECTION.DOWNRIGHT;
                            break;
                    }
                    ToMove = 8;
                } else {
                    // Otherwise the horizontal part reverses and the sprite is mirrored; this
                    // branch spends no bounce.
                    SpriteRen.flipX = !SpriteRen.flipX;
                    switch (DIR) {
                        case MB.DIRECTION.UPLEFT:
                            DIR = MB.DIRECTION.UPRIGHT;
                            break;
                        case MB.DIRECTION.UPRIGHT:
                            DIR = MB.DIRECTION.UPLEFT;
                            break;
                        case MB.DIRECTION.DOWNLEFT:
                            DIR = MB.DIRECTION.DOWNRIGHT;
                            break;
                        case MB.DIRECTION.DOWNRIGHT:
                            DIR = MB.DIRECTION.DOWNLEFT;
                            break;
                    }
                    ToMove = 8;
                }
                break;
            // Walls are ignored, so the MovePrep call in Fire leaves the ToMove and STATE that
            // Fire set.
            case PROJ_TYPE.BOOMERANG:
                break;
            default:
                // Every other type probes 16 units ahead along DIR: if open, it gets another
                // 16-unit stretch in MOVING; if blocked, it pops where it stands.
                if (MB.MB.MoveCheck(transform.position, DIR, false, 16)) {
                    ToMove = 16;
                    STATE = STATUS.MOVING;
                } else {
                    Pop();
                }
                break;
        }
    }

    /// <summary>
    /// Points transform.right at the player from the current position. It then resets the first
    /// child's world rotation, so the sprite stays upright while the root travels at an angle. Call
    /// it after placing the projectile.
    /// </summary>
    public void AIMED_FIRE() {
        transform.right = GameMaster.GM.PC.transform.position - transform.position;
        transform.GetChild(0).rotation = Quaternion.Euler(Vector3.zero);
        STATE = STATUS.MOVING;
    }
    /// <summary>
    /// Fixes the target at the player, 20 units lower if they crouch, and sizes FLOAT_SPEED so the
    /// drift lasts 66 ticks. For example, a target 132 units away gives 2 units per tick at
    /// TimeMulti 1.
    /// </summary>
    public void BG_FIRE() {
        if (GameMaster.GM.PC.PSTATUS == PlayerCharacter.STATUS.CROUCH) {
            TAR = GameMaster.GM.PC.transform.position - Vector3.up * 20;
        } else {
            TAR = GameMaster.GM.PC.transform.position;
        }
        FLOAT_SPEED = Vector3.Distance(transform.position, TAR) / 66;
        LIFETIME = 66;
        STATE = STATUS.BG;
    }
    /// <summary>
    /// Launches with caller-chosen speeds: X becomes the horizontal Speed and Y the starting
    /// YSpeed, replacing the values Fire would use. It mirrors the sprite only for LEFT and never
    /// clears flipX, then ends with a MovePrep probe, as Fire does.
    /// </summary>
    public void CUSTOM_FIRE(MB.DIRECTION D, int X, int Y) {
        DIR = D;
        switch (D) {
            case MB.DIRECTION.LEFT:
                GetComponent<SpriteRenderer>().flipX = true;
                break;
            case MB.DIRECTION.RIGHT:
                break;
        }
        switch (PROJ) {
            case PROJ_TYPE.BOUNCER:
                Bounces = 4;
                STATE = STATUS.MOVING;
                break;
            case PROJ_TYPE.NORM:
                STATE = STATUS.MOVING;
                break;
            case PROJ_TYPE.TRACKER:
                STATE = STATUS.MOVING;
                break;
            case PROJ_TYPE.ANGLER:
                STATE = STATUS.MOVING;
                break;
            case PROJ_TYPE.AIMED:
                STATE = STATUS.MOVING;
                break;
        }
        YSpeed = Y;
        Speed = X;
        MovePrep();
    }
    /// <summary>
    /// Standard launch: sets DIR, mirrors the sprite for any leftward direction unless
    /// IGNORE_ADAPT_REN is set, and sets up type-specific state. The closing MovePrep can pop the
    /// projectile at once if its path is blocked.
    /// </summary>
    public void Fire(MB.DIRECTION D) {
        DIR = D;
        if (!IGNORE_ADAPT_REN) {
            switch (D) {
                case MB.DIRECTION.LEFT:
                    GetComponent<SpriteRenderer>().flipX = true;
                    break;
                case MB.DIRECTION.UPLEFT:
                    GetComponent<SpriteRenderer>().flipX = true;
                    break;
                case MB.DIRECTION.DOWNLEFT:
                    GetComponent<SpriteRenderer>().flipX = true;
                    break;
                default:
                    GetComponent<SpriteRenderer>().flipX = false;
                    break;
            }
        }
        // BOUNCER restarts with 4 bounces and an upward YSpeed of 3, and BOOMERANG starts its
        // signed speed at Speed. Types absent here, such as BOUNCING_SKULL and LEADRA_BOLT, get
        // STATE MOVING from MovePrep instead.
        switch (PROJ) {
            case PROJ_TYPE.BOUNCER:
                Bounces = 4;
                YSpeed = 3;
                STATE = STATUS.MOVING;
                break;
            case PROJ_TYPE.SPARK:
                STATE = STATUS.MOVING;
                break;
            case PROJ_TYPE.NORM:
                STATE = STATUS.MOVING;
                break;
            case PROJ_TYPE.TRACKER:
                STATE = STATUS.MOVING;
                break;
            case PROJ_TYPE.ANGLER:
                STATE = STATUS.MOVING;
                break;
            case PROJ_TYPE.AIMED:
                STATE = STATUS.MOVING;
                break;
            case PROJ_TYPE.AUTO:
                STATE = STATUS.MOVING;
                break;
            case PROJ_TYPE.BOOMERANG:
                YSpeed = Speed;
                STATE = STATUS.MOVING;
                break;
        }
        MovePrep();
    }
    /// <summary>
    /// Ends the projectile: STATE becomes DEAD with a 30-step countdown that the DEAD case in
    /// FixedUpdate turns into Destroy. The collider is turned off at once, so the dying sprite
    /// registers no further contacts.
    /// </summary>
    public void Pop() {
        STATE = STATUS.DEAD;
        ToMove = 30;
        GetComponent<Collider2D>().enabled = false;
        switch (PROJ) {
            case PROJ_TYPE.AIMED:
                // AIMED's animator sits on its first child, like its sprite.
                transform.GetChild(0).GetComponent<Animator>().SetTrigger("POP");
                break;
            case PROJ_TYPE.LEADRA_BOLT:
                // LEADRA_BOLT plays an extra enemy sound before its POP trigger; ICE_ARROW gets no
                // trigger at all.
                MB.MB.PLAY_ENEMY_SFX(90);
                GetComponent<Animator>().SetTrigger("POP");
                break;
            case PROJ_TYPE.ICE_ARROW:
                break;
            default:
                GetComponent<Animator>().SetTrigger("POP");
                break;
        }
        // Optional impact effect, spawned with the projectile's position and rotation as a
        // separate object.
        if (FX) {
            Instantiate(FX, transform.position, transform.rotation);
        }
    }
}
