using UnityEngine;

/// <summary>
/// Ardas, the dead knight. Its armour turns the ball, stomps and slide kicks; it only loses HP when
/// its DK_AXE is knocked into one of its child AXE_GOAL floors (Floor.AXE_HIT calls GOAL). It asks
/// GameMaster for its intro when it appears, can be hurt once AGRO is called, and ends the level
/// itself at 0 HP as MALICE1 does (DEATHKNIGHT_CUTSCENE has no ending).
/// </summary>
public class DEAD_KNIGHT : Enemy
{
    protected override void Awake() { base.Awake(); DORMANT = true; }

    void Start() { GameMaster.GM.DEATHKNIGHT_CUTSCENE(true, this); }

    public void AGRO() { DORMANT = false; }

    /// <summary>
    /// A NORMAL goal (GOOD) costs the knight 1 HP; a SPIKED one does it no harm.
    /// </summary>
    public void GOAL(bool GOOD)
    {
        if (GOOD) TAKE_DAMAGE();
    }

    protected override void BALL(JesterBall Ball) { Ball.Reflect(); }

    protected override void STOMP(PlayerCharacter PC) { PC.Vault(); }

    protected override void KICKED(PlayerCharacter PC) { PC.SLIDE_REFLECT(); }

    protected override void DIE()
    {
        FALL();
        GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
        GameMaster.GM.LevelComplete(true);
    }
}
