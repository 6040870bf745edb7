using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moonshine, the swamp boss. It asks GameMaster for its intro when it appears; once AGRO is
/// called it punches with one of its VINE_FISTs at a time, and each fist reports back through
/// COMPLETE. It ends the level itself at 0 HP as MALICE1 does (MOONSHINE_CUTSCENE has no ending).
/// </summary>
public class GARDENER : Enemy
{
    public List<VINE_FIST> FISTS;
    // Steps until the next punch; 0 while a fist is out.
    int FRAMES;

    protected override void Awake() { base.Awake(); DORMANT = true; }

    void Start() { GameMaster.GM.MOONSHINE_CUTSCENE(true, this); }

    public void AGRO()
    {
        DORMANT = false;
        PUNCH();
    }

    /// <summary>
    /// Called by a VINE_FIST once it is back at rest; the next punch follows 60 steps later.
    /// </summary>
    public void COMPLETE()
    {
        if (HP > 0) FRAMES = 60;
    }

    protected override void FixedUpdate()
    {
        base.FixedUpdate();
        if (FRAMES > 0)
        {
            FRAMES--;
            if (FRAMES <= 0) PUNCH();
        }
    }

    void PUNCH()
    {
        FISTS[Random.Range(0, FISTS.Count)].PUNCH();
    }

    protected override void DIE()
    {
        FALL();
        FRAMES = 0;
        GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
        GameMaster.GM.LevelComplete(true);
    }
}
