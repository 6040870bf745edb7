using UnityEngine;

/// <summary>
/// A block tagged LIFT that the flying ball swallows (JesterBall.SWALLOW_LIFT). While swallowed it
/// is hidden and rides inside the ball. THROW (X while the ball holds it) spits it out where the
/// ball is: it flies the way the player faces, LIGHT ones faster than HEAVY ones, until something
/// stops it, then drops to the ground and is solid again.
/// </summary>
public class LIFT_OBJECT : MonoBehaviour
{
    public enum WEIGHT_CLASS { LIGHT, HEAVY }
    public WEIGHT_CLASS WEIGHT;
    // Half the block's size: walls and ground are probed from its edge.
    public int HALF = 8;
    enum STATE { IDLE, SWALLOWED, FLYING, FALLING }
    STATE STATUS;
    JesterBall HOLDER;
    MotherBrain.DIRECTION DIR;

    public void SWALLOW(JesterBall Ball)
    {
        HOLDER = Ball;
        STATUS = STATE.SWALLOWED;
        GetComponent<Collider2D>().enabled = false;
        GetComponent<SpriteRenderer>().enabled = false;
    }

    public void THROW()
    {
        transform.position = HOLDER.transform.position;
        HOLDER = null;
        DIR = GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.LEFT ? MotherBrain.DIRECTION.LEFT : MotherBrain.DIRECTION.RIGHT;
        GetComponent<SpriteRenderer>().enabled = true;
        STATUS = STATE.FLYING;
    }

    void FixedUpdate()
    {
        int STEP = WEIGHT == WEIGHT_CLASS.LIGHT ? 4 : 2;
        switch (STATUS)
        {
            case STATE.SWALLOWED:
                transform.position = HOLDER.transform.position;
                break;
            case STATE.FLYING:
                Vector3 SIDE = DIR == MotherBrain.DIRECTION.LEFT ? Vector3.left : Vector3.right;
                if (MotherBrain.MB.MoveCheck(transform.position + SIDE * HALF, DIR, false, STEP))
                { transform.position += SIDE * STEP; }
                else { STATUS = STATE.FALLING; }
                break;
            case STATE.FALLING:
                if (MotherBrain.MB.MoveCheck(transform.position - Vector3.up * HALF, MotherBrain.DIRECTION.DOWN, false, 2))
                { transform.position -= Vector3.up * 2; }
                else
                {
                    STATUS = STATE.IDLE;
                    GetComponent<Collider2D>().enabled = true;
                }
                break;
        }
    }
}
