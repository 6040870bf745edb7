using UnityEngine;

/// <summary>
/// Interactable HANG: the player latches on by touching it (Contact calls CONTACT after
/// PlayerCharacter.Hang parents the player here) and lets go through CD (CD_FIRE). A hook with a
/// MAX_ANG swings like a pendulum LENGTH units below the point above it, carrying the player, whose
/// pose follows the swing (PlayerCharacter.SWING_ANGLE).
/// </summary>
public class HANG_HOOK : MonoBehaviour
{
    public int MAX_ANG;
    public int LENGTH = 32;
    int CUR_ANG;
    MotherBrain.DIRECTION SWING_DIR = MotherBrain.DIRECTION.RIGHT;
    bool HELD;
    Vector3 PIVOT;

    void Awake()
    {
        PIVOT = transform.position + Vector3.up * LENGTH;
    }

    void FixedUpdate()
    {
        if (MAX_ANG == 0) { return; }
        // One degree per tick; the direction turns at either end of the arc.
        if (SWING_DIR == MotherBrain.DIRECTION.RIGHT)
        {
            CUR_ANG++;
            if (CUR_ANG >= MAX_ANG) { SWING_DIR = MotherBrain.DIRECTION.LEFT; }
        }
        else
        {
            CUR_ANG--;
            if (CUR_ANG <= -MAX_ANG) { SWING_DIR = MotherBrain.DIRECTION.RIGHT; }
        }
        float RAD = CUR_ANG * Mathf.Deg2Rad;
        transform.position = MotherBrain.MB.PixelLock(PIVOT + new Vector3(Mathf.Sin(RAD) * LENGTH, -Mathf.Cos(RAD) * LENGTH, 0));
        if (HELD) { GameMaster.GM.PC.SWING_ANGLE(CUR_ANG, MAX_ANG, SWING_DIR); }
    }

    public void CONTACT()
    {
        HELD = true;
    }

    public void CD_FIRE()
    {
        HELD = false;
    }
}
