using UnityEngine;

/// <summary>
/// Bonnie in her second fight (declared in BonnieBosses.cs, where it was BONNIE2), on the same object
/// as her BONNIE villager script, whose Chat starts the fight. Her SHIELD barriers turn the ball;
/// only a vault on her head (VAULT_HIT) costs her HP, and each such hit raises the barriers again.
/// At 0 HP she is marked BEATEN and Chat hands the ending to BONNIE2_CUTSCENE(false).
/// </summary>
public partial class BONNIE_BOSS
{
    protected override void Awake() { base.Awake(); DORMANT = true; }

    protected override void BALL(JesterBall Ball) { Ball.Reflect(); }

    protected override void STOMP(PlayerCharacter PC)
    {
        VAULT_HIT();
        PC.Vault();
    }

    protected override void HURT()
    {
        base.HURT();
        RECOVER();
    }

    protected override void DIE()
    {
        FALL();
        BONNIE B = GetComponent<BONNIE>();
        B.BEATEN();
        B.Chat();
    }
}
