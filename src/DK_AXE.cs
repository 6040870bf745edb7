using UnityEngine;

/// <summary>
/// The dead knight's axe, an Interactable of type DK_AXE. It rests where it was placed until the
/// ball hits it, then flies on the way the ball was going. In flight it calls Floor.AXE_HIT on any
/// SPECIALFLOOR ahead (breaking blocks, scoring AXE_GOALs, which catch it) and is caught back at
/// rest when something solid stops it.
/// </summary>
public class DK_AXE : MonoBehaviour
{
    enum STATE { HELD, FLYING }
    STATE STATUS;
    MotherBrain.DIRECTION DIR;
    Vector3 REST;

    void Awake()
    {
        REST = transform.localPosition;
    }

    public void BALL_HIT()
    {
        DIR = GameMaster.GM.PC.Ball.DIR;
        STATUS = STATE.FLYING;
    }

    public void FORCE_CATCH()
    {
        STATUS = STATE.HELD;
        transform.localPosition = REST;
    }

    void FixedUpdate()
    {
        if (STATUS != STATE.FLYING) return;
        // Looks 8 units ahead, as the ball does. A floor that AXE_HIT broke has its collider off;
        // one still standing stops the axe like a wall.
        RaycastHit2D HIT = Physics2D.Raycast(transform.position, STEP(), 8, MotherBrain.MB.WALL | MotherBrain.MB.GROUND | MotherBrain.MB.CIELING);
        if (HIT.collider != null)
        {
            if (HIT.collider.CompareTag("SPECIALFLOOR")) HIT.collider.GetComponent<Floor>().AXE_HIT(this);
            if (STATUS == STATE.FLYING && HIT.collider.enabled) FORCE_CATCH();
            return;
        }
        transform.position += STEP() * 4 * GameMaster.GM.TimeMulti;
    }

    Vector3 STEP()
    {
        switch (DIR)
        {
            case MotherBrain.DIRECTION.UP: return Vector3.up;
            case MotherBrain.DIRECTION.DOWN: return Vector3.down;
            case MotherBrain.DIRECTION.LEFT: return Vector3.left;
            case MotherBrain.DIRECTION.RIGHT: return Vector3.right;
            case MotherBrain.DIRECTION.UPLEFT: return new Vector3(-1, 1, 0);
            case MotherBrain.DIRECTION.UPRIGHT: return new Vector3(1, 1, 0);
            case MotherBrain.DIRECTION.DOWNLEFT: return new Vector3(-1, -1, 0);
            case MotherBrain.DIRECTION.DOWNRIGHT: return new Vector3(1, -1, 0);
            default: return Vector3.zero;
        }
    }
}
