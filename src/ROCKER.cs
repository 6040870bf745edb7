using UnityEngine;

/// <summary>
/// Riff, the guitarist boss. It asks GameMaster for its intro when it appears, can be hurt once
/// AGRO is called, and ends the level itself at 0 HP as MALICE1 does (ROCKER_CUTSCENE has no ending).
/// </summary>
public class ROCKER : Enemy
{
    protected override void Awake() { base.Awake(); DORMANT = true; }

    void Start() { GameMaster.GM.ROCKER_CUTSCENE(true, this); }

    public void AGRO() { DORMANT = false; }

    protected override void DIE()
    {
        FALL();
        GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
        GameMaster.GM.LevelComplete(true);
    }
}
