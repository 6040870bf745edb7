using UnityEngine;

/// <summary>
/// Graven boss. It asks GameMaster for its intro when it appears and can be hurt once AGRO is
/// called. At 0 HP it hands the ending to LEER_CUTSCENE(false), which ends the level.
/// </summary>
public class LEER : Enemy
{
    protected override void Awake() { base.Awake(); DORMANT = true; }

    void Start() { GameMaster.GM.LEER_CUTSCENE(true, this); }

    public void AGRO() { DORMANT = false; }

    protected override void DIE()
    {
        FALL();
        GameMaster.GM.LEER_CUTSCENE(false, this);
    }
}
