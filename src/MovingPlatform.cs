/*
 * Moves the first child around a loop of up to four marker transforms, A to D, either forwards or
 * in reverse. Awake picks the first target from MOVETYPE. FixedUpdate steps the child toward the
 * current target's world position by SPEED times GameMaster.GM.TimeMulti, and Arrive picks the
 * next target once the child is there. Marker positions are read on every step, so moving a marker
 * at runtime bends the path.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour
{
    public enum COUNT
    {
        COUNT2,
        COUNT3,
        COUNT4,
        REVERCOUNT2,
        REVERCOUNT3,
        REVERCOUNT4
    }

    public enum DESTINATION
    {
        A,
        B,
        C,
        D
    }

    public Transform PLAT;
    public Transform PosA, PosB, PosC, PosD;
    public int SPEED = 1;
    /// <summary>
    /// COUNT2, COUNT3 and COUNT4 cycle through the first two, three or four markers in order, and
    /// the REVER variants walk the same markers backwards.
    /// </summary>
    public COUNT MOVETYPE = COUNT.COUNT2;
    DESTINATION DEST = DESTINATION.A;

    void Awake()
    {
        // Overwrites any PLAT assigned in the inspector, so the moving object must be child 0 of
        // this transform.
        PLAT = transform.GetChild(0);
        switch (MOVETYPE)
        {
            case COUNT.COUNT2: DEST = DESTINATION.A; break;
            case COUNT.COUNT3: DEST = DESTINATION.A; break;
            case COUNT.COUNT4: DEST = DESTINATION.A; break;
            // Reverse modes start at the last marker of their loop, so REVERCOUNT3 heads for C
            // first.
            case COUNT.REVERCOUNT2: DEST = DESTINATION.B; break;
            case COUNT.REVERCOUNT3: DEST = DESTINATION.C; break;
            case COUNT.REVERCOUNT4: DEST = DESTINATION.D; break;
        }
    }

    void FixedUpdate()
    {
        switch (DEST)
        {
            case DESTINATION.A:
                // Only the current target's marker is read, so COUNT2 and REVERCOUNT2 need only
                // PosA and PosB assigned.
                PLAT.position = Vector3.MoveTowards(PLAT.position, PosA.position, SPEED * GameMaster.GM.TimeMulti);
                if (PLAT.position == PosA.position)
                {
                    Arrive();
                }
                break;

            case DESTINATION.B:
                PLAT.position = Vector3.MoveTowards(PLAT.position, PosB.position, SPEED * GameMaster.GM.TimeMulti);
                if (PLAT.position == PosB.position)
                {
                    Arrive();
                }
                break;

            case DESTINATION.C:
                PLAT.position = Vector3.MoveTowards(PLAT.position, PosC.position, SPEED * GameMaster.GM.TimeMulti);
                if (PLAT.position == PosC.position)
                {
                    Arrive();
                }
                break;

            case DESTINATION.D:
                PLAT.position = Vector3.MoveTowards(PLAT.position, PosD.position, SPEED * GameMaster.GM.TimeMulti);
                if (PLAT.position == PosD.position)
                {
                    Arrive();
                }
                break;
        }
        // MotherBrain.MB.PixelLock is applied every step, after the arrival check has run.
        PLAT.position = MotherBrain.MB.PixelLock(PLAT.position);
    }

    /// <summary>
    /// Called only when the child sits on the current target; it changes DEST and never moves the
    /// child itself.
    /// </summary>
    void Arrive()
    {
        switch (MOVETYPE)
        {
            case COUNT.COUNT2:
                switch (DEST)
                {
                    case DESTINATION.A: DEST = DESTINATION.B; break;
                    case DESTINATION.B: DEST = DESTINATION.A; break;
                } break;
            case COUNT.COUNT3:
                switch (DEST)
                {
                    case DESTINATION.A: DEST = DESTINATION.B; break;
                    case DESTINATION.B: DEST = DESTINATION.C; break;
                    case DESTINATION.C: DEST = DESTINATION.A; break;
                } break;
            case COUNT.COUNT4:
                switch (DEST)
                {
                    case DESTINATION.A: DEST = DESTINATION.B; break;
                    case DESTINATION.B: DEST = DESTINATION.C; break;
                    case DESTINATION.C: DEST = DESTINATION.D; break;
                    case DESTINATION.D: DEST = DESTINATION.A; break;
                } break;

            // Same transitions as COUNT2; the two modes differ only in the starting target set in
            // Awake.
            case COUNT.REVERCOUNT2:
                switch (DEST)
                {
                    case DESTINATION.A: DEST = DESTINATION.B; break;
                    case DESTINATION.B: DEST = DESTINATION.A; break;
                } break;
            case COUNT.REVERCOUNT3:
                switch (DEST)
                {
                    case DESTINATION.A: DEST = DESTINATION.C; break;
                    case DESTINATION.B: DEST = DESTINATION.A; break;
                    case DESTINATION.C: DEST = DESTINATION.B; break;
                } break;
            // Starting at D, the order runs D, C, B, A, then back to D.
            case COUNT.REVERCOUNT4:
                switch (DEST)
                {
                    case DESTINATION.A: DEST = DESTINATION.D; break;
                    case DESTINATION.B: DEST = DESTINATION.A; break;
                    case DESTINATION.C: DEST = DESTINATION.B; break;
                    case DESTINATION.D: DEST = DESTINATION.C; break;
                } break;
        }
    }


}
