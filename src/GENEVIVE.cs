/*
 * Runs dialogue and quest progress for one character who may stand in the tavern, on the bridge or
 * in a quest level, as set by POS_STATE. Chat is the entry point. It clears the shared Chatter
 * list, turns her toward the player and picks one branch from her location and the save data. Each
 * branch appends speech lines to Chatter and passes the list to GameMaster.GM.UI.InitiateChat.
 * Story state lives in GameMaster.GM.Save.Data.Quests, and most scenes move a stage forward so
 * they play only once. DICE is rolled once and picks which of three small-talk variants plays.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GENEVIVE : MonoBehaviour
{
    Interactable Int;
    NPC NPCSettings;
    /// <summary>
    /// ID indexes her own slot in Save.Data.Quests and tags her lines in UI.CreateSpeech. DICE
    /// holds a roll in 0..99 that selects a dialogue variant.
    /// </summary>
    int
        ID = 22,
        QID,
        DICE;
    string NameString = "GENEVIVE";
    /// <summary>
    /// Greeted is set on the first roll. Nothing in this class clears it, so on the bridge and in
    /// greetings every later conversation reuses the same DICE value.
    /// </summary>
    bool
        Greeted,
        GenericSaid,
        Evented;
    Animator Anim, EmoteAnim;
    NPC.QuestionState Question;
    /// <summary>
    /// Shared buffer of speech lines. Chat clears it before any branch, so the dialogue methods
    /// only append and then pass it to InitiateChat. They assume the list is already empty.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();
    bool
        QYes,
        QNo;
    /// <summary>
    /// Used inside FireEvent as a latch so that at most one event scene plays per conversation.
    /// EventCheck also reads it.
    /// </summary>
    public EVENT_STATUS E_STATE;
    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED
    }
    /// <summary>
    /// Public, so each placed copy can be given its location. Chat and SpawnCheck branch on it.
    /// </summary>
    public STATUS POS_STATE;
    public enum STATUS
    {
        TAVERN,
        QUEST_LEVEL,
        BRIDGE
    }
    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        // SpawnCheck runs once when the component wakes. Hiding her or applying the quest-level
        // setup therefore happens before any interaction.
        SpawnCheck();
    }
    /// <summary>
    /// Clears both answer flags that Reply sets.
    /// </summary>
    void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }
    public void Chat()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();

        // In the quest level the ending scene plays whatever the save state is. Chat returns at
        // once while the coroutine continues over later frames.
        if (POS_STATE == STATUS.QUEST_LEVEL)
        {
            StartCoroutine(QUEST_OVER());
            return;
        }
        if (POS_STATE == STATUS.BRIDGE)
        {
            // A LOCKED slot means the two have not met yet. Meet moves it to STAGE0, so this
            // branch runs only on the first conversation.
            if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED)
            {
                Meet();
                return;
            }
            if (!Greeted)
            {
                // Integer Random.Range excludes its upper bound, so DICE falls in 0..99.
                DICE = Random.Range(0, 100);
                Greeted = true;
            }
            BRIDGE_CHAT();
            return;
        }
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED)
        {
            Meet();
            return;
        }
        // Events take priority over small talk. This path rolls DICE again even when Greeted is
        // already true. Setting Greeted here also means Greet is skipped after an event and the
        // next ordinary conversation goes to NormalLoop.
        if (EventCheck())
        {
            DICE = Random.Range(0, 100);
            Greeted = true;
            FireEvent();
        }
        else
        {
            // The first event-free tavern conversation greets her. Later ones use NormalLoop with
            // the same roll.
            if (!Greeted)
            {
                DICE = Random.Range(0, 100);
                Greeted = true;
                Greet();
            }
            else
                NormalLoop();
        }
    }
    void BRIDGE_CHAT()
    {
        // The three bands are 66..99 (34 values), 33..65 (33 values) and 0..32 (33 values). For
        // example, DICE = 40 plays the second variant.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Confused, "WHAT ARE YOU DOING ALL*THE WAY OUT HERE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "SOMETIMES THE HEARTHINN IS*A BIT TOO MUCH NOISE AND*EMOTIONS FOR ME AND I NEED*A BREAK.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Normal, "HAVE YOU DONE THE TRAINING YET*FOR THE GIFT?*BONNIE ALWAYS STRUGGLED WITH*IT.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "NO.*I WON'T DULL ONE OF MY OWN*SENSES.*THIS IS A GIFT FROM THE*SCALES.*I SHOULD BE TRAINING TO*STRENGTHEN IT, NOT MUTE IT.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Neutral, "BONNIE WAS THE SAME WAY. . .*IT'S INCREDIBLE.*YOU CAN WORK AND KEEP A SMILE*UP WHILE BEING HIT WITH ALL*THOSE PEOPLES EMOTIONS AROUND*YOU.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "THANKS BELLE.", NameString, 5));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Confused, "YOU OK?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "OH YEAH JUST TAKING SOME*QUIET TIME TO THINK.*TAKE IN THE VIEW.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Smug, "IT IS QUITE THE VIEW.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "ARE YOU HAPPY BELLE?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Sad, "WHAT?*I UH. . .*I DUNNO.*I GUESS?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "CONVINCING.*I HOPE YOU FIND SURE HAPPINESS*SOON.", NameString, 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Confused, "YOU LOOK DOWN.*EVERYTHING ALRIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "I'VE BEEN HERE EVER SINCE I WAS*YOUNG.*IT'S ALL I'VE EVER KNOWN*AND YET I CAN'T HELP BUT FEEL*LIKE IT'S SOMEHOW NOT REAL.*DOES THAT MAKE SENSE?*IT'S LIKE I'M IN A DREAM*AND JUST BEYOND MY SIGHT I*KNOW THE NIGHTMARES ARE HIDING,*LURKING.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Confused, "IS THAT WHY YOU ARE TRAINING TO*BE A KNIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "I WANT TO WAKE UP.*I WANT TO SEE THE WORLD AS IT*IS.*NOT AS SIGRID WANTS ME TO SEE*IT.*YOU CAN TAKE THE HEARTHEN OUT*OF THE WILDS BUT IT SEEMS YOU*CAN'T TAKE THE REBELLIOUS*SPIRIT FROM THEM.", NameString, 5));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    public void NormalLoop()
    {
        // Same three DICE bands as BRIDGE_CHAT. A roll of 70 plays the first exchange.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Confused, "YOU ALWAYS SEEM TO BE IN*SUCH A GOOD MOOD.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "SEEM TO BE?*UH OH SHE'S ONTO ME.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Smug, "OH!*HA!*NO, I DON'T MEAN LIKE*THAT.*I JUST DON'T THINK I'VE*SEEN YOU LOOKING DOWN.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "WE ALL HAVE OUR DAYS.*DON'T WORRY,*I'M HUMAN TOO.", NameString, 5));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Confused, "ARE YOU TRAINING FOR*ANYTHING SPECIFIC?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "HAWK'S TRAINING ME.*MENTIONED I ALWAYS WANTED TO BE*A KNIGHT AND HE'S BEEN WORKING*ME EVER SINCE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Smug, "THAT'S NICE OF HIM.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "DON'T EVER MENTION TRAINING*TO HIM.*HE MAY BE A SOFTY DEEP DOWN*BUT AS A TRAINER HE'S A REAL*TASKMASTER.", NameString, 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Confused, "HONESTLY THOUGH IS THERE*ANYTHING SARIAH COOKS THAT*ISN'T AMAZING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "HER BAKING.*NEVER TRY HER BAKING.*I SWEAR SHE'S CURSED.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Shocked, "ARE YOU SERIOUS!?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "YES!*I'VE WATCHED HER AND EVERYTHING*THAT GOES IN IS RIGHT BUT IT*ALWAYS COMES OUT HORRENDOUS.*TASTE, TEXTURE, EVERYTHING.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Smug, "THANKS FOR THE WARNING.", "BELLE", 8));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    void Greet()
    {
        // Same bands again. The lowest band, 0..32, plays a two-line exchange that she opens.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Smug, "HOW'S IT GOIN'?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "ANOTHER BEAUTIFUL DAY.*YOU NEED A TABLE?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Normal, "JUST DROPPING BY.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "ALRIGHT.*IF YOU NEED SOMETHING JUST*LET ME KNOW.", NameString, 5));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Normal, "DOING ALRIGHT TODAY?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "I'M SO SORE.*OTHER THAN THAT GOOD.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Confused, "WORKING TOO HARD?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "NO MORNING TRAINING IS*KICKING MY TAIL.", NameString, 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "I KNOW YOU DON'T NORMALLY*DROP BY TO EAT BUT THE*BIRDS SARIAH COOKED ARE*TOO GOOD TO PASS ON.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Smug, "WELL WHEN YOU PUT IT LIKE*THAT I GUESS I'LL HAVE TO*TRY IT.", "BELLE", 8));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Sets the quest from LOCKED to STAGE0 before building the lines, so the next Chat takes the
    /// normal paths. The introduction text depends only on whether she is on the bridge.
    /// </summary>
    public void Meet()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        if (POS_STATE == STATUS.BRIDGE)
        {
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Normal, "YOU LOOK LIKE SOMEONE WHO'D*WORK AT THE HEARTHINN.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "HA!*WHAT GAVE ME AWAY?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Smug, "I DUNNO JUST A GUT FEELING.*ARE YOU NEW?*I DON'T THINK WE'VE MET.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "NEW ENOUGH.*I'M GENEVIVE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Smug, "BELLE.*NICE TO MEET YOU.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "LIKEWISE.", NameString, 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "WHAT WOULD YOU LIKE?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Confused, "HUH?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "YOUR ORDER?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Normal, "OH SORRY,*I'M NOT HERE TO EAT,*I JUST WAS GOING TO*INTRODUCE MYSELF.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "OH OF COURSE.*I'M GENEVIVE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Smug, "BELLE.*NICE TO MEET YOU.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "LIKEWISE.", NameString, 5));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
    /// <summary>
    /// Reports whether an event is due, in the same order FireEvent tries them. First is the
    /// dating-advice collectable (quest slot 17 at STAGE1 with DATING_ADVICE[10] uncollected), then
    /// quest slot 5 at STAGE5, then her own quest. It returns false outright when E_STATE is
    /// EVENTED.
    /// </summary>
    bool EventCheck()
    {
        if (E_STATE == EVENT_STATUS.EVENTED)
            return false;
        if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[10] == SaveSystem.COLLECTABLE.UNCOLLECTED)
            return true;
        if (GameMaster.GM.Save.Data.Quests[5] == SaveSystem.Quest.STAGE5)
            return true;
        //EVENT FOR KNIGHT QUEST
        switch (GameMaster.GM.Save.Data.Quests[ID])
        {
            case SaveSystem.Quest.STAGE0:
                // At STAGE0 the knight event waits until quest slot 8 is no longer LOCKED. STAGE2
                // fires with no further condition, and any other stage gives no event.
                if (GameMaster.GM.Save.Data.Quests[8] != SaveSystem.Quest.LOCKED)
                    return true;
                break;
            case SaveSystem.Quest.STAGE2:
                return true;
            default:
                break;
        }
        return false;
    }
    /// <summary>
    /// Plays the first due event and moves its save data forward so it is not due again. Each block
    /// needs E_STATE OPEN and sets it to EVENTED, so once one fires the later blocks are skipped.
    /// E_STATE goes back to OPEN at the end so the next Chat is checked afresh.
    /// </summary>
    void FireEvent()
    {
        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[10] == SaveSystem.COLLECTABLE.UNCOLLECTED)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            // Marking the collectable COLLECTED is what stops EventCheck from offering this scene
            // again.
            GameMaster.GM.Save.Data.DATING_ADVICE[10] = SaveSystem.COLLECTABLE.COLLECTED;
            DATING_ADVICE();
        }
        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[5] == SaveSystem.Quest.STAGE5)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            // Moving quest slot 5 to STAGE6 ends this event's condition.
            GameMaster.GM.Save.Data.Quests[5] = SaveSystem.Quest.STAGE6;
            GIVE_SWORD();
        }
            

            
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                // Quest slot 8 is not checked again here. This switch runs with E_STATE OPEN only
                // when both earlier blocks were skipped, so EventCheck must have returned true
                // through its own STAGE0 test.
                case SaveSystem.Quest.STAGE0:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
                    KNIGHTLY_ASPIRATIONS();
                    break;
                case SaveSystem.Quest.STAGE2:
                    E_STATE = EVENT_STATUS.EVENTED;
                    // Advancing to STAGE3 also makes SpawnCheck deactivate her the next time it
                    // runs outside the quest level.
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE3;
                    KNIGHTLY_DECREE();
                    break;
                default:
                    break;
            }
        }
        E_STATE = EVENT_STATUS.OPEN;
    }
    void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "YOU FINALLY GUNNA TAKE A*TABLE AND LET ME SERVE*YOU?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Normal, "NO SORRY NOT TODAY GENEVIVE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "WHAT'S UP?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Normal, "GOT ANY DATING ADVICE YOU'D*GIVE A GUY?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "HM.*JUST BE YOU.*IF YOU CAN'T BE YOU FOR*SOMEONE IT'S NOT REALLY A*MATCH.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Confused, "OH YEAH THAT'S TRUE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "YOU ARE THE ONLY YOU OUT*THERE.*GOTTA BE THE BEST YOU YOU CAN*BE.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    void GIVE_SWORD()
    {
        Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Smug, "GOT YOUR ORDER FROM ELINORE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "OH THAT WAS QUICK.*THANK YOU.*WAIT WHY ARE YOU WORKING FOR*ELINORE?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Normal, "LONG STORY.*GOOD LUCK WITH THE SWORD.*TRENTON SAID IT WAS HIS BEST*WORK.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "THANKS FOR BRINGING IT TO ME*BELLE.*LOOKING FORWARD TO TRYING*IT OUT.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    void KNIGHTLY_ASPIRATIONS()
    {
        Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "YOU KNOW THE KNIGHTS IN*GREVENFEL RIGHT?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Confused, "YEAH WHY?*WHAT'S UP?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "I THINK I'M GOING TO SEE IF*I CAN APPLY TO JOIN.*I WAS WONDERING IF YOU COULD*TALK TO THEIR COMMANDING*OFFICER FOR ME.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Smug, "OH SURE.*I'D BE HAPPY TO DO THAT*FOR YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "REALLY?*THANKS BELLE.*YOU'RE A GOOD FRIEND.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    void KNIGHTLY_DECREE()
    {
        Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "WHAT DID COAL SAY?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Normal, "SHE SAID YOU NEED TO ATTEND*AN ACADEMY.*OR IMPRESS HER SOMEHOW I*GUESS.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "IMPRESS HER HUH?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Confused, "WELL THAT'S NOT WHAT SHE*SEEMED TO WANT-", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "THANKS BELLE.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Plays the quest-level ending as a cutscene. It turns cutscene mode on, locks the player and
    /// records STAGE5 for this quest, then starts the dialogue. After that it waits until the UI
    /// finishes, and only then ends the cutscene, applies FORCE_MOD_HELD, unlocks the player and
    /// completes the level. This ordering keeps those steps from overlapping the dialogue.
    /// </summary>
    IEnumerator QUEST_OVER()
    {
        GameMaster.GM.CUTSCENE(true);
        GameMaster.GM.PC.CutsceneLock(true);
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE5;
        Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Shocked, "GENEVIVE?*WHAT IS ALL THIS?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Worried, ". . .*JUST WANTED TO TAKE A BREAK.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Anger, "IS HAWK REALLY EVEN TRAINING*YOU?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Worried, "LET'S HEAD BACK.*THIS AREA ISN'T SAFE.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // Polls once per frame until GameMaster.GM.UI.Typer reads zero.
        while (GameMaster.GM.UI.Typer != 0)
            yield return null;
        GameMaster.GM.CUTSCENE(false);
        // Same position value that SpawnCheck passes when the object wakes in the quest level.
        GameMaster.GM.FORCE_MOD_HELD(new Vector3(528, 144));

        GameMaster.GM.PC.CutsceneLock(false);
        GameMaster.GM.LevelComplete(true);
    }
    /// <summary>
    /// Clears Chatter and records the answer in QYes or QNo. The switch on Question has only a
    /// default case, so the recorded answer is the same for any question. QuestionReset clears the
    /// flags.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        switch (Question)
        {
            default:
                break;
        }
        if (Yes)
        {
            QYes = true;
        }
        else
        {
            QNo = true;
        }
    }

    /// <summary>
    /// In the quest level only the FORCE_MOD_HELD call is made. Elsewhere the object is deactivated
    /// while her quest is at STAGE3 or STAGE4, so she is absent from both tavern and bridge during
    /// those stages. Every other stage leaves her active.
    /// </summary>
    public void SpawnCheck()
    {
        if (POS_STATE == STATUS.QUEST_LEVEL)
        {
            GameMaster.GM.FORCE_MOD_HELD(new Vector3(528, 144));
            return;
        }
        switch (GameMaster.GM.Save.Data.Quests[ID])
        {
            case SaveSystem.Quest.STAGE3:
                gameObject.SetActive(false);
                break;
            case SaveSystem.Quest.STAGE4:
                gameObject.SetActive(false);
                break;
            default:
                break;
        }
    }
}
