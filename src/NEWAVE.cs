/*
 * Moves the object left or right by SPEED units per fixed step. After about every 8 units of
 * travel it checks ahead with a 16-unit raycast against MotherBrain.MB.WALL and with
 * MotherBrain.MB.CliffCheck. When that check fails, it disables its collider, fires the EXPIRE
 * trigger and destroys itself 24 fixed steps later.
 */
using UnityEngine;

public class NEWAVE : MonoBehaviour
{
    public enum MOVE_STATE
    {
        MOVING,
        DYING
    }

    MOVE_STATE STATUS;
    Animator ANIM;

    public MotherBrain.DIRECTION DIR;
    public RaycastHit2D Struck;

    public int SPEED = 1;
    /// <summary>
    /// While moving, FRAMES counts distance, because it is reduced by SPEED. While dying, it counts
    /// fixed steps.
    /// </summary>
    int FRAMES = 8;

    void Awake()
    {
        ANIM = GetComponent<Animator>();
    }

    private void FixedUpdate()
    {
        switch (STATUS)
        {
            case MOVE_STATE.MOVING:
                // UP and DOWN leave the position unchanged, but they still pick the ray direction
                // in MOVE_CHECK.
                switch (DIR)
                {
                    case MotherBrain.DIRECTION.LEFT:
                        transform.position -= Vector3.right * SPEED;
                        break;

                    case MotherBrain.DIRECTION.RIGHT:
                        transform.position += Vector3.right * SPEED;
                        break;
                }

                // With SPEED 3 the count runs 5, 2, -1, so the check comes after 9 units of travel
                // rather than 8.
                FRAMES -= SPEED;
                if (FRAMES <= 0)
                {
                    MOVE_CHECK();
                }
                break;

            case MOVE_STATE.DYING:
                FRAMES--;
                if (FRAMES <= 0)
                {
                    Destroy(gameObject);
                }
                break;
        }
    }

    void MOVE_CHECK()
    {
        switch (DIR)
        {
            case MotherBrain.DIRECTION.DOWN:
                Struck = Physics2D.Raycast(transform.position, -Vector3.up, 16, MotherBrain.MB.WALL);
                break;

            case MotherBrain.DIRECTION.LEFT:
                Struck = Physics2D.Raycast(transform.position, -Vector3.right, 16, MotherBrain.MB.WALL);
                break;

            case MotherBrain.DIRECTION.RIGHT:
                Struck = Physics2D.Raycast(transform.position, Vector3.right, 16, MotherBrain.MB.WALL);
                break;

            case MotherBrain.DIRECTION.UP:
                Struck = Physics2D.Raycast(transform.position, Vector3.up, 16, MotherBrain.MB.WALL);
                break;
        }

        // Movement continues only when the ray hit nothing and CliffCheck returns true. The reset
        // to 8 discards any overshoot below zero.
        if (Struck.collider == null && MotherBrain.MB.CliffCheck(transform.position, DIR, 24, 16))
        {
            FRAMES = 8;
            return;
        }
        else
        {
            // Disabled first so the wave stops colliding while the expire animation plays out over
            // the 24 steps.
            GetComponent<Collider2D>().enabled = false;
            FRAMES = 24;
            STATUS = MOVE_STATE.DYING;
            ANIM.SetTrigger("EXPIRE");
        }
    }
}
