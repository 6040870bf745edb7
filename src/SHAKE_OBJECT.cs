using UnityEngine;

/// <summary>
/// Jitters this object up to STR units around its resting spot for a number of ticks. Turning the
/// component off (Floor does so when a faller drops) stops the shake and puts the object back.
/// </summary>
public class SHAKE_OBJECT : MonoBehaviour
{
    int STR;
    int FRAMES;
    bool SHAKING;
    Vector3 HOME;

    public void SHAKE(int S, int F)
    {
        if (!SHAKING) { HOME = transform.localPosition; }
        STR = S;
        FRAMES = F;
        SHAKING = true;
        enabled = true;
    }

    void FixedUpdate()
    {
        if (!SHAKING) { return; }
        FRAMES--;
        if (FRAMES <= 0) { STOP(); return; }
        transform.localPosition = HOME + new Vector3(Random.Range(-STR, STR + 1), Random.Range(-STR, STR + 1), 0);
    }

    void OnDisable()
    {
        STOP();
    }

    void STOP()
    {
        if (SHAKING) { transform.localPosition = HOME; SHAKING = false; }
    }
}
