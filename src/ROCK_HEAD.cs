using UnityEngine;

/// <summary>
/// The guardian boss. It asks GameMaster for its intro when it appears (GUARDIAN_CUTSCENE also
/// makes it the MASSIVE_ENEMY that a player death removes), can be hurt once AGRO is called, and
/// ends the level itself at 0 HP as MALICE1 does (GUARDIAN_CUTSCENE has no ending).
/// </summary>
public class ROCK_HEAD : Enemy
{
    protected override void Awake() { base.Awake(); DORMANT = true; }

    void Start() { GameMaster.GM.GUARDIAN_CUTSCENE(true, this); }

    public void AGRO() { DORMANT = false; }

    protected override void DIE()
    {
        FALL();
        GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
        GameMaster.GM.LevelComplete(true);
    }
}
