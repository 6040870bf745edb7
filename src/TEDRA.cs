using UnityEngine;

/// <summary>
/// Graven boss. It asks GameMaster for its intro when it appears and can be hurt once AGRO is
/// called. At 0 HP it hands the ending to TEDRA_CUTSCENE(false), which ends the level.
/// </summary>
public class TEDRA : Enemy
{
    protected override void Awake() { base.Awake(); DORMANT = true; }

    void Start() { GameMaster.GM.TEDRA_CUTSCENE(true, this); }

    public void AGRO() { DORMANT = false; }

    protected override void DIE()
    {
        FALL();
        GameMaster.GM.TEDRA_CUTSCENE(false, this);
    }
}
