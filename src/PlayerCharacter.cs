/*
 * Turns each frame's stick input into a facing direction, a sprite flip and a movement vector for
 * the playable character, with the branch chosen first by the game master's state and then by the
 * player's status. Awake has to run first, because it caches the animator, audio sources, sprite
 * renderers, ball and camera target from fixed child positions, and the rest of the class relies
 * on them. Update writes FACING, MovementVector and MSTATUS, which other members of this partial
 * class can read. The public methods handle the rocking pose, hiding the sprite, swapping the
 * pocket item and raising the barrier state.
 */
using UnityEngine;

public partial class PlayerCharacter : MonoBehaviour
{
    // Defines playable Charcter
    public CHARACTER ACTIVE_CHARACTER = CHARACTER.BELLE;
    
    /// <summary>
    /// Groups Grounded under a Collision heading in the Unity Inspector.
    /// </summary>
    [Header("Collision")]
    public bool Grounded;
    private int I_FRAMES;

    // VARIABLE DECLARATIONS
    private REVEALER REVEAL_STATE = REVEALER.INACTIVE;
    private ANIMATION_MODS ANIM_MODS = ANIMATION_MODS.NORMAL;
    /// <summary>
    /// EQUIP_POCKET reads this before overwriting it, so the outgoing item can be torn down.
    /// </summary>
    public POCKET_ITEM POCKET = POCKET_ITEM.NULL;
    public SPECIAL SPECIALSTATE = SPECIAL.NULL;
    /// <summary>
    /// Update rewrites this every frame in most statuses. It becomes NULL while rocking with no
    /// input, and ROCK_TIME sets it to NULL when rocking starts.
    /// </summary>
    public MotherBrain.DIRECTION FACING = MotherBrain.DIRECTION.RIGHT;
    private MotherBrain.DIRECTION FORCEDDIR;
    /// <summary>
    /// Only NORMAL and RUNNING are switched by the sprint button. Any other movement state is left
    /// alone by that code.
    /// </summary>
    public MovementState MSTATUS = MovementState.NORMAL;
    /// <summary>
    /// Selects which branch of Update reads the input. ROCK_TIME writes it directly when rocking
    /// starts.
    /// </summary>
    public STATUS PSTATUS = STATUS.NORMAL;
    public STATUS HELD_STATUS;
    public Animator ANIM;
    /// <summary>
    /// YSPEED_DIR adds this to ForcedYSpeed to decide whether the character is rising.
    /// </summary>
    private float YSpeed;
    private float ForcedYSpeed;
    private float ForcedXSpeed;
    /// <summary>
    /// Declared as float but holds only whole numbers once Update has rounded the input.
    /// </summary>
    private float InputHorizontal = 0;
    private float InputVertical = 0;
    /// <summary>
    /// Built from the rounded inputs, so each component is -1, 0 or 1.
    /// </summary>
    private Vector2 MovementVector;
    private SpriteRenderer SpriteRen;
    private SpriteRenderer ITEM_SPRITE;
    private RaycastHit2D Ray1;
    private RaycastHit2D Ray2;
    public RaycastHit2D[] TStruck;
    public RaycastHit2D[] Struck;
    private RaycastHit2D RayL;
    private RaycastHit2D RayM;
    private RaycastHit2D RayR;
    private Interactable CurInt;
    public JesterBall Ball;
    private Animator Emote;
    private int WILLE;
    private AudioSource SFX;
    private AudioSource HIGH_PRIO_SFX;
    public Pickup Key;
    private GameObject Invuln_FX;
    private bool IN_WATER;
    private bool IN_SECRET;
    private int PUFF_DELAY;
    private int PUSH_COUNTER;
    private bool DEPRESSED;
    int Max_X = 0;
    int Min_X = 0;
    int Max_Y = 0;
    int Min_Y = 0;
    private int KNOCKBACK_FRAMES;
    int LADDER_X;
    int LADDER_Y;
    private Texture OW_MAT;
    private Texture NORM_MAT;
    private Material MAT;
    public Transform CAM_TAR;

    // Animation stuff

    // used with charater rocking
    private int LOOK_TIMER;
    private MotherBrain.DIRECTION LOOK_DIR = MotherBrain.DIRECTION.RIGHT;

    // use with character overworld movement
    private MOVING_CHECK MOVEMENT = MOVING_CHECK.STATIC;
    /// <summary>
    /// Used only by the rocking branch, where it is compared with FACING so the animator gets a
    /// trigger only when the direction changes.
    /// </summary>
    private MotherBrain.DIRECTION MOVEMENT_DIR = MotherBrain.DIRECTION.RIGHT;
    private Vector3 MOVE_CONTROL;

    // used with charater just sitting around being bored
    private COUNTER IDLE_SPECIAL_STATE;
    private int IDLE_COUNT;

    // used with Attempt to Break Oath
    private int OATH_COUNT;

    /// <summary>
    /// Depends on the child order of the prefab and on GameMaster.GM already existing. A missing
    /// child or component makes these calls throw.
    /// </summary>
    void Awake()
    {
        ANIM = GetComponent<Animator>();
        SFX = GetComponent<AudioSource>();
        // Child 1 holds a second AudioSource, separate from the one on this object.
        HIGH_PRIO_SFX = transform.GetChild(1).GetComponent<AudioSource>();
        SpriteRen = GetComponent<SpriteRenderer>();
        ITEM_SPRITE = transform.GetChild(3).GetComponent<SpriteRenderer>();
        // Sends the PLAYER trigger to the animator on the first child of the item sprite.
        ITEM_SPRITE.transform.GetChild(0).GetComponent<Animator>().SetTrigger("PLAYER");
        Ball = transform.GetChild(0).GetComponent<JesterBall>();
        Ball.Owner = this;
        // Unparenting the ball means it no longer follows this transform. It also removes it from
        // this object's children, so the later child indices count only the children that remain.
        Ball.transform.parent = null;
        // Runs after the ball has been unparented, so index 0 here, like index 4 below, is counted
        // among the remaining children.
        Emote = transform.GetChild(0).GetComponent<Animator>();
        // Caches both palette textures from the game master, one for normal play and one for the
        // overworld.
        NORM_MAT = GameMaster.GM.NORM_PAL;
        OW_MAT = GameMaster.GM.OW_PAL;
        CAM_TAR = transform.GetChild(4).gameObject.transform;
        // Resources.Load returns null if no material exists at this path inside a Resources
        // folder.
        MAT = Resources.Load<Material>("MATS/BELLE_MAT");
    }

    void Update()
    {
        // Rounding snaps analogue input to -1, 0 or 1. For example, 0.6 gives 1 and 0.4 gives 0.
        // Unity rounds halves to even, so both 0.5 and -0.5 give 0.
        InputHorizontal = Mathf.RoundToInt(InputManager.IM.X);
        InputVertical = Mathf.RoundToInt(InputManager.IM.Y);
        switch (GameMaster.GM.GAMESTATE)
        {
            case GameMaster.STATE.INGAME:
                switch (PSTATUS)
                {
                    case STATUS.ROCKING:
                        if (InputHorizontal != 0 || InputVertical != 0)
                        {
                            // After rounding, a diagonal has equal magnitudes on both axes, so the
                            // test fails and horizontal wins. For example, (1, 1) gives RIGHT.
                            if (Mathf.Abs(InputVertical) > Mathf.Abs(InputHorizontal))
                            {
                                if (InputVertical > 0)
                                {
                                    InputVertical = 1;
                                    InputHorizontal = 0;
                                    MOVEMENT_DIR = MotherBrain.DIRECTION.UP;
                                }
                                else
                                {
                                    InputVertical = -1;
                                    InputHorizontal = 0;
                                    MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN;
                                }
                            }
                            else
                            {
                                if (InputHorizontal > 0)
                                {
                                    InputHorizontal = 1;
                                    InputVertical = 0;
                                    MOVEMENT_DIR = MotherBrain.DIRECTION.RIGHT;
                                }
                                else
                                {
                                    InputHorizontal = -1;
                                    InputVertical = 0;
                                    MOVEMENT_DIR = MotherBrain.DIRECTION.LEFT;
                                }
                            }
                        }
                        else
                        {
                            // With no input the direction becomes NULL, which differs from any
                            // held direction. The reset block below then clears the triggers and
                            // the switch sets no new one.
                            MOVEMENT_DIR = MotherBrain.DIRECTION.NULL;
                        }

                        // Triggers fire only when the direction changes, so holding one direction
                        // does not re-trigger the animation every frame.
                        if (MOVEMENT_DIR != FACING)
                        {
                            ANIM.ResetTrigger("FORWARD");
                            ANIM.ResetTrigger("BACK");
                            ANIM.ResetTrigger("DOWN");
                            ANIM.ResetTrigger("UP");
                            FACING = MOVEMENT_DIR;

                            switch (MOVEMENT_DIR)
                            {
                                case MotherBrain.DIRECTION.LEFT:
                                    // LEFT maps to FORWARD and RIGHT maps to BACK. That fits the
                                    // sprite being flipped when rocking starts.
                                    ANIM.SetTrigger("FORWARD");
                                    break;
                                case MotherBrain.DIRECTION.RIGHT:
                                    ANIM.SetTrigger("BACK");
                                    break;
                                case MotherBrain.DIRECTION.DOWN:
                                    ANIM.SetTrigger("DOWN");
                                    break;
                                case MotherBrain.DIRECTION.UP:
                                    ANIM.SetTrigger("UP");
                                    break;
                                default:
                                    break;
                            }
                        }

                        // The same sprint handling also runs after the outer switch. A second pass
                        // in the same frame finds the state already changed and does nothing.
                        switch (InputManager.IM.SPRINT_BUTTON)
                        {
                            case InputManager.BUTTON_STATUS.DOWN:
                                if (MSTATUS == MovementState.NORMAL)
                                {
                                    MSTATUS = MovementState.RUNNING;
                                }
                                break;
                            case InputManager.BUTTON_STATUS.UP:
                                if (MSTATUS == MovementState.RUNNING)
                                {
                                    MSTATUS = MovementState.NORMAL;
                                }
                                break;
                            default:
                                break;
                        }
                        break;
                    // Eight-way facing while the game is in play. With no input, FACING keeps its
                    // last value and the flip is untouched.
                    case STATUS.OVERWORLD:
                        if (InputHorizontal > 0)
                        {
                            SpriteRen.flipX = false;
                            if (InputVertical != 0)
                            {
                                if (InputVertical > 0)
                                {
                                    FACING = MotherBrain.DIRECTION.UPRIGHT;
                                }
                                else
                                {
                                    FACING = MotherBrain.DIRECTION.DOWNRIGHT;
                                }
                            }
                            else
                            {
                                FACING = MotherBrain.DIRECTION.RIGHT;
                            }
                        }
                        else if (InputHorizontal < 0)
                        {
                            SpriteRen.flipX = true;
                            if (InputVertical != 0)
                            {
                                if (InputVertical > 0)
                                {
                                    FACING = MotherBrain.DIRECTION.UPLEFT;
                                }
                                else
                                {
                                    FACING = MotherBrain.DIRECTION.DOWNLEFT;
                                }
                            }
                            else
                            {
                                FACING = MotherBrain.DIRECTION.LEFT;
                            }
                        }
                        else if (InputVertical > 0)
                        {
                            FACING = MotherBrain.DIRECTION.UP;
                        }
                        else if (InputVertical < 0)
                        {
                            FACING = MotherBrain.DIRECTION.DOWN;
                        }
                        // Diagonals are not normalised, so (1, 1) has length of about 1.41.
                        MovementVector = new Vector2(InputHorizontal, InputVertical);
                        break;
                    // Only vertical input changes facing or the MOVING flag here. This branch sets
                    // MOVING true but never false, and horizontal input still reaches
                    // MovementVector.
                    case STATUS.CLIMB:
                        if (InputVertical != 0)
                        {
                            ANIM.SetBool("MOVING", true);
                            if (InputVertical > 0)
                            {
                                FACING = MotherBrain.DIRECTION.UP;
                            }
                            else if (InputVertical < 0)
                            {
                                FACING = MotherBrain.DIRECTION.DOWN;
                            }
                        }
                        MovementVector = new Vector2(InputHorizontal, InputVertical);
                        break;
                    // Only horizontal input affects facing and flip on the rope. Vertical input is
                    // still copied into MovementVector.
                    case STATUS.TIGHTROPE:
                        if (InputHorizontal != 0)
                        {
                            ANIM.SetBool("MOVING", true);
                            if (InputHorizontal > 0)
                            {
                                FACING = MotherBrain.DIRECTION.RIGHT;
                                SpriteRen.flipX = false;
                            }
                            else if (InputHorizontal < 0)
                            {
                                FACING = MotherBrain.DIRECTION.LEFT;
                                SpriteRen.flipX = true;
                            }
                        }
                        MovementVector = new Vector2(InputHorizontal, InputVertical);
                        break;
                    // Same horizontal-only facing as the tightrope, also raising MOVING when there
                    // is horizontal input.
                    case STATUS.FLOATING:
                        if (InputHorizontal != 0)
                        {
                            ANIM.SetBool("MOVING", true);
                            if (InputHorizontal > 0)
                            {
                                FACING = MotherBrain.DIRECTION.RIGHT;
                                SpriteRen.flipX = false;
                            }
                            else if (InputHorizontal < 0)
                            {
                                FACING = MotherBrain.DIRECTION.LEFT;
                                SpriteRen.flipX = true;
                            }
                        }
                        MovementVector = new Vector2(InputHorizontal, InputVertical);
                        break;
                    // Unlike the climbing, rope and floating branches, crouching leaves the MOVING
                    // animator flag untouched.
                    case STATUS.CROUCH:
                        if (InputHorizontal != 0)
                        {
                            if (InputHorizontal > 0)
                            {
                                FACING = MotherBrain.DIRECTION.RIGHT;
                                SpriteRen.flipX = false;
                            }
                            else if (InputHorizontal < 0)
                            {
                                FACING = MotherBrain.DIRECTION.LEFT;
                                SpriteRen.flipX = true;
                            }
                        }
                        MovementVector = new Vector2(InputHorizontal, InputVertical);
                        break;
                    // Same handling as the crouch branch, applied to the water variant of the
                    // status.
                    case STATUS.CROUCH_WATER:
                        if (InputHorizontal != 0)
                        {
                            if (InputHorizontal > 0)
                            {
                                FACING = MotherBrain.DIRECTION.RIGHT;
                                SpriteRen.flipX = false;
                            }
                            else if (InputHorizontal < 0)
                            {
                                FACING = MotherBrain.DIRECTION.LEFT;
                                SpriteRen.flipX = true;
                            }
                        }
                        MovementVector = new Vector2(InputHorizontal, InputVertical);
                        break;
                    // Standard side-view handling: horizontal input sets facing and flip, and zero
                    // input keeps the previous facing.
                    case STATUS.NORMAL:
                        if (InputHorizontal != 0)
                        {
                            if (InputHorizontal > 0)
                            {
                                FACING = MotherBrain.DIRECTION.RIGHT;
                                SpriteRen.flipX = false;
                            }
                            else if (InputHorizontal < 0)
                            {
                                FACING = MotherBrain.DIRECTION.LEFT;
                                SpriteRen.flipX = true;
                            }
                        }
                        MovementVector = new Vector2(InputHorizontal, InputVertical);
                        break;
                    // Water uses the same facing and flip rules as normal ground movement.
                    case STATUS.WATER:
                        if (InputHorizontal != 0)
                        {
                            if (InputHorizontal > 0)
                            {
                                FACING = MotherBrain.DIRECTION.RIGHT;
                                SpriteRen.flipX = false;
                            }
                            else if (InputHorizontal < 0)
                            {
                                FACING = MotherBrain.DIRECTION.LEFT;
                                SpriteRen.flipX = true;
                            }
                        }
                        MovementVector = new Vector2(InputHorizontal, InputVertical);
                        break;
                    // Wings use the same facing and flip rules as normal ground movement. Vertical
                    // input still reaches MovementVector.
                    case STATUS.WINGS:
                        if (InputHorizontal != 0)
                        {
                            if (InputHorizontal > 0)
                            {
                                FACING = MotherBrain.DIRECTION.RIGHT;
                                SpriteRen.flipX = false;
                            }
                            else if (InputHorizontal < 0)
                            {
                                FACING = MotherBrain.DIRECTION.LEFT;
                                SpriteRen.flipX = true;
                            }
                        }
                        MovementVector = new Vector2(InputHorizontal, InputVertical);
                        break;
                    // Statuses not listed here leave FACING, the flip and MovementVector as they
                    // were this frame.
                    default:
                        break;
                }
                break;
            // Input is read here only when the status is also OVERWORLD. Any other status does
            // nothing in this game state.
            case GameMaster.STATE.OVERWORLD:
                if (PSTATUS == STATUS.OVERWORLD)
                {
                    if (InputHorizontal > 0)
                    {
                        SpriteRen.flipX = false;
                        if (InputVertical != 0)
                        {
                            if (InputVertical > 0)
                            {
                                FACING = MotherBrain.DIRECTION.UPRIGHT;
                            }
                            else
                            {
                                FACING = MotherBrain.DIRECTION.DOWNRIGHT;
                            }
                        }
                        else
                        {
                            FACING = MotherBrain.DIRECTION.RIGHT;
                        }
                    }
                    else if (InputHorizontal < 0)
                    {
                        SpriteRen.flipX = true;
                        if (InputVertical != 0)
                        {
                            if (InputVertical > 0)
                            {
                                FACING = MotherBrain.DIRECTION.UPLEFT;
                            }
                            else
                            {
                                FACING = MotherBrain.DIRECTION.DOWNLEFT;
                            }
                        }
                        else
                        {
                            FACING = MotherBrain.DIRECTION.LEFT;
                        }
                    }
                    else
                    {
                        // Unlike the in-game overworld branch, zero vertical input lands here. So
                        // an idle overworld character is turned to face DOWN, not left on its last
                        // facing.
                        if (InputVertical > 0)
                        {
                            FACING = MotherBrain.DIRECTION.UP;
                        }
                        else
                        {
                            FACING = MotherBrain.DIRECTION.DOWN;
                        }
                    }
                    // The inputs are already whole numbers, so rounding them again leaves the
                    // vector unchanged.
                    MovementVector = new Vector2(Mathf.RoundToInt(InputHorizontal), Mathf.RoundToInt(InputVertical));
                    // Leaves the game-state switch early. The break after the if covers the case
                    // where the status is not OVERWORLD.
                    break;
                }
                break;
            default:
                break;
        }

        // Runs in every game state and status, so sprint can be toggled even outside play. Button
        // states other than DOWN and UP leave MSTATUS as it is.
        switch (InputManager.IM.SPRINT_BUTTON)
        {
            case InputManager.BUTTON_STATUS.DOWN:
                if (MSTATUS == MovementState.NORMAL)
                {
                    MSTATUS = MovementState.RUNNING;
                }
                break;
            case InputManager.BUTTON_STATUS.UP:
                if (MSTATUS == MovementState.RUNNING)
                {
                    MSTATUS = MovementState.NORMAL;
                }
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Adds the natural and forced vertical speeds, and returns true only when the sum is strictly
    /// positive. For example, -2 plus 3 gives 1, which is true, while a sum of exactly 0 is false.
    /// </summary>
    public bool YSPEED_DIR()
    {
        if(YSpeed+ForcedYSpeed > 0) //going up
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Starting clears any queued direction triggers, flips the sprite and enters ROCKING. Because
    /// FACING is set to NULL, the first directional input in Update counts as a change and fires
    /// its trigger.
    /// </summary>
    public void ROCK_TIME(bool START)
    {
        if(START)
        {
            ANIM.ResetTrigger("FORWARD");
            ANIM.ResetTrigger("BACK");
            ANIM.ResetTrigger("DOWN");
            ANIM.ResetTrigger("UP");
            SpriteRen.flipX = true;
            ANIM.SetTrigger("ROCK");
            FACING = MotherBrain.DIRECTION.NULL;
            // Assigned directly, whereas ending the rock goes through CHANGE_PSTATE after the
            // REVIVE trigger.
            PSTATUS = STATUS.ROCKING;
        }
        else
        {
            ANIM.SetTrigger("REVIVE");
            CHANGE_PSTATE(STATUS.NORMAL);
        }
    }

    /// <summary>
    /// Only the main sprite renderer is toggled. Other components on the object are not touched
    /// here.
    /// </summary>
    public void Hide(bool TRUE)
    {
        if(TRUE)
        {
            SpriteRen.enabled=false;
        }
        else
        {
            SpriteRen.enabled=true;
        }
    }

    /// <summary>
    /// Works in three passes whose order matters. The first tears down the item still held in
    /// POCKET, the second stores and records the new one, and the third sets it up. Equipping the
    /// item already held tears it down and sets it up again.
    /// </summary>
    public void EQUIP_POCKET(POCKET_ITEM PI)
    {
        switch (POCKET)
        {
            case POCKET_ITEM.GAZE_RING:
                // Switches off the gaze ring effect on the mask animator at child 3 before it is
                // replaced.
                transform.GetChild(3).GetComponent<MASK_ANIMATOR>().GAZE_RING(false);
                break;
            case POCKET_ITEM.BONNIE_SCYTHE:
                Ball.MODE_RESET();
                break;
            default:
                break;
        }
        POCKET = PI;
        switch (POCKET)
        {
            // Scythe drop and throw are stored in POCKET but neither saved nor shown in the UI, so
            // the save data and the UI keep the previously equipped item.
            case POCKET_ITEM.SCYTHE_DROP:
            case POCKET_ITEM.SCYTHE_THROW:
                // do not save these, we stream line their process
                break;
            default:
                // Writes to save data and updates the UI for every other item, including
                // POCKET_ITEM.NULL.
                GameMaster.GM.Save.Data.EQUIPPED_POCKET = PI;
                GameMaster.GM.UI.Update_POCKET(PI);
                break;
        }
        switch (POCKET)
        {
            case POCKET_ITEM.GAZE_RING:
                transform.GetChild(3).GetComponent<MASK_ANIMATOR>().GAZE_RING(true);
                break;
            case POCKET_ITEM.BONNIE_SCYTHE:
                // Sets up the scythe mode on the ball, which the first pass undoes through
                // MODE_RESET when this item is swapped out.
                Ball.SCYTHE(false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Overwrites whatever special state is active with BARRIER, with no check of the previous
    /// value.
    /// </summary>
    public void ENGAGE_BARRIER()
    {
        SPECIALSTATE = SPECIAL.BARRIER;
    }
}
