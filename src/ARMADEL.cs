/*
 * Runs a masked NPC that may appear when the scene loads and advances a three-event storyline
 * saved under quest slot 12. Awake gathers sibling components and rolls whether the NPC stays
 * active. Chat is the entry point on each talk: the first talk plays the meeting scene, a later
 * talk can fire the next event, and every other talk shows an idle line. Each dialogue path fills
 * the shared Chatter list and passes it to GameMaster.GM.UI.InitiateChat. The quest stage is
 * stored in GameMaster.GM.Save.Data.Quests, so story progress survives between spawns, while the
 * per-component flags reset each time.
 */
using System.Collections.Generic;
using UnityEngine;

public class ARMADEL : MonoBehaviour
{
    /// <summary>
    /// Index into GameMaster.GM.Save.Data.Quests that holds this NPC's story stage; each save read
    /// and write in this class uses it.
    /// </summary>
    private int ID = 12;
    private string NameString = "???";
    /// <summary>
    /// Shared buffer of speech entries; Chat and Reply clear it before a new exchange fills it.
    /// </summary>
    private List<UI.Speech> Chatter = new();

    /// <summary>
    /// Marks whether this instance has already fired a story event; EventCheck refuses to fire once
    /// it is EVENTED.
    /// </summary>
    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED
    }

    private enum QuestionState
    {
        NULL,
        Marriage,
        MercantileQuest,
        RepItem,
        RepQuestion,
        Minigame,
        Special
    }

    private Interactable Int;
    private NPC NPCSettings;

    // Quest Variables
    private int QID;
    /// <summary>
    /// Roll from 0 to 99 that picks NormalLoop's idle line; it is only rolled on the first talk of
    /// this component's life, so the same line repeats until the NPC respawns.
    /// </summary>
    private int DICE;
    bool Greeted;
    bool GenericSaid;
    /// <summary>
    /// Set when an event fires, so at most one story stage advances per component lifetime.
    /// </summary>
    bool Evented;

    private Animator Anim;
    private Animator EmoteAnim;

    // 2-Part Questioning
    private NPC.QuestionState Question;
    private bool QYes;
    private bool QNo;

    /// <summary>
    /// Being public, it can be set from outside this class; setting it to EVENTED suppresses all
    /// events.
    /// </summary>
    public EVENT_STATUS E_STATE;


    void Awake()
    {
        // These lookups assume the components sit on the same GameObject.
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();

        // SpawnCheck reads GameMaster.GM.Save, so the save data must already exist when this
        // object awakes.
        SpawnCheck();
    }
    #region Dialogue Functions

    void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }
    public void Chat()
    {
        // Clearing first keeps speech from a previous talk out of this one, since Meet and the
        // event methods only append.
        Chatter.Clear();
        NPCSettings.FacePlayer();

        //Quest first talk.
        if (GameMaster.GM.Save.Data.Quests[ID] == default(SaveSystem.Quest))
        {
            Meet();
            return;
        }

        // Meet does not set Greeted, so the next talk after meeting finds STAGE0, passes
        // EventCheck and fires Event1 right away.
        if (EventCheck() == true && !Evented)
        {
            DICE = Random.Range(0, 100);
            Greeted = true;
            Evented = true;
            FireEvent();
            return;
        }
        if (Greeted == false)
        {
            DICE = Random.Range(0, 100);
            Greeted = true;

            NormalLoop();
            return;
        }

        //Default
        NormalLoop();
    }

    /// <summary>
    /// Picks one idle line and starts the chat. With DICE 70 the first branch is taken, 40 gives
    /// the second, 10 the last, so each line has about a one-in-three chance.
    /// </summary>
    public void NormalLoop()
    {
        //Quest Complete
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.QUESTCOMPLETE)
        {
            // The quest-complete line uses CreateSpeech, while the idle lines below use
            // Create_ANCIENT_Speech.
            Chatter.Add(UI.CreateSpeech(ID, 0, "THANK YOU AGAIN BELLE." +
                "*I WISH YOU WELL.", NameString, 5));
        }
        else if (DICE >= 66)
        {
            Chatter.Add(UI.Create_ANCIENT_Speech(ID, 0, "SO YOUNG." +
                "*SO FOOLISH." +
                "*WHO KNOWS WHAT WILL COME OF" +
                "*IT ALL.", NameString, 5));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.Create_ANCIENT_Speech(ID, 0, "I CAN FEEL MY DAUGHTERS EVEN" +
                "*THOSE SLUMBERING." +
                "*LUCKILY STILL NO SIGN OF MY" +
                "*BROTHER.", NameString, 5));
        }
        else
        {
            Chatter.Add(UI.Create_ANCIENT_Speech(ID, 0, "PERHAPS ONE DAY I'LL LEARN" +
                "*MY CHOICES WERE RIGHT.", NameString, 5));
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Sets the quest to STAGE0 before queuing the dialogue, which makes later talks skip this
    /// scene.
    /// </summary>
    public void Meet()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;

        // Belle's lines pass 1, "BELLE" and 8 to UI.CreateSpeech, and this NPC's lines pass ID,
        // NameString and 5; each text is built from fragments joined with '*' markers.
        Chatter.Add(UI.CreateSpeech(1, 7, "IT'S A BIT EARLY" +
            "*TO BE DRESSED FOR ALL SCALES" +
            "*ISN'T IT?", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 5));

        Chatter.Add(UI.CreateSpeech(1, 5, "ARE YOU ALRIGHT?", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 0, "IS YOUR LIFE HAPPY?" +
            "*DO YOU MANAGE TO FIND JOY" +
            "*DESPITE TRIAL AND TRADGEDY?", NameString, 5));

        Chatter.Add(UI.CreateSpeech(1, 5, "I GUESS?" +
            "*WHY DO YOU ASK?" +
            "*DO YOU NEED ME TO GET YOU" +
            "*SOMEONE?", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 0, "WHILE YOUR CONCERN IS" +
            "*APPRECIATED IT IS" +
            "*NOT NEEDED.", NameString, 5));
     
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);

    }
    /// <summary>
    /// Only turns the NPC toward the player; no emote animation is played.
    /// </summary>
    public void ReactEmote()//Belle Emote
    {
        NPCSettings.FacePlayer();
    }
    #endregion

    #region Events

    /// <summary>
    /// Returns true only for STAGE0 through STAGE2 while E_STATE is OPEN; STAGE3, QUESTCOMPLETE and
    /// any other stage give false.
    /// </summary>
    bool EventCheck()
    {
        if (E_STATE == EVENT_STATUS.EVENTED)
            return false;

        switch (GameMaster.GM.Save.Data.Quests[ID])
        {
            case SaveSystem.Quest.STAGE0:
                return true;
            case SaveSystem.Quest.STAGE1:
                return true;
            case SaveSystem.Quest.STAGE2:
                return true;
        }
        return false;
    }

    /// <summary>
    /// Advances the saved stage by one and plays the matching scene: STAGE0 moves to STAGE1 and
    /// plays Event1, STAGE1 moves to STAGE2 and plays Event2, and STAGE2 moves to STAGE3 and plays
    /// Event3. E_STATE becomes EVENTED first, so a second talk in the same spawn cannot fire
    /// another event.
    /// </summary>
    void FireEvent()
    {
        if (E_STATE == EVENT_STATUS.OPEN)
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                case SaveSystem.Quest.STAGE0:
                    E_STATE = EVENT_STATUS.EVENTED;
                    // The stage is saved before the dialogue is queued, so progress is recorded
                    // even if the chat is never finished.
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
                    Event1();
                    break;
                case SaveSystem.Quest.STAGE1:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE2;
                    Event2();
                    break;
                case SaveSystem.Quest.STAGE2:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE3;
                    Event3();
                    break;
            }
           
    }
    /// <summary>
    /// Scene for STAGE0; it only appends to Chatter, which Chat has already cleared.
    /// </summary>
    void Event1()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "BEFORE," +
            "*YOU MENTIONED ALL SCALES," +
            "*WHAT IS" +
            "*THIS?", NameString, 5));

        Chatter.Add(UI.CreateSpeech(1, 5, "YOU'VE NEVER CELEBRATED ALL" +
            "*SCALES?" +
            "*SO YOU MUST BE FROM THE WILDS" +
            "*RIGHT?" +
            "*ANYWAY," +
            "*ALL SCALES IS WHEN PEOPLE PUT" +
            "*ON MASKS," +
            "*SOMETIMES HOODED ROBES TOO," +
            "*AND LIVE TRULY.", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 0, "LIVE TRULY?", NameString, 5));

        Chatter.Add(UI.CreateSpeech(1, 4, "YEAH!" +
            "*WHEN NO ONE KNOWS WHO YOU" +
            "*ARE, PEOPLE CONFESS WHAT" +
            "*THEY REALLY FEEL." +
            "*WHAT'S WEIGHING ON THEM." +
            "*ALL SORTS OF STUFF." +
            "*THERE'S ALSO SONGS TO REVERE" +
            "*THE SCALES THAT WE SING." +
            "*IT CAN BE QUITE THE PARTY.", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT ARE THESE SCALES YOU" +
            "*REVERE SO?", NameString, 5));

        Chatter.Add(UI.CreateSpeech(1, 5, "YOU ARE PROBABLY BETTER OFF" +
            "*ASKING A CLERIC BUT I THINK" +
            "*THE STORY GOES THAT A GREAT" +
            "*DRAGON CREATED THIS PLACE TO" +
            "*REST FOR A TIME." +
            "*WHILE HERE SHE FORMED SEVEN" +
            "*DAUGHTERS FROM HER SCALES THAT" +
            "*THEN MADE OUR RACES." +
            "*WE CALL THEM THE SCALES.", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(1, 0, "ACTUALLY NOW THAT I'M LOOKING" +
            "*AT IT," +
            "*I THINK THAT STATUE" +
            "*THERE YOU'VE BEEN LOOKING AT" +
            "*IS SUPPOSED TO BE THE" +
            "*'MASKED DRAGON'. . ." +
            "*I CAN'T REMEMBER HER NAME" +
            "*THOUGH.", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 0, "I SEE." +
            "*THANK YOU FOR THE STORY.", NameString, 5));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);

    }
    /// <summary>
    /// Scene for STAGE1, queued and started in the same way as Event1.
    /// </summary>
    void Event2()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT IS THE THING THAT" +
            "*FOLLOWS YOU?", NameString, 5));

        Chatter.Add(UI.CreateSpeech(1, 4, "YOU MEAN CHIME?" +
            "*HE'S MY PARTNER." +
            "*WITHOUT HIM I'D BE JUST LIKE" +
            "*ANY OTHER UNGIFTED.", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 0, "NOTHING LIKE YOU SHOULD HAVE" +
            "*BEEN CREATED." +
            "*YET YOU ARE SO CLEARLY OF THIS" +
            "*WORLD. . .", NameString, 5));

        Chatter.Add(UI.CreateSpeech(1, 5, "PARDON?" +
            "*I THINK YOU MUMBLED THAT A BIT." +
            "*IT'S HARD TO HEAR YOU BEHIND" +
            "*THAT MASK.", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 0, "THINK NOTHING OF IT." +
            "*MY THOUGHTS MERELY SPOKEN OF" +
            "*ACCIDENT." +
            "*I SHOULD BE GOING." +
            "*I APPRECIATE THE COMPANY.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);

    }
    /// <summary>
    /// Final scene, reached from STAGE2; once the stage is STAGE3, EventCheck returns false, so
    /// later talks only show idle lines.
    /// </summary>
    void Event3()
    {
        Chatter.Add(UI.CreateSpeech(1, 5, "YOU ARE STILL HERE?" +
            "*ARE YOU WAITING TO MEET" +
            "*FRIENDS?" +
            "*MAYBE FAMILY?", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 0, "FAMILY." +
            "*. . ." +
            "*I HAVE COME HERE TO MEET MY" +
            "*DAUGHTERS." +
            "*WHAT OF YOUR FAMILY AND" +
            "*FRIENDS?" +
            "*YOU'VE SPENT MUCH TIME" +
            "*WASTED ON ME THAT COULD" +
            "*HAVE WELL BEEN BETTER" +
            "*SPENT AMONG THEM.", NameString, 5));

        Chatter.Add(UI.CreateSpeech(1, 3, "MY FAMILY'S. . . COMPLICATED." +
            "*PLUS WE ARE FRIENDS AREN'T WE?" +
            "*SO THE TIME IS WELL SPENT.", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 0, "FRIENDS?", NameString, 5));

        Chatter.Add(UI.CreateSpeech(1, 4, "WELL YEAH." +
            "*WHY ELSE WOULD I KEEP CHECKING" +
            "*ON YOU?" +
            "*I BET IT GETS BORING DOWN HERE" +
            "*ALL ALONE ALL THE TIME," +
            "*RIGHT?", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU ARE MOST KIND." +
            "*DESPITE EVERYTHING YOU STILL" +
            "*REACH OUT WITH OPEN HANDS." +
            "*YOU SHOULD SEEK HER OUT.", NameString, 5));

        Chatter.Add(UI.CreateSpeech(1, 3, "I-" +
            "*I'LL THINK ABOUT IT." +
            "*. . ." +
            "*YOU'VE NEVER TOLD ME YOUR NAME" +
            "*BY THE WAY.", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 0, "I DON'T HAVE A NAME." +
            "*NOT ANYMORE." +
            "*I THINK IT IS TIME I TAKE A" +
            "*NAME ONCE MORE." +
            "*TO BE NOTHING IS TO ACHIEVE AND" +
            "*CHANGE NOTHING." +
            "*I NEED NOT LEAVE ALL TO THE" +
            "*HANDS OF MORTALS.", NameString, 5));

        Chatter.Add(UI.CreateSpeech(1, 5, "MORTALS?", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 0, "THANK YOU BELLE." +
            "*I WILL LEARN FROM YOU AND REACH" +
            "*OUT AS WELL." +
            "*THANK YOU.", NameString, 5));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);

    }

    #endregion

    /// <summary>
    /// Records the player's yes or no answer in QYes or QNo and clears the speech buffer;
    /// QuestionReset sets both flags back to false.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();

        if (Yes)
            QYes = true;
        else
            QNo = true;
    }

    /// <summary>
    /// Called from Awake, so the roll happens once per scene load.
    /// </summary>
    public void SpawnCheck()
    {
        // Random.Range with integers excludes the upper bound, so Dice is 0 to 99; values 0 to 74
        // hide the NPC, leaving 75 to 99, a 25 in 100 chance.
        int Dice = Random.Range(0, 100);
        //25% chance of spawning.
        if (Dice < 75)
        {
            gameObject.SetActive(false);
            return;
        }

        // Even after a successful roll, the NPC stays hidden once the quest is complete.
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.QUESTCOMPLETE)
        {
            gameObject.SetActive(false);
            return;
        }

    }
}
