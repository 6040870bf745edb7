/*
 * Runs one placement of a non-player character against a shared quest record: it decides whether
 * the object shows, which conversation plays on each talk, and when quest stages move on. Awake
 * caches the Interactable, Animator and NPC components and then runs SpawnCheck, which hides,
 * poses or moves the object from POS_STATE and the save's quest array. Chat is the entry point for
 * each interaction. It clears the shared Chatter list, picks a branch by POS_STATE and quest
 * stage, fills Chatter with lines and hands it to the chat UI. Quest events go through EventCheck
 * and then FireEvent, which write new stages to the save data before the lines are queued. DESTONE
 * and OPEN_GATE are coroutines that hold a cutscene open and poll the UI typer until the dialogue
 * ends before running their follow-up steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Each instance acts for the one placement chosen by POS_STATE. Instances share nothing but the
/// save data reached through GameMaster.GM.Save, so a stage written by one instance is what another
/// reads on its next check.
/// </summary>
public class VIVIAN : MonoBehaviour
{

    //INTERNAL MANAGEMENT

    #region

    public enum STATUS { SWAMP, STONE, CRYPT_GATE, SHOP, BACKROOM }
    /// <summary>
    /// Public and never assigned in this class, so it comes from outside. It selects both the
    /// visibility rule in SpawnCheck and the dialogue branch in Chat. SWAMP has no case of its own
    /// in Chat and falls to the default branch.
    /// </summary>
    public STATUS POS_STATE;

    public enum EVENT_STATUS { OPEN, EVENTED }
    /// <summary>
    /// FireEvent uses this as a guard so that only one event runs per call. It is set back to OPEN
    /// before FireEvent returns, so it is EVENTED only while an event method runs. EventCheck
    /// answers false while it is EVENTED.
    /// </summary>
    public EVENT_STATUS E_STATE;

    enum QuestionState { NULL, Marriage, MercantileQuest, RepItem, RepQuestion, Minigame, Special}

    Interactable Int;
    NPC NPCSettings;

    /// <summary>
    /// Index of this character's own entry in Quests, and also the speaker id passed to
    /// CreateSpeech. SpawnCheck's SWAMP branch reads Quests[3] directly, which is the same entry
    /// while this stays 3.
    /// </summary>
    int ID = 3;
    int QID;
    /// <summary>
    /// Holds a roll in 0..99, because Random.Range with int arguments excludes the upper bound.
    /// SHOP_LOOP and NormalLoop pick a conversation by thresholds on it.
    /// </summary>
    int DICE;
    /// <summary>
    /// Only ever set to true in this class. After the first roll, DICE keeps its value until
    /// another event path rolls it again.
    /// </summary>
    bool Greeted;

    string NameString = "VIVIAN";
    /// <summary>
    /// Shared line buffer. Every dialogue method appends to it and passes it to InitiateChat. Chat
    /// clears it first, and OPEN_GATE clears it between its two conversations. Without a clear, the
    /// next InitiateChat call would also receive the previous conversation's lines.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();

        bool GenericSaid;
    /// <summary>
    /// Set once in the STONE branch of Chat and never cleared here. That instance therefore fires
    /// at most one quest event in its lifetime, and every later talk falls to NormalLoop.
    /// </summary>
    bool Evented;


    Animator Anim;
    Animator EmoteAnim;

    //Question
    NPC.QuestionState Question;
    /// <summary>
    /// Set by Reply. Both stay true until QuestionReset clears them.
    /// </summary>
    bool QYes, QNo;

    #endregion


    #region Main

    /// <summary>
    /// The components are fetched before SpawnCheck runs, because its STONE and SWAMP branches call
    /// Anim.SetTrigger.
    /// </summary>
    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        // SpawnCheck may deactivate the object straight away, for example a STONE placement whose
        // quest is no longer LOCKED.
        SpawnCheck();
    }

    /// <summary>
    /// Clears both answer flags so that a flag from an earlier Reply does not stay set into the
    /// next question.
    /// </summary>
    void QuestionReset()
    {
        QYes = false; QNo = false;
    }

    /// <summary>
    /// Each branch fills Chatter and calls InitiateChat itself, or starts a coroutine that does. No
    /// chat is started at the end of this method.
    /// </summary>
    public void Chat()
    {
        // Cleared first so that nothing is left over from the last conversation. DESTONE and
        // OPEN_GATE rely on starting from this empty list.
        Chatter.Clear();
        switch(POS_STATE)
        {
            // The default case handles SWAMP, the only STATUS value without its own case. While
            // this character's quest is LOCKED, only the note plays and the character does not
            // turn to the player.
            default:
                if(GameMaster.GM.Save.Data.Quests[ID]==SaveSystem.Quest.LOCKED)
                {
                    VIVIAN_NOTE();
                }
                else
                {
                    NPCSettings.FacePlayer();

                    // A due event re-rolls DICE and marks the greeting done, so later plain talks
                    // use a roll from this visit. Example: DICE was 80, an event re-rolls it to
                    // 10, and the next plain talk plays the lowest NormalLoop conversation.
                    if(EventCheck())
                    {
                        DICE = Random.Range(0, 100);
                        Greeted = true;
                        FireEvent();
                    }
                    else
                    {
                        // Example: a first roll of 60 selects the 50..74 conversation, and each
                        // later plain talk on this path plays it again.
                        if(!Greeted)
                        {
                            DICE = Random.Range(0, 100);
                            Greeted = true;
                            NormalLoop();
                        }
                        else
                        {
                            // Reset to OPEN before the plain conversation so that a later
                            // EventCheck is not blocked. FireEvent also resets it on its own exit.
                            E_STATE = EVENT_STATUS.OPEN;
                            NormalLoop();
                        }
                    }
                }
                break;

            // This branch advances Quests[16], a separate entry from Quests[ID]. Each write
            // happens before the lines are queued. Example: at STAGE5 a talk sets STAGE6 and plays
            // POWER_NEEDED, and every later talk at STAGE6 plays ANY_LUCK. Stages not listed here
            // add no lines and start no chat.
            case STATUS.BACKROOM:
                switch(GameMaster.GM.Save.Data.Quests[16])
                {
                    case SaveSystem.Quest.STAGE5:
                        GameMaster.GM.Save.Data.Quests[16] = SaveSystem.Quest.STAGE6;
                        POWER_NEEDED();
                    break;

                    case SaveSystem.Quest.STAGE6:
                        ANY_LUCK();
                    break;

                    case SaveSystem.Quest.STAGE7:
                        GameMaster.GM.Save.Data.Quests[16] = SaveSystem.Quest.STAGE8;
                        LET_US_GO();
                    break;

                    // STAGE8 plays fixed lines and leaves the stage unchanged, so it repeats on
                    // every talk. Nothing in this class sets STAGE9.
                    case SaveSystem.Quest.STAGE8:
                        Chatter.Add(UI.CreateSpeech(1, 0, "HOW LONG DO YOU THINK IT WILL*TAKE TO GET READY?", "BELLE",8));
                        Chatter.Add(UI.CreateSpeech(ID, 3,"DEPENDS.", NameString,7));
                        Chatter.Add(UI.CreateSpeech(1, 5, "ON WHAT?", "BELLE",8));
                        Chatter.Add(UI.CreateSpeech(ID, 3, "HOW MUCH YOU DISTRACT ME!", NameString,7));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                    break;

                    case SaveSystem.Quest.STAGE9:
                        GO_ON_THEN();
                    break;
                }
            break;

            // The shop rolls on every talk, unlike the swamp and stone paths, so its conversation
            // can change from visit to visit.
            case STATUS.SHOP:
                DICE = Random.Range(0, 100);
                SHOP_LOOP();
            break;

            // LOCKED starts DESTONE, which writes STAGE0. STAGE0 then plays POST_STONE. Every
            // later stage goes through the event check, limited to one event per instance by
            // Evented.
            case STATUS.STONE:
                switch(GameMaster.GM.Save.Data.Quests[ID])
                {
                    case SaveSystem.Quest.LOCKED:
                        StartCoroutine(DESTONE());
                    break;

                    case SaveSystem.Quest.STAGE0:
                        POST_STONE();
                    break;

                    // Here the roll happens only on the first greeting. It is not redone when an
                    // event fires, as it is on the swamp path.
                    default:
                        if(!Greeted)
                        {
                            DICE = Random.Range(0, 100);
                            Greeted = true;
                        }
                        // Evented is tested after EventCheck. Once it is set, every later talk on
                        // this instance goes to NormalLoop even when an event is due.
                        if(EventCheck() && !Evented)
                        {
                            Evented = true;
                            FireEvent();
                        }
                        else
                        {
                            NormalLoop();
                        }
                    break;
                }
            break;

            case STATUS.CRYPT_GATE:
                GATE_TALK();
            break;
        }
    }

    /// <summary>
    /// Chat has just cleared Chatter, so only these two lines play: an unnamed speaker 0 and then
    /// speaker 1.
    /// </summary>
    void VIVIAN_NOTE()
    {
        Chatter.Add(UI.CreateSpeech(0, 0,"OUT INVESTIGATING ALL THE*UGLY NEW GROWTH IN THE SWAMP.*IF YOU ARE THAT STINKIN'*GARDENER I'M COMING FOR YOU.*EVERYONE ELSE GO AWAY!", "", 0));
        Chatter.Add(UI.CreateSpeech(1, 7,"WELL. . .*SHE SEEMS FRIENDLY.*MUST BE SOMEWHERE DEEPER IN*THE SWAMP.", "BELLE",8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Splits DICE into three bands: 66..99 (34 values), 33..65 and 0..32 (33 values each).
    /// Example: a roll of 40 fails DICE&gt;=66, passes DICE&gt;=33 and gives the middle
    /// conversation.
    /// </summary>
    void SHOP_LOOP()
    {

        if (DICE>=66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 3, "THIS WOMAN IS SO TIRESOME.*THINKING SHE CAN TRICK ME*LIKE I'M SOME STUPID CHILD.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 7, "AREN'T YOU A CHILD?", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 3, "UGH!*HAVEN'T WE BEEN OVER THIS?*LOOK I NEED TO GET GOING*BEFORE ANYONE SEES ME.", NameString,7));
        }
        else if (DICE>=33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 2,"WHEN I GET MY MAGIC BACK I'M*GOING TO RUN THIS SWINDLER OUT*OF BUSINESS.", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 5, "YOUR MAGIC BACK?", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 3, "I'M A LOREN AND I'M UNDERAGE.", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 7, "RIGHT,*BUT TO GET IT BACK YOU HAD TO*HAVE IT BEFORE.", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 3, ". . .*THIS IS TEMPORARY.", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 4, "WELL OF COURSE WE ALL GROW UP!*DON'T WORRY YOU'LL BE GROWN*UP BEFORE YOU KNOW IT!", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 5, "I HATE YOU.", NameString,7));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT DO YOU THINK?*ANYTHING WORTH EATING?", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 4, "YOU COULD TRY SOMETHING FROM*CLAIRE.*EVERYTHING SHE MAKES IS GREAT.", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 3, "WHAT IS WITH YOU AND JUMPING*INTO PEOPLES CONVERSATIONS!", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 0, "WHO WERE YOU TALKING TO?", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NO ONE.", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 5, ". . .", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 3, ". . .", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 7, ". . .", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 3, "WHAT?", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 0, "ARE YOU OK?*DO YOU NEED ME TO GET*SOMEONE?*SOME HELP MAYBE?", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 5, "QUIT PATRONIZING ME!*I'M NOT A DARN CHILD!", NameString,7));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }



    /// <summary>
    /// Uses four equal bands of 25 values: 75..99, 50..74, 25..49 and 0..24. Example: DICE 74
    /// misses &gt;=75 and meets &gt;=50, so the second conversation plays. The method is public and
    /// reads DICE as the caller left it. Called before any roll, it sees the field's default 0 and
    /// plays the last conversation.
    /// </summary>
    public void NormalLoop()
    {
        if (DICE>=75)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "AREN'T YOU A LITTLE YOUNG*TO LIVE OUT HERE ALL ALONE?", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 5, "DON'T EVEN GET ME STARTED!", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHERE ARE YOUR PARENTS?", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 3, ". . .*I'M NOT TALKING ABOUT THIS.", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 7, "SERIOUSLY.*WHAT ARE YOU DOING ALL THE*WAY OUT HERE ALONE?", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I'M NOT ALONE.*PLUS I'M OLD ENOUGH TO LIVE*ON MY OWN ALRIGHT.", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 7, "BUT. . .*AREN'T YOU LIKE. . .*TWELVE?", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 3, "NEVER ASK A LADY HER AGE.*DON'T YOU KNOW IT'S RUDE?", NameString,7));
        }
        else if (DICE>=50)
        {
            Chatter.Add(UI.CreateSpeech(ID, 2,"I'LL MAKE HER PAY.*ONE OF THESE DAYS. . .", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHO?", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 5, "YOU!*IF YOU KEEP SNEAKING UP*ON ME!", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 6, "BUT I WASN'T SNEAKING.", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHO ARE YOU SO UPSET ABOUT?", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 3, "THE PERSON WHO MADE ME*INTO. . .*THIS SASSY LOST CHILD.", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 0, "YOU SHOULDN'T BE MAD AT*YOUR MOTHER.*HAVE YOU THOUGHT ABOUT*TALKING TO HER?", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 5, "WHAT?*I DON'T MEAN LIKE THAT BELL*FOR BRAINS!*MAGIC!", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 6, "OOOH.*WAIT!*YOU CAN TURN PEOPLE INTO*CHILDREN WITH MAGIC?", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 3, "APPARENTLY.", NameString,7));
        }
        else if (DICE>=25)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0,"OH GREAT,*IT'S YOU.", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 4, "WELL THAT SURE MAKES ME*FEEL WELCOME.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 3, "NO SERIOUSLY.*I WAS WORRIED IT WAS THAT*TITLED AGAIN.*OH,*I GUESS SUBTITLED NOW.", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHY IS A SUBTITLED LOOKING*FOR YOU?", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 4, "ACCIDENTALLY TOOK HER TITLE.*SHE'S A BIT MIFFED ABOUT THE*WHOLE THING.", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 6, "WAIT, YOU EXPECT ME TO*BELIEVE YOU ARE A TITLED?!", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 3, "I DON'T CARE WHAT YOU BELIEVE.*THAT HAUGHTY WITCH WON'T LEAVE*ME ALONE!", NameString,7));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 2,"SO?*LOOK JUST BECAUSE OF THE*BELL WE CAN'T KNOW FOR*SURE.", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 0, "KNOW WHAT FOR SURE?", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 5, "DO YOU EVEN KNOCK!", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 5, "YOU ARE OUTSIDE.", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 3, "I'D SAY I NEED TO PUT A*BELL ON YOU BUT THAT'D BE*REDUNDANT.", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 7, "WHO WERE YOU TALKING TO*BEFORE?", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 3, "NO ONE.", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 5, "SO TO YOURSELF?", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 3, "NO.", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 7, "BUT YOU JUST SAID YOU WEREN'T*TALKING TO SOMEONE.", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 3, ". . .*IT'S MY NAP TIME.*GOODNIGHT.", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 6, "OH,*OK!*SORRY, SLEEP WELL.", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 3, "UGH.", NameString,7));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Starts a chat with Chatter exactly as it stands, adding and clearing nothing. What plays is
    /// whatever the last dialogue method or clear left in the list.
    /// </summary>
    void Greet()
    {
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }



    /// <summary>
    /// Only turns the character toward the player. No animation or dialogue is started.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }

    #endregion

    #region Events

    /// <summary>
    /// Only reads the save data and writes nothing. FireEvent repeats the same conditions and makes
    /// the writes, so a stage condition added to one method needs matching handling in the other.
    /// </summary>
    bool EventCheck()
    {
        if (E_STATE == EVENT_STATUS.EVENTED)
        {
            return false;
        }
        else
        {
            // The dating-advice event is tested first and ignores both Quests[2] and this
            // character's stage. It stays false while DATING_ADVICE[1] is COLLECTED.
            if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[1] == SaveSystem.COLLECTABLE.UNCOLLECTED)
            {
                return true;
            }
            else if (GameMaster.GM.Save.Data.Quests[2]!=SaveSystem.Quest.LOCKED)
            {
                switch (GameMaster.GM.Save.Data.Quests[ID])
                {
                    case SaveSystem.Quest.STAGE0:
                        return true;

                    case SaveSystem.Quest.STAGE1:
                        return true;

                    case SaveSystem.Quest.STAGE2:
                        return true;

                    case SaveSystem.Quest.STAGE3:
                        return true;

                    // STAGE4 has no event. It breaks out of the switch and reaches the false
                    // below.
                    case SaveSystem.Quest.STAGE4:
                        break;

                    case SaveSystem.Quest.STAGE5:
                        return true;

                    case SaveSystem.Quest.STAGE6:
                        return true;

                    case SaveSystem.Quest.STAGE7:
                        return true;

                    // QUESTCOMPLETE counts only while Quests[16] is at STAGE4, the stage that
                    // FireEvent hands on with HELP_REQUEST.
                    case SaveSystem.Quest.QUESTCOMPLETE:
                        if (GameMaster.GM.Save.Data.Quests[16] == SaveSystem.Quest.STAGE4)
                        {
                            return true;
                        }
                        break;
                }
                return false;
            }
            return false;
        }
    }

    /// <summary>
    /// Runs at most one event per call. Every branch that plays lines first sets E_STATE to
    /// EVENTED, which makes the second block skip after the dating advice. The final statement puts
    /// it back to OPEN so the next call can fire again.
    /// </summary>
    void FireEvent()
    {
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            // Same test as in EventCheck, so the dating advice wins over any quest event on the
            // same talk. The collectable is marked before the lines are queued, so this event
            // cannot play twice.
            if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[1] == SaveSystem.COLLECTABLE.UNCOLLECTED)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                GameMaster.GM.Save.Data.DATING_ADVICE[1] = SaveSystem.COLLECTABLE.COLLECTED;
                DATING_ADVICE();
            }
        }
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            // Stage writes happen before the dialogue method runs, and QUEST_START and
            // CRYSTAL_TURN_IN can move the stage further within the same call.
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                case SaveSystem.Quest.STAGE0:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
                    QUEST_START();
                    break;

                // Holding COLLECTION[19] moves STAGE1 straight to STAGE3; no code in this class
                // writes STAGE2. Example: with the item and 80 roses, this call sets STAGE3 and
                // CRYSTAL_TURN_IN then raises it to STAGE4.
                case SaveSystem.Quest.STAGE1:
                    if (GameMaster.GM.Save.Data.COLLECTION[19] == SaveSystem.COLLECTABLE.COLLECTED)
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE3;
                        CRYSTAL_TURN_IN();
                    }
                    else
                    {
                        // Without the item the stage stays STAGE1, so this reminder plays on each
                        // event talk until COLLECTION[19] is collected.
                        E_STATE = EVENT_STATUS.EVENTED;
                        CRYSTAL_NEEDED();
                    }
                    break;

                case SaveSystem.Quest.STAGE2:
                    break;

                case SaveSystem.Quest.STAGE3:
                    E_STATE = EVENT_STATUS.EVENTED;
                    // Example: 69 roses plays ROSE_WAIT and leaves STAGE3 in place, while 70 roses
                    // moves the stage to STAGE4 and plays RETURN_ROSES.
                    if (GameMaster.GM.Save.ROSE_COUNT() >= 70)
                    {
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE4;
                        RETURN_ROSES();
                    }
                    else
                    {
                        ROSE_WAIT();
                    }
                    break;

                case SaveSystem.Quest.STAGE4:
                    break;

                // STAGE5 and STAGE6 play lines without changing the stage, so they repeat. No code
                // in this class moves Quests[ID] from STAGE4 to STAGE5, STAGE6 or STAGE7.
                case SaveSystem.Quest.STAGE5:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GO_IN();
                    break;

                case SaveSystem.Quest.STAGE6:
                    E_STATE = EVENT_STATUS.EVENTED;
                    AWKAWRD();
                    break;

                // STAGE7 is the last stage of this quest. Writing QUESTCOMPLETE sends later talks
                // to the branch below.
                case SaveSystem.Quest.STAGE7:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.QUESTCOMPLETE;
                    ROSE_OVER();
                    break;

                // Hands off to Quests[16]. STAGE5 there is the first stage at which SpawnCheck
                // keeps the BACKROOM placement active, and Chat's BACKROOM case answers it with
                // POWER_NEEDED.
                case SaveSystem.Quest.QUESTCOMPLETE:
                    if (GameMaster.GM.Save.Data.Quests[16] == SaveSystem.Quest.STAGE4)
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        GameMaster.GM.Save.Data.Quests[16] = SaveSystem.Quest.STAGE5;
                        HELP_REQUEST();
                    }
                    break;
            }
        }
        // Runs on every exit, so EVENTED never outlasts this call.
        E_STATE = EVENT_STATUS.OPEN;
    }





    void AWKAWRD()
    {
        Chatter.Add(UI.CreateSpeech(ID, 2,
            "YOU AREN'T CURSED?!*HUH.*SOOO. . .*ANYTHING ON THE OTHER SIDE OF*THAT PORTAL?", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 2,
            "I'M WORKING ON IT.", "BELLE",8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);

    }

    /// <summary>
    /// Plays after FireEvent has already written QUESTCOMPLETE.
    /// </summary>
    void ROSE_OVER()
    {
        Chatter.Add(UI.CreateSpeech(1, 2,
            "YOU KNEW DIDN'T YOU?", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 0,
            "KNEW WHAT?", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 0,
            "WHERE YOU WERE GOING TO SEND ME!*WHO JUST THREW ME OUT A WINDOW?!", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 4,
            "PFT!*HAHA!*SHE THREW YOU OUT A WINDOW?*THAT'S AMAZING.", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 2,
            "THIS ISN'T FUNNY!", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 4,
            "IT'S ACTUALLY PRETTY HILARIOUS.*DON'T TAKE IT SO PERSONALLY.*WHAT'S A COUPLE ANGRY SCALES*BETWEEN FRIENDS?", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 2,
            "YOU CAN TEST YOUR NEXT GATE*YOURSELF.", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 4,
            "DON'T COME BACK TOO SOON!", NameString,7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Plays once, because FireEvent marks DATING_ADVICE[1] collected before calling it.
    /// </summary>
    void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 3,
            "WHAT ARE YOU DOING?", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 0,
            "OH NOTHING.", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 3,
            "JUST TELL ME.", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 0,
            "A FRIEND OF MINE ASKED ME TO*ASK AROUND FOR DATING*ADVICE.", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 3,
            "DON'T.", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 0,
            "DON'T WHAT?", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 3,
            "DON'T DATE.", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 0,
            "WHY?", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 2,
            "IF HE'S THIS SQUIRRELY IT'S*PROBABLY GOING TO BE A*DISASTER.", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 7,
            "AND THIS WAS WHY I DIDN'T*WANT TO ASK YOU.", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 0,
            "HAPPY TO HELP!", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Entered with the stage already set to STAGE1 by FireEvent. If COLLECTION[19] is held, it
    /// writes STAGE4 or STAGE3 by rose count and skips the later turn-in talks. Without the item
    /// the stage stays STAGE1. Example: with the item and 30 roses it writes STAGE3, so the next
    /// event is ROSE_WAIT.
    /// </summary>
    void QUEST_START()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0,
            "HEARD YOU GOT REVENGE ON*THOSE GRAVEN FOR ME.*THANKS.", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 5,
            "YOU'RE WELCOME?", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 2,
            "I STUDIED THAT GATE WHILE*YOU WERE GONE.*DID YOU KNOW GATES AND*TELEPORTATION TECHNOLOGY ARE*BASICALLY LOST TO HISTORY?*I THINK WITH MY STUDIES OF*THAT FUNCTIONING ONE, WE*COULD BUILD THE FIRST WORKING*MODERN GATE.", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 0,
            "THIS SOUNDS LIKE A BAD IDEA.", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 4,
            "WHAT DO YOU MEAN!?*THEN WHO CARES ABOUT THE SEAS,*WE JUST TELEPORT PAST THEM.", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 0,
            "FAIR.*HOW CAN I HELP?", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 2,
            "I'LL NEED A BIG CRYSTAL OR*ORB TO SIPHON MAGICAL*ENERGY INTO AND UH. . .*I FIGURE 70 ARDEL ROSES TO*BE SAFE TO POWER THE THING.", NameString,7));
        if(GameMaster.GM.Save.Data.COLLECTION[19]==SaveSystem.COLLECTABLE.COLLECTED)
        {
            if (GameMaster.GM.Save.ROSE_COUNT() >= 70)
            {
                GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE4;
                Chatter.Add(UI.CreateSpeech(1, 5,
                    "I'VE GOT THE ROSES.*WOULD THIS THING WORK AS THE*ORB?", "BELLE",8));
                Chatter.Add(UI.CreateSpeech(ID, 4,
                    "WHAT ARE YOU SOME KINDA*HOARDER?*WHO JUST CARRIES ALL THAT*JUNK AROUND?", NameString,7));
                Chatter.Add(UI.CreateSpeech(1, 2,
                    "HEY!", "BELLE",8));
                Chatter.Add(UI.CreateSpeech(ID, 0,
                    "YOU JUST HAPPENED TO BUY IT*BY CHANCE DIDN'T YOU?", NameString,7));
                Chatter.Add(UI.CreateSpeech(1, 8,
                    "NO. . .", "BELLE",8));
                Chatter.Add(UI.CreateSpeech(ID, 2,
                    "ANYWAYS.*I'LL GET TO WORK THROWING IT*ALL TOGETHER.*I'LL SEND YOU A LETTER WHEN IT'S*READY FOR TESTING.", NameString,7));
            }
            else
            {
                GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE3;
                Chatter.Add(UI.CreateSpeech(1, 5,
                    "WOULD THIS THING WORK AS*THE ORB?", "BELLE",8));
                Chatter.Add(UI.CreateSpeech(ID, 4,
                    "WHO JUST CARRIES ALL THAT*JUNK AROUND", NameString,7));
                Chatter.Add(UI.CreateSpeech(1, 2,
                    "HEY!", "BELLE",8));
                Chatter.Add(UI.CreateSpeech(ID, 0,
                    "YOU JUST HAPPENED TO BUY IT*BY CHANCE DIDN'T YOU?", NameString,7));
                Chatter.Add(UI.CreateSpeech(1, 8,
                    "NO. . .", "BELLE",8));
                Chatter.Add(UI.CreateSpeech(ID, 2,
                    ". . .*IT DOESN'T MATTER.*NOW WE JUST NEED 70 ROSES.", NameString,7));
            }
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Plays at Quests[ID] STAGE5 and leaves the stage as it is.
    /// </summary>
    void GO_IN()
    {
        Chatter.Add(UI.CreateSpeech(1, 0,
            "DOES IT WORK?", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 2,
            "NO CLUE.*WAS WAITING ON YOU TO TEST*IT.", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 5,
            "WHY ME?", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 6,
            "WHAT EVER DO YOU MEAN?*I'M JUST AN INNOCENT WEAK*CHILD.*YOU WOULDN'T WANT ME IN HARMS*WAY WOULD YOU?", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 7,
            ". . .*I'LL BE RIGHT BACK.", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 4,
            "SAFE TRAVELS!", NameString,7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Plays while STAGE3 has fewer than 70 roses, with no stage change.
    /// </summary>
    void ROSE_WAIT()
    {
        Chatter.Add(UI.CreateSpeech(ID, 2,
            "ANY LUCK WITH THOSE ROSES?", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 5,
            "I DON'T HAVE 70 YET.*WHY DO YOU NEED THAT MANY*AGAIN?", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 3,
            "DON'T YOU LISTEN WHEN PEOPLE*TALK TO YOU?*I'M GOING TO USE THEIR MAGIC*TO POWER THE GATE SINCE I*DON'T HAVE MY OWN.", NameString,7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Plays after FireEvent has moved the stage to STAGE4.
    /// </summary>
    void RETURN_ROSES()
    {
        Chatter.Add(UI.CreateSpeech(ID, 2,
            "FINALLY GET ALL THOSE ROSES*TOGETHER?", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 0,
            "HERE YOU GO.", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 2,
            "GREAT.*I'LL GET TO WORK THROWING IT*ALL TOGETHER.*I'LL SEND YOU A LETTER WHEN IT'S*READY FOR TESTING.", NameString,7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    void CRYSTAL_NEEDED()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0,
            "ANY LUCK FINDING A LARGE ORB*OR CRYSTAL?", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 0,
            "NOT YET.*I'M KEEPING AN EYE OUT.", "BELLE",8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Runs with the stage already at STAGE3. With 70 or more roses it adds the completion lines
    /// and writes STAGE4 itself, so the separate STAGE3 rose talk never happens. Below 70 roses the
    /// stage stays STAGE3.
    /// </summary>
    void CRYSTAL_TURN_IN()
    {
        Chatter.Add(UI.CreateSpeech(1, 5,
            "THIS LOOK RIGHT?", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 2,
            "WHERE DID YOU EVEN GET THIS?", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 0,
            "IT WAS A PRIZE IN THE*PRIZEBOX.", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 2,
            "SERIOUSLY?*I DON'T TRUST THAT PRIZEMASTER.*ANYWAY.*NOW WE WILL NEED 70 ROSES*AND I CAN COMPLETE THIS*THING.", NameString,7));
        if(GameMaster.GM.Save.ROSE_COUNT()>=70)
        {
            Chatter.Add(UI.CreateSpeech(1, 5,
                "IS THIS ENOUGH?", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 0,
                "OH!*PERFECT.*YOU'RE A LOT MORE USEFUL*THAN I EXPECTED.", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 2,
                "HEY!", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 0,
                "THAT'S A COMPLIMENT.", NameString,7));
            Chatter.Add(UI.CreateSpeech(ID, 2,
                "I'LL GET TO WORK THROWING IT*ALL TOGETHER.*I'LL SEND YOU A LETTER WHEN IT'S*READY FOR TESTING.", NameString, 7));
            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE4;
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Chat's BACKROOM case writes STAGE6 to Quests[16] before calling this. Lines from speaker 16
    /// are mixed in with this character's.
    /// </summary>
    void POWER_NEEDED()
    {
        Chatter.Add(UI.CreateSpeech(ID, 4,
            "HAHAHAHAHAHA!", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 7,
            "IS SHE OK?", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(16, 1,
            "SHE'S BEEN LAUGHING LIKE THIS*FOR A WHILE.", "JESS",4));
        Chatter.Add(UI.CreateSpeech(ID, 4,
            "DO YOU TWO HAVE ANY IDEA*WHAT THIS IS?", NameString,7));
        Chatter.Add(UI.CreateSpeech(16, 0,
            "MY ORIGINAL GUESS WAS A*TELEPORTATION GATE BUT IT*SEEMS A BIT EXCESSIVE.*SO THEN I READ INTO THE MORE*THEORETICAL WORK OF THE*CRELONS.","JESS",4));
        Chatter.Add(UI.CreateSpeech(16, 0,
            "GOING OFF YOUR REACTION TO IT*I AM GUESSING MY SECOND*GUESS WAS CORRECT.","JESS",4));
        Chatter.Add(UI.CreateSpeech(1, 5,
            "WHAT?", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 2,
            "THIS WAS CREATED BASED ON THE*MOST EXTREME OF THE CRELON'S*WORK.*SOMETHING THAT BECAME A*BANNED FIELD OF STUDY.*THE THEORY OF CROSS WORLD*TELEPORTATION.", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 0,
            "WE SHOULDN'T HAVE BUILT*THIS.", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 4,
            "ARE YOU JOKING?*THIS IS AMAZING!*NO WONDER WHOEVER IS*BUILDING THESE IS SO*SECRETIVE ABOUT IT.*SIGRID WOULD HAVE MADE THEM*HER FOCUS IF SHE KNEW ABOUT*THIS.", NameString,7));
        Chatter.Add(UI.CreateSpeech(16, 0,
            "DO YOU THINK WE CAN MAKE IT*WORK?", "JESS",4));
        Chatter.Add(UI.CreateSpeech(1, 0,
            "DID YOU HEAR WHAT SHE JUST*SAID?", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(16, 0,
            "THIS IS THE CULMINATION OF A*FAMILY'S LEGACY THAT DIED*OUT BEFORE THEIR WORK COULD*BE FINISHED.*AREN'T YOU EVEN A LITTLE*CURIOUS?", "JESS",4));
        Chatter.Add(UI.CreateSpeech(1, 7,
            "NO,*NOT AT ALL.", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 3,
            "DON'T BE SUCH A WET*BLANKET.*LOOK ALL WE NEED IS ENOUGH*POWER TO KICK THIS THING*ON.", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 0,
            "HOW MANY ROSES. . .", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 2,
            "ROSES?*THAT'S NOT GUNNA CUT IT.*I'M TALKING DIVINE POWER.", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 0,
            "OH!*YEAH.*NO PROBLEM!*LET ME SEND ARMADEL HERSELF A*QUICK LETTER.", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 2,
            "EH.*A SCALE WOULD BE FINE.*YOU'VE RUN INTO AT LEAST ONE*RIGHT?*TRY AND TRICK'EM INTO GIVING*YOU THEIR BLESSING.", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 0,
            "I'M NOT TRICKING ANYONE.*I'LL JUST ASK THEM.", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 2,
            "YEAH YEAH.*COME OVER HERE JESS.*WE HAVE A LOT TO TALK ABOUT.", NameString,7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Repeats at Quests[16] STAGE6. No code in this class moves that quest on to STAGE7.
    /// </summary>
    void ANY_LUCK()
    {
        Chatter.Add(UI.CreateSpeech(ID, 2,
            "YOU TRICK ANY OF THOSE STUPID*SCALES YET?", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 0,
            "DO YOU HAVE ANY RESPECT?", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 3,
            "NOT REALLY.*THAT'S EARNED.*ONLY SCALE I KNOW IS A*VINDICTIVE SHUT IN.*ONCE I BREAK THIS CURSE I'M*GETTING SOME PAYBACK.", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 5,
            "YOU WERE CURSED BY A SCALE?", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 3,
            "NO ONE SAID THEY WERE PERFECT.*ENOUGH TALKING.*GO GET A BLESSING ALREADY!", NameString,7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Plays after Chat has moved Quests[16] from STAGE7 to STAGE8.
    /// </summary>
    void LET_US_GO()
    {
        Chatter.Add(UI.CreateSpeech(1, 0,
            "HERE.*OATHBIND OWED ME A FAVOR.", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 4,
            "WHO DO YOU NOT KNOW?*FINALLY WE CAN START*PREPARING THIS MONSTER OF A*GATE!", NameString,7));
        Chatter.Add(UI.CreateSpeech(16, 0,
            "I WISH THE CRELONS WERE*HERE TO SEE THIS.*THEIR THEORIES APPLIED AND*FINALLY TESTED.", "JESS",4));
        Chatter.Add(UI.CreateSpeech(ID, 2,
            "IN THEIR HONORABLE MEMORY AND*WHATEVER.*YEAH YEAH.*LET'S PUNCH A HOLE IN*REALITY ALREADY.", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 0,
            "THAT SOUNDS REALLY BAD.", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(16, 1,
            "I MEAN WORST CASE*. . .*I GUESS THE HOLE PULLS THE*WHOLE WORLD THROUGH AND TWO*WORLDS COLLIDE.", "JESS",4));
        Chatter.Add(UI.CreateSpeech(1, 6,
            "ARE YOU SERIOUS!?", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(16, 0,
            "IT'S JUST A THEORY.*AS FAR AS WE KNOW THEIR*THEORIES HAVE NEVER BEEN*SUCCESFULLY TESTED.*WE DON'T EVEN KNOW WHERE IT*WILL GO.", "JESS",4));
        Chatter.Add(UI.CreateSpeech(ID, 2,
            "I'LL START PREPARING IT.*WE'LL LET YOU KNOW WHEN IT'S*READY.", NameString,7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Plays at Quests[16] STAGE9 with no stage change, so it repeats on each talk.
    /// </summary>
    void GO_ON_THEN()
    {
        Chatter.Add(UI.CreateSpeech(ID, 4,
            "ISN'T IT BEAUTIFUL.", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 0,
            "ANY IDEA WHERE IT GOES?", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 2,
            "NOT A CLUE.*JESS IS TRYING TO FIGURE OUT*SOME SORTA EMERGENCY RECOVERY*THING.*SAFETY THIS SAFETY THAT.*. . .", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 5,
            "WHAT?", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 6,
            ". . .", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 7,
            "WHAT?!", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 6,
            ". . .", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 0,
            "YOU WANT ME TO JUST TEST IT*AND GO THROUGH ALREADY.", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 4,
            "OBVIOUSLY.*THIRD TIME'S A CHARM RIGHT?", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 7,
            "IF I DIE I'M HAUNTING YOU.", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 0,
            "EH,*I'M ALREADY CURSED SO*WHATEVER.", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Plays after FireEvent has moved Quests[16] from STAGE4 to STAGE5.
    /// </summary>
    void HELP_REQUEST()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0,
            "YOU AGAIN?*LOOK,*IT'S NOT MY FAULT WHERE THAT*GATE SENT YOU.", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 2,
            "A FRIEND OF MINE IS BUILDING A*GATE AND NEEDS SOME EXPERT*HELP.", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 2,
            "ANOTHER GATE?*I'D HAVE FIGURED YOU'D BE*OVER THOSE AT THIS POINT.", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 2,
            "JUST CAN'T SEEM TO KEEP AWAY.", "BELLE",8));
        Chatter.Add(UI.CreateSpeech(ID, 2,
            "WHERE IS THE GATE?", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 0,
            "THE LIBRARY IN GREVENFEL.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3,
            "GREVENFEL?*EW.*WHY WOULD ANYONE WANT TO BE IN A CITY?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 7,
            "WHO WOULD WANT TO BE IN A SWAMP?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2,
            ". . .*I'M NOT THE WEIRD ONE HERE!*WHATEVER.*I'LL SNEAK IN SOMEHOW.*SEE YOU THERE.", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    #endregion


    /// <summary>
    /// Records the player's yes/no answer. Question is never assigned in this class, so the
    /// switch only ever sees its default value.
    /// </summary>
    public void Reply(bool Yes)
    {
        // After an answer, Chatter is empty, so a Greet call starts a chat with no lines and a
        // dialogue method adds to an empty list.
        Chatter.Clear();
        switch(Question)
        {
            case NPC.QuestionState.NULL:
                //This Shouldn't have been hit.
                break;
        }
        // Each call sets one flag and clears neither. Two calls with different answers leave both
        // true until QuestionReset.
        if(Yes)
        {
            QYes = true;
        }
        else
        {
            QNo = true;
        }
    }


    /// <summary>
    /// The cutscene and the player lock are set at the start and released only at the end, so this
    /// coroutine has to run to completion for both to be released.
    /// </summary>
    IEnumerator DESTONE()
    {
        GameMaster.GM.CUTSCENE(true);
        GameMaster.GM.PC.CutsceneLock(true);
        Anim.SetTrigger("DESTONE");
        GameMaster.GM.PC.PlaySFX(13);
        // The stage write and the dialogue come 1.7 seconds after the animation trigger and the
        // sound start.
        yield return new WaitForSeconds(1.7f);
        // STAGE0 makes the next STONE talk play POST_STONE. On later SpawnCheck runs, the STONE
        // placement hides, the SHOP and CRYPT_GATE placements no longer hide, and the SWAMP
        // placement drops the note pose.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 1,"MPH MM MMHMM.", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 7,"ARE YOU OK?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1,"I'M GOOD.*THANKS.", NameString,7));
        Chatter.Add(UI.CreateSpeech(1, 5,"NEED HELP GETTING UP?", "BELLE", 8));
        // When LEVELS[19] is complete, NON_NPC_QUESTS[3] becomes STAGE0. GATE_TALK and OPEN_GATE
        // read that value to play the first rose request once.
        if (GameMaster.GM.Save.Data.LEVELS[19].COMPLETIONSTATE==SaveSystem.LEVEL.STATE.COMPLETE)
        {
            GameMaster.GM.Save.Data.NON_NPC_QUESTS[3] = SaveSystem.Quest.STAGE0;
            Chatter.Add(UI.CreateSpeech(ID, 1, "NO.*I'M FINE.*I'M TRYING TO THINK WHERE*THOSE STUPID GRAVEN WOULD*HAVE GONE.", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 2, "GRAVEN?*TWO OF THEM TOOK MY FRIEND*THROUGH A PORTAL.", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 1,"WHERE?", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 5,"EAST OF HERE IN SOME OLD*LIBRARY BASEMENT THING?", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "I'LL MEET YOU THERE.", NameString,7));
            Chatter.Add(UI.CreateSpeech(1, 6,"MEET ME THERE?*YOU'RE JUST A KID!*YOU CAN'T GO THERE.", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "BYE!", NameString,7));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 1,"GO AWAY.*LET ME SULK IN PEACE.", NameString,7));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // Typer returns to IDLE when the chat UI is done. Waiting on it keeps the achievements and
        // the unlock until after the last line.
        while(GameMaster.GM.UI.Typer!=UI.TyperState.IDLE)
        {
            yield return null;
        }
        // Each grant is skipped when the achievement is already COMPLETED. Achievement 14 also
        // needs RESCUE_CHECK to pass at this moment.
        if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[7]!=SaveSystem.ACHIEVEMENT.COMPLETED)
        {
            GameMaster.GM.GrantAchievement(7);
        }
        if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[14] != SaveSystem.ACHIEVEMENT.COMPLETED && GameMaster.GM.Save.RESCUE_CHECK())
        {
            GameMaster.GM.GrantAchievement(14);
        }
        GameMaster.GM.CUTSCENE(false);
        GameMaster.GM.PC.CutsceneLock(false);
        
    }

    /// <summary>
    /// STAGE0 is caught before the STONE event check, so QUEST_START is never reached from this
    /// placement. On the SWAMP path, FireEvent handles STAGE0.
    /// </summary>
    void POST_STONE()
    {
        Chatter.Add(UI.CreateSpeech(1, 5, "DO YOU NEED ME TO GET YOUR*PARENTS?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "GO AWAAAAY.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "OK OK.*I'LL COME BACK LATER TO*CHECK ON YOU OK?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "I WON'T BE HERE.", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// 30 roses is the opening threshold. Example: with 29 roses, the first request plays once
    /// while NON_NPC_QUESTS[3] is STAGE0, and the reminder plays after that. With 30 roses and
    /// Quests[42] LOCKED or STAGE0, OPEN_GATE starts. Any other Quests[42] stage gives the pep
    /// line.
    /// </summary>
    void GATE_TALK()
{
        if(GameMaster.GM.Save.ROSE_COUNT()>=30)
        {
            switch (GameMaster.GM.Save.Data.Quests[42])
            {
                default:
                    Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT?*YOU WANT A PEP TALK?*I DIDN'T OPEN THAT GATE FOR*FUN.*GET IN THERE!", NameString,7));
                    GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                    break;

                case SaveSystem.Quest.STAGE0:
                    StartCoroutine(OPEN_GATE());
                    break;

                case SaveSystem.Quest.LOCKED:
                    StartCoroutine(OPEN_GATE());
                    break;
            }
        }
        else
        {
            if(GameMaster.GM.Save.Data.NON_NPC_QUESTS[3]==SaveSystem.Quest.STAGE0)
            {
                // Marked QUESTCOMPLETE before the lines play, so the request appears once. Later
                // talks under 30 roses get the reminder.
                GameMaster.GM.Save.Data.NON_NPC_QUESTS[3] = SaveSystem.Quest.QUESTCOMPLETE;
                // The speaker id 3 and the name are written out here and equal ID and NameString.
                Chatter.Add(UI.CreateSpeech(3, 2, "THAT'S IT!*HEY YOU GOT ANY ARDEL ROSES?", "VIVIAN", 7));
                Chatter.Add(UI.CreateSpeech(1, 5, "WHAT?", "BELLE",8));
                Chatter.Add(UI.CreateSpeech(3, 2, "YA KNOW RED MAGIC ABSORBING*ROSES.*WITH EH. . .*THIRTY?*I THINK I COULD REPOWER THIS*THING AND THEN YOU COULD CHASE*AFTER THEM.", "VIVIAN", 7));
                Chatter.Add(UI.CreateSpeech(1, 0, "THIRTY ROSES?*I'LL BE RIGHT BACK.", "BELLE",8));
                Chatter.Add(UI.CreateSpeech(3, 3, "ARDEL ROSES!*NOT NORMAL ONES.", "VIVIAN", 7));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            }
            else
            {
                Chatter.Add(UI.CreateSpeech(ID, 3, "I CAN'T DO ANYTHING WITHOUT*MAGIC.*I NEED 30 ROSES REMEMBER?", NameString,7));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            }
        }
    }

    /// <summary>
    /// Sets the cutscene flag but not the player's CutsceneLock. If the first request never played
    /// (NON_NPC_QUESTS[3] still STAGE0), the request and the turn-in run as one conversation and
    /// are marked done.
    /// </summary>
    IEnumerator OPEN_GATE()
    {
        GameMaster.GM.CUTSCENE(true);
        if (GameMaster.GM.Save.Data.NON_NPC_QUESTS[3] == SaveSystem.Quest.STAGE0)
        {
            GameMaster.GM.Save.Data.NON_NPC_QUESTS[3] = SaveSystem.Quest.QUESTCOMPLETE;
            Chatter.Add(UI.CreateSpeech(3, 2, "THAT'S IT!*HEY YOU GOT ANY ARDEL ROSES?", "VIVIAN", 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(3, 2,
                "YA KNOW RED MAGIC ABSORBING*ROSES.*WITH EH. . .*THIRTY?*I THINK I COULD REPOWER THIS*THING AND THEN YOU COULD CHASE*AFTER THEM.", "VIVIAN", 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "THIRTY ROSES?*IS THIS ENOUGH?", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(3, 0, "NICE WORK.*CHECK THIS OUT.", "VIVIAN", 7));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "IS THAT ALL THE ROSES?*NICE WORK.*CHECK THIS OUT.", NameString,7));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // The gate is activated only after the first conversation's typer returns to IDLE.
        while (GameMaster.GM.UI.Typer != UI.TyperState.IDLE)
        {
            yield return null;
        }
        // Needs an ASTRAL_GATE component on the parent object, so this placement must sit under
        // one.
        transform.parent.gameObject.GetComponent<ASTRAL_GATE>().ACTIVATE();//Open the Gate up.


        yield return new WaitForSeconds(1);
        // Cleared because the list still holds the first conversation. Without it, those lines
        // would be passed again ahead of the new one.
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 4, "PRETTY AWESOME HUH?*IMAGINE WHAT I CAN DO WHEN*I CAN CAST MAGIC AGAIN.*GOOD LUCK THOUGH,*NO WAY OF KNOWING WHAT*WAITS ON THE OTHER SIDE.", NameString,7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (GameMaster.GM.UI.Typer != UI.TyperState.IDLE)
        {
            yield return null;
        }
        // Only the cutscene flag is released here, matching the single flag this coroutine set.
        GameMaster.GM.CUTSCENE(false);
    }


    /// <summary>
    /// Awake calls this once. CRYPT_GATE is the only case that calls SetActive(true). Every other
    /// case hides, poses or moves the object.
    /// </summary>
    public void SpawnCheck()
    {
        switch(POS_STATE)
        {
            // BACKROOM shows only from Quests[16] STAGE5 onward. STAGE0 to STAGE4 and any value
            // not listed, such as LOCKED, hide it. Example: after HELP_REQUEST writes STAGE5, a
            // later check leaves this placement active.
            case STATUS.BACKROOM:
                switch(GameMaster.GM.Save.Data.Quests[16])
                {
                    default:
                        gameObject.SetActive(false);
                        break;

                    case SaveSystem.Quest.STAGE0:
                        gameObject.SetActive(false);
                        break;

                    case SaveSystem.Quest.STAGE1:
                        gameObject.SetActive(false);
                        break;

                    case SaveSystem.Quest.STAGE2:
                        gameObject.SetActive(false);
                        break;

                    case SaveSystem.Quest.STAGE3:
                        gameObject.SetActive(false);
                        break;

                    case SaveSystem.Quest.STAGE4:
                        gameObject.SetActive(false);
                        break;

                    case SaveSystem.Quest.STAGE5:
                    break;

                    case SaveSystem.Quest.STAGE6:
                        break;

                    case SaveSystem.Quest.STAGE7:
                        break;

                    case SaveSystem.Quest.STAGE8:
                        break;

                    case SaveSystem.Quest.STAGE9:
                    break;

                    case SaveSystem.Quest.QUESTCOMPLETE:
                        break;
                }
                break;

            case STATUS.STONE:
                // The STONE placement is visible only while the quest is LOCKED. Once DESTONE
                // writes STAGE0, it hides on the next check.
                if(GameMaster.GM.Save.Data.Quests[ID]==SaveSystem.Quest.LOCKED)
                {
                    Anim.SetTrigger("STONE");
                }
                else
                {
                    gameObject.SetActive(false);
                }
                break;
            case STATUS.SHOP:
                // The shop placement hides only while LOCKED and keeps its scene state otherwise.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED)
                {
                    gameObject.SetActive(false);
                }
                break;

            case STATUS.SWAMP:
                // LOCKED shows the note pose with flipX forced to false. Otherwise STAGE1 to
                // STAGE4 move the character to one fixed position, and every other stage keeps the
                // position set in the scene.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED)
                {
                    Anim.SetTrigger("NOTE");
                    gameObject.GetComponent<SpriteRenderer>().flipX = false;
                }
                else
                {
                    switch (GameMaster.GM.Save.Data.Quests[3])
                    {
                        default:
                            break;
                        case SaveSystem.Quest.STAGE1:
                            transform.position = new Vector3(184, -56, 0);
                            break;

                        case SaveSystem.Quest.STAGE2:
                            transform.position = new Vector3(184, -56, 0);
                            break;

                        case SaveSystem.Quest.STAGE3:
                            transform.position = new Vector3(184, -56, 0);
                            break;

                        case SaveSystem.Quest.STAGE4:
                            transform.position = new Vector3(184, -56, 0);
                            break;
                    }
                }
                
                break;
            case STATUS.CRYPT_GATE:
                // Hidden while LOCKED and switched on for every other stage.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    gameObject.SetActive(true);
                }
                break;
        }
    }
}
