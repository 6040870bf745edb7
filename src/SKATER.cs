using UnityEngine;

/// <summary>
/// Skater boss. It asks GameMaster for its intro when it appears, can be hurt once
/// AGRO is called, and ends the level itself at 0 HP as MALICE1 does (SKATER_CUTSCENE has no ending).
/// </summary>
public class SKATER : Enemy
{
    protected override void Awake() { base.Awake(); DORMANT = true; }

    void Start() { GameMaster.GM.SKATER_CUTSCENE(true, this); }

    public void AGRO() { DORMANT = false; }

    protected override void DIE()
    {
        FALL();
        GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
        GameMaster.GM.LevelComplete(true);
    }
}
