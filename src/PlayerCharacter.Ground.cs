/*
 * Keeps the player on floors and reacts to its surroundings using Physics2D ray and box casts,
 * storing results in the shared RayL, RayM, Ray2, RayR and Struck fields. GroundCheck decides on
 * each call whether the player lands or falls. On landing it snaps the position to the floor,
 * turns forced motion back into normal control and hands the hit to GROUND_ON. FORCE_GROUND does
 * the same with one long ray to place the player after a room change. CRUSHCHECK calls Death when
 * opposing surfaces, at least one tagged CRUSH, come close together. The remaining methods find
 * INT-tagged triggers near the player and pass the player to their Interactable, so every method
 * here overwrites the ray fields that the others last wrote.
 */
using UnityEngine;

public partial class PlayerCharacter : MonoBehaviour
{
    /// <summary>
    /// Casts four short downward probes under the feet and either lands the player on what they hit
    /// or marks it airborne. The ghosting, cutscene and normal branches use the same probe layout
    /// and landing rules. They differ only in the layer mask and in whether landing resets the
    /// status to NORMAL.
    /// </summary>
    public void GroundCheck()
  {
    // While hanging or climbing, nothing is cast, so position, parent and Grounded stay as they
    // were.
    switch (this.PSTATUS)
    {
      case PlayerCharacter.STATUS.HANG:
      case PlayerCharacter.STATUS.CLIMB:
        break;
      default:
        // While ghosting, only colliders on the CIELING mask count as floor, so GROUND-layer
        // floors are ignored in this state.
        if (this.SPECIALSTATE == PlayerCharacter.SPECIAL.GHOSTING)
        {
          // Each probe starts 20 units below the pivot and reaches 4 units further, so only floor
          // lying 20 to 24 units below the pivot is found. The probes sit at x offsets +6, +2, -2
          // and -6 from the pivot.
          this.RayL = Physics2D.Raycast((Vector2) (this.transform.position + new Vector3(6f, -20f, 0.0f)), -Vector2.up, 4f, (int) MotherBrain.MB.CIELING);
          this.RayM = Physics2D.Raycast((Vector2) (this.transform.position + new Vector3(2f, -20f, 0.0f)), -Vector2.up, 4f, (int) MotherBrain.MB.CIELING);
          this.Ray2 = Physics2D.Raycast((Vector2) (this.transform.position + new Vector3(-2f, -20f, 0.0f)), -Vector2.up, 4f, (int) MotherBrain.MB.CIELING);
          this.RayR = Physics2D.Raycast((Vector2) (this.transform.position + new Vector3(-6f, -20f, 0.0f)), -Vector2.up, 4f, (int) MotherBrain.MB.CIELING);
          // A side counts as supported only if both of its probes hit: RayL with RayM, or RayR
          // with Ray2. The RayL side is checked first, so if RayL hits and RayM misses, the player
          // falls even when the other pair would have hit.
          if ((Object) this.RayL.collider != (Object) null)
          {
            if ((Object) this.RayM.collider != (Object) null)
            {
              // Landing depends on forced motion. NULL and vertical forced motion snap and ground
              // the player. Diagonal forced motion is only turned horizontal, and the player is
              // not snapped this call.
              switch (this.FORCEDDIR)
              {
                case MotherBrain.DIRECTION.NULL:
                  // The offset (-2, 24) cancels the probe's +2 x offset, so x stays the same and
                  // the pivot ends 24 units above the hit. For example, a pivot at (100, 50) with
                  // floor at y 28 moves to (100, 52).
                  this.transform.position = (Vector3) (this.RayM.point + new Vector2(-2f, 24f));
                  this.GROUND_ON(this.RayM.collider.gameObject, this.RayM);
                  break;
                // A forced fall ends on contact: status returns to NORMAL and forced motion and
                // its vertical speed are cleared before snapping.
                case MotherBrain.DIRECTION.DOWN:
                  this.CHANGE_PSTATE(PlayerCharacter.STATUS.NORMAL);
                  this.FORCEDDIR = MotherBrain.DIRECTION.NULL;
                  this.ForcedYSpeed = 0.0f;
                  this.transform.position = (Vector3) (this.RayM.point + new Vector2(-2f, 24f));
                  this.GROUND_ON(this.RayM.collider.gameObject, this.RayM);
                  break;
                // A diagonal forced move that reaches the floor keeps only its horizontal part,
                // which is applied again on later calls.
                case MotherBrain.DIRECTION.DOWNLEFT:
                  this.FORCEDDIR = MotherBrain.DIRECTION.LEFT;
                  break;
                case MotherBrain.DIRECTION.DOWNRIGHT:
                  this.FORCEDDIR = MotherBrain.DIRECTION.RIGHT;
                  break;
                default:
                  this.CHANGE_PSTATE(PlayerCharacter.STATUS.NORMAL);
                  this.FORCEDDIR = MotherBrain.DIRECTION.NULL;
                  this.ForcedYSpeed = 0.0f;
                  this.transform.position = (Vector3) (this.RayM.point + new Vector2(-2f, 24f));
                  this.GROUND_ON(this.RayM.collider.gameObject, this.RayM);
                  break;
              }
            }
            else
            {
              // FEET_FIRST is set only on the transition from grounded to airborne, not while
              // already falling.
              if (this.Grounded)
                this.ANIM_MODS = PlayerCharacter.ANIMATION_MODS.FEET_FIRST;
              // Unparenting detaches the player from whatever object it was last grounded on, so
              // that object's movement no longer carries it.
              this.transform.parent = (Transform) null;
              this.Grounded = false;
            }
          }
          else if ((Object) this.RayR.collider != (Object) null)
          {
            // The mirrored side uses the Ray2 hit, and its +2 x offset cancels the probe's -2 x
            // offset in the same way.
            if ((Object) this.Ray2.collider != (Object) null)
            {
              // Unlike the RayL side, this side sets Grounded, YSpeed and WILLE before the
              // forced-motion switch. This holds even for diagonal motion, which does not snap.
              this.transform.position = (Vector3) (this.Ray2.point + new Vector2(2f, 24f));
              this.Grounded = true;
              this.YSpeed = 0.0f;
              this.WILLE = 10;
              // There is no DOWN case here, so a forced downward move goes to the default branch
              // and gets the same reset.
              switch (this.FORCEDDIR)
              {
                case MotherBrain.DIRECTION.NULL:
                  this.transform.position = (Vector3) (this.Ray2.point + new Vector2(2f, 24f));
                  this.GROUND_ON(this.Ray2.collider.gameObject, this.Ray2);
                  break;
                case MotherBrain.DIRECTION.DOWNLEFT:
                  this.FORCEDDIR = MotherBrain.DIRECTION.LEFT;
                  break;
                case MotherBrain.DIRECTION.DOWNRIGHT:
                  this.FORCEDDIR = MotherBrain.DIRECTION.RIGHT;
                  break;
                default:
                  this.CHANGE_PSTATE(PlayerCharacter.STATUS.NORMAL);
                  this.FORCEDDIR = MotherBrain.DIRECTION.NULL;
                  this.ForcedYSpeed = 0.0f;
                  this.transform.position = (Vector3) (this.Ray2.point + new Vector2(2f, 24f));
                  this.GROUND_ON(this.Ray2.collider.gameObject, this.Ray2);
                  break;
              }
            }
            else
            {
              if (this.Grounded)
                this.ANIM_MODS = PlayerCharacter.ANIMATION_MODS.FEET_FIRST;
              this.transform.parent = (Transform) null;
              this.Grounded = false;
            }
          }
          else
          {
            // Neither pair of probes is fully supported, so the player is treated as airborne.
            if (this.Grounded)
              this.ANIM_MODS = PlayerCharacter.ANIMATION_MODS.FEET_FIRST;
            this.transform.parent = (Transform) null;
            this.Grounded = false;
          }
          // The post-landing steps read Grounded as it stands after the branch above, which for
          // the RayL side may depend on GROUND_ON.
          if (!this.Grounded)
            break;
          this.ANIM_MODS = PlayerCharacter.ANIMATION_MODS.NORMAL;
          // Landing while wearing the drained grave mask re-equips the plain grave mask.
          if (this.POCKET != PlayerCharacter.POCKET_ITEM.DRAINED_GRAVE_MASK)
            break;
          this.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.GRAVE_MASK);
          break;
        }
        else if (this.PSTATUS == PlayerCharacter.STATUS.CUTSCENE)
        {
          // The cutscene branch uses the same probes on the GROUND mask. Its forced-down landing
          // does not change the status, so the cutscene status is kept.
          this.RayL = Physics2D.Raycast((Vector2) (this.transform.position + new Vector3(6f, -20f, 0.0f)), -Vector2.up, 4f, (int) MotherBrain.MB.GROUND);
          this.RayM = Physics2D.Raycast((Vector2) (this.transform.position + new Vector3(2f, -20f, 0.0f)), -Vector2.up, 4f, (int) MotherBrain.MB.GROUND);
          this.Ray2 = Physics2D.Raycast((Vector2) (this.transform.position + new Vector3(-2f, -20f, 0.0f)), -Vector2.up, 4f, (int) MotherBrain.MB.GROUND);
          this.RayR = Physics2D.Raycast((Vector2) (this.transform.position + new Vector3(-6f, -20f, 0.0f)), -Vector2.up, 4f, (int) MotherBrain.MB.GROUND);
          if ((Object) this.RayL.collider != (Object) null)
          {
            if ((Object) this.RayM.collider != (Object) null)
            {
              switch (this.FORCEDDIR)
              {
                case MotherBrain.DIRECTION.NULL:
                  this.transform.position = (Vector3) (this.RayM.point + new Vector2(-2f, 24f));
                  this.GROUND_ON(this.RayM.collider.gameObject, this.RayM);
                  break;
                // FORCEDDIR and ForcedYSpeed are cleared here, but CHANGE_PSTATE is not called,
                // unlike the non-cutscene branches.
                case MotherBrain.DIRECTION.DOWN:
                  this.FORCEDDIR = MotherBrain.DIRECTION.NULL;
                  this.ForcedYSpeed = 0.0f;
                  this.transform.position = (Vector3) (this.RayM.point + new Vector2(-2f, 24f));
                  this.GROUND_ON(this.RayM.collider.gameObject, this.RayM);
                  break;
                case MotherBrain.DIRECTION.DOWNLEFT:
                  this.FORCEDDIR = MotherBrain.DIRECTION.LEFT;
                  break;
                case MotherBrain.DIRECTION.DOWNRIGHT:
                  this.FORCEDDIR = MotherBrain.DIRECTION.RIGHT;
                  break;
                default:
                  this.CHANGE_PSTATE(PlayerCharacter.STATUS.NORMAL);
                  this.FORCEDDIR = MotherBrain.DIRECTION.NULL;
                  this.ForcedYSpeed = 0.0f;
                  this.transform.position = (Vector3) (this.RayM.point + new Vector2(-2f, 24f));
                  this.GROUND_ON(this.RayM.collider.gameObject, this.RayM);
                  break;
              }
            }
            else
            {
              if (this.Grounded)
                this.ANIM_MODS = PlayerCharacter.ANIMATION_MODS.FEET_FIRST;
              this.transform.parent = (Transform) null;
              this.Grounded = false;
            }
          }
          else if ((Object) this.RayR.collider != (Object) null)
          {
            if ((Object) this.Ray2.collider != (Object) null)
            {
              this.transform.position = (Vector3) (this.Ray2.point + new Vector2(2f, 24f));
              this.Grounded = true;
              this.YSpeed = 0.0f;
              this.WILLE = 10;
              switch (this.FORCEDDIR)
              {
                case MotherBrain.DIRECTION.NULL:
                  this.transform.position = (Vector3) (this.Ray2.point + new Vector2(2f, 24f));
                  this.GROUND_ON(this.Ray2.collider.gameObject, this.Ray2);
                  break;
                case MotherBrain.DIRECTION.DOWNLEFT:
                  this.FORCEDDIR = MotherBrain.DIRECTION.LEFT;
                  break;
                case MotherBrain.DIRECTION.DOWNRIGHT:
                  this.FORCEDDIR = MotherBrain.DIRECTION.RIGHT;
                  break;
                // In this branch the default landing also leaves the status untouched, while the
                // RayL-side default still sets NORMAL.
                default:
                  this.FORCEDDIR = MotherBrain.DIRECTION.NULL;
                  this.ForcedYSpeed = 0.0f;
                  this.transform.position = (Vector3) (this.Ray2.point + new Vector2(2f, 24f));
                  this.GROUND_ON(this.Ray2.collider.gameObject, this.Ray2);
                  break;
              }
            }
            else
            {
              if (this.Grounded)
                this.ANIM_MODS = PlayerCharacter.ANIMATION_MODS.FEET_FIRST;
              this.transform.parent = (Transform) null;
              this.Grounded = false;
            }
          }
          else
          {
            if (this.Grounded)
              this.ANIM_MODS = PlayerCharacter.ANIMATION_MODS.FEET_FIRST;
            this.transform.parent = (Transform) null;
            this.Grounded = false;
          }
          if (!this.Grounded)
            break;
          this.ANIM_MODS = PlayerCharacter.ANIMATION_MODS.NORMAL;
          if (this.POCKET != PlayerCharacter.POCKET_ITEM.DRAINED_GRAVE_MASK)
            break;
          this.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.GRAVE_MASK);
          break;
        }
        else
        {
          // The normal branch uses the GROUND mask with the same probe layout and forced-motion
          // handling as the ghosting branch.
          this.RayL = Physics2D.Raycast((Vector2) (this.transform.position + new Vector3(6f, -20f, 0.0f)), -Vector2.up, 4f, (int) MotherBrain.MB.GROUND);
          this.RayM = Physics2D.Raycast((Vector2) (this.transform.position + new Vector3(2f, -20f, 0.0f)), -Vector2.up, 4f, (int) MotherBrain.MB.GROUND);
          this.Ray2 = Physics2D.Raycast((Vector2) (this.transform.position + new Vector3(-2f, -20f, 0.0f)), -Vector2.up, 4f, (int) MotherBrain.MB.GROUND);
          this.RayR = Physics2D.Raycast((Vector2) (this.transform.position + new Vector3(-6f, -20f, 0.0f)), -Vector2.up, 4f, (int) MotherBrain.MB.GROUND);
          if ((Object) this.RayL.collider != (Object) null)
          {
            if ((Object) this.RayM.collider != (Object) null)
            {
              switch (this.FORCEDDIR)
              {
                case MotherBrain.DIRECTION.NULL:
                  this.transform.position = (Vector3) (this.RayM.point + new Vector2(-2f, 24f));
                  this.GROUND_ON(this.RayM.collider.gameObject, this.RayM);
                  break;
                case MotherBrain.DIRECTION.DOWN:
                  this.CHANGE_PSTATE(PlayerCharacter.STATUS.NORMAL);
                  this.FORCEDDIR = MotherBrain.DIRECTION.NULL;
                  this.ForcedYSpeed = 0.0f;
                  this.transform.position = (Vector3) (this.RayM.point + new Vector2(-2f, 24f));
                  this.GROUND_ON(this.RayM.collider.gameObject, this.RayM);
                  break;
                case MotherBrain.DIRECTION.DOWNLEFT:
                  this.FORCEDDIR = MotherBrain.DIRECTION.LEFT;
                  break;
                case MotherBrain.DIRECTION.DOWNRIGHT:
                  this.FORCEDDIR = MotherBrain.DIRECTION.RIGHT;
                  break;
                default:
                  this.CHANGE_PSTATE(PlayerCharacter.STATUS.NORMAL);
                  this.FORCEDDIR = MotherBrain.DIRECTION.NULL;
                  this.ForcedYSpeed = 0.0f;
                  this.transform.position = (Vector3) (this.RayM.point + new Vector2(-2f, 24f));
                  this.GROUND_ON(this.RayM.collider.gameObject, this.RayM);
                  break;
              }
            }
            else
            {
              if (this.Grounded)
                this.ANIM_MODS = PlayerCharacter.ANIMATION_MODS.FEET_FIRST;
              this.transform.parent = (Transform) null;
              this.Grounded = false;
            }
          }
          else if ((Object) this.RayR.collider != (Object) null)
          {
            if ((Object) this.Ray2.collider != (Object) null)
            {
              this.transform.position = (Vector3) (this.Ray2.point + new Vector2(2f, 24f));
              this.Grounded = true;
              this.YSpeed = 0.0f;
              this.WILLE = 10;
              switch (this.FORCEDDIR)
              {
                case MotherBrain.DIRECTION.NULL:
                  this.transform.position = (Vector3) (this.Ray2.point + new Vector2(2f, 24f));
                  this.GROUND_ON(this.Ray2.collider.gameObject, this.Ray2);
                  break;
                case MotherBrain.DIRECTION.DOWNLEFT:
                  this.FORCEDDIR = MotherBrain.DIRECTION.LEFT;
                  break;
                case MotherBrain.DIRECTION.DOWNRIGHT:
                  this.FORCEDDIR = MotherBrain.DIRECTION.RIGHT;
                  break;
                default:
                  this.CHANGE_PSTATE(PlayerCharacter.STATUS.NORMAL);
                  this.FORCEDDIR = MotherBrain.DIRECTION.NULL;
                  this.ForcedYSpeed = 0.0f;
                  this.transform.position = (Vector3) (this.Ray2.point + new Vector2(2f, 24f));
                  this.GROUND_ON(this.Ray2.collider.gameObject, this.Ray2);
                  break;
              }
            }
            else
            {
              if (this.Grounded)
                this.ANIM_MODS = PlayerCharacter.ANIMATION_MODS.FEET_FIRST;
              this.transform.parent = (Transform) null;
              this.Grounded = false;
            }
          }
          else
          {
            if (this.Grounded)
              this.ANIM_MODS = PlayerCharacter.ANIMATION_MODS.FEET_FIRST;
            this.transform.parent = (Transform) null;
            this.Grounded = false;
          }
          if (!this.Grounded)
            break;
          this.ANIM_MODS = PlayerCharacter.ANIMATION_MODS.NORMAL;
          if (this.POCKET != PlayerCharacter.POCKET_ITEM.DRAINED_GRAVE_MASK)
            break;
          this.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.GRAVE_MASK);
          break;
        }
    }
  }
    
    /// <summary>
    /// Checks whether the player is being squeezed and calls Death. There is one horizontal test
    /// between walls and one vertical test between floor and ceiling. Death does not end the
    /// method, so the vertical test still runs after a horizontal kill.
    /// </summary>
    public void CRUSHCHECK()
  {
    // Two 18-unit WALL rays go left and right from 12 units below the pivot.
    this.RayL = Physics2D.Raycast((Vector2) (this.transform.position - Vector3.up * 12f), -Vector2.right, 18f, (int) MotherBrain.MB.WALL);
    this.RayM = Physics2D.Raycast((Vector2) (this.transform.position - Vector3.up * 12f), Vector2.right, 18f, (int) MotherBrain.MB.WALL);
    // Both rays must hit, one collider must be tagged CRUSH, and the hit points must be under 4
    // apart. For example, walls 1.5 units to each side give a distance of 3, which kills.
    if ((Object) this.RayL.collider != (Object) null && (Object) this.RayM.collider != (Object) null && (((Component) this.RayL.collider).CompareTag("CRUSH") || ((Component) this.RayM.collider).CompareTag("CRUSH")) && (double) Vector2.Distance(this.RayL.point, this.RayM.point) < 4.0)
      this.Death();
    // Crouching uses a lower, shorter and tighter vertical test than standing.
    switch (this.PSTATUS)
    {
      // From 20 units below the pivot, an 18-unit ray goes down on GROUND and one goes up on
      // CIELING. A hit pair under 4 apart with a CRUSH tag kills.
      case PlayerCharacter.STATUS.CROUCH:
        this.RayL = Physics2D.Raycast((Vector2) (this.transform.position - Vector3.up * 20f), -Vector2.up, 18f, (int) MotherBrain.MB.GROUND);
        this.RayM = Physics2D.Raycast((Vector2) (this.transform.position - Vector3.up * 20f), Vector2.up, 18f, (int) MotherBrain.MB.CIELING);
        if (!((Object) this.RayL.collider != (Object) null) || !((Object) this.RayM.collider != (Object) null) || !((Component) this.RayL.collider).CompareTag("CRUSH") && !((Component) this.RayM.collider).CompareTag("CRUSH") || (double) Vector2.Distance(this.RayL.point, this.RayM.point) >= 4.0)
          break;
        this.Death();
        break;
      case PlayerCharacter.STATUS.CROUCH_WATER:
        this.RayL = Physics2D.Raycast((Vector2) (this.transform.position - Vector3.up * 20f), -Vector2.up, 18f, (int) MotherBrain.MB.GROUND);
        this.RayM = Physics2D.Raycast((Vector2) (this.transform.position - Vector3.up * 20f), Vector2.up, 18f, (int) MotherBrain.MB.CIELING);
        if (!((Object) this.RayL.collider != (Object) null) || !((Object) this.RayM.collider != (Object) null) || !((Component) this.RayL.collider).CompareTag("CRUSH") && !((Component) this.RayM.collider).CompareTag("CRUSH") || (double) Vector2.Distance(this.RayL.point, this.RayM.point) >= 4.0)
          break;
        this.Death();
        break;
      default:
        // Standing uses rays from 12 units below the pivot, 24 units each way, and a 24-unit gap
        // threshold. For example, floor 10 below and ceiling 10 above the origin are 20 apart,
        // which kills if either is tagged CRUSH.
        this.RayL = Physics2D.Raycast((Vector2) (this.transform.position - Vector3.up * 12f), -Vector2.up, 24f, (int) MotherBrain.MB.GROUND);
        this.RayM = Physics2D.Raycast((Vector2) (this.transform.position - Vector3.up * 12f), Vector2.up, 24f, (int) MotherBrain.MB.CIELING);
        if (!((Object) this.RayL.collider != (Object) null) || !((Object) this.RayM.collider != (Object) null) || !((Component) this.RayL.collider).CompareTag("CRUSH") && !((Component) this.RayM.collider).CompareTag("CRUSH") || (double) Vector2.Distance(this.RayL.point, this.RayM.point) >= 24.0)
          break;
        this.Death();
        break;
    }
  }
    
    /// <summary>
    /// Drops the player onto the first GROUND collider within 400 units straight below the pivot.
    /// It applies the same landing rules as GroundCheck's Ray2 side.
    /// </summary>
    private void FORCE_GROUND()
  {
    this.RayM = Physics2D.Raycast((Vector2) this.transform.position, -Vector2.up, 400f, (int) MotherBrain.MB.GROUND);
    // With no floor found, the method returns without changing position, Grounded or forced
    // motion.
    if (!((Object) this.RayM.collider != (Object) null))
      return;
    // x is kept and the pivot is placed 24 units above the hit, matching the height GroundCheck
    // snaps to.
    this.transform.position = (Vector3) (this.RayM.point + Vector2.up * 24f);
    this.Grounded = true;
    this.YSpeed = 0.0f;
    this.WILLE = 10;
    // As in GroundCheck, diagonal forced motion only becomes horizontal, and DOWN uses the default
    // reset.
    switch (this.FORCEDDIR)
    {
      case MotherBrain.DIRECTION.NULL:
        this.transform.position = (Vector3) (this.RayM.point + Vector2.up * 24f);
        this.GROUND_ON(this.RayM.collider.gameObject, this.RayM);
        break;
      case MotherBrain.DIRECTION.DOWNLEFT:
        this.FORCEDDIR = MotherBrain.DIRECTION.LEFT;
        break;
      case MotherBrain.DIRECTION.DOWNRIGHT:
        this.FORCEDDIR = MotherBrain.DIRECTION.RIGHT;
        break;
      default:
        this.CHANGE_PSTATE(PlayerCharacter.STATUS.NORMAL);
        this.FORCEDDIR = MotherBrain.DIRECTION.NULL;
        this.ForcedYSpeed = 0.0f;
        this.transform.position = (Vector3) (this.RayM.point + Vector2.up * 24f);
        this.transform.position = (Vector3) (this.RayM.point + Vector2.up * 24f);
        this.GROUND_ON(this.RayM.collider.gameObject, this.RayM);
        break;
    }
  }
    
    /// <summary>
    /// Triggers the first INT-tagged trigger that overlaps a 12 by 24 box centred 8 units below the
    /// pivot.
    /// </summary>
    public void FORCED_INT_TOUCH()
  {
    // A zero-distance box cast in direction zero acts as an overlap test at the box's position on
    // the PLAYERTRIGGERS mask.
    this.Struck = Physics2D.BoxCastAll(new Vector2(this.transform.position.x, this.transform.position.y - 8f), new Vector2(12f, 24f), 0.0f, Vector2.zero, 0.0f, (int) MotherBrain.MB.PLAYERTRIGGERS);
    if (this.Struck.Length == 0)
      return;
        foreach (RaycastHit2D raycastHit2D in this.Struck)
    {
      // The tagged object needs an Interactable component, because the result of GetComponent is
      // used directly.
      if (((Component) raycastHit2D.collider).CompareTag("INT"))
      {
        // Vertical input is zeroed before Interact, so a held up or down press does not carry into
        // the interaction.
        this.InputVertical = 0.0f;
        raycastHit2D.collider.gameObject.GetComponent<Interactable>().Interact(this);
        // Only the first INT hit in the array is triggered, so overlapping interactables depend on
        // the order BoxCastAll returns.
        break;
      }
    }
  }
    
    /// <summary>
    /// Settles the player after entering a room and then reports contact to every INT trigger under
    /// its feet. When OVERWORLD is true, grounding, input reset and the revive animation are
    /// skipped.
    /// </summary>
    public void FORCED_ROOM_CHECK(bool OVERWORLD)
  {
    if (!OVERWORLD)
    {
      // Grounding runs first so the camera target and trigger box below use the landed position.
      this.FORCE_GROUND();
      this.MovementVector = Vector2.zero;
      this.InputVertical = 0.0f;
      // CROUCH is reset before REVIVE is set so a leftover crouch trigger cannot fire once the
      // room loads.
      this.ANIM.ResetTrigger("CROUCH");
      this.ANIM.SetTrigger("REVIVE");
    }
    // Moving the camera target straight to the player keeps the camera from travelling across the
    // new room.
    this.CAM_TAR.position = this.transform.position;
    // The 16 by 16 overlap box is centred 20 units below the pivot, around the feet after a snap
    // to 24 units above the floor.
    this.Struck = Physics2D.BoxCastAll(new Vector2(this.transform.position.x, this.transform.position.y - 20f), new Vector2(16f, 16f), 0.0f, Vector2.zero, 0.0f, (int) MotherBrain.MB.PLAYERTRIGGERS);
    if (this.Struck.Length == 0)
      return;
        // Unlike FORCED_INT_TOUCH, every INT hit gets Contact, not only the first.
        foreach (RaycastHit2D raycastHit2D in this.Struck)
    {
      if (((Component) raycastHit2D.collider).CompareTag("INT"))
        raycastHit2D.collider.gameObject.GetComponent<Interactable>().Contact(this);
    }
  }

    /// <summary>
    /// Calls CD on CurInt, which must already be set, since it is used without a null check.
    /// </summary>
    public void FORCE_CD_INT()
  {
    this.CurInt.CD();
  }
}
