using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.U2D;
using UnityEngine.UI;
public partial class PlayerCharacter : MonoBehaviour {
  public enum STATUS { NULL, LOCKED, REBOUNDING, HANG, NORMAL, CUTSCENE, VAULTING, OVERWORLD, DEAD, CLIMB, FLOATING, WINGS, WATER, TIGHTROPE, CANNON, CROUCH, CROUCH_WATER, KNOCKBACK, CROUCH_LOCKED, CROUCH_LOCKEDW, ROCKING, ROCK_ANIM, SLEEPING, LOAD_LOCK, SCYTHE_DASH, SCYTHE_DROP, BATHING };
  public enum CHARACTER {BELLE, BONNIE, KAILANI, EMA};
  public enum COUNTER {IDLE, COUNTING, ACTIVE};
  public enum MovementState {NORMAL, RUNNING};
  public enum POCKET_ITEM {NULL, SKULLED, MAGIC_RING, COWARDS_CHICKEN, SHINOBI, SUPER_BALL, BELL_CRUSHER, FIREBALL, WINGS, FLOAT, SIGHT, INVULN, BANDAGE, ARCANE_KEY, MOURN_SUIT, HEARTH_BOOT, FORGE_ARMOR, OATH_WRAP, LORE_BOOK, GRAVE_MASK, GAZE_RING, BONNIE_SCYTHE, GOLDEN_BANDAGE, DRAINED_GRAVE_MASK, FREE_SAMPLE, STOPWATCH, SCYTHE_DROP, SCYTHE_THROW};
  public enum SPECIAL {NULL, IMMUNE, BARRIER, SHINING, GHOSTING, EMA, EMA_IMMUE, NO_GRAVITY};

  public int HP = 3;
  Vector2 ASize = new Vector2(16, 16);
  public List<AudioClip> SOUNDS = new List<AudioClip>();
  Vector2 BOUNDS = new Vector2(4, 2);
  enum REVEALER {INACTIVE, ACTIVE};
  enum ANIMATION_MODS {NORMAL, FEET_FIRST};
  enum MOVING_CHECK {STATIC, MOVING};
  /// <summary>
  /// Pushes the hero back out of walls along the current movement direction. Rays start 23 units
  /// below the transform and reach twice the bound. A wall closer than the bound snaps the hero so
  /// the gap equals the bound exactly.
  /// </summary>
  void BOUND()
  {
    switch (MOVEMENT_DIR)
    {
      // Directions without a case get no correction.
      default: return;
      case MotherBrain.DIRECTION.LEFT:
        Ray2 = Physics2D.Raycast(new Vector2(this.transform.position.x, this.transform.position.y - 23), -Vector2.right, BOUNDS.x * 2, (int)MotherBrain.MB.WALL);
        if (Ray2.collider != null)
        {
          if (Ray2.distance < BOUNDS.x)
          {
            // The ray starts at the transform's x, so this leaves exactly BOUNDS.x of clearance.
            // For example, a wall hit at x=100 sets x to 104.
            this.transform.position = new Vector3(Ray2.point.x + BOUNDS.x, this.transform.position.y, 0);
          }
        }
        break;

      case MotherBrain.DIRECTION.RIGHT:

        Ray2 = Physics2D.Raycast(new Vector2(this.transform.position.x, this.transform.position.y - 23), Vector2.right, BOUNDS.x * 2, (int)MotherBrain.MB.WALL);
        if (Ray2.collider != null)
        {
          if (Ray2.distance < BOUNDS.x)
          {
            this.transform.position = new Vector3(Ray2.point.x - BOUNDS.x, this.transform.position.y, 0);
          }
        }
        break;

      case MotherBrain.DIRECTION.UP:
        Ray1 = Physics2D.Raycast(new Vector2(this.transform.position.x, this.transform.position.y - 23), Vector2.up, BOUNDS.y * 2, (int)MotherBrain.MB.WALL);
        if (Ray1.collider != null)
        {
          if (Ray1.distance < BOUNDS.y)
          {
            // The ray starts 23 below the transform, so 23 is added back to turn the hit point
            // into a transform y. For example, a ceiling at y=50 gives y = 50 - 2 + 23 = 71.
            this.transform.position = new Vector3(this.transform.position.x, Ray1.point.y - BOUNDS.y + 23, 0);
          }
        }
        break;

      case MotherBrain.DIRECTION.DOWN:
        Ray1 = Physics2D.Raycast(new Vector2(this.transform.position.x, this.transform.position.y - 23), -Vector2.up, BOUNDS.y * 2, (int)MotherBrain.MB.WALL);
        if (Ray1.collider != null)
        {
          if (Ray1.distance < BOUNDS.y)
          {
            this.transform.position = new Vector3(this.transform.position.x, Ray1.point.y + BOUNDS.y + 23, 0);
          }
        }
        break;

      case MotherBrain.DIRECTION.UPLEFT:
        // Both rays are cast before either correction. The vertical fix then uses a hit found from
        // the position before the horizontal push. The horizontal fix keeps y, and the vertical
        // fix keeps the corrected x.
        Ray1 = Physics2D.Raycast(new Vector2(this.transform.position.x, this.transform.position.y - 23), Vector2.up, BOUNDS.y * 2, (int)MotherBrain.MB.WALL);
        Ray2 = Physics2D.Raycast(new Vector2(this.transform.position.x, this.transform.position.y - 23), -Vector2.right, BOUNDS.x * 2, (int)MotherBrain.MB.WALL);
        if (Ray2.collider != null)
        {
            if (Ray2.distance < BOUNDS.x)
            {
                this.transform.position = new Vector3(Ray2.point.x + BOUNDS.x, this.transform.position.y, 0);
            }
        }
        if (Ray1.collider != null)
        {
            if (Ray1.distance < BOUNDS.y)
            {
                this.transform.position = new Vector3(this.transform.position.x, Ray1.point.y - BOUNDS.y + 23, 0);
            }
        }
        break;

      case MotherBrain.DIRECTION.UPRIGHT:
        Ray1 = Physics2D.Raycast(new Vector2(this.transform.position.x, this.transform.position.y - 23), Vector2.up, BOUNDS.y * 2, (int)MotherBrain.MB.WALL);
        Ray2 = Physics2D.Raycast(new Vector2(this.transform.position.x, this.transform.position.y - 23), Vector2.right, BOUNDS.x * 2, (int)MotherBrain.MB.WALL);
        if (Ray2.collider != null)
        {
          if (Ray2.distance < BOUNDS.x)
          {
            this.transform.position = new Vector3(Ray2.point.x - BOUNDS.x, this.transform.position.y, 0);
          }
        }
        if (Ray1.collider != null)
        {
          if (Ray1.distance < BOUNDS.y)
          {
            this.transform.position = new Vector3(this.transform.position.x, Ray1.point.y - BOUNDS.y + 23, 0);
          }
        }
        break;

      case MotherBrain.DIRECTION.DOWNLEFT:
        Ray1 = Physics2D.Raycast(new Vector2(this.transform.position.x, this.transform.position.y - 23), -Vector2.up, BOUNDS.y * 2, (int)MotherBrain.MB.WALL);
        Ray2 = Physics2D.Raycast(new Vector2(this.transform.position.x, this.transform.position.y - 23), -Vector2.right, BOUNDS.x * 2, (int)MotherBrain.MB.WALL);
        if (Ray2.collider != null)
        {
          if (Ray2.distance < BOUNDS.x)
          {
            this.transform.position = new Vector3(Ray2.point.x + BOUNDS.x, this.transform.position.y, 0);
          }
        }
        if (Ray1.collider != null)
        {
          if (Ray1.distance < BOUNDS.y)
          {
            this.transform.position = new Vector3(this.transform.position.x, Ray1.point.y + BOUNDS.y + 23, 0);
          }
        }
        break;

      case MotherBrain.DIRECTION.DOWNRIGHT:
        Ray1 = Physics2D.Raycast(new Vector2(this.transform.position.x, this.transform.position.y - 23), -Vector2.up, BOUNDS.y * 2, (int)MotherBrain.MB.WALL);
        Ray2 = Physics2D.Raycast(new Vector2(this.transform.position.x, this.transform.position.y - 23), Vector2.right, BOUNDS.x * 2, (int)MotherBrain.MB.WALL);
        if (Ray2.collider != null)
        {
          if (Ray2.distance < BOUNDS.x)
          {
            this.transform.position = new Vector3(Ray2.point.x - BOUNDS.x, this.transform.position.y, 0);
          }
        }
        if (Ray1.collider != null)
        {
          if (Ray1.distance < BOUNDS.y)
          {
            this.transform.position = new Vector3(this.transform.position.x, Ray1.point.y + BOUNDS.y + 23, 0);

          }
        }
        break;
    }
  }

  /// <summary>
  /// Triggers objects tagged MOVE_INT that overlap a 12x24 box centred 8 below the hero. A
  /// zero-distance BoxCastAll acts as an overlap test. Only the first matching hit in array order
  /// fires.
  /// </summary>
  void MOVE_InteractChecks()
  {
    // Only a default case exists, so every status takes this path.
    switch (PSTATUS)
    {
      default:
        Struck = Physics2D.BoxCastAll(new Vector2(this.transform.position.x, this.transform.position.y - 8), new Vector2(12, 24), 0, Vector2.zero, 0, (int)MotherBrain.MB.PLAYERTRIGGERS);
        if (Struck.Length != 0)
        {
          foreach (RaycastHit2D R in Struck)
          {
            if (R.collider.CompareTag("MOVE_INT"))
            {
              // Set before Interact runs, so any value Interact gives it stands.
              this.LOOK_TIMER = 60;
              (R.collider.gameObject.GetComponent<Interactable>()).Interact(this);
              return;
            }
          }
        }
        else
        {
                // With no overlaps there is nothing to trigger.
                return;
        }
        break;
    }
  }

  /// <summary>
  /// Triggers the first matching interactable under the hero. OVERWORLD uses a smaller 16x16 box 20
  /// below, accepts only INT and leaves LOOK_TIMER alone. Every other status uses the 12x24 box and
  /// accepts INT or MOVE_INT.
  /// </summary>
  void InteractChecks()
  {
    switch (PSTATUS)
    {
      default:
          if (this.PSTATUS == STATUS.OVERWORLD)
          {
              Struck = Physics2D.BoxCastAll(new Vector2(this.transform.position.x, this.transform.position.y - 20), new Vector2(16, 16), 0, Vector2.zero, 0, (int)MotherBrain.MB.PLAYERTRIGGERS);
              if (Struck.Length != 0)
              {
                  foreach (RaycastHit2D R in Struck)
                  {
                      if (R.collider.CompareTag("INT"))
                      {
                          (R.collider.gameObject.GetComponent<Interactable>()).Interact(this);
                          return;
                      }
                  }
              }
          } 
          else
          {
              // Same box as MOVE_InteractChecks, so a MOVE_INT object can fire from either method.
              Struck = Physics2D.BoxCastAll(new Vector2(this.transform.position.x, this.transform.position.y - 8), new Vector2(12, 24), 0, Vector2.zero, 0, (int)MotherBrain.MB.PLAYERTRIGGERS);
              if (Struck.Length != 0)
              {
                  foreach (RaycastHit2D R in Struck)
                  {
                      if (R.collider.CompareTag("INT"))
                      {
                          this.LOOK_TIMER = 60;
                          (R.collider.gameObject.GetComponent<Interactable>()).Interact(this);
                          return;
                      }
                      else if (R.collider.CompareTag("MOVE_INT"))
                      {
                          this.LOOK_TIMER = 60;
                          (R.collider.gameObject.GetComponent<Interactable>()).Interact(this);
                          return;
                      }
                  }
              }
          }
        break;
    }
  }
}
