using UnityEngine;

/// <summary>
/// Anything tagged ENEMY on a PLAYERTRIGGERS layer: the ball (IntCheck) and the player's trigger
/// box find it there. It loses one HP per hit and dies at 0. Type hands hits to the script beside
/// it; the bosses derive from it.
/// </summary>
public class Enemy : MonoBehaviour
{
    public enum TYPE { NORMAL, THIEF, DODGEBALL, MALICE }
    public TYPE Type;
    public int HP = 1;

    protected Animator ANIM;
    protected Collider2D COLL;
    // Bosses stay dormant until their intro calls AGRO.
    protected bool DORMANT;
    // Steps left in which further hits are ignored, so each hit costs at most 1 HP.
    protected int STUN;
    JesterBall HELD_BALL;

    protected virtual void Awake()
    {
        ANIM = GetComponent<Animator>();
        COLL = GetComponent<Collider2D>();
    }

    protected virtual void FixedUpdate()
    {
        if (STUN > 0) STUN--;
    }

    public void BallHit(JesterBall Ball)
    {
        switch (Type)
        {
            // DODGEBALL_PLAYER takes D as the way the ball was travelling.
            case TYPE.DODGEBALL: GetComponent<DODGEBALL_PLAYER>().BALL_HIT(Ball.DIR); Ball.Reflect(); break;
            // MALICE1 is hurt by stomps only; the ball glances off.
            case TYPE.MALICE: Ball.Reflect(); break;
            case TYPE.THIEF:
                if (HELD_BALL == null)
                {
                    HELD_BALL = Ball;
                    Ball.ENEMY_STEAL(this);
                    ANIM.SetBool("HOLDING", true);
                }
                break;
            default: BALL(Ball); break;
        }
    }

    /// <summary>
    /// YSpeed is the player's vertical speed. Falling onto the enemy from more than 24 units above
    /// its origin is a stomp (the same test as landing on a TARGET); any other touch hurts the player.
    /// </summary>
    public void PlayerContact(PlayerCharacter PC, float YSpeed)
    {
        bool STOMPED = YSpeed < 0 && transform.position.y + 4 < PC.transform.position.y - 20;
        switch (Type)
        {
            case TYPE.DODGEBALL: TOUCH(PC); break;
            case TYPE.MALICE:
                if (STOMPED)
                {
                    // A spiked MALICE1 hurts the player in OW, so only an open one is vaulted off.
                    MALICE1 M = GetComponent<MALICE1>();
                    bool OPEN_HIT = M.DEFENSE_STATUS == MALICE1.DEFENSES.OPEN;
                    M.OW();
                    if (OPEN_HIT) PC.Vault();
                }
                else TOUCH(PC);
                break;
            default:
                if (STOMPED) STOMP(PC);
                else TOUCH(PC);
                break;
        }
    }

    public void SlideKick()
    {
        switch (Type)
        {
            case TYPE.DODGEBALL: TOUCH(GameMaster.GM.PC); break;
            case TYPE.MALICE: TOUCH(GameMaster.GM.PC); break;
            default: KICKED(GameMaster.GM.PC); break;
        }
    }

    /// <summary>
    /// One hit, from the ball, the player, a shot or a crush (MotherBrain).
    /// </summary>
    public void TAKE_DAMAGE()
    {
        switch (Type)
        {
            // MALICE1 keeps its own HP and OW is its hit handler.
            case TYPE.MALICE: GetComponent<MALICE1>().OW(); break;
            // Dodgeball opponents are only knocked out through BALL_HIT, which tallies them.
            case TYPE.DODGEBALL: break;
            default:
                if (!OPEN()) return;
                HP--;
                if (HP <= 0) DIE();
                else HURT();
                break;
        }
    }

    /// <summary>
    /// Called by the ball (Return_Ball) when the player recalls a ball this thief holds.
    /// </summary>
    public void RELEASE_BALL()
    {
        HELD_BALL = null;
        ANIM.SetBool("HOLDING", false);
    }

    protected virtual bool OPEN() { return !DORMANT && STUN <= 0 && HP > 0; }

    protected virtual void BALL(JesterBall Ball) { TAKE_DAMAGE(); Ball.Reflect(); }

    protected virtual void STOMP(PlayerCharacter PC) { TAKE_DAMAGE(); PC.Vault(); }

    protected virtual void KICKED(PlayerCharacter PC) { TAKE_DAMAGE(); PC.SLIDE_REFLECT(); }

    protected virtual void TOUCH(PlayerCharacter PC) { PC.TakeDMG(1, transform.position); }

    protected virtual void HURT()
    {
        // 54 steps, the stun MALICE1 takes after a hit.
        STUN = 54;
        MotherBrain.MB.PLAY_ENEMY_SFX(53);
        ANIM.SetTrigger("OW");
    }

    protected virtual void DIE()
    {
        MotherBrain.MB.PLAY_ENEMY_SFX(37);
        COLL.enabled = false;
        // A thief that falls hands the ball back through Return_Ball, which calls RELEASE_BALL.
        if (HELD_BALL != null) HELD_BALL.Return_Ball();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// A beaten boss stays in view: its collider goes off and it plays DEAD.
    /// </summary>
    protected void FALL()
    {
        MotherBrain.MB.PLAY_ENEMY_SFX(37);
        COLL.enabled = false;
        ANIM.SetTrigger("DEAD");
    }
}
