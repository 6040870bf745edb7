/*
 * Builds and shows one NPC's dialogue each time Chat is called. Chat clears the shared Chatter
 * list, turns the NPC toward the player, and branches on POS_STATE. Each location branch appends
 * speech entries and hands the list to the game UI with no question attached. A DICE value from 0
 * to 99 is rolled the first time Greeted is false and then kept, so later chats in the same state
 * replay the same conversation. In the GREVENFEL state, saved quest data picks between a one-time
 * introduction, a one-time dating-advice event, and the regular rotating lines.
 */
using System.Collections.Generic;
using UnityEngine;

// This script is for Caroline's interactions.

public class CAROLINE : MonoBehaviour
{
    // COMPONENTS //

    private Interactable Int;
    private NPC NPCSettings;
    /// <summary>
    /// Every dialogue method appends to this one list, and none of them clears it. Chat and Reply
    /// clear it, so the methods that add lines depend on being reached through Chat for a fresh
    /// conversation.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();

   // VALUES //

    public enum STATUS
    {
        /// <summary>
        /// POS_STATE holds one of these values, and Chat switches on it to choose the location's
        /// dialogue set.
        /// </summary>
        GREVENFEL,
        CAMP,
        HEARTHINN
    }
    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED,
    }
    private string NameString = "CAROLINE";
    /// <summary>
    /// ID is both the speaker ID passed to UI.CreateSpeech and the index into the saved Quests
    /// array that Chat and Meet read and write.
    /// </summary>
    private int ID = 11;
    private int QID;
    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so every roll is between 0 and 99.
    /// </summary>
    private int DICE;
    /// <summary>
    /// Once Greeted is true, no location branch rolls DICE again. Only the event branch rolls
    /// again.
    /// </summary>
    private bool Greeted;
    private bool GenericSaid;
    /// <summary>
    /// Stops FireEvent from running twice during this component's lifetime. EventCheck is checked
    /// first, before this flag.
    /// </summary>
    private bool Evented;
    // ANIMATION VARIABLES

    private Animator Anim;
    private Animator EmoteAnim;


    // TOGGLES
    public STATUS POS_STATE;
    /// <summary>
    /// Reply switches on this value. That switch has only a default case, so every value takes the
    /// same path.
    /// </summary>
    private NPC.QuestionState Question;
    private bool QYes;
    private bool QNo;
    public EVENT_STATUS E_STATE;




    /// <summary>
    /// Caches the sibling components that Chat and ReactEmote use, then calls SpawnCheck once they
    /// are in place.
    /// </summary>
    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        
        SpawnCheck();
    }

    /// <summary>
    /// Clears both answer flags, which Reply only ever sets to true.
    /// </summary>
    private void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }

     public void Chat()
    {
        // Without this, each chat would add its lines after the previous conversation's lines in
        // the shared list.
        Chatter.Clear();
        NPCSettings.FacePlayer();
        switch (POS_STATE)
        {
            case STATUS.HEARTHINN:
                if (!Greeted)
                {
                    // The roll happens only on the first greeting, so a player who keeps talking
                    // at the inn gets the same exchange each time.
                    DICE = Random.Range(0, 100);
                    Greeted = true;
                }
                HEARTHINN_CHAT();
                break;
            case STATUS.GREVENFEL:
                {
                    // Quest INACTIVE means the player has never met her; Meet() moves it to STAGE0
                    // so the introduction plays once per save.
                    if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
                    {
                        Meet();
                    }
                    else
                    {
                        // EventCheck reads the save, while Evented guards this instance. Both must
                        // allow the event. The roll here runs even if Greeted is already true.
                        if (EventCheck() && !Evented)
                        {
                            DICE = Random.Range(0, 100);
                            Greeted = true;
                            Evented = true;
                            FireEvent();
                        }
                        else
                        {
                            // First contact after the introduction rolls once. Every later call
                            // reuses that DICE value.
                            if (!Greeted)
                            {
                                DICE = Random.Range(0, 100);
                                Greeted = true;
                                NormalLoop();
                            }
                            else
                            {
                                NormalLoop();
                            }
                        }
                    }
                }
                break;
            case STATUS.CAMP:
                if (!Greeted)
                {
                    DICE = Random.Range(0, 100);
                    Greeted = true;
                }
                CAMP_LOOP();
                break;
        }
    }

    private void CAMP_LOOP()
    {
        // The range splits three ways: 66 to 99 (34 values), 33 to 65 (33 values), and 0 to 32 (33
        // values). For example, DICE 50 fails the 66 test, passes the 33 test, and plays the
        // second conversation.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HELLO BELLE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "HEY CAROLINE.*YOU TWO ON A CAMPING TRIP?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH,*JUST GETTING SOME TIME UNDER*THE STARS.", NameString, 6));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "FROM WHAT EMA TELLS ME YOU AND*YOUR PARTNER ARE PRETTY*IMPRESSIVE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 8, "OH GOSH!*I WOULDN'T SAY THAT.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "YOU LOOKING FORWARD TO THE*DAWN?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 7, "WHAT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OK GOOD.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT?*WHAT'S GOOD?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NOTHING.*I JUST NEEDED TO CONFIRM*SOMETHING.*THANKS FOR BEING KIND TO MY*LITTLE GIRL.", NameString, 6));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 2, "HUGH WHAT AM I GOING TO*DO. . .", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "EVERYTHING OK?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 3, "JUST GOT AN ANSWER I DIDN'T*WANT TO HEAR.*KNEW IN MY GUT WHAT IT WAS BUT*THE CONFIRMATION STILL STINGS.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "ANY WAY I CAN HELP?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NOT RIGHT NOW.*BUT I'LL REACH OUT IF THERE'S A*WAY.", NameString, 6));
        }
        // Passing QuestionType.NULL opens the chat with no yes/no prompt attached.
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void HEARTHINN_CHAT()
    {
        // Uses the same three-way split as CAMP_LOOP. DICE 70 plays the stew exchange, 40 plays
        // the pirate-queen exchange, and 10 plays the exchange that Belle opens.
        if (DICE >= 66)
        {
            // Speaker 10 is used for the second character's lines here, next to the NPC's own ID.
            Chatter.Add(UI.CreateSpeech(10, 1, "KEATON'S STEWS ARE BETTER.", "EMA", 7));
            Chatter.Add(UI.CreateSpeech(ID, 4, "EMA THAT IS RUDE!", NameString, 6));
            Chatter.Add(UI.CreateSpeech(10, 0, "PLUS I GET TO PLAY WITH*MYNA.", "EMA", 7));
            Chatter.Add(UI.CreateSpeech(ID, 4, "DROP IT.", NameString, 6));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 4, "EMA GET DOWN FROM THE*TABLE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(10, 2, "I AM A PIRATE QUEEN*DEFENDING MY CREW FROM*NERE DO WELLS!", "EMA", 7));
            Chatter.Add(UI.CreateSpeech(ID, 0, "ALRIGHT YOUR HIGHNESS*GET DOWN AND EAT YOUR*DINNER.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(10, 2, "NAY!*I SHAN'T BE DRAWN FROM MY*DUTIES BY TEMPTATION.", "EMA", 7));
            Chatter.Add(UI.CreateSpeech(ID, 2, "WE'LL GET SOME FRESH BREAD*AT THE BAKERY TOMORROW.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(10, 0, "FAREWELL DEAR CREW FOR I*KNEW YOU WELL!", "EMA", 7));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "WHAT ARE YOU TWO DOING*HERE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(10, 0, "GETTING GOOD STEW.", "EMA", 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "DID SARIAH DO A GOOD JOB ON*TODAYS?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(10, 1, "BETTER THAN HER BREAD.", "EMA", 7));
            Chatter.Add(UI.CreateSpeech(ID, 4, "EMA!", NameString, 6));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void NormalLoop()
    {
        // The four branches split 0 to 99 into equal quarters of 25 values each: 75 and up, 50 to
        // 74, 25 to 49, and 0 to 24.
        if(DICE >= 75)
        {
            Chatter.Add(UI.CreateSpeech(ID, 2, "DO YOU KNOW ANYTHING ABOUT*THE ACADEMIES?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "I'M UNGIFTED SO I WASN'T*ALLOWED TO APPLY.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OH RIGHT.*SORRY I DIDN'T NOTICE YOUR*EARS.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(ID, 2, "MAYBE I SHOULD TRY TO GET*HER INTO A KNIGHT ACADEMY*INSTEAD.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "IF SHE HAS MAGIC SHE SHOULD*BE FINE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SHE HAS EARS LIKE YOURS.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "OH. . .*ANOTHER UNGIFTED.*WELL I'M SURE THE KNIGHTS*WOULD LOVE TO TRAIN HER!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS.", NameString, 6));
        }
        else if(DICE >= 50)
        {
            Chatter.Add(UI.CreateSpeech(ID, 1, "FORGIVE ME XAVIER.*WAS I THIS MUCH OF A HANDFUL?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "XAVIER?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OH,*I WAS TALKING TO MYSELF.*NEED SOMETHING?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "OH NO JUST SAYING HELLO.", "BELLE", 8));
        }
        else if(DICE >= 25)
        {
            Chatter.Add(UI.CreateSpeech(ID, 2, "HAVE YOU HEARD ANYTHING ABOUT*PORT REAVE?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "JUST THAT IT'S PRACTICALLY*ABANDONED.*SHIPS HAVEN'T BEEN ABLE TO*SAIL SAFELY FOR YEARS.*WHY?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I WAS HOPING TO GO THERE NEXT*IF I COULD GET EMA INTO AN*ACADEMY.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "WANTING TO GO IT ALONE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 3, "SHE'LL BE SAFER HERE.*I'M NOT SURE WHAT'S WAITING*FOR ME THERE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT ARE YOU LOOKING FOR?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 3, "MY FATHER.*I HAVEN'T SEEN HIM IN I GUESS*TEN YEARS NOW.*I KNOW HE'S HERE SOMEWHERE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "WHAT'S HIS NAME?*MAYBE I CAN HELP.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SWEET OF YOU TO OFFER.", NameString, 6));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HEY THERE.*SO YOU ARE A PERFORMER?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "I WAS.*I'M NOT SURE WHAT I'M GOING TO*DO NOW BUT IT WAS TIME FOR A*CHANGE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL GOOD LUCK.*US GIRLS CAN DO ANYTHING WE SET*OUR MINDS TO.", NameString, 6));
        }
        // Every branch ends here, so exactly one conversation is shown per call.
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Shows whatever Chatter already holds and adds no lines of its own.
    /// </summary>
    private void Greet()
    {
         GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void Meet()
    {
        // The quest stage is written before the line is queued. From then on, Chat's INACTIVE test
        // fails and the introduction does not play again in this save.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 1, "HAVE YOU SEEN A LITTLE GIRL*WITH BUNNY EARS?*COSTUME ONES, NOT REAL ONES.*OH, EMA.*SHE'S ALWAYS RUNNING OFF AND*GETTING INTO TROUBLE!", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Only turns the NPC toward the player. No emote or animation is triggered here.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }

    /// <summary>
    /// Returns true only when both saved values match: the quest at index 17 is at STAGE1 and the
    /// dating-advice entry at index 16 is still MISSING. Any other combination returns false.
    /// </summary>
    private bool EventCheck()
    {
        // Caroline and her dating advice event only runs once.
        if (E_STATE == EVENT_STATUS.EVENTED)
        {
            return false;
        }

        // Step 1 for Caroline's quest where Rex wants dating advice.
        if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1)
        {
            if (GameMaster.GM.Save.Data.DATING_ADVICE[16] == SaveSystem.COLLECTABLE.MISSING)
            {
                return true;
            }
        }
        return false;
    }

    private void FireEvent()
    {
        // Only OPEN has a case. Any other E_STATE leaves this call without queueing dialogue.
        switch (E_STATE)
        {
            case EVENT_STATUS.OPEN:
                // Rex asks for dating advice
                if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1)
                {
                    if (GameMaster.GM.Save.Data.DATING_ADVICE[16] == SaveSystem.COLLECTABLE.MISSING)
                    {
                        // The entry is marked COLLECTED before the dialogue runs. After this,
                        // EventCheck returns false even if this instance is reloaded, so the event
                        // plays once per save.
                        GameMaster.GM.Save.Data.DATING_ADVICE[16] = SaveSystem.COLLECTABLE.COLLECTED;
                        DATING_ADVICE();
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Queues the dating-advice exchange, opened by Belle's line, and starts the chat itself.
    /// FireEvent therefore needs nothing after calling it.
    /// </summary>
    private void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(1, 0, "HEY CAROLINE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT'S UP?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "WHAT'S YOUR BEST PIECE OF*DATING ADVICE FOR A GUY?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "JUST TALK TO HER EVERYDAY.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "REALLY?*THAT'S IT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WORKED FOR A GUY I KNOW.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }


    /// <summary>
    /// Queues the same introduction text Meet uses, as one unbroken line without the asterisk
    /// separators, and starts the chat. Event2 and Event3 have identical bodies.
    /// </summary>
    private void Event1()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU SEEN A LITTLE GIRL WITH BUNNY EARS? COSTUME ONES, NOT REAL ONES. OH, EMA. SHE'S ALWAYS RUNNING OFF AND GETTING INTO TROUBLE!", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void Event2()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU SEEN A LITTLE GIRL WITH BUNNY EARS? COSTUME ONES, NOT REAL ONES. OH, EMA. SHE'S ALWAYS RUNNING OFF AND GETTING INTO TROUBLE!", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void Event3()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU SEEN A LITTLE GIRL WITH BUNNY EARS? COSTUME ONES, NOT REAL ONES. OH, EMA. SHE'S ALWAYS RUNNING OFF AND GETTING INTO TROUBLE!", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }


    /// <summary>
    /// Clears the pending dialogue, then records the answer. A yes sets QYes and breaks out early,
    /// and a no sets QNo. The other flag is left as it was until QuestionReset runs.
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
                    break;
                }
                QNo = true;
                break;
        }
    }

    /// <summary>
    /// Runs from Awake after components are cached. Its body is empty, so for now it has no effect
    /// on startup.
    /// </summary>
    public void SpawnCheck() 
    {
    }
}
