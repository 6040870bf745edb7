using UnityEngine;

/// <summary>
/// Beakston, Bonnie's bird, the boss of her first fight (declared in BonnieBosses.cs, where it was
/// BONNIE1). It asks GameMaster for its intro when it appears, can be hurt once AGRO is called,
/// and ends the level itself at 0 HP as MALICE1 does (BONNIE1_CUTSCENE has no ending); in an arcade
/// mode it is the last stage's boss, and its fall ends the run (ARCADE_FINALE).
/// </summary>
public partial class BEAKSTON
{
    protected override void Awake() { base.Awake(); DORMANT = true; }

    void Start() { GameMaster.GM.BONNIE1_CUTSCENE(true, this); }

    public void AGRO() { DORMANT = false; }

    protected override void DIE()
    {
        FALL();
        GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
        if (GameMaster.GM.ARCADE_CHECK()) { GameMaster.GM.ARCADE_FINALE(); }
        else { GameMaster.GM.LevelComplete(true); }
    }
}
