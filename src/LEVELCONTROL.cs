using UnityEngine;

// One per level scene. It registers as GameMaster.GM.LEVEL in Awake (LoadFade waits for that, then puts
// the player at START). It keeps the level's time in seconds (counted while the game is INGAME), the
// checkpoint the player respawns at, what the medals need, and the coins a death drops; MEDAL_CHECK at
// the end of the level writes the medals earned into the save's LEVELS[ID].
public class LEVELCONTROL : MonoBehaviour
{
    public int ID;
    public int TUNE;           // the level's music, started when it loads
    public Transform START;
    public CheckPoint FIRST_CHECKPOINT;
    public CheckPoint CurrentCheckpoint;
    public float SPEED_TIME;   // seconds to beat for the speed medal
    public float TIME;
    public bool LONGSHOT;      // the pot was hit from afar, or a boss was beaten without losing HP
    public bool UNDAMAGED = true;
    public int BOSS_STARTHP = 3;
    public Interactable WINSTON;   // (type WINSTON) holds the coins a death dropped until touched
    public int LOST_COINS;
    public int COMBO;          // bounces chained in the air (arcade); a landing ends the chain
    public int COMBO_POINTS = 100;
    public Sprite[] COMBO_SPRITES;   // shown over the player: [0] for a chain of 2, [1] for 3 ...
    bool SPEEDY;
    int START_COINS;
    TARGET[] TARGETS;
    AudioSource SFX;

    void Awake()
    {
        GameMaster.GM.LEVEL = this;
        SFX = GetComponent<AudioSource>();
        CurrentCheckpoint = FIRST_CHECKPOINT;
    }

    void Start()
    {
        GameMaster.GM.BGM.PlayTune(TUNE);
        START_COINS = GameMaster.GM.Save.Data.COINS;
        TARGETS = FindObjectsOfType<TARGET>();
        if (WINSTON) { WINSTON.WINSTON_HIDE(); }
    }

    void Update()
    {
        if (GameMaster.GM.GAMESTATE != GameMaster.STATE.INGAME) { return; }
        TIME += Time.deltaTime;
        // The HUD counts the coins of this level (InitiateHUD and the death sequences set it to 0).
        GameMaster.GM.UI.Update_COINS(GameMaster.GM.Save.Data.COINS - START_COINS);
        // The arcade HUD shows the time of the whole run.
        if (GameMaster.GM.ARCADE_CHECK())
        {
            GameMaster.GM.Save.ARCADE.TIME += Time.deltaTime;
            GameMaster.GM.UI.UPDATE_TIME(GameMaster.GM.Save.ARCADE.TIME);
        }
    }

    /// <summary>
    /// The coins picked up in the level since it began (or since the last death) are dropped where the
    /// player fell, which is why the death sequences show 0 coins; WINSTON appears there holding them.
    /// The save's coins are changed directly, as ADDCOINS would triple a recovery under the skull.
    /// </summary>
    public void PlayerDied()
    {
        int DROP = GameMaster.GM.Save.Data.COINS - START_COINS;
        if (DROP > 0)
        {
            GameMaster.GM.Save.Data.COINS -= DROP;
            LOST_COINS = DROP;
            if (WINSTON)
            {
                WINSTON.transform.position = GameMaster.GM.PC.transform.position;
                WINSTON.WINSTON_SPAWN();
            }
        }
        START_COINS = GameMaster.GM.Save.Data.COINS;
        // The respawn refills HP to 3 and the encounter starts over.
        BOSS_STARTHP = 3;
        COMBO = 0;
    }

    public void RECOVER_COINS()
    {
        GameMaster.GM.Save.Data.COINS += LOST_COINS;
        LOST_COINS = 0;
    }

    public void RESET_TIME()
    {
        TIME = 0;
    }

    /// <summary>
    /// A boss counts as beaten undamaged when the player is still at BOSS_STARTHP (3, full health); a
    /// bandage sets it to 6, above the maximum, so until the next death no boss counts.
    /// </summary>
    public void BOSS_LONGSHOT_CHECK()
    {
        if (GameMaster.GM.PC.HP >= BOSS_STARTHP) { LONGSHOT = true; }
    }

    // Taken when the boss falls, so the outro's time does not count against the speed medal.
    public void BOSS_SPEED_CHECK()
    {
        if (TIME <= SPEED_TIME) { SPEEDY = true; }
    }

    /// <summary>
    /// Shows the medals of this run on the rank display (GameMaster hides it later) and, in the
    /// adventure modes, records them in the save's entry for the level. The target medal needs every
    /// TARGET of the level broken.
    /// </summary>
    public void MEDAL_CHECK()
    {
        if (TIME <= SPEED_TIME) { SPEEDY = true; }
        bool TARGETED = TARGETS.Length > 0;
        foreach (TARGET T in TARGETS) { if (!T.BROKEN) { TARGETED = false; } }

        Animator R = GameMaster.GM.UI.RankDisp;
        R.SetBool("SPEED", SPEEDY); R.SetBool("TARGET", TARGETED); R.SetBool("LONGSHOT", LONGSHOT);
        R.SetTrigger("SHOW");

        if (GameMaster.GM.ARCADE_CHECK()) { return; }
        if (SPEEDY) { GameMaster.GM.Save.Data.LEVELS[ID].SPEED_MEDAL = SaveSystem.COLLECTABLE.COLLECTED; }
        if (TARGETED) { GameMaster.GM.Save.Data.LEVELS[ID].TARGET_MEDAL = SaveSystem.COLLECTABLE.COLLECTED; }
        if (LONGSHOT) { GameMaster.GM.Save.Data.LEVELS[ID].LONGSHOT_MEDAL = SaveSystem.COLLECTABLE.COLLECTED; }
    }

    public void LEVEL_SFX(int SFX_ID)
    {
        SFX.clip = GameMaster.GM.PullSFX(SFX_ID);
        SFX.Play();
    }

    // Every jump switches the level's ghost floors between solid and passable.
    public void GhostFlip()
    {
        foreach (Floor F in FindObjectsOfType<Floor>())
        {
            if (F.Type == Floor.FloorType.GHOSTFLOOR) { F.GhostFloorFlip(); }
        }
    }

    /// <summary>
    /// A landing in arcade mode: a chain of two or more bounces pays COMBO_POINTS per bounce and shows
    /// its number over the player.
    /// </summary>
    public void END_COMBO()
    {
        if (COMBO > 1)
        {
            GameMaster.GM.Save.ADDPOINTS(COMBO_POINTS * COMBO);
            GameMaster.GM.PC.COMBO_GET(COMBO_SPRITES[Mathf.Min(COMBO - 2, COMBO_SPRITES.Length - 1)]);
        }
        COMBO = 0;
    }
}
