using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

// A component beside GameMaster (its public Save field is filled by the scene). Data is the game in play,
// OverallData what holds across saves (achievements, leaderboard), PlayerOptions the settings.
// Files under Application.persistentDataPath: PS1.syr .. PS3.syr (PlayerData), OP.syr (OverallProgress), GO.syr (GameOptions).
public class SaveSystem : MonoBehaviour
{
    public enum Slot { Slot1, Slot2, Slot3 }
    public enum MODE { NORMAL, MALICE, NEW_PLUS }
    // Every caller's "not met yet" reads as the fresh value; LOCKED (petrified, imprisoned, not reachable yet) is set per villager.
    public enum Quest { NULL, STAGE0, STAGE1, STAGE2, STAGE3, STAGE4, STAGE5, STAGE6, STAGE7, STAGE8, STAGE9, QUESTCOMPLETE, LOCKED,
        START = NULL, INACTIVE = NULL, CLOSED = NULL, OFF = NULL }
    // A slot is either not collected yet (0; each caller names that state after what the slot holds) or COLLECTED.
    public enum COLLECTABLE { NULL, COLLECTED,
        NONE = NULL, UNCOLLECTED = NULL, NOT_COLLECTED = NULL, NOT_FOUND = NULL, MISSING = NULL, OPEN = NULL, OFF = NULL, KEY1 = NULL, UNLOCKED = NULL, UN_UNLOCKED = NULL }
    // BOOK.cs calls a BOOKS slot that is not found yet "off".
    public static class Books { public const COLLECTABLE off = COLLECTABLE.NULL; }
    public enum ACHIEVEMENT { INCOMPLETE, COMPLETED }
    public enum COLOR_PREF { NORMAL, COLOR_OW, GHOST }
    public enum CAMERA_SETTING { TILE0, TILE1, TILE2, TILE3, TILE4, TILE5 }
    // Quest slots by story name (MAILBOX's letters) and by event (GameMaster.3)
    public enum CHAPTER { BONBON = 2, LOST = 3, XAVIER = 5, MERCHANT = 6, JESS = 7, NELSON = 16, PARSLEY = 17, RALLY = 20, ZIRA = 21, WILLOW = 22, BELLE = 25, KRISS = 26 }
    public enum QUEST { BONNIEVANIA = 16, YANA = 25, OATHBIND_VI = 41 }

    [Serializable]
    public class LEVEL
    {
        // default is LOCKED: SAVE_BUTTON tells it apart from INCOMPLETE
        public enum STATE { LOCKED, INCOMPLETE, UNLOCKED, COMPLETE }
        public STATE COMPLETIONSTATE;
        public COLLECTABLE SPEED_MEDAL, TARGET_MEDAL, LONGSHOT_MEDAL, FIRSTROSE, SECONDROSE, THIRDROSE;
    }

    [Serializable]
    public class PlayerSave
    {
        public MODE ACTIVE_MODE;
        public bool COMPLETE;
        public int COINS;
        public int LIVES = 3;
        public PlayerCharacter.POCKET_ITEM EQUIPPED_POCKET;
        public Quest[] Quests = new Quest[65];              // by villager ID, 1 (BELLE) to 64
        public Quest[] NON_NPC_QUESTS = new Quest[30];
        public Quest[] CUTSCENE = new Quest[17];            // boss intros and story scenes seen
        public COLLECTABLE[] COLLECTION = new COLLECTABLE[33];   // 0-9 ingredients/recipes, 23-32 artifacts
        public COLLECTABLE[] DATING_ADVICE = new COLLECTABLE[27];
        public COLLECTABLE[] BOOKS = new COLLECTABLE[15];
        public bool[] SWORDS = new bool[25];
        public COLLECTABLE[] SOULS = new COLLECTABLE[20];
        public COLLECTABLE[] PORTAL_FRAGMENTS = new COLLECTABLE[10];
        public LEVEL[] LEVELS = new LEVEL[80];              // by LevelID: build scenes 3 to 82

        public PlayerSave()
        {
            for (int i = 0; i < LEVELS.Length; i++) LEVELS[i] = new LEVEL();
            // still petrified (3, 6, 7, 8), imprisoned (2), waiting in a level (14), or met only later (18, 22, 38, 42, 57)
            foreach (int ID in new int[] { 2, 3, 6, 7, 8, 14, 18, 22, 38, 42, 57 }) Quests[ID] = Quest.LOCKED;
        }
    }

    [Serializable]
    public class Overall
    {
        public ACHIEVEMENT[] ACHIEVEMENTS = new ACHIEVEMENT[40];   // IDs 0 to 39
        public int[] BELLE_LEADERBOARD = new int[10];              // best arcade scores, highest first
    }

    [Serializable]
    public class Options
    {
        public COLOR_PREF PLAYER_COLOR;
        public CAMERA_SETTING CAM;
        public int TXT = 3;                 // text speed 0 to 5
        public float SFX, OST;              // mixer volumes in dB
    }

    // One arcade run; not written to disk.
    public class ARCADE_RUN
    {
        public int LIVES, COINS, SCORE, LEVEL_ID;
        public float TIME;
        public bool[] BANNERS = new bool[5];
    }

    public PlayerSave Data = new PlayerSave();
    public Overall OverallData = new Overall();
    public Options PlayerOptions = new Options();
    public ARCADE_RUN ARCADE = new ARCADE_RUN();
    int SLOT;           // 1 to 3 once a slot is loaded, 0 in the arcade
    bool PLUS;          // START_NEW_PLUS before START_ARCADE: the run's fresh data gets the carry-over

    static string PATH(string NAME) { return Application.persistentDataPath + "/" + NAME + ".syr"; }

    static void WRITE(string NAME, object O)
    {
        using (FileStream file = File.Create(PATH(NAME))) new BinaryFormatter().Serialize(file, O);
    }

    static object READ(string NAME)
    {
        if (!File.Exists(PATH(NAME))) return null;
        using (FileStream file = File.Open(PATH(NAME), FileMode.Open)) return new BinaryFormatter().Deserialize(file);
    }

    #region Files
    // Writes the game in play to its slot, and the settings with it.
    public void Save()
    {
        OptionsSave();
        if (SLOT == 0) return;
        WRITE("PS" + SLOT, new PlayerData { PlayerStats = Data });
    }

    // A saved slot continues; an empty one starts a new game from the mode select, saved once a mode is picked.
    public void Load(Slot S)
    {
        SLOT = (int)S + 1;
        PLUS = false;
        PlayerData P = (PlayerData)READ("PS" + SLOT);
        if (P != null)
        {
            Data = P.PlayerStats;
            GameMaster.GM.LoadIntoGame();
        }
        else
        {
            Data = new PlayerSave();
            GameMaster.GM.GMODE = GameMaster.GAME_MODE.ADVENTURE;
            GameMaster.GM.UI.OpenMenu(UI.MenuScreen.MODE);
        }
    }

    public void DeleteSave(int N) { File.Delete(PATH("PS" + N)); }

    public void OverallSave() { WRITE("OP", new OverallProgress { SaveState = OverallData }); }

    public void LoadOverall()
    {
        OverallProgress O = (OverallProgress)READ("OP");
        OverallData = O != null ? O.SaveState : new Overall();
    }

    public void OptionsSave() { WRITE("GO", new GameOptions { PlayerPrefs = PlayerOptions }); }

    public void LoadOptions()
    {
        GameOptions G = (GameOptions)READ("GO");
        PlayerOptions = G != null ? G.PlayerPrefs : new Options();
    }

    public void VOL_CHECK()
    {
        GameMaster.GM.Mixer.SetFloat("SFX", PlayerOptions.SFX);
        GameMaster.GM.Mixer.SetFloat("OST", PlayerOptions.OST);
    }
    #endregion

    #region Modes
    // The mode select's carried-over variant: artifacts whose feat was earned in any save, and in the arcade all foods.
    public void START_NEW_PLUS()
    {
        if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE) { PLUS = true; return; }
        CARRY_OVER(false);
    }

    void CARRY_OVER(bool FOODS)
    {
        // artifact COLLECTION slot, and the achievement granted with it
        int[,] ARTIFACTS = { { 23, 25 }, { 24, 20 }, { 25, 29 }, { 26, 24 }, { 27, 31 }, { 28, 23 }, { 29, 28 }, { 30, 27 }, { 32, 30 } };
        for (int i = 0; i < ARTIFACTS.GetLength(0); i++)
            if (OverallData.ACHIEVEMENTS[ARTIFACTS[i, 1]] == ACHIEVEMENT.COMPLETED) Data.COLLECTION[ARTIFACTS[i, 0]] = COLLECTABLE.COLLECTED;
        // recipes 1, 3, 5, 7, 9 put the foods on sale
        if (FOODS) for (int i = 1; i < 10; i += 2) Data.COLLECTION[i] = COLLECTABLE.COLLECTED;
    }

    // The arcade plays on fresh data of its own that no slot receives.
    public void RESET_ARCADE()
    {
        SLOT = 0;
        Data = new PlayerSave();
        if (PLUS) CARRY_OVER(true);
        PLUS = false;
        ARCADE = new ARCADE_RUN();
    }

    public void CREATE_ARCADE_DATA() { ARCADE = new ARCADE_RUN(); }

    // A carried cursed skull triples coins and points gained (ELINORE's offer).
    int SKULL(int N)
    {
        PlayerCharacter PC = GameMaster.GM.PC;
        return N > 0 && PC && PC.POCKET == PlayerCharacter.POCKET_ITEM.SKULLED ? N * 3 : N;
    }

    public void ADDCOINS(int N)
    {
        N = SKULL(N);
        Data.COINS += N;
        if (N > 0) ARCADE.COINS += N;
    }

    public void ADDPOINTS(int N) { ARCADE.SCORE += SKULL(N); }

    public void ADDLIVES(int N)
    {
        ARCADE.LIVES += N;
        GameMaster.GM.UI.Update_LIVES();
    }

    public void ADD_BELLE_LEADERBOARD(int SCORE)
    {
        int[] BOARD = OverallData.BELLE_LEADERBOARD;
        for (int i = 0; i < BOARD.Length; i++)
            if (SCORE > BOARD[i]) { int HELD = BOARD[i]; BOARD[i] = SCORE; SCORE = HELD; }
        OverallSave();
    }
    #endregion

    #region Counts
    // The four stone rescues (achievement 14) are all done.
    public bool RESCUE_CHECK()
    {
        foreach (int ID in new int[] { 3, 6, 7, 8 }) if (Data.Quests[ID] == Quest.LOCKED) return false;
        return true;
    }

    static int COUNT(COLLECTABLE[] C)
    {
        int N = 0;
        foreach (COLLECTABLE c in C) if (c == COLLECTABLE.COLLECTED) N++;
        return N;
    }

    public int BOOK_COUNT() { return COUNT(Data.BOOKS); }
    public int SOUL_COUNT() { return COUNT(Data.SOULS); }

    public int OATHBLADE_COUNT()
    {
        int N = 0;
        foreach (bool b in Data.SWORDS) if (b) N++;
        return N;
    }

    public int SPEED_COUNT()
    {
        int N = 0;
        foreach (LEVEL L in Data.LEVELS) if (L.SPEED_MEDAL == COLLECTABLE.COLLECTED) N++;
        return N;
    }

    public int TARGET_COUNT()
    {
        int N = 0;
        foreach (LEVEL L in Data.LEVELS) if (L.TARGET_MEDAL == COLLECTABLE.COLLECTED) N++;
        return N;
    }

    public int ROSE_COUNT()
    {
        int N = 0;
        foreach (LEVEL L in Data.LEVELS) N += COUNT(new COLLECTABLE[] { L.FIRSTROSE, L.SECONDROSE, L.THIRDROSE });
        return N;
    }
    #endregion
}
