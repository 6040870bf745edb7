/*
 * Drives one non-player character's conversations: each interaction picks a dialogue, appends its
 * lines to the shared Chatter list and hands that list to the game's UI through InitiateChat. Chat
 * is the entry point. It chooses between a first meeting, a story event, a once-per-roll greeting
 * and repeating idle chatter, based on the quest stages stored in GameMaster.GM.Save.Data.Quests.
 * EventCheck decides whether an event is due, and FireEvent runs at most one event dialogue per
 * call and advances the matching quest stage. FLOWER_QUEST leaves a yes/no question pending, and
 * Reply handles the answer, possibly loading another zone.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Expects Interactable, Animator and NPC components on the same GameObject, because Awake fetches
/// all three with GetComponent.
/// </summary>
public class BARAX : MonoBehaviour {

   
    /// <summary>
    /// OPEN lets FireEvent pick an event; EVENTED marks that one event already ran during the
    /// current FireEvent call.
    /// </summary>
    public enum EVENT_STATUS { OPEN, EVENTED };
    /// <summary>
    /// Public, so other code can set it. Inside this class, FireEvent and NormalLoop both leave it
    /// at OPEN when they finish.
    /// </summary>
    public EVENT_STATUS E_STATE;

    private enum QuestionState { NULL, Marriage, MercantileQuest, RepItem, RepQuestion, Minigame, Special };

    private Interactable Int;
    private NPC NPCSettings;
    /// <summary>
    /// Random roll from 0 to 99 that selects the greeting or chatter branch. ADVICE_COUNT also
    /// writes its collected-advice count here, so after that runs it holds the count instead of a
    /// roll.
    /// </summary>
    int DICE;
    /// <summary>
    /// Set by Chat on the event and greeting paths. While it is true, Chat goes straight to
    /// NormalLoop, which reuses the last roll.
    /// </summary>
    private bool Greeted;
    private bool GenericSaid;
    private bool Evented;

    private Animator Anim;
    private Animator EmoteAnim;

   
    /// <summary>
    /// Caches the sibling components before any Chat call, since Chat and ReactEmote use
    /// NPCSettings right away.
    /// </summary>
    void Awake () {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();

        SpawnCheck();
    }

    /// <summary>
    /// Remembers which question the UI is asking, so Reply knows how to handle the answer.
    /// FLOWER_QUEST sets it to LEVEL.
    /// </summary>
    NPC.QuestionState Question;

    /// <summary>
    /// Answers to questions other than LEVEL are recorded in these flags; QuestionReset clears
    /// both.
    /// </summary>
    bool QYes;
    bool QNo;

    /// <summary>
    /// This character's index into the save's Quests array, and also the speaker id passed to
    /// UI.CreateSpeech for its own lines.
    /// </summary>
    private int ID = 17;
    private string NameString = "BARAX";

    /// <summary>
    /// Colour and speaker values passed to UI.CreateSpeech. The BELLE_ constants are used for the
    /// other side of every conversation.
    /// </summary>
    private const int NPC_COLOUR = 1;
    private const int BELLE_ID = 1;
    private const string BELLE_NAME = "BELLE";
    private const int BELLE_COLOUR = 8;

    void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }

    /// <summary>
    /// One list is reused by every dialogue method. Chat and Reply clear it first, and each
    /// dialogue method only appends before calling InitiateChat.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();

    /// <summary>
    /// Random roll from 0 to 8, because Random.Range with int arguments excludes the upper bound.
    /// It picks one of the nine jokes in JOKES.
    /// </summary>
    int JOKE_DICE;
    /// <summary>
    /// Chooses what happens on each interaction, in priority order. Example: on the first talk the
    /// quest is INACTIVE, so Meet runs. On later talks an event wins if EventCheck allows it.
    /// Otherwise the first talk after a roll gets Greet and every talk after that gets NormalLoop.
    /// </summary>
    public void Chat()
    {
        // Clears the previous conversation's lines so the new dialogue does not repeat them.
        Chatter.Clear();

        NPCSettings.FacePlayer();

        //Not Met
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
        {
            // Meet also moves this quest out of INACTIVE, so this branch runs only once per save.
            Meet();
        }
        else if (EventCheck())
        {
            // Both rolls are redone here as well as in the greeting branch, so chatter after an
            // event uses fresh values.
            JOKE_DICE = Random.Range(0, 9);

            DICE = Random.Range(0, 100);
            // Marks the character as greeted, so after an event the next talk skips Greet and goes
            // to NormalLoop.
            Greeted = true;

            FireEvent();
        }
        else if (Greeted == false)
        {
            JOKE_DICE = Random.Range(0, 9);

            DICE = Random.Range(0, 100);
            Greeted = true;

            Greet();
        }
        else
        {
            // Reached only after a greeting or an event, so it uses whatever DICE and JOKE_DICE
            // currently hold.
            NormalLoop();
        }
    }

    /// <summary>
    /// Idle chatter chosen from DICE, with the same thresholds Greet uses: 66–99 gives the first
    /// exchange (34 of 100 values), 33–65 the second (33 values), and 0–32 either a joke or the
    /// last exchange, depending on whether the quest is complete.
    /// </summary>
    public void NormalLoop()
    {
        // A DICE value of 2 left by ADVICE_COUNT fails both threshold checks and falls through to
        // the last two branches.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 5, "DO YOU EVEN OWN A SHIRT?", BELLE_NAME, BELLE_COLOUR));

            Chatter.Add(UI.CreateSpeech(ID, 0, "IT WOULD BE A CRIME TO COVER*UP SUCH ART.*DON'T YOU THINK?", NameString, NPC_COLOUR));

            Chatter.Add(UI.CreateSpeech(BELLE_ID, 0, "NOW THAT I THINK ABOUT IT*MOST OATHEN DON'T WEAR MUCH*TOP WISE.", BELLE_NAME, BELLE_COLOUR));

            Chatter.Add(UI.CreateSpeech(ID, 0, "WE DON'T LIKE KEEPING THE*BEAUTY TO OURSELVES.", NameString, NPC_COLOUR));

            Chatter.Add(UI.CreateSpeech(BELLE_ID, 4, "OH YEAH I'M SURE THAT'S IT.", BELLE_NAME, BELLE_COLOUR));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "ARE MY PICKUP LINES BAD?", NameString, NPC_COLOUR));
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 5, "THEY PROBABLY NEED SOME WORK.", BELLE_NAME, BELLE_COLOUR));
            Chatter.Add(UI.CreateSpeech(ID, 0, "BUT I HEARD GIRLS LIKE BAD*BOYS.", NameString, NPC_COLOUR));
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 4, "STOOOOP.", BELLE_NAME, BELLE_COLOUR));
        }
        else if(GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.QUESTCOMPLETE)
        {
            // Only after the quest reaches QUESTCOMPLETE do low rolls give a joke; JOKES starts
            // the chat itself.
            JOKES();
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 5, "SERIOUSLY,*WHAT'S UP?", BELLE_NAME, BELLE_COLOUR));
            Chatter.Add(UI.CreateSpeech(ID, 0, "JUST NOSTALGIC TODAY IS ALL.*THINK ABOUT THE ACADEMY AND*GRADUATING.*YANA WAS TALKING ALL MORNING*ABOUT HOW SHE WANTS TO BE JUST*LIKE HER MOTHER.", NameString, NPC_COLOUR));
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 4, "BET THAT MAKES YOU PROUD.", BELLE_NAME, BELLE_COLOUR));
            Chatter.Add(UI.CreateSpeech(ID, 3, "IN A WAY.*I'M AFRAID TO LET HER THOUGH.*IT'S A DANGEROUS JOB AND I*WANT TO KEEP HER SAFE.*I CAN'T LET WHAT HAPPENED TO*SANZA HAPPEN TO HER.", NameString, NPC_COLOUR));

            Chatter.Add(UI.CreateSpeech(BELLE_ID, 3, "YOU CAN'T PROTECT HER FOREVER.", BELLE_NAME, BELLE_COLOUR));
            Chatter.Add(UI.CreateSpeech(ID, 0, "BUT I CAN PROTECT HER FOR NOW.", NameString, NPC_COLOUR));
        }

        // Puts the event state back to OPEN, so a later EventCheck is not blocked.
        E_STATE = EVENT_STATUS.OPEN;
        // This also runs after the JOKES branch, which already called InitiateChat with the same
        // list.
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// First conversation after a roll. The branches match NormalLoop: 66+ and 33+ give fixed
    /// exchanges, and lower rolls give a joke once the quest is complete or the last exchange
    /// otherwise.
    /// </summary>
    void Greet()
    {

        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "BE HONEST WITH ME BELLE.*I'M LOOKIN' FANTASTIC TODAY*AREN'T I?", NameString, NPC_COLOUR));
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 4, "OH DEFINITELY BARAX.*THE BEST.", BELLE_NAME, BELLE_COLOUR));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OH YEAH.*BETTER REPORT ME TO COAL*CAUSE THESE GOOD LOOKS ARE*CRIMINAL.", NameString, NPC_COLOUR));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 4, "HEY BARAX.", BELLE_NAME, BELLE_COLOUR));
            Chatter.Add(UI.CreateSpeech(ID, 0, "ARE YOU SINGLE?", NameString, NPC_COLOUR));
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 8, "WHAT?", BELLE_NAME, BELLE_COLOUR));
            Chatter.Add(UI.CreateSpeech(ID, 0, "CAUSE I'D LIKE TO GIVE YOU A*RING.", NameString, NPC_COLOUR));
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 4, "OH I GET IT CAUSE BELL.*NICE.", BELLE_NAME, BELLE_COLOUR));
            Chatter.Add(UI.CreateSpeech(ID, 0, "JUST CAME UP WITH IT.", NameString, NPC_COLOUR));
        }
        else if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.QUESTCOMPLETE)
        {
            // JOKES calls InitiateChat itself, and the InitiateChat call below then runs with the
            // same list.
            JOKES();
        }
        else
        {
            Chatter.Add(UI.CreateSpeech( BELLE_ID, 5, "WHAT'S THE LINE FOR TODAY?", BELLE_NAME, BELLE_COLOUR));
            Chatter.Add(UI.CreateSpeech(ID, 3, "EH.", NameString, NPC_COLOUR));
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 3, "YOU ALRIGHT?", BELLE_NAME, BELLE_COLOUR));
            Chatter.Add(UI.CreateSpeech(ID, 3, "JUST FEELING A LITTLE DOWN.", NameString, NPC_COLOUR));
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 5, "ANYTHING I CAN HELP WITH?", BELLE_NAME, BELLE_COLOUR));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I WOULDN'T MIND YOU PICKING*ME UP.", NameString, NPC_COLOUR));
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 8, "YOU ARE THE WORST.", BELLE_NAME, BELLE_COLOUR));
        }
        

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Introduction dialogue. It changes the save as soon as it is called, before the chat is
    /// shown.
    /// </summary>
    public void Meet()
    {
        // STAGE0 means met. From here, EventCheck can start the dating-advice event once Quests[8]
        // is past STAGE1.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;

        Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE WE MET SOMEWHERE BEFORE?", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 0, "HELLO BARAX.", BELLE_NAME, BELLE_COLOUR));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH GOLLY.*SEE I KNEW WE'D MET CAUSE*YOUR FACE REALLY*RANG A BELLE.", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 0, "THAT ONE WAS ROUGH BARAX.", BELLE_NAME, BELLE_COLOUR));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU MISS EVERY SHOT YOU*DON'T TAKE.", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 0, "BUT IF YOU TAKE EVERY SHOT*YOU CAN, YOUR HIT AVERAGE*WILL LOOK PRETTY BAD.", BELLE_NAME, BELLE_COLOUR));
        Chatter.Add(UI.CreateSpeech(ID, 0, "AIN'T NOTHIN' AVERAGE ABOUT*ME.", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 0, "ALRIGHT, BYE BARAX.", BELLE_NAME, BELLE_COLOUR));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SEE YA 'ROUND.", NameString, NPC_COLOUR));


        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Only turns the character to face the player; it adds no dialogue.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }

    #region EVENT MANAGEMENT
    /// <summary>
    /// Answers whether Chat should call FireEvent. The order matters: an EVENTED state blocks
    /// everything. Quests[21] at STAGE4 or Quests[25] at STAGE6 wins next, because these are
    /// checked before the Quests[8] gate. Only after that gate does this character's own quest
    /// stage decide.
    /// </summary>
    bool EventCheck()
    {
        // Because FireEvent always resets E_STATE to OPEN before it returns, this only blocks when
        // E_STATE was set from outside the class.
        if (E_STATE == EVENT_STATUS.EVENTED)
        {
            return false;
        }

        //Interacts with Baraxs Shift
        if(GameMaster.GM.Save.Data.Quests[21] == SaveSystem.Quest.STAGE4)
        {
            return true;
        }
        else if (GameMaster.GM.Save.Data.Quests[25] == SaveSystem.Quest.STAGE6)
        {
            return true;
        }

        // Gate on another quest's entry: INACTIVE, LOCKED, STAGE0 and STAGE1 all block this
        // character's own events. Any other stage falls through to the next switch.
        switch (GameMaster.GM.Save.Data.Quests[8])
        {
            case SaveSystem.Quest.INACTIVE:
                return false;
            case SaveSystem.Quest.LOCKED:
                return false;
            case SaveSystem.Quest.STAGE1:
                return false;
            case SaveSystem.Quest.STAGE0:
                return false;
            default:
                break;
        }

        // STAGE0 to STAGE4 each have an event in FireEvent. Every other value, including
        // QUESTCOMPLETE, means no event.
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
                

            case SaveSystem.Quest.STAGE4:
                return true;
               

            default:
                return false;

        }

    }

    /// <summary>
    /// Runs at most one event dialogue per call. Setting E_STATE to EVENTED makes each later block
    /// skip, so shift coverage wins over birthday planning, and both win over this character's own
    /// quest. Stage changes are written before the dialogue is queued.
    /// </summary>
    void FireEvent()
    {
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            // Advances Quests[21] from STAGE4 to STAGE5, so EventCheck stops choosing this event
            // afterwards.
            if (GameMaster.GM.Save.Data.Quests[21] == SaveSystem.Quest.STAGE4)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                GameMaster.GM.Save.Data.Quests[21] = SaveSystem.Quest.STAGE5;
                SHIFT_COVERAGE();
            }

            // Checks E_STATE again, so the birthday event waits for a later talk if shift coverage
            // already ran in this call.
            if(E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[25] == SaveSystem.Quest.STAGE6)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                GameMaster.GM.Save.Data.Quests[25] = SaveSystem.Quest.STAGE7;
                BIRTHDAY_PLANNING();
            }

            // This character's own quest line. Only STAGE0 and a STAGE1 with three or more advice
            // items advance the stage; the other stages replay a waiting dialogue until something
            // else changes the save.
            if (E_STATE == EVENT_STATUS.OPEN)
            {
                switch (GameMaster.GM.Save.Data.Quests[ID])
                {
                    case SaveSystem.Quest.STAGE0:
                        E_STATE = EVENT_STATUS.EVENTED;
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
                        DATING_HELP();
                        break;
                    case SaveSystem.Quest.STAGE1:
                        // Needs at least three collected entries in DATING_ADVICE. Example: 2
                        // collected gives ADVICE_WAITING and keeps STAGE1, while 3 moves to
                        // STAGE2.
                        if (ADVICE_COUNT() >= 3)
                        {
                            E_STATE = EVENT_STATUS.EVENTED;
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE2;
                            ADVICE_RETURN();
                        }
                        else
                        {
                            // No stage change, so every talk until enough advice is collected
                            // replays ADVICE_WAITING.
                            E_STATE = EVENT_STATUS.EVENTED;
                            ADVICE_WAITING();
                        }
                        break;
                    // STAGE2 only replays LETTER_WAITING; moving to STAGE3 has to come from
                    // elsewhere.
                    case SaveSystem.Quest.STAGE2:
                        E_STATE = EVENT_STATUS.EVENTED;
                        LETTER_WAITING();
                        break;
                    // FLOWER_QUEST does not change the stage here; it leaves a question for Reply
                    // to handle.
                    case SaveSystem.Quest.STAGE3:
                        E_STATE = EVENT_STATUS.EVENTED;
                        FLOWER_QUEST();
                        break;
                    case SaveSystem.Quest.STAGE4:
                        E_STATE = EVENT_STATUS.EVENTED;
                        END_WAITING();
                        break;
                    default:
                        break;
                }

                }
        }
        // Always leaves the state OPEN when the method finishes, so EVENTED lasts only for the
        // length of one call.
        E_STATE = EVENT_STATUS.OPEN;
    }
    #endregion

    #region QUEST DIALOGUE   
    /// <summary>
    /// Shift-coverage conversation, reached when Quests[21] is at STAGE4; FireEvent has already
    /// moved it to STAGE5.
    /// </summary>
    void SHIFT_COVERAGE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HEY THERE BELLE-TIFUL.", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 4, "PLEASE NEVER USE THAT LINE*AGAIN.", BELLE_NAME, BELLE_COLOUR));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HOW'S IT GOIN'?", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 5, "LOOKING FOR SOMEONE TO COVER*HAWK'S SHIFT AT THE HEARTHINN.*YOU FREE?", BELLE_NAME, BELLE_COLOUR));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH!*THE HEARTHINN?*THAT'S THE PERFECT PLACE TO*PUT IN MORE PRACTICE.*LOADS OF PEOPLE TO TRY MY*LINES ON.", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 0, "PLEASE DON'T.", BELLE_NAME, BELLE_COLOUR));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IT'S GOING TO BE FINE.*I'VE REALLY BEEN WORKING ON*MY MATERIAL.", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 0, "IF YOU SAY SO.", BELLE_NAME, BELLE_COLOUR));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    void BIRTHDAY_REMINDER()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU GOT MY LETTER ABOUT THE*CAKE RIGHT?", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 0, "YEP.*I'M WORKING ON IT.", BELLE_NAME, BELLE_COLOUR));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS BELLE YOU'RE THE*BEST.", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 4, "ALWAYS HAPPY TO HELP.", BELLE_NAME, BELLE_COLOUR));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Birthday conversation, reached when Quests[25] is at STAGE6; FireEvent has already moved it
    /// to STAGE7.
    /// </summary>
    void BIRTHDAY_PLANNING()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "DID YOU GET THE CAKE?", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 4, "YEP HERE IT IS.", BELLE_NAME, BELLE_COLOUR));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IT'S AMAZING WHAT CLAIRE*CAN MAKE WITH JUST A*FLOWER.", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 0, "A FLOWER?*OH ANOTHER JOKE.", BELLE_NAME, BELLE_COLOUR));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS AGAIN FOR THIS*BELLE.*I'M SURE YOU'LL GET YOUR*INVITATION SOON.", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 4, "HAPPY TO HELP.*I'M LOOKING FORWARD TO IT.", BELLE_NAME, BELLE_COLOUR));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SHE'S REALLY FOND OF YOU.*SHE LOOKS UP TO YOU A LOT.", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 0, "THAT'S SWEET.", BELLE_NAME, BELLE_COLOUR));
        Chatter.Add(UI.CreateSpeech(ID, 3, "YEAH.*I'M LUCKY TO HAVE PEOPLE LIKE*YOU AND COAL AROUND TO HELP*ME WITH HER.*I WAS SO SCARED WHEN. . .*SOMEHOW WITH EVERYONE'S HELP*I'VE MANAGED IT LOOKS LIKE.", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 4, "YOU'VE RAISED A GREAT*DAUGHTER BARAX.", BELLE_NAME, BELLE_COLOUR));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS.*I'LL SEE YOU THERE.", NameString, NPC_COLOUR));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Starts the advice task. FireEvent has already set this quest to STAGE1, and from then on
    /// ADVICE_COUNT is checked on each event.
    /// </summary>
    void DATING_HELP()
    {
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 5, "BARAX!*HOW ARE YA?", BELLE_NAME, BELLE_COLOUR));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HEY UH BELLE,*I KNOW THIS IS WEIRD TO ASK*BUT DO YOU HAVE ANY ADVICE*IF I WANTED TO TAKE A GIRL*OUT?", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 7, "IS THIS A SET UP FOR ANOTHER*JOKE?", BELLE_NAME, BELLE_COLOUR));
        Chatter.Add(UI.CreateSpeech(ID, 3, "NO.*I JUST HAVEN'T DATED, NOT*SINCE SANZA.*I JUST NEVER FELT READY YOU*KNOW?*BUT I HAVE BEEN WANTING TO*TRY AGAIN AND PUT MYSELF*OUT THERE.", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 0, "OH GEEZE I'M THE LAST PERSON*TO GIVE ADVICE ON THAT FRONT.*I CAN ASK AROUND THOUGH IF*YOU WANT.*SEE WHAT SOME OTHER GIRLS*THINK.", BELLE_NAME, BELLE_COLOUR));
        Chatter.Add(UI.CreateSpeech(ID, 0, "REALLY?*YOU WOULD?*THAT'D BE GREAT.*THANKS BELLE.", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 4, "WELL,*ACTUALLY. . .*I CAME TO BUG YOU BECAUSE I*NEEDED TO ASK YOU ABOUT*APPROVAL ON MY KNIGHT*APPLICATION.", BELLE_NAME, BELLE_COLOUR));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH THEN THIS IS PERFECT.*WE WILL TEST YOUR ABILITY TO*GATHER INFORMATION.", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 6, "SERIOUSLY?", BELLE_NAME, BELLE_COLOUR));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HEY IT'S PART OF THE JOB.*LET'S SEE WHAT YOU'VE GOT.*GET THE ADVICE OF AT LEAST*THREE PEOPLE.", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 4, "HAPPY TO HELP.", BELLE_NAME, BELLE_COLOUR));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Shown while fewer than three advice items are collected; it leaves the save unchanged.
    /// </summary>
    void ADVICE_WAITING()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "GOT ALL THAT GOOD ADVICE READY*FOR ME?", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 0, "STILL WORKING ON IT.", BELLE_NAME, BELLE_COLOUR));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Shown once when the advice count reaches three, after FireEvent has set the quest to STAGE2.
    /// </summary>
    void ADVICE_RETURN()
    {
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 4, "HERE YA GO!*I WROTE IT ALL DOWN IN THIS*LITTLE NOTEBOOK FOR YOU.", BELLE_NAME, BELLE_COLOUR));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WOW THIS IS GREAT BELLE.*THANK YOU.*I'LL STUDY THIS AND FIGURE OUT*WHAT TO DO NEXT.*THANKS AGAIN FOR HELPING OUT.*I'LL SIGN OFF ON YOUR*PAPERWORK.", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 4, "ALRIGHT GOOD LUCK.*I'LL BE CHEERING FOR YOU.", BELLE_NAME, BELLE_COLOUR));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);

    }
    /// <summary>
    /// Repeats at STAGE2 and changes nothing in the save.
    /// </summary>
    void LETTER_WAITING()
    {
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 0, "HOW'S THE STUDYING GOING?", BELLE_NAME, BELLE_COLOUR));
        Chatter.Add(UI.CreateSpeech(ID, 3, "STRESSFUL.", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 5, "WHY IS IT STRESSFUL?", BELLE_NAME, BELLE_COLOUR));
        Chatter.Add(UI.CreateSpeech(ID, 3, "MAYBE I'M JUST OVERTHINKING*THINGS.*I DON'T FEEL LIKE MYSELF.*WHY IS THIS SO SCARY?", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 4, "PUTTING YOURSELF OUT THERE*IS SCARY FOR EVERYONE.*IF YOU CAN TAKE ON ROGUE*MAGES AND OTHER CRIMINALS I'M*SURE YOU CAN DO THIS.", BELLE_NAME, BELLE_COLOUR));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS BELLE.", NameString, NPC_COLOUR));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Queues the dialogue and a yes/no question. The three UI calls below must happen before
    /// InitiateChat, so that the chat opens with the question pending.
    /// </summary>
    void FLOWER_QUEST()
    {
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 5, "I THINK YOU NEED TO JUST ASK*HER OUT.", BELLE_NAME, BELLE_COLOUR));
        Chatter.Add(UI.CreateSpeech(ID, 2, "HUH?", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 0, "THERE'S SOMEONE YOU LIKE*RIGHT?*JUST GO FOR IT.*WE'LL COME UP WITH A PLAN AND*YOU'LL TAKE YOUR SHOT.", BELLE_NAME, BELLE_COLOUR));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH GOSH. . .*I DUNNO.*DO YOU REALLY THINK THAT'S*A GOOD IDEA?", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 5, "DO YOU KNOW WHAT SHE LIKES?", BELLE_NAME, BELLE_COLOUR));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I KNOW SHE LIKES A CERTAIN*KIND OF FLOWER.", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 4, "WELL I'LL GO GET SOME FOR YOU.*DO YOU KNOW WHERE I CAN GET*THEM?", BELLE_NAME, BELLE_COLOUR));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH I CAN TELL YOU THE WAY.*ARE YOU READY TO GO?", NameString, NPC_COLOUR));

        // Tells the UI to show HELD_QUESTION after the lines, as the prompt for the INTERACT
        // question type passed below.
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "HEAD OUT TO GET*THE FLOWERS?";
        // Makes Reply treat the next answer as the flower-trip decision rather than a plain yes/no
        // flag.
        Question = NPC.QuestionState.LEVEL;
        // INTERACT instead of NULL starts the question flow that ends in Reply.
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }

    /// <summary>
    /// Repeats at STAGE4 and changes nothing in the save.
    /// </summary>
    void END_WAITING()
    {
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 5, "HOW'D THE FLOWERS GO?", BELLE_NAME, BELLE_COLOUR));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SHE LIKED THEM.*SHE SAID TO NOT MAKE ANY*PLANS TOMORROW.", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 4, "OOO!*GOOD LUCK!", BELLE_NAME, BELLE_COLOUR));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS BELLE.*YOU REALLY HELPED ME FIND THE*COURAGE TO TRY.", NameString, NPC_COLOUR));
        Chatter.Add(UI.CreateSpeech(BELLE_ID, 4, "ALWAYS HAPPY TO HELP A FRIEND.*EVEN IF YOU HAVE A TERRIBLE*SENSE OF HUMOR.", BELLE_NAME, BELLE_COLOUR));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);

    }

    /// <summary>
    /// Counts the entries in DATING_ADVICE marked COLLECTED. Example: COLLECTED, NOT, COLLECTED
    /// gives 2, and an empty array gives 0.
    /// </summary>
    int ADVICE_COUNT()
    {
        // Reuses the DICE field as its counter, so the roll Chat made is replaced by this count.
        DICE = 0;
        foreach (SaveSystem.COLLECTABLE x in GameMaster.GM.Save.Data.DATING_ADVICE)
        {
            if (x == SaveSystem.COLLECTABLE.COLLECTED)
            {
                DICE++;
            }
        }
        return DICE;
    }
    #endregion

    /// <summary>
    /// Handles the player's answer to a pending question. For a LEVEL question, yes closes the chat
    /// and question UI and loads zone 80, and no queues a short reply. For any other question, the
    /// answer is only stored in QYes or QNo.
    /// </summary>
    public void Reply(bool Yes)
    {
        // Cleared first so the refusal line is not appended after the flower dialogue still in the
        // list.
        Chatter.Clear();

        // Question is not changed here, so it stays LEVEL after either answer.
        if (Question == NPC.QuestionState.LEVEL)
        {
            if (Yes)
            {
                GameMaster.GM.UI.ChatOver();
                GameMaster.GM.UI.FORCE_CLOSE_QUESTION();
                // The chat is ended and the question closed first, so no dialogue stays open while
                // the zone loads; the player is placed at Vector2.zero in the INGAME state.
                GameMaster.GM.ZoneLoad(80, Vector2.zero, GameMaster.STATE.INGAME);
            }
            else
            {
                // A refusal leaves the quest at STAGE3, so the next event replays FLOWER_QUEST and
                // asks again.
                Chatter.Add(UI.CreateSpeech(ID, 0, "ALRIGHT,*JUST LET ME KNOW WHEN YOU ARE*READY TO GO.", NameString, NPC_COLOUR));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            }
        }
        else
        {
            // Stores the answer for code that reads QYes and QNo; both stay set until
            // QuestionReset runs.
            if (Yes)
            {
                QYes = true;
            }
            else
            {
                QNo = true;
            }
        }
    }

    public void SpawnCheck()
    {
    }

   

    #region JOKES
    /// <summary>
    /// Picks one of nine jokes by JOKE_DICE. The values 0 to 8 cover every result of Chat's roll,
    /// so one branch always matches.
    /// </summary>
    void JOKES()
    {

        // JOKE_DICE is rolled only in Chat's event and greeting branches, so NormalLoop repeats
        // the same joke until the next roll.
        if (JOKE_DICE == 0) 
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT DO THE SOULS IN THE*GRAVE DO WHEN THEY LOSE*SOMETHING?", NameString, NPC_COLOUR));
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 7, "NOT ANOTHER JOKE BARAX.", BELLE_NAME, BELLE_COLOUR));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THEY GO ON A SCAVENGER HAUNT.", NameString, NPC_COLOUR));
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 4, "OK THAT ONES NOT BAD.", BELLE_NAME, BELLE_COLOUR));
        }
        else if (JOKE_DICE == 1)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHY WASN'T THE FARMER NICE TO*HIS COWS?", NameString, NPC_COLOUR));
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 7, ". . . WHY?", BELLE_NAME, BELLE_COLOUR));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HE DIDN'T WANT SPOILED MILK.", NameString, NPC_COLOUR));
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 4, "THATS TERRIBLE.", BELLE_NAME, BELLE_COLOUR));
        }
        else if (JOKE_DICE == 2)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHY AREN'T KNIGHTS ASSIGNED*SHIFTS BASED ON TIME?", NameString, NPC_COLOUR));
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 0, "OH DEAR.", BELLE_NAME, BELLE_COLOUR));
            Chatter.Add(UI.CreateSpeech(ID, 0, "CAUSE THE NIGHT KNIGHTS KEPT*FALLING ASLEEP.", NameString, NPC_COLOUR));
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 4, "UGH.", BELLE_NAME, BELLE_COLOUR));
        }
        else if (JOKE_DICE == 3)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HOW'D THE WOODCUTTER KNOW*EXACTLY HOW MANY TREES HE'D*CUT?", NameString, NPC_COLOUR));
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 7, "HE CAN COUNT?", BELLE_NAME, BELLE_COLOUR));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HE KEPT LOGS.", NameString, NPC_COLOUR));
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 4, "OH GOSH.", BELLE_NAME, BELLE_COLOUR));
        }
        else if (JOKE_DICE == 4)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHY DO MAGES NEED TO GO TO*SCHOOL?", NameString, NPC_COLOUR));
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 7, "TO USE MAGIC PROPERLY?", BELLE_NAME, BELLE_COLOUR));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SO THEY CAN LEARN HOW TO*SPELL!", NameString, NPC_COLOUR));
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 4, "BARAX PLEASE.", BELLE_NAME, BELLE_COLOUR));
        }
        else if (JOKE_DICE == 5)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "SO THE OTHER DAY I WAS ON*DUTY AND THEN TWO GUYS WALKED*INTO A BAR.", NameString, NPC_COLOUR));
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 7, ". . .*AND?", BELLE_NAME, BELLE_COLOUR));
            Chatter.Add(UI.CreateSpeech(ID, 3, "THEY WERE BOTH OK JUST MINOR*HEAD INJURIES.", NameString, NPC_COLOUR));
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 7, "IS THIS A JOKE OR A STORY?", BELLE_NAME, BELLE_COLOUR));
            Chatter.Add(UI.CreateSpeech(ID, 2, ". . .*OH THAT COULD BE A GOOD JOKE*HUH!?", NameString, NPC_COLOUR));
        }
        else if (JOKE_DICE == 6)
        {
            Chatter.Add(UI.CreateSpeech(ID, 3, "I GOT KICKED OUT OF THE*HEARTHINN THE OTHER NIGHT.", NameString, NPC_COLOUR));
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 7, "WHAT DID YOU DO?", BELLE_NAME, BELLE_COLOUR));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SAID I WAS A FIRE HAZARD.*I WAS TOO HOT TO HANDLE.", NameString, NPC_COLOUR));
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 4, "STAY HUMBLE BARAX.", BELLE_NAME, BELLE_COLOUR));
        }
        else if (JOKE_DICE == 7)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HOW DO YOU HELP YOUR BOAT WHEN*IT'S FEELING DOWN?", NameString, NPC_COLOUR));
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 7, "HOW?", BELLE_NAME, BELLE_COLOUR));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU GET SUPPORT FROM IT'S PIERS.", NameString, NPC_COLOUR));
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 8, "HOW MANY OF THESE DO YOU*HAVE?", BELLE_NAME, BELLE_COLOUR));
        }
        else if (JOKE_DICE == 8)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT DO YOU CALL A MAGICAL*ARTIFACT THAT LOSES ALL IT'S*MAGIC?", NameString, NPC_COLOUR));
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 7, "WHAT BARAX?", BELLE_NAME, BELLE_COLOUR));
            Chatter.Add(UI.CreateSpeech(ID, 0, "AL ARTFACT.", NameString, NPC_COLOUR));
            Chatter.Add(UI.CreateSpeech(BELLE_ID, 5, "WHAT?*OH THAT IS BAD.", BELLE_NAME, BELLE_COLOUR));

        }
        // Starts the chat with the joke lines. Both callers then call InitiateChat again with the
        // same list.
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        

    }
    #endregion

}
