/*
 * Runs one NPC whose donation quest is stored at quest slot 7, and whose copy can sit at a camp,
 * in a level or in a back room. Awake caches its components, then SpawnCheck shows or hides this
 * copy based on saved quest stages. On each interaction, Chat clears the shared Chatter list and
 * picks a branch from POS_STATE and the save data. The chosen method fills Chatter and passes it
 * to GameMaster.GM.UI.InitiateChat. The payment pitches set Question to QUEST and stage the
 * "DONATE?" question, and Reply then either takes 600 coins and advances the quest or moves it to
 * a reminder stage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Chatter, Greeted, E_STATE and Question are plain fields on this instance. Quest progress itself
/// is read from and written to GameMaster.GM.Save.Data.Quests[ID].
/// </summary>
public class ASTRAL : MonoBehaviour
{
    Interactable Int;
    NPC NPCSettings;

    /// <summary>
    /// Indexes this character's entry in the save's Quests array. It is also the first CreateSpeech
    /// argument for her lines; BELLE's lines pass 1 there instead.
    /// </summary>
    int ID = 7;
    int QID;
    int DICE; //for Dialogue things.
    string NameString = "ASTRID";

    /// <summary>
    /// Set on the first Chat of this instance; the DICE roll happens only on that first chat.
    /// </summary>
    bool Greeted;
    bool GenericSaid;
    bool Evented;

    /// <summary>
    /// Both SpawnCheck and Chat branch on this, so each placed copy must have it set to match where
    /// it stands.
    /// </summary>
    public enum STATUS { CAMP, LEVEL, BACKROOM};
    public enum EVENT_STATUS { OPEN, EVENTED};

    public STATUS POS_STATE;
    /// <summary>
    /// EVENTED makes EventCheck return false. FireEvent resets this to OPEN at its end, but a
    /// successful payment in Reply sets EVENTED after FireEvent has finished. Because FireEvent can
    /// no longer run, later chats on this instance fall through to NormalLoop instead of the next
    /// pitch.
    /// </summary>
    public EVENT_STATUS E_STATE;

    /// <summary>
    /// Receives the STONE trigger in SpawnCheck and the DESTONE trigger in the cutscene.
    /// </summary>
    Animator Anim;
    Animator EmoteAnim;

    /// <summary>
    /// Shared speech buffer: Chat and Reply clear it, the dialogue methods append to it, and the
    /// whole list goes to InitiateChat. DESTONE appends only after its 1.7 second wait, so it
    /// relies on the clear that Chat did before starting the coroutine.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();

    enum QuestionState { NULL, Marriage, MercantileQuest, RepItem, RepQuestion, Minigame, Special };
    /// <summary>
    /// Typed as NPC.QuestionState rather than the nested enum above. Every payment pitch sets it to
    /// QUEST; Reply reads it but does not change it.
    /// </summary>
    NPC.QuestionState Question;

    /// <summary>
    /// Reply sets one of these only when Question is not QUEST; QuestionReset clears both.
    /// </summary>
    bool QYes;
    bool QNo;

    /// <summary>
    /// Anim must be fetched before SpawnCheck runs, because the LEVEL branch there fires the STONE
    /// trigger on it.
    /// </summary>
    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();

        SpawnCheck();
    }

    void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }


    /// <summary>
    /// Entry point for an interaction. In the level, the quest stage decides: LOCKED starts the
    /// un-petrify cutscene, STAGE0 gives a brief follow-up, and any later stage tries an event
    /// before idle chatter. Other placements face the player, then make the same choice between an
    /// event and idle chatter.
    /// </summary>
    public void Chat()
    {
        // Cleared first so the previous conversation's lines are not replayed; every branch below
        // only appends to this list.
        Chatter.Clear();

        if (POS_STATE == STATUS.LEVEL)
        {
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                // Started as a coroutine so the animation and the 1.7 second wait can play out;
                // Chat itself returns at once.
                case SaveSystem.Quest.LOCKED: StartCoroutine(DESTONE()); break;
                // DESTONE has already set STAGE0, so a second interaction in the level lands here
                // instead of replaying the cutscene.
                case SaveSystem.Quest.STAGE0: POST_STONE(); break;
                default:
                    if (EventCheck())
                    {
                        // Integer Random.Range excludes its upper bound, so DICE ends up between 0
                        // and 99.
                        DICE = Random.Range(0, 100);
                        Greeted = true; //if you hit a event she won't greet you in other rooms..
                        FireEvent();
                        return;
                    }

                    // Both paths end in NormalLoop; the first visit only adds the DICE roll and
                    // sets Greeted.
                    if (!Greeted)
                    {
                        DICE = Random.Range(0, 100);
                        Greeted = true;
                        NormalLoop();
                        return;
                    }
                    
                    NormalLoop();
                    break;
            }
        }
        else
        {
            // Outside the level she turns to the player before talking; the LEVEL branch never
            // does this.
            NPCSettings.FacePlayer();

            // Here the greeting is recorded before the event check, so a first chat counts as
            // greeted whether or not an event follows.
            if (!Greeted)
            {
                DICE = Random.Range(0, 100);
                Greeted = true;
            }
            if (EventCheck())
            {
                FireEvent();
                return;
            }

            NormalLoop();
        }
    }

    /// <summary>
    /// Idle chatter with no question attached. BACKROOM has its own exchange and returns early;
    /// every other placement gets the generic one. This method only appends, so Chatter must
    /// already be cleared, as Chat does before calling it.
    /// </summary>
    public void NormalLoop()
    {
        if (POS_STATE == STATUS.BACKROOM)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, ". . .", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, ". . .", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THIS IS CERTAINLY SOMETHING.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 7, "SOMETHING CONCERNING.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I AM INCLINED TO AGREE.", NameString, 5));

            // QuestionType.NULL means no question follows this dialogue, unlike the donation
            // pitches, which pass INTERACT.
            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);

            return;
        }

        Chatter.Add
            (UI.CreateSpeech
            (ID, 0, ". . .", 
            NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 5, ". . .", 
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
            (ID, 0, ". . .", 
            NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 5, ". . .", 
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
            (ID, 0, "ARE YOU TRYING TO THINK AS*WELL?", 
            NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 4, "HOW AM I DOING?", 
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
            (ID, 0, "YOUR EYES NEED TO GLASS OVER*A BIT MORE.", 
            NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 4, "WILL DO.", "BELLE", 8));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Only turns the NPC to face the player; no dialogue is queued.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }

    #region EVENTS

    /// <summary>
    /// Decides whether FireEvent has anything to run, checking in this order. EVENTED blocks
    /// everything. Next comes the one-off advice case: quest 17 at STAGE1 with advice slot 4 still
    /// zero. Then any stage of this quest from STAGE0 through STAGE7 counts. Any other value, such
    /// as LOCKED or STAGE8, returns false, so after the final payment Chat gives only idle chatter.
    /// </summary>
    bool EventCheck()
    {
        if(E_STATE == EVENT_STATUS.EVENTED)
        {
            return false;
        }

        // Must match the test in FireEvent exactly; otherwise EventCheck could report an event
        // that FireEvent then skips, and no dialogue would start.
        if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && ((int)GameMaster.GM.Save.Data.DATING_ADVICE[4]) == 0)
        {
            return true;
        }

        switch (GameMaster.GM.Save.Data.Quests[ID])
        {
            case SaveSystem.Quest.STAGE0: return true;
            case SaveSystem.Quest.STAGE1: return true;
            case SaveSystem.Quest.STAGE2: return true;
            case SaveSystem.Quest.STAGE3: return true;
            case SaveSystem.Quest.STAGE4: return true;
            case SaveSystem.Quest.STAGE5: return true;
            case SaveSystem.Quest.STAGE6: return true;
            case SaveSystem.Quest.STAGE7: return true;
        }

        return false;
    }

    /// <summary>
    /// Runs at most one event per call. Dating advice wins when it is due: it flips E_STATE to
    /// EVENTED, so the stage switch is skipped and the payment pitch waits for the next chat. The
    /// last line always returns E_STATE to OPEN.
    /// </summary>
    void FireEvent()
    {
        // 0 is OPEN, the first member of EVENT_STATUS.
        if (E_STATE == 0)
        {
            //Dating Advice, Land, Framing, Rest, Telescope
            if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && ((int)GameMaster.GM.Save.Data.DATING_ADVICE[4]) == 0)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                // Both advice checks require slot 4 to read as 0 when cast to int, so marking it
                // COLLECTED here is what keeps the advice from recurring.
                GameMaster.GM.Save.Data.DATING_ADVICE[4] = SaveSystem.COLLECTABLE.COLLECTED;
                DATING_ADVICE();
            }

            if (E_STATE == 0)
            {
                // Even stages get the first pitch for a payment and odd stages get its reminder.
                // Reply sends both to the same next pitch when the player pays.
                switch (GameMaster.GM.Save.Data.Quests[ID])
                {
                    case SaveSystem.Quest.STAGE0: LAND_PAYMENT(); break;
                    case SaveSystem.Quest.STAGE1: LAND_REMINDER(); break;
                    case SaveSystem.Quest.STAGE2: FRAMING_PAYMENT(); break;
                    case SaveSystem.Quest.STAGE3: FRAMING_REMINDER(); break;
                    case SaveSystem.Quest.STAGE4: REST_PAYMENT(); break;
                    case SaveSystem.Quest.STAGE5: REST_REMINDER(); break;
                    case SaveSystem.Quest.STAGE6: TELESCOPE_PAYMENT(); break;
                    case SaveSystem.Quest.STAGE7: TELESCOPE_REMINDER(); break;
                }
            }
        }

        // The reset also runs after the dating advice, which lets the quest pitch fire on the next
        // chat.
        E_STATE = EVENT_STATUS.OPEN;
    }

    /// <summary>
    /// Plain dialogue with no question; FireEvent has already set the collectable flag before
    /// calling this.
    /// </summary>
    void DATING_ADVICE()
    {
       
        Chatter.Add
            (UI.CreateSpeech
            (1, 4, "HEY ASTRID.", "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
             (ID, 0, ". . .*HEY. . . BELLE.", NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 0, "DEEP IN A THOUGHT AGAIN?", 
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
            (ID, 0, "WHAT?*OH YES.*WHY?*DO YOU NEED SOMETHING?", NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 0, "GOT ANY ADVICE FOR A GUY*GETTING BACK INTO DATING?", 
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
             (ID, 0, "SPEAK TO THE ONE YOU LIKE.", NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 5, "ISN'T THAT A GIVEN?", "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
            (ID, 1, "SUPRISINGLY NO.*THE LAST TIME I LIKED A*FELLOW I JUST STARED AT HIM*ALL THE TIME.*ONE DAY HE YELLED AT ME FOR*BEING SO CREEPY AND I NEVER*SAW HIM AGAIN.*IT WAS RATHER UPSETTING.*SINCE THEN I HAVE RESOLVED*MYSELF TO SPEAKING.",
            NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 8, "OK THEN. . .", "BELLE", 8));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// First donation pitch, at STAGE0. Like every pitch, it stages the DONATE? question on the UI,
    /// sets Question to QUEST and starts the chat with INTERACT. Reply then settles the answer
    /// against STAGE0.
    /// </summary>
    void LAND_PAYMENT()
    {
        Chatter.Add
            (UI.CreateSpeech
            (ID, 0, "YOU KNOW THIS PLACE IS FAR*ENOUGH AWAY. . .*NOT TOO MUCH LIGHT AT NIGHT.*MINIMAL NOISE, ESPECIALLY IF*I CAN CONSITENTLY SCARE OFF*THE PESKY CAMPERS. . .", 
            NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 4, "HEY ASTRID.", "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
             (ID, 0, "BELLE!*WHEN DID YOU GET HERE?", NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 0, "OH NOT TOO LONG AGO.*WHAT ARE YOU SCHEMING?", 
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
             (ID, 0, ". . .*I THINK I FINALLY FOUND THE*PERFECT LOCATION FOR AN ASTRAL*OBSERVATORY.*UNFORTUNATELY,*I LACK SUFFICIENT FUNDING FOR*SUCH AN ENDEAVOR.*. . .*YOU RUN AROUND POINTLESSLY*COLLECTING COINS, YES?*PERHAPS, YOU WOULD BE*WILLING TO ASSIST ME?", NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 7, "HOW MUCH ARE WE TALKING HERE?", 
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
             (ID, 1, "THE LAND WILL COST 600.*WILL YOU HELP ME?", NameString, 5));

        // Both question fields are set before InitiateChat, so they are already in place when the
        // chat starts.
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "DONATE?";

        // If Question were not QUEST, Reply would only set QYes or QNo and would neither charge
        // coins nor move the stage.
        Question = NPC.QuestionState.QUEST;
        // INTERACT is passed only together with the staged question; the other dialogues use NULL.
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
        return;
    }
    /// <summary>
    /// STAGE1 reminder, reached after declining at STAGE0 or saying Yes without 600 coins. It uses
    /// the same price and the same question setup as the pitch.
    /// </summary>
    void LAND_REMINDER()
    {
        Chatter.Add
            (UI.CreateSpeech
            (1, 4, "ANY LUCK GETTING THAT 600 FOR*THE LAND ASTRID?", 
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
            (ID, 0, "WHAT DOES LUCK HAVE TO DO WITH*IT?*IT'S RELIANT ON YOU REMEMBER?", 
            NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 7, "I DIDN'T REALIZE YOU WERE JUST*EXPECTING ME TO PAY FOR IT.", 
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
             (ID, 1, "WELL?*. . .*DO YOU HAVE THE 600?", NameString, 5));

        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "DONATE?";

        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
        return;
    }

    /// <summary>
    /// STAGE2 pitch, reached once the land payment is made; this asks for the second 600.
    /// </summary>
    void FRAMING_PAYMENT()
    {
        Chatter.Add
            (UI.CreateSpeech
            (ID, 0, "THOSE BUILDERS.*THEY ARE PLANNING TO HAVE ME*PAY IN STAGES TO REACH*COMPLETION OF THE STRUCTURE.*I TRIED TO ARGUE THAT THEIR*LABOR COULD BE CONSIDERED A*DONATION TO THE FURTHERING OF*KNOWLEDGE.",
            NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
             (ID, 1, "UNSUPRISINGLY, THEY WEREN'T*KEEN TO THE IDEA. . .*ROCKHEADS.", NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 6, "DID YOU REALLY TRY TO GET THEM*TO WORK FOR FREE?", 
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
            (ID, 1, "I CONDUCT MY STUDIES AND WRITE*MY PAPERS FOR FREE.",
            NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 8, ". . .*I MEAN. . .", "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
            (ID, 0, "REGARDLESS OF THE DISCUSSION.*I NEED 600 MORE GOLD.*. . .*I FORMALLY REQUEST A DONATION*OF THE STATED AMOUNT.",
            NameString, 5));

        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "DONATE?";

        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
        return;
    }
    /// <summary>
    /// STAGE3 reminder for the framing payment, reached after a declined or failed answer at
    /// STAGE2.
    /// </summary>
    void FRAMING_REMINDER()
    {
        Chatter.Add
            (UI.CreateSpeech
            (ID, 0, "HAVE YOU RECONSIDERED MY*FORMAL DONATION REQUEST?",
            NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 0, "HOW MUCH WAS IT AGAIN?",
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
            (ID, 0, "WE NEED 600 TO BEGIN PAYING FOR*THE STRUCTURE.*WILL YOU DONATE?",
            NameString, 5));

        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "DONATE?";

        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
        return;
    }

    /// <summary>
    /// STAGE4 pitch, asking for the third 600.
    /// </summary>
    void REST_PAYMENT()
    {
        Chatter.Add
            (UI.CreateSpeech
            (ID, 1, ". . .*PERHAPS,*I DON'T NEED FURNISHING.*I DON'T REALLY NEED A KITCHEN*IF I DON'T COOK AND I COULD*SIMPLY SLEEP ON THE FLOOR*SO WOULDN'T A BEDROOM BE*OPTIONAL?",
            NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 5, "ASTRID. . .*WHAT ARE YOU DOING?",
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
            (ID, 0, "WELL THE BUILDERS SHOWED ME THE*EXPENSES FOR FINISHING THE REST*OF THE STRUCTURE,*SO I AM TRYING TO DECIDE*WHERE I CAN CUT COSTS.",
            NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 5, "HOW MUCH IS IT?",
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
            (ID, 0, "600.*ARE YOU PERHAPS LOOKING TO MAKE*ANOTHER GENEROUS DONATION TO THE*FURTHERING OF KNOWLEDGE?",
            NameString, 5));

        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "DONATE?";

        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
        return;
    }
    /// <summary>
    /// STAGE5 reminder for the third payment.
    /// </summary>
    void REST_REMINDER()
    {

        Chatter.Add
            (UI.CreateSpeech
            (ID, 0, ". . .", 
            NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 0, "YOU ALRIGHT ASTRID?",
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
             (ID, 0, "AFTER A LONG PERIOD OF*DELIBERATION I HAVE COME TO A*DECISION.",
             NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 5, "WHAT IS THAT?",
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
            (ID, 0, "A CHOSEN CHOICE.",
            NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 7, "NO I KNOW WHAT A DECISION IS.*WHAT DID YOU DECIDE?",
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
            (ID, 0, "THAT I WOULD LIKE A KITCHEN AND*A BEDROOM.*AS SUCH I WILL EAGERLY AWAIT THE*600 FROM YOU.*. . .*BY CHANCE DO YOU HAVE IT TO*DONATE NOW?",
            NameString, 5));

        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "DONATE?";

        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
        return;
    }

    /// <summary>
    /// STAGE6 pitch for the fourth and last 600. Paying it sends the quest to STAGE8, where
    /// EventCheck stops offering events.
    /// </summary>
    void TELESCOPE_PAYMENT()
    {
        Chatter.Add
            (UI.CreateSpeech
            (ID, 0, "FINALLY IT IS TIME.*OUR WORK IS NEARLY COMPLETE!",
            NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 5, "OUR WORK?",
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
            (ID, 0, "WELL YOUR WORK AND THEIR WORK*WHICH WHEN FINISHED BEGINS MY*WORK BUT YOU KNOW WHAT I MEAN.*I'M USING MORE INCLUSIVE*LANGUAGE SO YOU FEEL LESS ALONE*IN YOUR DUTY.",
             NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 7, ". . .*GEE THANKS.",
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
             (ID, 0, "REGARDLESS, I NEED ONE LAST*GENEROUS DONATION OF 600!*WANT TO DONATE NOW?",
             NameString, 5));

        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "DONATE?";

        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
        return;
    }
    /// <summary>
    /// STAGE7 reminder for the final payment.
    /// </summary>
    void TELESCOPE_REMINDER()
    {
        Chatter.Add
            (UI.CreateSpeech
            (ID, 0, ". . .",
            NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 5, "ASTRID?",
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
            (ID, 1, ". . .",
             NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 5, "ARE YOU OK ASTRID?",
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
             (ID, 1, "I'M JUST WAITING ON MY FRIEND.*TO RETURN IN MY HOUR OF NEED.*WITH MY GOALS AND ASPIRATIONS*SO CLOSE AT HAND,*IF ONLY THEY WERE HERE TO*GIVE ME 600 GOLD.",
             NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
             (ID, 0, "OH IS THAT YOU BELLE?*WELCOME BACK MY DEAR FRIEND.*DID YOU BRING YOUR DONATION?",
             NameString, 5));

        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "DONATE?";

        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
        return;
    }

    #endregion

    /// <summary>
    /// Settles a donation answer. While Question is QUEST, each stage from STAGE0 to STAGE7 either
    /// takes 600 coins and jumps two stages, or moves to (or stays at) its reminder stage. Any
    /// other stage returns without touching QYes or QNo. Example: at STAGE4 with 650 coins, Yes
    /// leaves 50 coins and STAGE6; with 599 coins, Yes moves to STAGE5 and charges nothing.
    /// </summary>
    public void Reply(bool Yes)
    {
        // Cleared so the reply lines replace the ones used by the pitch conversation.
        Chatter.Clear();

        if (Question == NPC.QuestionState.QUEST)
        {
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                // Covers stages with no pending donation, such as LOCKED or STAGE8; the reply ends
                // without dialogue or any change.
                default:
                    return;

                case SaveSystem.Quest.STAGE0:

                    if (Yes)
                    {
                        // The test is >=, so exactly 600 coins is enough and leaves 0.
                        if (GameMaster.GM.Save.Data.COINS >= 600)
                        {
                            // Keeps EventCheck from pitching the next stage on the very next chat
                            // with this instance.
                            E_STATE = EVENT_STATUS.EVENTED;
                            // Jumps past STAGE1, which is only entered on the reminder path.
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE2;
                            // The stage change and the deduction both happen before any dialogue,
                            // so the save already shows the payment while the thank-you line
                            // plays.
                            GameMaster.GM.Save.ADDCOINS(-600);

                            Chatter.Add
                                (UI.CreateSpeech
                                (ID, 0, "WONDERFUL!*WITH THIS I CAN BUY THE*LAND.*. . .*I WONDER HOW MUCH EVERYTHING*ELSE WILL COST.*I'LL KEEP YOU INFORMED AS*THINGS PROGRESS.",
                                NameString, 5));

                            GameMaster.GM.UI.InitiateChat(Chatter,UI.QuestionType.NULL);
                            return;
                        }
                        else
                        {
                            // Saying Yes without enough coins is treated like No: the quest moves
                            // to the reminder stage and nothing is charged.
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;

                            Chatter.Add
                                (UI.CreateSpeech
                                (ID, 0, ". . .*OH DEAR.*DID YOU STRIKE YOUR HEAD?*YOU DON'T HAVE THE AMOUNT*NEEDED BUT SEEMED TO THINK*YOU DID.*MIGHT I SUGGEST GETTING*CHECKED ON?*BY SOMEONE OTHER THAN ME.",
                                NameString, 5));

                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                            return;
                        }
                    }
                    else
                    {
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;

                        Chatter.Add
                            (UI.CreateSpeech
                            (ID, 1, "I DO HOPE WHATEVER YOUR MONEY*IS BEING SPENT ON IS OF MORE*VALUE THAN THE PURSUIT OF*KNOWLEDGE.*NOT SOMETHING SILLY LIKE*GAMES OR FOOD.",
                            NameString, 5));

                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        return;
                    }

                    // At a reminder stage, a failed or declined answer leaves the stage as it is,
                    // so the same reminder plays on the next chat.
                    case SaveSystem.Quest.STAGE1:

                    if (Yes)
                    {
                        if (GameMaster.GM.Save.Data.COINS >= 600)
                        {
                            E_STATE = EVENT_STATUS.EVENTED;
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE2;
                            GameMaster.GM.Save.ADDCOINS(-600);

                            Chatter.Add
                                (UI.CreateSpeech
                                (ID, 0, "WONDERFUL!*WITH THIS I CAN BUY THE*LAND.*. . .*I WONDER HOW MUCH EVERYTHING*ELSE WILL COST.*I'LL KEEP YOU INFORMED AS*THINGS PROGRESS.",
                                NameString, 5));

                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                            return;
                        }
                        else
                        {
                             Chatter.Add
                                (UI.CreateSpeech
                                (ID, 0, ". . .*OH DEAR.*DID YOU STRIKE YOUR HEAD?*YOU DON'T HAVE THE AMOUNT*NEEDED BUT SEEMED TO THINK*YOU DID.*MIGHT I SUGGEST GETTING*CHECKED ON?*BY SOMEONE OTHER THAN ME.",
                                NameString, 5));

                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                            return;
                        }
                    }
                    else
                    {
                            Chatter.Add
                                (UI.CreateSpeech
                                (ID, 1, "I DO HOPE WHATEVER YOUR MONEY*IS BEING SPENT ON IS OF MORE*VALUE THAN THE PURSUIT OF*KNOWLEDGE.*NOT SOMETHING SILLY LIKE*GAMES OR FOOD.",
                                NameString, 5));

                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                            return;
                    }

                        // Framing payment: success jumps to STAGE4, while failure or refusal drops
                        // to STAGE3.
                        case SaveSystem.Quest.STAGE2:

                    if (Yes)
                    {
                        if (GameMaster.GM.Save.Data.COINS >= 600)
                        {
                            E_STATE = EVENT_STATUS.EVENTED;
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE4;
                            GameMaster.GM.Save.ADDCOINS(-600);

                            Chatter.Add
                                (UI.CreateSpeech
                                (ID, 0, "PERFECT.*. . .*I WILL GO DELIBERATE WITH*THE BUILDERS.*. . .*COMMUNICATING WITH THEM IS*RATHER EXHAUSTING.",
                                NameString, 5));

                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                            return;
                        }
                        else
                        {
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE3;

                            Chatter.Add
                                (UI.CreateSpeech
                                (ID, 0, ". . .*OH DEAR.*DID YOU STRIKE YOUR HEAD?*YOU DON'T HAVE THE AMOUNT*NEEDED BUT SEEMED TO THINK*YOU DID.*MIGHT I SUGGEST GETTING*CHECKED ON?*BY SOMEONE OTHER THAN ME.",
                                NameString, 5));

                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                            return;
                        }
                    }
                    else
                    {
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE3;

                        Chatter.Add
                            (UI.CreateSpeech
                            (ID, 1, "I DO HOPE WHATEVER YOUR MONEY*IS BEING SPENT ON IS OF MORE*VALUE THAN THE PURSUIT OF*KNOWLEDGE.*NOT SOMETHING SILLY LIKE*GAMES OR FOOD.",
                            NameString, 5));

                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        return;
                    }

                            // Framing reminder: only a successful payment changes the stage.
                            case SaveSystem.Quest.STAGE3:

                    if (Yes)
                    {
                        if (GameMaster.GM.Save.Data.COINS >= 600)
                        {
                            E_STATE = EVENT_STATUS.EVENTED;
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE4;
                            GameMaster.GM.Save.ADDCOINS(-600);

                            Chatter.Add
                                (UI.CreateSpeech
                                (ID, 0, "PERFECT.*. . .*I WILL GO DELIBERATE WITH*THE BUILDERS.*. . .*COMMUNICATING WITH THEM IS*RATHER EXHAUSTING.",
                                NameString, 5));

                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                            return;
                        }
                        else
                        {
                            Chatter.Add
                                (UI.CreateSpeech
                                (ID, 0, ". . .*OH DEAR.*DID YOU STRIKE YOUR HEAD?*YOU DON'T HAVE THE AMOUNT*NEEDED BUT SEEMED TO THINK*YOU DID.*MIGHT I SUGGEST GETTING*CHECKED ON?*BY SOMEONE OTHER THAN ME.",
                                NameString, 5));

                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                            return;
                        }
                    }
                    else
                    {
                        Chatter.Add
                            (UI.CreateSpeech
                            (ID, 1, "I DO HOPE WHATEVER YOUR MONEY*IS BEING SPENT ON IS OF MORE*VALUE THAN THE PURSUIT OF*KNOWLEDGE.*NOT SOMETHING SILLY LIKE*GAMES OR FOOD.",
                            NameString, 5));

                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        return;
                    }

                        // Rest payment: success jumps to STAGE6, while failure or refusal drops to
                        // STAGE5.
                        case SaveSystem.Quest.STAGE4:

                    if (Yes)
                    {
                        if (GameMaster.GM.Save.Data.COINS >= 600)
                        {
                            E_STATE = EVENT_STATUS.EVENTED;
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE6;
                            GameMaster.GM.Save.ADDCOINS(-600);

                            Chatter.Add
                                (UI.CreateSpeech
                                (ID, 0, "WONDERFUL.*. . .*IF THAT FOREMAN TRIES TO UP*THE PRICE AGAIN I'M GOING*TO DROP A STAR ON HIM.*OOP!*I DIDN'T THINK THAT ALOUD,*DID I?*. . .*OK BYE!",
                                NameString, 5));

                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                            return;
                        }
                        else
                        {
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE5;

                            Chatter.Add
                                (UI.CreateSpeech
                                (ID, 0, ". . .*OH DEAR.*DID YOU STRIKE YOUR HEAD?*YOU DON'T HAVE THE AMOUNT*NEEDED BUT SEEMED TO THINK*YOU DID.*MIGHT I SUGGEST GETTING*CHECKED ON?*BY SOMEONE OTHER THAN ME.",
                                NameString, 5));

                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                            return;
                        }
                    }
                    else
                    {
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE5;

                        Chatter.Add
                            (UI.CreateSpeech
                            (ID, 1, "I DO HOPE WHATEVER YOUR MONEY*IS BEING SPENT ON IS OF MORE*VALUE THAN THE PURSUIT OF*KNOWLEDGE.*NOT SOMETHING SILLY LIKE*GAMES OR FOOD.",
                            NameString, 5));

                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        return;
                    }

                        // Rest reminder: only a successful payment moves the quest on, to STAGE6.
                        case SaveSystem.Quest.STAGE5:

                    if (Yes)
                    {
                        if (GameMaster.GM.Save.Data.COINS >= 600)
                        {
                            E_STATE = EVENT_STATUS.EVENTED;
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE6;
                            GameMaster.GM.Save.ADDCOINS(-600);

                            Chatter.Add
                                (UI.CreateSpeech
                                (ID, 0, "WONDERFUL.*. . .*IF THAT FOREMAN TRIES TO UP*THE PRICE AGAIN I'M GOING*TO DROP A STAR ON HIM.*OOP!*I DIDN'T THINK THAT ALOUD,*DID I?*. . .*OK BYE!",
                                NameString, 5));

                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                            return;
                        }
                        else
                        {
                            Chatter.Add
                                (UI.CreateSpeech
                                (ID, 0, ". . .*OH DEAR.*DID YOU STRIKE YOUR HEAD?*YOU DON'T HAVE THE AMOUNT*NEEDED BUT SEEMED TO THINK*YOU DID.*MIGHT I SUGGEST GETTING*CHECKED ON?*BY SOMEONE OTHER THAN ME.",
                                NameString, 5));

                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                            return;
                        }
                    }
                    else
                    {
                        Chatter.Add
                            (UI.CreateSpeech
                            (ID, 1, "I DO HOPE WHATEVER YOUR MONEY*IS BEING SPENT ON IS OF MORE*VALUE THAN THE PURSUIT OF*KNOWLEDGE.*NOT SOMETHING SILLY LIKE*GAMES OR FOOD.",
                            NameString, 5));

                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        return;
                    }

                        // Final pitch: success sets STAGE8, which ends the donation path. Failure
                        // or refusal drops to STAGE7.
                        case SaveSystem.Quest.STAGE6:

                    if (Yes)
                    {
                        if (GameMaster.GM.Save.Data.COINS >= 600)
                        {
                            E_STATE = EVENT_STATUS.EVENTED;
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE8;
                            GameMaster.GM.Save.ADDCOINS(-600);

                            Chatter.Add
                                (UI.CreateSpeech
                                (ID, 0, "FINALLY. . .*MY LIFELONG GOAL WILL BE*COMPLETE AND MY NEW STUDIES*BEGUN.*TRULY BELLE, THANK YOU.*YOUR HELP HAS BEEN INVALUABLE.*I HOPE I CAN ONE DAY REPAY*YOU.",
                                NameString, 5));

                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                            return;
                        }
                        else
                        {
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE7;

                            Chatter.Add
                                (UI.CreateSpeech
                                (ID, 0, ". . .*OH DEAR.*DID YOU STRIKE YOUR HEAD?*YOU DON'T HAVE THE AMOUNT*NEEDED BUT SEEMED TO THINK*YOU DID.*MIGHT I SUGGEST GETTING*CHECKED ON?*BY SOMEONE OTHER THAN ME.",
                                NameString, 5));

                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                            return;
                        }
                    }
                    else
                    {
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE7;

                        Chatter.Add
                            (UI.CreateSpeech
                            (ID, 1, "I DO HOPE WHATEVER YOUR MONEY*IS BEING SPENT ON IS OF MORE*VALUE THAN THE PURSUIT OF*KNOWLEDGE.*NOT SOMETHING SILLY LIKE*GAMES OR FOOD.",
                            NameString, 5));

                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        return;
                    }

                            // Final reminder. Getting from STAGE0 to STAGE8 needs four successful
                            // payments, 2400 coins in all.
                            case SaveSystem.Quest.STAGE7:

                    if (Yes)
                    {
                        if (GameMaster.GM.Save.Data.COINS >= 600)
                        {
                            E_STATE = EVENT_STATUS.EVENTED;
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE8;
                            GameMaster.GM.Save.ADDCOINS(-600);

                            Chatter.Add
                                (UI.CreateSpeech
                                (ID, 0, "FINALLY. . .*MY LIFELONG GOAL WILL BE*COMPLETE AND MY NEW STUDIES*BEGUN.*TRULY BELLE, THANK YOU.*YOUR HELP HAS BEEN INVALUABLE.*I HOPE I CAN ONE DAY REPAY*YOU.",
                                NameString, 5));

                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                            return;
                        }
                        else
                        {
                            Chatter.Add
                                (UI.CreateSpeech
                                (ID, 0, ". . .*OH DEAR.*DID YOU STRIKE YOUR HEAD?*YOU DON'T HAVE THE AMOUNT*NEEDED BUT SEEMED TO THINK*YOU DID.*MIGHT I SUGGEST GETTING*CHECKED ON?*BY SOMEONE OTHER THAN ME.",
                                NameString, 5));

                            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                            return;
                        }
                    }
                    else
                    {
                        Chatter.Add
                            (UI.CreateSpeech
                            (ID, 1, "I DO HOPE WHATEVER YOUR MONEY*IS BEING SPENT ON IS OF MORE*VALUE THAN THE PURSUIT OF*KNOWLEDGE.*NOT SOMETHING SILLY LIKE*GAMES OR FOOD.",
                            NameString, 5));

                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        return;
                    }
            }

        }

        // Reached only when Question is not QUEST; the answer is simply recorded in QYes or QNo.
        if (Yes)
        {
            QYes = true;
            return;
        }

        QNo = true;
    }

    /// <summary>
    /// Un-petrify cutscene for the level copy while the quest is LOCKED. It locks the cutscene and
    /// player control, plays the DESTONE animation and a sound, and waits 1.7 seconds. It then
    /// records STAGE0, runs the meeting dialogue and waits for the typer to go idle. Finally it
    /// grants achievements and releases control.
    /// </summary>
    IEnumerator DESTONE()
    {
        // Both locks are lifted only at the very end, so every yield below happens while the
        // player is held.
        GameMaster.GM.CUTSCENE(true);
        GameMaster.GM.PC.CutsceneLock(true);

        Anim.SetTrigger("DESTONE");
        GameMaster.GM.PC.PlaySFX((int)PlayerController.SPEAK.SOLID);

        yield return new WaitForSeconds(1.7f);

        // The save advances before the dialogue begins, so from here on Chat routes a level
        // interaction to POST_STONE instead of starting this coroutine again.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;

        Chatter.Add
            (UI.CreateSpeech
            (1, 0, "ARE YOU ALRIGHT?", 
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
            (ID, 0, ". . .", 
            NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 0, "CAN YOU WALK?", 
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
            (ID, 0, ". . .*I MUST SAY BEING STRUCK*WITH AN ARROW IS MOST*UNPLEASANT.*AS WAS THE PROCESS OF*PETRIFICATION.*STRANGE THAT I REMAINED*CONSCIOUS THROUGH THE*PROCESS THOUGH.",
             NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 0, "WHAT?", 
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
            (ID, 0, "HM?*. . .*OH DEAR.*A STRANGER.*WERE YOU THE ONE WHO STRUCK*ME?*HAVE YOU RETURNED TO FINISH*ME OFF AND FEED ME TO THAT*FEARSOME CREATURE PERHAPS?",
             NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 0, "STRUCK YOU?*NO.*I JUST TOOK OUT THE ARROW.*HOLD ON, FEARSOME CREATURE?*YOU MEAN CHIME?", 
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
            (ID, 0, ". . .",
             NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 0, "HELLO?", 
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
             (ID, 0, "APOLOGIES, I WAS THINKING.*WHO ARE YOU THEN?",
             NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 0, "I'M BELLE, WHO ARE YOU?", 
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
            (ID, 0, "ASTRID.*WHERE EVER HAS THAT BIRD*DROPPED ME?*HOW TROUBLESOME.",
             NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 0, "DO YOU NEED HELP GETTING HOME?", 
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
             (ID, 0, ". . .",
             NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 0, "DO YOU NEED HELP?", 
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
             (ID, 0, "AH!*APOLOGIES,*I DID IT AGAIN.*I SHALL BE FINE, DO NOT*WORRY.*HOPEFULLY WE WILL MEET AGAIN.*FOR NOW I WOULD QUITE LIKE A*BATH.*YOU DON'T WANT TO KNOW HOW*MANY BIRDS RESTED ON ME.*. . .*THEY ARE QUITE DIRTY THINGS*YOU KNOW.",
            NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 0, "SEE YA LATER.", 
            "BELLE", 8));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);

        // Holds the achievements and the cutscene unlock until the typer reports IDLE, so the
        // player stays locked for the whole conversation.
        while (GameMaster.GM.UI.Typer != UI.TyperState.IDLE)
        {
            yield return null;
        }

        // Checked first so an achievement that is already complete is not granted again.
        if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[7] != SaveSystem.ACHIEVEMENT.COMPLETED)
        {
            GameMaster.GM.GrantAchievement(7); //Throughly researched humanitarian.
        }

        if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[14] != SaveSystem.ACHIEVEMENT.COMPLETED)
        {
            // Achievement 14 also requires RESCUE_CHECK to pass. If it fails here, this coroutine
            // does not try again, since it only runs while the quest is LOCKED.
            if (GameMaster.GM.Save.RESCUE_CHECK())
            {
                GameMaster.GM.GrantAchievement(14); //Ahh! Princess.
            }
        }

        // Control is released only after the dialogue and the achievement grants have finished.
        GameMaster.GM.CUTSCENE(false);
        GameMaster.GM.PC.CutsceneLock(false);
    }

    /// <summary>
    /// Short exchange for a level interaction after the cutscene, while the quest is at STAGE0; it
    /// asks no question.
    /// </summary>
    void POST_STONE()
    {
        Chatter.Add
            (UI.CreateSpeech
            (1, 0, "ARE YOU OK?",
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
            (ID, 0, ". . .", 
            NameString, 5));
        Chatter.Add
            (UI.CreateSpeech
            (1, 0, "DID YOU TURN BACK TO STONE?", 
            "BELLE", 8));
        Chatter.Add
            (UI.CreateSpeech
            (ID, 0, ". . .*WHAT?*NO I'M NOT STONE.*DON'T WORRY ABOUT ME, I WILL*HEAD HOME IN A MOMENT.",
            NameString, 5));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Shows or hides this copy based on saved progress; called from Awake, so it reflects the save
    /// at that point. The level copy exists only while she is still stone, and the camp copy only
    /// once she is not. The back-room copy depends on quest 16 rather than this quest.
    /// </summary>
    public void SpawnCheck()
    {
        switch (POS_STATE)
        {
            case STATUS.BACKROOM:

                var x = GameMaster.GM.Save.Data.Quests[16];

                // Shown only when quest 16 is at STAGE8, STAGE9 or QUESTCOMPLETE; every other
                // value, LOCKED included, hides this copy.
                if(x != SaveSystem.Quest.STAGE8 && x != SaveSystem.Quest.STAGE9 && x != SaveSystem.Quest.QUESTCOMPLETE)
                {
                    gameObject.SetActive(false);
                }

                break;

            case STATUS.LEVEL:

                // Any stage past LOCKED means the cutscene has already run, so the level copy is
                // hidden.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED)
                {
                    //Stone sprite.
                    Anim.SetTrigger("STONE");
                }
                else
                {
                    gameObject.SetActive(false);
                }
                break;
            case STATUS.CAMP:

                // The camp copy stays hidden until DESTONE moves the quest off LOCKED.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED)
                {
                    gameObject.SetActive(false);
                }
                
            break;
        }
    }


}
