/*
 * Runs one NPC's conversations in a Unity scene, choosing what to say from its placement state and
 * the quest progress in the save data. Awake caches components and calls SpawnCheck, which
 * deactivates the object when the quest stage doesn't fit its placement. Chat is the entry point.
 * It clears the shared Chatter list, then plays one of four things: the first meeting, a one-off
 * quest scene through EventCheck and FireEvent, a random idle talk from NormalLoop, or a boss
 * cutscene through GM. Each conversation method appends lines to Chatter and hands the list to
 * GM.UI.InitiateChat. Where a scene advances the quest, the new stage is written to the save
 * before the dialogue starts, so the next Chat already sees it.
 */
using System.Collections.Generic;
using UnityEngine;
using static GameMaster;

public class BONNIE : MonoBehaviour
{
    /// <summary>
    /// Used both as this character's index into GM.Save.Data.Quests and as the speaker id passed to
    /// UI.CreateSpeech for this character's lines.
    /// </summary>
    int ID = 2;
    string NameString = "BONNIE";
    
    Interactable Int;
    NPC NPCSettings;
    /// <summary>
    /// Shared line buffer for every conversation method. Chat and Reply clear it, and the dialogue
    /// methods only append to it.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();
    int QID;
    /// <summary>
    /// Idle-talk roll in the range 0 to 99, read only by NormalLoop to pick a variant.
    /// </summary>
    int DICE;
    
    /// <summary>
    /// Marks that DICE has been rolled. Nothing here resets it, so the first roll sticks for the
    /// component's lifetime.
    /// </summary>
    bool Greeted;
    bool GenericSaid;
    enum QuestionState { NULL, Marriage, MercantileQuest, RepItem, RepQuestion, Minigame, Special }
    bool Evented;

    Animator Anim;
    Animator EmoteAnim;

    public enum STATUS { TAVERN, JAIL, BOSS, BOSS_BEATEN}
    /// <summary>
    /// Public placement state, normally set per scene object. SpawnCheck reads it during Awake and
    /// Chat branches on it, so it must be set before the object wakes.
    /// </summary>
    public STATUS POS_STATE;
    public enum EVENT_STATUS { OPEN, EVENTED}
    /// <summary>
    /// OPEN lets a scripted scene fire. FireEvent sets EVENTED while it picks a scene and resets it
    /// to OPEN before returning.
    /// </summary>
    public EVENT_STATUS E_STATE;

    /// <summary>
    /// Only switches placement, so the next Chat starts the boss cutscene with false instead of
    /// true. Quest and save data are untouched.
    /// </summary>
    public void BEATEN()
    {
        POS_STATE = BONNIE.STATUS.BOSS_BEATEN;
    }

    /// <summary>
    /// The component lookups come first because SpawnCheck may deactivate the object. SpawnCheck
    /// reads GM.Save, so the save must already be loaded when this object wakes.
    /// </summary>
    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        SpawnCheck();
    }

    NPC.QuestionState Question;
    /// <summary>
    /// Answer flags written by Reply. They stay set until QuestionReset clears both.
    /// </summary>
    bool QYes, QNo;

    void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }

    public void Chat()
    {
        // Cleared first because every path below appends to the shared list. Without this, lines
        // from the previous conversation would play again ahead of the new ones.
        Chatter.Clear();
        NPCSettings.FacePlayer();
        switch (POS_STATE)
        {
            case STATUS.TAVERN:
                // In the tavern, this character's own quest entry decides the path. START plays
                // the first meeting, and any other stage goes through the scripted-scene check.
                switch (GM.Save.Data.Quests[ID])
                {
                    case SaveSystem.Quest.START:
                        Meet();
                        break;
                    default:
                        if (EventCheck())
                        {
                            // The roll is also done on the event path. That way a later visit that
                            // reaches NormalLoop finds Greeted already true and keeps this same
                            // DICE value.
                            DICE = Random.Range(0, 100);
                            Greeted = true;
                            FireEvent();
                        }
                        else
                        {
                            // The first non-event visit rolls once. Later visits skip the roll, so
                            // the same idle variant repeats each time.
                            if (Greeted == false)
                            {
                                DICE = Random.Range(0, 100);
                                Greeted = true;
                                NormalLoop();
                            }
                            else
                            {
                                // Reopens E_STATE so a pending scene can still fire on a later
                                // Chat.
                                E_STATE = EVENT_STATUS.OPEN;
                                NormalLoop();
                            }
                        }
                        break;
                }
                               
                break;
            case STATUS.BOSS:
                // The cutscene goes through GM with this object's BONNIE_BOSS component. Layer 13
                // and the ENEMY tag are applied only in this branch, and the BOSS_BEATEN branch
                // does not change them back.
                GM.BONNIE2_CUTSCENE(true, GetComponent<BONNIE_BOSS>());
                gameObject.layer = 13;
                gameObject.tag = "ENEMY";
                break;
            case STATUS.BOSS_BEATEN:
                GM.BONNIE2_CUTSCENE(false, GetComponent<BONNIE_BOSS>());
                break;
            // The jail state plays the pending quest scene, if any.
            case STATUS.JAIL:
                // There is no idle talk in jail. When EventCheck is false, Chat ends with an empty
                // Chatter and starts no conversation.
                if (EventCheck()) FireEvent();
                break;
        }
        
    }

    /// <summary>
    /// Picks one of three fixed talks by DICE, which Random.Range(0, 100) keeps in 0 to 99. Values
    /// 66 to 99 give the first talk (34 values), 33 to 65 the second, and 0 to 32 the third. For
    /// example, DICE 70 plays the scythe talk, 40 the relentless talk, and 12 the check-on-you
    /// talk. It appends without clearing, so callers must clear Chatter first, as Chat does.
    /// </summary>
    public void NormalLoop()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID,0, "SUP." , NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "HEY BONNIE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(1, 5, "SO THAT SCYTHE WAS PRETTY*AMAZING.*WHERE DID YOU GET IT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "THE GRAVE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 7, "IS THAT WERE YOU\'VE BEEN ALL*THESE YEARS?*WAS IT AS SCARY AS IT*SOUNDS?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NAH.*I KINDA LIKED IT.", NameString, 6));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 4, "HEY BONNIE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "ARE YOU EVER GOING TO LEAVE*ME ALONE?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "NOPE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU ARE RELENTLESS AS EVER.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "IT\'S MY HARD HEAD.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "CHIME\'S LOOKING ABOUT THE*SAME.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "HE DOESN\'T GROW.*I WONDER WHERE ALL THE*STUFF HE EATS GOES.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "DOES HE EVEN HAVE A*SCRATCH ON HIM?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "HE GOT DAMAGED ONCE.*I GUESS IT HEALED?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SELF HEALING METAL.*THAT\'S A NEW ONE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "I MEAN HE IS ALIVE LIKE US*RIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEA.*I GUESS.", NameString, 6));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 2, "WHY ARE YOU HERE BELLE?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "TO CHECK ON YOU.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "I DON\'T NEED YOU TO TAKE*CARE OF ME.*I\'M FINE.*I\'LL BE FINE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "NOPE.*NOT CONVINCED.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHATEVER.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(ID, 1, "YOU EVER FIND YOUR MOM?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 3, "I\'M HERE TO TALK ABOUT YOU.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "NAH.*YOU WANNA POKE YOUR NOSE*IN MY BUSINESS I\'M POKING*INTO YOURS.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 3, "FORGET IT BONNIE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH SURE.", NameString, 6));
        }
        // Every talk here starts with QuestionType.NULL, so no reply prompt follows.
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    void Greet()
    {
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Moves the quest from START to STAGE0 before queuing the meeting. The next Chat then passes
    /// EventCheck, and FireEvent turns STAGE0 into STAGE2 with HASHIN_OUT.
    /// </summary>
    public void Meet()
    {
        GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "SUP JINGLE BRAIN.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 6, "BONNIE?*WHAT ARE YOU DOING HERE?",
            "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "EATING,*SLEEPING.*THE BASICS.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "NO BUT WHY ARE YOU HERE?",
            "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "WELL YOU BUSTED UP MY LAST*PLACE AND NOW IT\'S CRAWLING*WITH KNIGHTS.*HARD PASS.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "THE KNIGHTS ARE AFTER YOU?",
            "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL YEAH.*I KIDNAPPED ONE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 8, "RIGHT. . .",
            "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "LOOK THANKS FOR COMING BY.*I GOT STUFF TO DO.", NameString, 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }

    #region INTERACT
    /// <summary>
    /// Decides whether Chat should hand over to FireEvent. The checks run in order: a blocked
    /// E_STATE, then the pending dating-advice scene, then this character's own quest stages.
    /// </summary>
    bool EventCheck()
    {
        switch(E_STATE)
        {
            case EVENT_STATUS.EVENTED:
                return false;
        }
        // The dating-advice scene is pending while quest entry 17 is at STAGE1 and advice slot 20
        // is still NOT_COLLECTED. Both indices must match the ones FireEvent checks and writes.
        if(GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1)
        {
            if(GM.Save.Data.DATING_ADVICE[20] == SaveSystem.COLLECTABLE.NOT_COLLECTED)
            {
                return true;
            }
        }
        // Only STAGE0, STAGE1, STAGE2, STAGE4 and STAGE6 have a scripted scene. START, STAGE3,
        // STAGE5 and later stages return false unless the advice check above already returned
        // true.
        switch(GM.Save.Data.Quests[ID])
        {
            case SaveSystem.Quest.STAGE0:
                return true;
            case SaveSystem.Quest.STAGE1:
                return true;
            case SaveSystem.Quest.STAGE2:
                return true;
            case SaveSystem.Quest.STAGE4:
                return true;
            case SaveSystem.Quest.STAGE6:
                return true;
        }
        return false;
    }

    /// <summary>
    /// Expects Chatter already cleared and EventCheck already true, as Chat provides. Quest scenes
    /// take priority over the dating advice.
    /// </summary>
    void FireEvent()
    {
        switch (E_STATE)
        {
            case EVENT_STATUS.OPEN:
                // Each matched stage sets EVENTED, which also skips the advice block below. STAGE0
                // and STAGE1 both jump to STAGE2. STAGE2 is not advanced, so NOT_TALKING replays
                // on every visit until the stage is moved on.
                switch (GM.Save.Data.Quests[ID])
                {
                    case SaveSystem.Quest.STAGE0:
                        E_STATE = EVENT_STATUS.EVENTED;
                        GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE2;
                        HASHIN_OUT();
                        break;
                    case SaveSystem.Quest.STAGE1:
                        E_STATE = EVENT_STATUS.EVENTED;
                        GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE2;
                        HASHIN_OUT();
                        break;
                    case SaveSystem.Quest.STAGE2:
                        E_STATE = EVENT_STATUS.EVENTED;
                        NOT_TALKING();
                        break;
                    case SaveSystem.Quest.STAGE4:
                        E_STATE = EVENT_STATUS.EVENTED;
                        GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE5;
                        FORGIVENESS();
                        break;
                    case SaveSystem.Quest.STAGE6:
                        E_STATE = EVENT_STATUS.EVENTED;
                        GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE7;
                        ARRESTED();
                        break;
                }
                break;
        }
        // The advice plays only when no quest scene matched. At STAGE3 with advice pending it
        // plays. At STAGE2 with advice pending, NOT_TALKING plays instead and the advice waits.
        if(E_STATE == EVENT_STATUS.OPEN)
        {
            if(GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1)
            {
                if (GM.Save.Data.DATING_ADVICE[20] == SaveSystem.COLLECTABLE.NOT_COLLECTED)
                {
                    E_STATE = EVENT_STATUS.EVENTED;
                    // Marked collected before the lines are queued, so EventCheck stops reporting
                    // it and the scene plays once per save.
                    GM.Save.Data.DATING_ADVICE[20] = SaveSystem.COLLECTABLE.COLLECTED;
                    DATING_ADVICE();
                }
            }
        }
        // Always reopens, so E_STATE is OPEN whenever FireEvent returns. The EVENTED guard in
        // EventCheck therefore only matters when the field already holds EVENTED, for example from
        // an inspector value.
        E_STATE = EVENT_STATUS.OPEN;
    }
    #endregion

    /// <summary>
    /// Dialogue only. FireEvent has already updated the advice slot.
    /// </summary>
    void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT DO YOU MEAN WHAT?",
           "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU WERE JUST STANDING*THERE NOT SAYING ANYTHING.*WHAT IS IT?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "A FRIEND OF MINE ASKED ME*TO GO AROUND ASKING FOR*ADVICE.*WAS DEBATING ASKING YOU.",
           "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "ADVICE?*ABOUT WHAT?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "DATING.",
           "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HA!*LIKE I HAD TIME FOR ANY OF*THAT.*YOU KNOW MORE THAN I WOULD.", NameString, 6));

        Chatter.Add(UI.CreateSpeech(1, 5, "YOU REALLY DIDN\'T MEET*ANYONE?*THAT WHOLE TIME YOU WERE*GONE?",
           "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL YEAH I MET PLENTY OF*PEOPLE.*BUT I COULDN\'T DATE,*I WAS ALWAYS ON THE MOVE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 1, "IF YOU ARE GOING TO DATE*SOMEONE YOU GOTTA STAY PUT.*IT TAKES ROOTS.", NameString, 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Scene for STAGE0 or STAGE1. By the time it runs, FireEvent has already stored STAGE2.
    /// </summary>
    void HASHIN_OUT()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "\'SUP JINGLE BRAIN.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "BONNIE?*WHAT ARE YOU DOING HERE?",
            "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "EATING, SLEEPING.*THE BASICS.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "NO,*BUT WHY ARE YOU HERE?",
            "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL,*YOU BUSTED UP MY LAST*PLACE AND NOW IT\'S CRAWLING*WITH KNIGHTS.*HARD PASS.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "THE KNIGHTS ARE AFTER YOU?",
            "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL YEAH,*I KIDNAPPED ONE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 3, "RIGHT. . .",
            "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "LOOK,*THANKS FOR COMING BY.*I\'VE GOT STUFF TO DO.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "IS EVERYTHING OK,*BONNIE?",
            "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, ". . .", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 3, "BONNIE, PLEASE.*TALK TO ME?",
            "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "STOP IT.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 6, "WHAT?",
            "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "WHEN WE WERE KIDS,*YOU STARTED BLOCKING OFF YOUR*EMOTIONS SO I CAN\'T HEAR*THEM.*MAGGIE TOO.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 3, "I DIDN\'T DO IT TO HURT*YOU. . .*I\'M SURE MAGGIE DIDN\'T*EITHER.",
            "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, "YEAH?*WHAT ABOUT OUR LAST FIGHT*AS KIDS?*YOU THREW MY LOCKET INTO*THE HOLLOWS AND I FELT*NOTHING FROM YOU!", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHATEVER.*THIS IS LAME.*ONCE I\'M ALL HEALED UP YOU*BETTER BE READY BECAUSE*I\'M NOT GIVING UP.", NameString, 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Repeats at STAGE2 on every visit and leaves the stage as it is.
    /// </summary>
    void NOT_TALKING()
    {
        Chatter.Add(UI.CreateSpeech(ID, 1, "I DON\'T WANT TO TALK TO*YOU RIGHT NOW.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1,0, "ALRIGHT.*WHENEVER YOU ARE READY.",
        "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Scene for STAGE4, with FireEvent having already stored STAGE5. Achievement 27 and COLLECTION
    /// entry 30 are granted before the conversation is queued. At STAGE5, SpawnCheck deactivates
    /// the tavern copy the next time it runs.
    /// </summary>
    void FORGIVENESS()
    {
        GM.GrantAchievement(27);
        GM.Save.Data.COLLECTION[30] = SaveSystem.COLLECTABLE.COLLECTED;
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "HERE.",
        "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "ARE YOU SERIOUS?*YOU FOUND MY LOCKET?*I\'VE HAD MY SKELETONS*COMBING THE HOLLOW FOR IT*SINCE I GOT BACK.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 3, "WELL YEAH.*I DON\'T WANT TO BE ENEMIES*ANYMORE.",
        "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, ". . .*YOU ARE SO LAME YOU*KNOW THAT?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "YEAH,*THAT\'S WHY I NEED YOU*AROUND TO MAKE ME LOOK*COOLER.",
        "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HA!*YOU DORK.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 1, "WE WERE NEVER ENEMIES,*IDIOT,*WE\'RE RIVALS!*I\'LL CRUSH YOU,*THEN YOU\'LL CRUSH ME.*WE\'LL DRIVE EACH OTHER*FORWARD AND JUST KEEP*GETTING STRONGER.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHERE DID YOU LEARN TO DO*ALL THIS STUFF?",
        "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "LET\'S JUST SAY IT WAS A*JOURNEY.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "WELL IF YOU EVER WANT TO*TALK ABOUT IT JUST LET*ME KNOW.",
        "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH.*SURE.*SEE YOU AROUND JINGLE BELLE.", NameString, 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Scene for STAGE6, normally reached in jail. FireEvent has already stored STAGE7, which makes
    /// SpawnCheck deactivate the jail copy when it next runs.
    /// </summary>
    void ARRESTED()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HEY JINGLE BRAINS.*LIKE THE NEW PLACE?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "WHAT IS GOING ON HERE!?",
        "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(18, 0, "BONNIE IS UNDER ARREST FOR BREAKING A WHOLE SLEW OF LAWS.*I\'M WAITING ON SOMEONE TO DELIVER HER TO HYRAIN.",
        "TRENTON", 3));
        Chatter.Add(UI.CreateSpeech(1, 0, "COME ON TRENTON!*ARE YOU REALLY GOING TO SEND HER THERE?",
        "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(18, 0, "SHE BROKE THE LAW.*SO SHE HAS TO GO TO HYRAIN.*THAT\'S HOW IT WORKS.",
        "TRENTON", 3));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IT\'S WHATEVER.*I\'LL BREAK OUT IN NO TIME.*DON\'T MAKE A SCENE BELLE.",
        NameString, 6));
        Chatter.Add(UI.CreateSpeech(18, 0, "NO ONE GETS OUT OF HYRAIN.*ESPECIALLY NOT THE LOWER LAYERS.",
        "TRENTON", 3));
        Chatter.Add(UI.CreateSpeech(1, 0, "SHE\'S GOIGN TO A LOWER LAYER?!",
        "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IT\'S FINE.*I\'LL FIGURE IT OUT.*I ALWAYS DO.*THANKS BELLE.*SEE YA SOON ALRIGHT?",
        NameString, 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// A longer arrest scene with extra speakers. Like the others, it appends to Chatter, starts
    /// the chat with QuestionType.NULL and changes no save data.
    /// </summary>
    void ARRESTED_alt()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HEY JINGLE BRAINS.*LIKE THE NEW PLACE?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "WHAT IS GOING ON HERE!?",
        "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(18, 0, "BONNIE IS UNDER ARREST FOR*BREAKING A WHOLE SLEW OF*LAWS.*I\'M WAITING ON SOMEONE TO*DELIVER HER TO HYRAIN.",
        "TRENTON", 3));
        Chatter.Add(UI.CreateSpeech(1, 0, "COME ON TRENTON!*ARE YOU REALLY GOING TO SEND*HER THERE?",
        "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(18, 0, "SHE BROKE THE LAW.*SO SHE HAS TO GO TO HYRAIN.*THAT\'S HOW IT WORKS.",
        "TRENTON", 3));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IT\'S WHATEVER.*I\'LL BREAK OUT IN NO TIME.*DON\'T MAKE A SCENE BELLE.",
        NameString, 6));
        Chatter.Add(UI.CreateSpeech(18, 0, "NO ONE GETS OUT OF HYRAIN.*ESPECIALLY NOT THE LOWER*LAYERS.",
        "TRENTON", 3));
        Chatter.Add(UI.CreateSpeech(1, 0, "SHE\'S GOIGN TO A LOWER*LAYER?!",
        "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(47, 0, "THAT\'S ENOUGH.",
        "TOAN", 2));
        Chatter.Add(UI.CreateSpeech(18, 0, "GRANDMASTER.",
        "TRENTON", 3));
        Chatter.Add(UI.CreateSpeech(47, 0, "THAT\'S ENOUGH.",
        "TOAN", 2));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WOAH,*CHECK IT OUT.*IT\'S THE LIZARD.",
        NameString, 6));
        Chatter.Add(UI.CreateSpeech(18, 0, "WATCH YOUR MOUTH.*GRANDMASTER TOAN THE*SALAMANDER IS HERO SINCE THE*WAR OF SCALES.",
        "TRENTON", 3));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHATEVER.",
        NameString, 6));
        Chatter.Add(UI.CreateSpeech(47, 0, "SO YOU ARE THE TWO THAT*CAUSED ALL THIS TROUBLE.*IMPRESSIVE.*A SHAME YOU WASTE YOUR*TALENTS AS YOU DO.",
        "TOAN", 2));
        Chatter.Add(UI.CreateSpeech(ID, 0, "TWO?",
        NameString, 6));
        Chatter.Add(UI.CreateSpeech(47, 0, "YOUR FRIEND IS A WASTE*AS WELL.",
        "TOAN", 2));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU WANNA DIE LIZARD?",
        NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "BONNIE STOP.",
        "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(47, 0, "SIGRID IS LOOKING FORWARD*TO MEETING YOU.*RABBIT.",
        "TOAN", 2));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .",
        NameString, 6));
        Chatter.Add(UI.CreateSpeech(47, 0, "IT IS ADMIRABLE YOU CAME*TO STAND UP FOR YOUR FRIEND.*JUST REMEMBER WHEN YOU*JUMP BETWEEN A FIGHT YOU*RISK BEING STRUCK ON BOTH*FRONTS.",
        "TOAN", 2));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I\'LL BE FINE BELLE.*SEE YOU SOON.*OK?",
        NameString, 6));
        Chatter.Add(UI.CreateSpeech(47, 0, "A WONDERFUL BRAVE FACE TO*WEAR.*IT WAS NICE TO FINALLY MEET*YOU BELLE.*I\'M SURE WE WILL MEET AGAIN*SHOULD YOU DECIDE TO CHANGE*YOUR PATH.",
        "TOAN", 2));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Question has only a default case, so any answer just sets QYes or QNo. If Reply runs twice
    /// with different answers and no QuestionReset in between, both flags end up true.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        switch (Question)
        {
            default:
                if (Yes)
                {
                    QYes = true;
                }
                else
                {
                    QNo = true;
                }
                break;
        }
    }

    /// <summary>
    /// In the tavern, the object stays active only for STAGE0 to STAGE4, so START and STAGE5 and
    /// later deactivate it. In jail it stays active only at STAGE6. The BOSS and BOSS_BEATEN
    /// placements are never deactivated here.
    /// </summary>
    public void SpawnCheck()
    {
        switch (POS_STATE)
        {
            case STATUS.TAVERN:
                switch (GM.Save.Data.Quests[ID])
                {
                    case SaveSystem.Quest.STAGE0:
                        break;
                    case SaveSystem.Quest.STAGE1:
                        break;
                    case SaveSystem.Quest.STAGE2:
                        break;
                    case SaveSystem.Quest.STAGE3:
                        break;
                    case SaveSystem.Quest.STAGE4:
                        break;
                    default:
                        // Deactivates the whole GameObject instead of hiding a part, so the
                        // object's components, this one included, stop receiving Unity updates
                        // until something reactivates it.
                        gameObject.SetActive(false);
                        break;
                }
                break;
            case STATUS.JAIL:
                // The jail copy exists only for the single STAGE6 arrest scene.
                if(GM.Save.Data.Quests[ID] != SaveSystem.Quest.STAGE6)
                    gameObject.SetActive(false);
                break;
        }
    }
}
