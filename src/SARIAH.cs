/*
 * Runs the dialogue for one NPC whose own quest progress sits in slot 20 of the shared save data,
 * and which also reacts to quest slots 2, 17, 22 and 25. Chat is the entry point: it clears the
 * reused Chatter list, turns the NPC to the player, then takes exactly one path in priority order:
 * the first meeting, a quest event if EventCheck finds one, a greeting, or the repeating
 * NormalLoop. Each path fills Chatter and passes it to GameMaster.GM.UI.InitiateChat. Three events
 * end with a yes/no prompt and set Question, so that Reply, called with the player's answer,
 * either loads a zone or answers with one more line.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SARIAH : MonoBehaviour
{
    /// <summary>
    /// Serves as this NPC's slot in Save.Data.Quests and as the speaker number given to
    /// UI.CreateSpeech for its lines. NormalLoop reads slot 20 directly, so that literal and this
    /// value have to stay equal.
    /// </summary>
    private int ID = 20;
    private string NameString = "SARIAH";
    /// <summary>
    /// One list is reused for every conversation. Chat and Reply clear it before any dialogue
    /// method appends lines; without that, earlier lines would be shown again.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();
    private Interactable Int;
    private NPC NPCSettings;

    private int QID;
    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so the roll is 0 to 99. It picks
    /// one of three bands: 66–99, 33–65 or 0–32. It is rerolled only on a greeting or an event, so
    /// NormalLoop repeats the same topic between those points.
    /// </summary>
    private int DICE;
    private bool Greeted, GenericSaid;

    private bool Evented;

    private Animator Anim;
    private Animator EmoteAnim;

    /// <summary>
    /// Set only by the events that finish with a yes/no prompt. Reply switches on it to decide what
    /// the answer does.
    /// </summary>
    private NPC.QuestionState Question;
    private bool QYes;
    private bool QNo;

    public enum EVENT_STATUS
    {
        OPEN, EVENTED
    }

    /// <summary>
    /// FireEvent sets this to EVENTED as soon as one event runs, which skips every later check in
    /// that call. It resets the value to OPEN before returning.
    /// </summary>
    public EVENT_STATUS E_STATE;

    /// <summary>
    /// Components are looked up once. Chat and ReactEmote call NPCSettings.FacePlayer, so without
    /// an NPC component on the same object those calls throw a NullReferenceException.
    /// </summary>
    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        SpawnCheck();
    }

    /// <summary>
    /// //////////////////////////////////////////////////////////////////////////////////////////////
    /// Reset Question answers between questions
    /// </summary>
    private void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }

    /// <summary>
    /// ////////////////////////////////////////////////////////////START CONVERSATION///////////////
    /// </summary>
    public void Chat()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();

        // A NULL slot means the NPC has never been spoken to. Meet moves it to STAGE0, which makes
        // EventCheck true on the next Chat, so the baking event follows the first meeting.
        if(GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.NULL)
        {
            Meet(); return;
        }
        // Events come before the greeting. The roll is made and Greeted is set here too, so after
        // an event with nothing further pending, the next Chat goes straight to NormalLoop with
        // that fresh roll.
        if(EventCheck())
        {
            DICE = Random.Range(0, 100);
            Greeted = true;
            FireEvent();
            return;
        }
        // Greeted is only ever set to true in this class, so for this component's lifetime Greet
        // runs at most once. Every later Chat without an event falls through to NormalLoop.
        if(!Greeted)
        {
            DICE = Random.Range(0, 100);
            Greeted = true;
            Greet();
            return;
        }
        else
        {
            NormalLoop();
            return;
        }    
    }

    //MAIN CONVERSATION FOR NPC
    public void NormalLoop()
    {
        // For example, DICE 70 picks the bread exchange, DICE 40 the scar follow-up and DICE 10
        // the talk about the staff.
        if (DICE >= 66)
        {
            // Once this NPC's own quest is QUESTCOMPLETE, the bread question gets the positive
            // answer; at any other stage it gets the apologetic four-line version. Both versions
            // end with the same two closing lines.
            if (GameMaster.GM.Save.Data.Quests[20] == SaveSystem.Quest.QUESTCOMPLETE)
            {
                Chatter.Add(UI.CreateSpeech(1, 4, "IS THERE SOME BREAD ON OFFER*WITH THAT STEW?*CAUSE THAT SOUNDS PRETTY*GOOD.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "OF COURSE!*I MUST SAY CLAIRE MADE THE*PERFECT LOAVES TO PAIR WITH*IT.", NameString, 6));
            }
            else
            {
                Chatter.Add(UI.CreateSpeech(1, 4, "IS THERE SOME BREAD ON OFFER*WITH THAT STEW?*CAUSE THAT SOUNDS PRETTY*GOOD.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "NO BREAD TODAY,*SORRY.*I MAY HAVE MESSED UP WITH*IT.", NameString, 6));
                Chatter.Add(UI.CreateSpeech(1, 0, "AH,*ALRIGHT TOO BAD.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "BUT I PROMISE THE STEW IS*STILL GREAT WITHOUT IT.", NameString, 6));
            }
            Chatter.Add(UI.CreateSpeech(1, 0, "OH ALRIGHT.*I'LL BE BACK FOR SOME AT*DINNER.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WONDERFUL.*I'LL BE SURE TO SAVE YOU A*SERVING.", NameString, 6));
        }
        else if(DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "SO DO YOU ASK EVERYONE ABOUT*THEIR SCARS?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 3, "SORRY,*I WAS JUST CURIOUS.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THAT'S ALRIGHT.*I DON'T MIND.", NameString, 6));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WE TRY TO SHARE HOSPITALITY*BUT IN OUR OWN WAY.*WE HEARTHEN TRY TO TREAT*THE AILS OF THE WORLD.*ILLNESS, STRESS, SORROW.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "IT'S VERY KIND OF YOU TO DO.*IS THAT WHY EVERYONE THAT*WORKS HERE IS HEARTHEN?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "IT'S NOT THAT I WOULDN'T*HIRE NON HEARTHEN.*IT IS JUST THAT ALL OF THESE*LITTLE ONES NEEDED A PLACE AND*A HOME.*SOMETIMES PEOPLE WANT TO LEAVE*THE WILD TRIBES BUT THEN ARE*LEFT WITH NO WHERE TO GO.*I HELP THEM FIND THEIR PLACE*IN OUR WORLD HERE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 7, "HOW DO YOU GET THEM OUT OF THE*WILD TRIBES?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "LET'S SAY I HAVE FRIENDS ON*THAT SIDE OF THINGS.", NameString, 6));
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    //CONVERSATION THAT TAKES PLACE ONCE PER DAY VISIT
    private void Greet()
    {
        // Greet uses the same bands as NormalLoop, and the roll made just before this call is
        // kept. That roll therefore also fixes which NormalLoop topic follows. For example, DICE
        // 50 gives the scar question here and the scar follow-up on later chats.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "NEED SOME FOOD?*YOU NEED TO BE SURE YOU ARE*EATING ENOUGH.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "OH!*NOT RIGHT NOW.*THANK YOU THOUGH.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL IF YOU CHANGE YOUR MIND*THE STEW TODAY IS INCREDIBLE.", NameString, 6));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "HOW DID YOU GET THAT SCAR*ON YOUR CHEEK?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OH THIS OLD THING?*JUST AN ACCIDENT WHEN I WAS*A CHILD.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 3, "THAT LOOKS LIKE IT WOULD*HAVE HURT.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "ALL THE BEST SCARS DO.", NameString, 6));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU ARE HERE TO GET A ROOM*WE ARE GOING TO BE FULL AGAIN*ALL OF NEXT WEEK.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "OH WOW.*THAT'S FANTASTIC!*BUSINESS IS REALLY BOOMING FOR*YOU HUH?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "IF ANYTHING IS BOOMING IT'S*STRESS AND TENSION.*OUR BUSINESS IS IN GIVING*PEOPLE A RETREAT AND PEACE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "I NEVER THOUGHT OF IT LIKE*THAT.", "BELLE", 8));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    //DIALOGUE THAT OCCURS AT THE FIRST MEETING
    public void Meet()
    {
        // The slot is advanced before the lines are queued. From here on Chat skips Meet, and
        // EventCheck reports the STAGE0 event.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELCOME TO THE HEARTHINN.*LET ME KNOW IF YOU NEED*ANYTHING.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "OK THANKS.*I'M BELLE BY THE WAY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SARIAH.*PLEASURE TO MEET YOU.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// ////////////////////////////////////////EMOTE REACTION///////////////////////////////////
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }

    /// <summary>
    /// //////////////////////////////////////////////////////EVENT SETUP//////////////////////////////////
    /// </summary>

    private bool EventCheck()
    {
        // Returns false at once whenever E_STATE is EVENTED. Otherwise the checks follow the same
        // priority as FireEvent and have to stay in step with it. A true here with no matching
        // branch there leaves Chatter empty and starts no chat.
        if (E_STATE == EVENT_STATUS.EVENTED) { return false; }
        // Quest slot 2 at STAGE2 or STAGE3 wins outright. The other conditions are only tested in
        // the default case.
        switch(GameMaster.GM.Save.Data.Quests[2])
        {
            case SaveSystem.Quest.STAGE2: return true;
            case SaveSystem.Quest.STAGE3: return true;
            default:
                // The advice event counts only while DATING_ADVICE[8] is still NULL. FireEvent
                // marks it COLLECTED, so it can fire only once.
                if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[8] == SaveSystem.COLLECTABLE.NULL)
                {
                    return true;
                }
                if (GameMaster.GM.Save.Data.Quests[22] == SaveSystem.Quest.STAGE4)
                {
                    return true;
                }
                if (GameMaster.GM.Save.Data.Quests[25] == SaveSystem.Quest.STAGE5)
                {
                    return true;
                }
                // This NPC's own events: STAGE0, which Meet sets, and STAGE2. STAGE1 and STAGE3
                // have no event here.
                switch (GameMaster.GM.Save.Data.Quests[ID])
                {
                    case SaveSystem.Quest.STAGE0: return true;
                    case SaveSystem.Quest.STAGE2: return true;
                    default: return false;
                }
        }
    }

    /// <summary>
    /// Runs only after EventCheck returned true. Quest stages and collectables are written before
    /// the dialogue is queued, so progress is stored as soon as the event starts.
    /// </summary>
    private void FireEvent()
    {
        if(E_STATE == EVENT_STATUS.OPEN)
        {
            // STAGE2 moves slot 2 to STAGE3 before asking. A later refusal in Reply leaves it
            // there, so each Chat while slot 2 stays at STAGE3 repeats the prompt through
            // BONNIE_REASK.
            switch (GameMaster.GM.Save.Data.Quests[2])
            {
                
                    case SaveSystem.Quest.STAGE2: 
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[2] = SaveSystem.Quest.STAGE3;
                    BONNIE_LEVEL();
                    break;
                case SaveSystem.Quest.STAGE3:
                    E_STATE = EVENT_STATUS.EVENTED;
                    BONNIE_REASK();
                    break;
                default: break;
            }
        }
        // Each remaining block tests E_STATE first, so at most one event's dialogue is queued per
        // call.
        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[8] == SaveSystem.COLLECTABLE.NULL)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            // Marking the advice collected before the dialogue keeps EventCheck from offering it
            // again.
            GameMaster.GM.Save.Data.DATING_ADVICE[8] = SaveSystem.COLLECTABLE.COLLECTED;
            DATING_ADVICE();
        }
        if(E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[22] == SaveSystem.Quest.STAGE4)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            // Slot 22 is not advanced here. The prompt therefore comes back on every Chat while
            // slot 22 stays at STAGE4, unless a higher-priority event applies.
            KNIGHT_RESCUE();
        }
        if(E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[25] == SaveSystem.Quest.STAGE5)
        {
            // COLLECTION[22] records whether the milk conversation has happened. The first event
            // with slot 25 at STAGE5 runs GET_MILK and sets it; later ones get CAKE_REMINDER.
            if(GameMaster.GM.Save.Data.COLLECTION[22] == SaveSystem.COLLECTABLE.COLLECTED)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                CAKE_REMINDER();
            }
            else
            {
                if(GameMaster.GM.Save.Data.COLLECTION[21] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    GameMaster.GM.Save.Data.Quests[25] = SaveSystem.Quest.STAGE5;
                }
                E_STATE = EVENT_STATUS.EVENTED;
                GameMaster.GM.Save.Data.COLLECTION[22] = SaveSystem.COLLECTABLE.COLLECTED;
                GET_MILK();
            }
        }
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                // STAGE0 goes to STAGE1 with BAKING_NEED, and STAGE2 goes to STAGE3 with
                // WORK_APPLICATION. Both advance the slot, so each plays only once.
                case SaveSystem.Quest.STAGE0:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
                    BAKING_NEED();
                    break;
                case SaveSystem.Quest.STAGE2:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE3;
                    WORK_APPLICATION();
                    break;
                default: break;
            }
        }
        // Resetting here lets the next Chat fire an event again. EVENTED only matters within a
        // single call.
        E_STATE = EVENT_STATUS.OPEN;
    }

    /// <summary>
    /// //////////////////////////
    /// EVENTS
    /// ////////////////////////////
    /// </summary>

    private void BAKING_NEED()
    {
        Chatter.Add(UI.CreateSpeech(ID, 1, "NO DESSERT OR BREAD TODAY.*. . .*SOMETHING WENT WRONG.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "HAVE YOU CONSIDERED HIRING*A BAKER?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I JUST DON'T KNOW ANYONE*WORTH HIRING.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "I KNOW A GIRL.*WANT ME TO INQUIRE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WOULD YOU?*I'M SO TIRED OF PEOPLE*ASKING FOR BREAD.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "OF COURSE.*I'LL LET YOU KNOW WHAT SHE*SAYS.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void WORK_APPLICATION()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS FOR FINDING CLAIRE*FOR US.*SHE'S QUITE THE TALENT.*A BIT OF A PERFECTIONIST BUT*GREAT.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "HAPPY TO HELP.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SHE'S STILL GETTING THINGS*SET UP BUT SHE WANTED TO SHOW*YOU SOMETHING.*I FIGURE SHE'LL SEND YOU A*LETTER WHEN SHE'S READY.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "ALRIGHT THANKS SARIAH.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NO,*THANK YOU BELLE.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "NEED SOMETHING BELLE?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "JUST ASKING AROUND FOR DATING*ADVICE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "AH,*SOME LUCKY GUY HAVE YOUR*EYE?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 8, "WHAT? OH!*NO.*I'M ASKING FOR A FRIEND.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NICE OF YOU.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "DO YOU HAVE ANY ADVICE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "TAKE THINGS SLOW.*ENJOY THE ADVENTURE OF LEARNING*ABOUT ONE ANOTHER.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "OK,*THANKS SARIAH.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void BONNIE_LEVEL()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU AND BONNIE HASH IT OUT?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 3, "SHE'S STILL UPSET.*I DON'T REALLY KNOW WHAT*TO DO.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "DO YOU REMEMBER YOUR FALLING*OUT WHEN YOU WERE KIDS?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 3, "YEA. . .*I GOT MAD AND THREW HER*PARENTS LOCKET DOWN INTO THE*HOLLOW.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MAYBE YOU SHOULD TRY TO FIND*IT AND BRING IT BACK.*I'M SURE SHE'D APPRECIATE THE*GESTURE.*FOR YOU BOTH TO RECONCILE*YOU HAVE TO LET GO AND GET*BEYOND THE HISTORY.*YOU NEED TO FORGIVE EACH OTHER.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, ". . .YEAH.*MAYBE I SHOULD TRY THAT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "READY TO GO TRY AND FIND*IT?", NameString, 6));
        // The held prompt text and Question are set before the chat starts. With Question at
        // QUEST, a yes in Reply leads to ZoneLoad(79, ...).
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "VENTURE INTO THE*HOLLOW?";
        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }

    private void BONNIE_REASK()
    {
        // A shorter form of BONNIE_LEVEL for repeat visits while slot 2 is STAGE3. It sets up the
        // same prompt and the same Question value.
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU READY TO GO INTO THE*HOLLOW?", NameString, 6));
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "VENTURE INTO THE*HOLLOW?";
        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }

    private void KNIGHT_RESCUE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 1, "GENEVIVE IS STILL GONE.*I'M STARTING TO WORRY.*WOULD YOU MIND GOING TO*CHECK ON HER?", NameString, 6));
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "GO AFTER HER?";
        // With Question at LEVEL, a yes in Reply leads to ZoneLoad(77, ...).
        Question = NPC.QuestionState.LEVEL;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }

    private void GET_MILK()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "AFTERNOON BELLE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "HEY SARIAH.*CLAIRE SENT ME TO GET SOME*'perfect milk'.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH,*SURE.*HOW MUCH DOES SHE NEED?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "ENOUGH FOR A CAKE I GUESS.*SHE DIDN'T SPECIFY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "ALRIGHT.*I'LL HAVE MY SUPPLIER SEND*A SHIPMENT HER WAY.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "REALLY?*THANKS.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HAPPY TO HELP.*HOPE THE BIRTHDAY CAKE*TURNS OUT GREAT.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "WAIT. . .*BIRTHDAY CAKE?*DID I SAY WHAT IT WAS FOR?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "DIDN'T YOU?*I NEED TO GET BACK TO WORK.*GOOD LUCK.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void CAKE_REMINDER()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "DID YOU FINISH GETTING THE*INGREDIENTS FOR THE CAKE?", NameString, 6));
        // COLLECTION[21] decides which of the two answers follows the opening line. The reminder
        // itself repeats on each Chat while slot 25 stays at STAGE5.
        if(GameMaster.GM.Save.Data.COLLECTION[21] == SaveSystem.COLLECTABLE.COLLECTED)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "I THINK I HAVE EVERYTHING.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "BETTER GET IT TO CLAIRE*THEN.*I'M SURE SHE'S QUITE EXCITED*TO MAKE THE 'PERFECT'*BIRTHDAY CAKE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "WILL DO.", "BELLE", 8));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "I STILL NEED THE HONEY*FROM ELINORE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL.*GOOD LUCK WITH THAT ONE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "THANKS.", "BELLE", 8));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// //////////////////REPLY TO YES/NO//////////////////////////
    /// </summary>

    public void Reply(bool Yes)
    {
        Chatter.Clear();
        switch (Question)
        {
            case NPC.QuestionState.QUEST:
                if (Yes)
                {
                    // The chat and the question box are closed before the zone load starts.
                    GameMaster.GM.UI.ChatOver(); GameMaster.GM.UI.FORCE_CLOSE_QUESTION();
                    GameMaster.GM.ZoneLoad(79, Vector2.zero, GameMaster.STATE.INGAME);
                }
                else
                {
                    // A no leaves every quest state unchanged, so the same prompt is offered again
                    // on the next Chat.
                    Chatter.Add(UI.CreateSpeech(ID, 0, "ALRIGHT.*LET ME KNOW IF YOU CHANGE*YOUR MIND.", NameString, 6));
                    GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                }
                return;
            case NPC.QuestionState.LEVEL:
                if (Yes)
                {
                    GameMaster.GM.UI.ChatOver(); GameMaster.GM.UI.FORCE_CLOSE_QUESTION();
                    GameMaster.GM.ZoneLoad(77, Vector2.zero, GameMaster.STATE.INGAME);
                }
                else
                {
                    Chatter.Add(UI.CreateSpeech(ID, 1, "LET ME KNOW WHEN YOU ARE*READY TO CHECK ON HER.*I'M REALLY WORRIED.", NameString, 6));
                    GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                }
                return;
            // Any other Question value only records the answer in QYes or QNo. QuestionReset
            // clears both flags again.
            default:
                if (Yes) { QYes = true; }
                else { QNo = true; }
                return;
        }
    }

    public void SpawnCheck()
    {

    }
}
