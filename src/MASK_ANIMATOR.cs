using UnityEngine;

// The player's child 3: the mask that opens a view into secret areas. TRANSITION opens it fully while
// the player stands in a SECRET zone; the GAZE_RING pocket item keeps it open a little at all times.
// The mask grows or shrinks each fixed step toward the size its state asks for.
public class MASK_ANIMATOR : MonoBehaviour
{
    public float REVEAL_SIZE = 1f;
    public float GAZE_SIZE = 0.5f;
    public float STEP = 0.1f;
    bool REVEAL;
    bool GAZE;

    void Awake()
    {
        transform.localScale = Vector3.zero;
    }

    public void TRANSITION(bool OPEN)
    {
        REVEAL = OPEN;
    }

    public void GAZE_RING(bool ON)
    {
        GAZE = ON;
    }

    void FixedUpdate()
    {
        float TARGET = REVEAL ? REVEAL_SIZE : (GAZE ? GAZE_SIZE : 0f);
        float S = Mathf.MoveTowards(transform.localScale.x, TARGET, STEP);
        transform.localScale = new Vector3(S, S, 1f);
    }
}
