using UnityEngine;

/// <summary>
/// Final Graven boss. It asks GameMaster for its intro when it appears and can be hurt once AGRO
/// is called. At 0 HP it hands over to LEADRA_CUTSCENE(false), whose LEADRA_END closes the story.
/// </summary>
public class LEADRA : Enemy
{
    protected override void Awake() { base.Awake(); DORMANT = true; }

    void Start() { GameMaster.GM.LEADRA_CUTSCENE(true, this); }

    public void AGRO() { DORMANT = false; }

    protected override void DIE()
    {
        FALL();
        GameMaster.GM.LEADRA_CUTSCENE(false, this);
    }
}
