/*
 * Runs one shopkeeper NPC's conversations. Each call to Chat clears the shared Chatter list, picks
 * a branch from the game mode, POS_STATE and save data, appends speech lines, and hands the list
 * to GameMaster.GM.UI.InitiateChat. This NPC's progress is stored in Quests at index ID, and its
 * events also read quest and collection entries at other indexes. EventCheck decides whether an
 * event is due, and FireEvent then plays the first one that matches and sets E_STATE, so each
 * instance plays at most one event. Reply handles a yes or no answer to a question chat.
 */
using System.Collections.Generic;
using UnityEngine;

public class ELINORE : MonoBehaviour {
    Interactable Int;
    NPC NPCSettings;
    /// <summary>
    /// Index into Save.Data.Quests for this NPC's quest, and the speaker id passed to
    /// UI.CreateSpeech for this NPC's lines; BELLE's lines use speaker id 1 instead.
    /// </summary>
    int ID = 5;
    int QID;
    string NameString = "ELINORE";
    /// <summary>
    /// Holds a roll from 0 to 99, set only when the first greeting or an event plays on this
    /// instance. Every later NormalLoop reuses it, so the idle line stays the same on each chat
    /// until the object is recreated.
    /// </summary>
    int DICE;
    /// <summary>
    /// Set before Greet or FireEvent runs, so a chat that plays an event also counts as the
    /// greeting and the next chat goes straight to NormalLoop.
    /// </summary>
    bool Greeted;
    bool GenericSaid;
    bool Evented;
    Animator Anim;
    Animator EmoteAnim;
    /// <summary>
    /// Starts at the enum's default value; only HONEY_REQUEST sets it to LEVEL, and nothing here
    /// sets it back, so later Reply calls on this instance keep taking the honey branch.
    /// </summary>
    NPC.QuestionState Question = new NPC.QuestionState();
    bool QYes;
    bool QNo;
    public enum EVENT_STATUS {
        OPEN,
        EVENTED
    }
    /// <summary>
    /// Lives only on this instance and never resets in this class. It caps this NPC at one
    /// scripted event per instance, while DICE and Greeted cap the greeting the same way.
    /// </summary>
    public EVENT_STATUS E_STATE = new EVENT_STATUS();
    public enum STATUS {
        SHOP,
        GREVENFEL
    }
    /// <summary>
    /// new STATUS() gives the enum default, SHOP, so Chat takes the greeting path unless this
    /// public field is set to GREVENFEL, for example in the Inspector.
    /// </summary>
    public STATUS POS_STATE = new STATUS();
    /// <summary>
    /// Shared buffer for every dialogue method. Chat and Reply clear it, the dialogue methods only
    /// append to it, and InitiateChat receives the whole list. A method called outside those entry
    /// points would add to whatever lines are left over.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();
    //---------------------------------------
    void Awake() {
        // Components are looked up once here; Chat and ReactEmote depend on NPCSettings, so an NPC
        // component must be on the same GameObject.
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        SpawnCheck();
    }
    //  ----------------------------------------
    void QuestionReset() {
        // Clears the answer flags that Reply sets for questions other than the honey question.
        QYes = false;
        QNo = false;
    }
    /// <summary>
    /// Entry point for each conversation. Clearing Chatter first keeps lines from the previous chat
    /// out of this one. In arcade mode the save is never read and the same line always plays.
    /// Otherwise an unmet NPC runs Meet, a due event runs FireEvent, and the remaining chats differ
    /// by location: GREVENFEL always uses one fixed line, while the shop greets once and then
    /// loops.
    /// </summary>
    public void Chat() {
        Chatter.Clear();
        NPCSettings.FacePlayer();
        if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE) {
            Chatter.Add(UI.CreateSpeech(ID, 0, "SOOO. . .*ANYTHING CATCHING YOUR EYE?*PERHAPS YOU ARE LOOKING FOR*SOMETHING MORE SPECIFIC HM?", NameString, 6));
            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        }
        //----FIRST MEET
        else if (POS_STATE == STATUS.GREVENFEL) {
            // A quest value of 0 means never met. Meet writes STAGE0 right away, so the
            // introduction plays only once a save.
            if (GameMaster.GM.Save.Data.Quests[ID] == 0) {
                Meet();
            } else {
                if (EventCheck()) { //Attempt to queue an event
                    // The roll is made here even though an event plays, so that after the event
                    // NormalLoop has a value to use.
                    DICE = UnityEngine.Random.Range(0, 100);
                    Greeted = true;
                    FireEvent();
                } else {
                    Chatter.Add(UI.CreateSpeech(ID, 0, "SOOO. . .*ANYTHING CATCHING YOUR EYE?*PERHAPS YOU ARE LOOKING FOR*SOMETHING MORE SPECIFIC HM?", NameString, 6));
                    GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                }
            }
        } else {
            if (GameMaster.GM.Save.Data.Quests[ID] == 0) {
                Meet();
            } else {
                if (EventCheck()) { //Attempt to queue an event
                    DICE = UnityEngine.Random.Range(0, 100);
                    Greeted = true;
                    FireEvent();
                } else {
                    // Greeted is per instance and starts false, so the first non-event chat on a
                    // fresh instance greets before looping.
                    if (!Greeted) { //Initial Greeting by day
                        DICE = UnityEngine.Random.Range(0, 100);
                        Greeted = true;
                        Greet();
                    } else {
                        NormalLoop();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Appends one line chosen by DICE and starts the chat. The bands are 66 to 99 (34 values), 33
    /// to 65, and 0 to 32. Only the lowest band reads COINS: with 41 coins the "not for sale" line
    /// plays, and with 40 the "get some coins" line plays.
    /// </summary>
    public void NormalLoop() {
        if (DICE >= 66) {
            Chatter.Add(UI.CreateSpeech(ID, 0, "SOOO. . .*ANYTHING CATCHING YOUR EYE?*PERHAPS YOU ARE LOOKING FOR*SOMETHING MORE SPECIFIC HM?", NameString, 6));
        } else if (DICE >= 33) {
            Chatter.Add(UI.CreateSpeech(ID, 0, "IT SEEMS SPARKY IS QUITE*EXCITED TO SEE YOU.*HAVE YOU BEEN SNEAKING HIM*TREATS AGAIN?", NameString, 6));
        } else {
            if (GameMaster.GM.Save.Data.COINS > 40) {
                Chatter.Add(UI.CreateSpeech(ID, 0, "I KNOW I'M QUITE THE*TREASURE BUT I'M NOT FOR SALE*NO MATTER THE WEIGHT IN COINS.*MY WARES HOWEVER ARE*PRACTICALLY A STEAL AT*THESE PRICES.", NameString, 6));
            } else {
                Chatter.Add(UI.CreateSpeech(ID, 0, "NO NEED TO BE WASTING TIME*HERE.*GO OUT THERE AND GET SOME*COINS TO COME AND SPEND.", NameString, 6));
            }
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Appends a greeting chosen by the same DICE bands and coin threshold as NormalLoop, then
    /// calls NormalLoop, which adds its own line and starts the chat. A greeting is therefore two
    /// lines in one chat. For example, DICE 70 gives the lovely-day line followed by the "anything
    /// catching your eye" line.
    /// </summary>
    void Greet() {
        if (DICE >= 66) {
            Chatter.Add(UI.CreateSpeech(ID, 0, "QUITE A LOVELY DAY.*THE PERFECT DAY FOR*SHOPPING IN FACT I'D*VENTURE.", NameString, 6));
        } else if (DICE >= 33) {
            Chatter.Add(UI.CreateSpeech(ID, 0, "MY FAVORITE ACROBAT.*WELCOME WELCOME!", NameString, 6));
        } else {
            if (GameMaster.GM.Save.Data.COINS > 40) {
                Chatter.Add(UI.CreateSpeech(ID, 0, "IS THAT THE JINGLING OF AN*OVERWEIGHED PURSE?*HELLO HELLO AGAIN BELLE.*SUCH A JOY TO HAVE YOU*BACK.", NameString, 6));
            } else {
                Chatter.Add(UI.CreateSpeech(ID, 0, "DID YOU FORGET YOUR COINPURSE?*I DIDN'T HEAR ANY COINS*JINGLING BEAUTIFULLY AS YOU*WALKED.", NameString, 6));
            }
        }
        // Greet never calls InitiateChat itself; this call both adds the second line and sends
        // Chatter to the UI.
        NormalLoop();
    }
    public void Meet() {
        // The quest is written before any line is queued, so the save shows this NPC as met even
        // if the chat is cut short.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL IF IT ISN'T MY FAVORITE*ACROBAT.*WELCOME WELCOME!", NameString, 6));
        //-----------------(BELLE)-----------------
        Chatter.Add(UI.CreateSpeech(1, 4, "YOU KNOW YOU DON'T NEED TO*DO THAT WITH ME RIGHT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I DON'T KNOW WHAT YOU MEAN!*YOU CERTAINLY ARE MY FAVORITE*ACROBAT AND A MOST TREASURED*CUSTOMER, BELLE.", NameString, 6));
        //-----------------(BELLE)-----------------
        Chatter.Add(UI.CreateSpeech(1, 2, "THAT FURNITURE YOU SOLD ME*FELL APART IN A WEEK!*I BOUGHT REPLACEMENTS AT A*THIRD OF THE PRICE,*ELINORE!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NO REFUNDS.", NameString, 6));
        //-----------------(BELLE)-----------------
        Chatter.Add(UI.CreateSpeech(1, 0, "UGH!*I KNOW!*I'M JUST SAYING YOU DON'T*NEED TO DO THE ACT WITH ME.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "TAKE A LOOK AT MY NEW WARES.*I'VE TURNED OVER A NEW LEAF.*HONEST!*SWINDLED COIN DOESN'T SHINE*QUITE AS BRIGHT, YOU KNOW.", NameString, 6));
        //-----------------(BELLE)-----------------
        Chatter.Add(UI.CreateSpeech(1, 7, "UH HUH.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Only turns the NPC toward the player; no speech is queued.
    /// </summary>
    public void ReactEmote() {
        NPCSettings.FacePlayer();
    }
    
    /// <summary>
    /// Must hold the same conditions, in the same priority order, as FireEvent. Chat calls
    /// FireEvent only when this returns true, and FireEvent itself checks neither the platform nor
    /// the LEVELS entry. Whenever this approves a case, the matching FireEvent branch runs and
    /// marks E_STATE.
    /// </summary>
    bool EventCheck() {
        // On the DEMO platform no event is ever offered, so demo chats only greet and loop.
        if (GameMaster.GM.DEPLOY_PLATFORM != GameMaster.PLATFORM.DEMO) {
            if (E_STATE != EVENT_STATUS.EVENTED) {
                //-----------BELLE DATING ADVICE EVENT----
                if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[2] == 0) {
                    return true;
                }
                //-----------WOODLAND HONEY EVENT-----
                if (GameMaster.GM.Save.Data.Quests[25] == SaveSystem.Quest.STAGE5 && GameMaster.GM.Save.Data.COLLECTION[21] == 0) {
                    return true;
                }
                // Any stage from STAGE1 to STAGE6 always has an event, so each fresh instance
                // replays the reminder for its stage once. QUESTCOMPLETE and any other value fall
                // to the default and return false, which ends the quest events.
                switch (GameMaster.GM.Save.Data.Quests[ID]) {
                    //-----------INTRODUCTION EVENT
                    case SaveSystem.Quest.STAGE0:
                        // The introduction is held back until the level at index 14 of LEVELS is
                        // complete, even though Meet has already set STAGE0.
                        if (GameMaster.GM.Save.Data.LEVELS[14].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE) {
                            return true;
                        } else {
                            return false;
                        }
                    case SaveSystem.Quest.STAGE1:
                        return true;
                    case SaveSystem.Quest.STAGE2:
                        return true;
                    case SaveSystem.Quest.STAGE3:
                        return true;
                    case SaveSystem.Quest.STAGE4:
                        return true;
                    case SaveSystem.Quest.STAGE5:
                        return true;
                    case SaveSystem.Quest.STAGE6:
                        return true;
                    default:
                        return false;
                }
            } else {
                return false;
            }
        } else { return false; }
    }
    /// <summary>
    /// Tries up to three groups in order. Each group first checks that E_STATE is still OPEN and
    /// sets EVENTED before queuing lines, so at most one group runs per call. Each dialogue method
    /// it calls also starts the chat.
    /// </summary>
    void FireEvent() {
        if (E_STATE == EVENT_STATUS.OPEN) {
            if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[2] == 0) {
                E_STATE = EVENT_STATUS.EVENTED;
                // The flag is written before the dialogue is built, and the check requires this
                // entry to equal 0, so this event cannot be chosen again once the flag has been
                // written.
                GameMaster.GM.Save.Data.DATING_ADVICE[2] = SaveSystem.COLLECTABLE.COLLECTED;
                DATING_ADVICE();
            }
        }



        if (E_STATE == EVENT_STATUS.OPEN) {
            // This branch does not write COLLECTION at index 21. While that entry stays 0 and the
            // other quest stays at STAGE5, each new instance can offer the honey request again.
            if (GameMaster.GM.Save.Data.Quests[25] == SaveSystem.Quest.STAGE5 && GameMaster.GM.Save.Data.COLLECTION[21] == 0) {
                E_STATE = EVENT_STATUS.EVENTED;
                HONEY_REQUEST();
            }
        }



        // Of the quest stages, only STAGE0, STAGE4 and STAGE6 move the quest forward here. The
        // other stages only play a reminder and leave the stage unchanged.
        if (E_STATE == EVENT_STATUS.OPEN) {
            switch (GameMaster.GM.Save.Data.Quests[ID]) {
                //-----------INTRODUCTION EVENT
                case SaveSystem.Quest.STAGE0:
                    E_STATE = EVENT_STATUS.EVENTED;
                    // Advancing to STAGE1 before the dialogue means the next fresh instance plays
                    // ORDER_REMINDER rather than the introduction again.
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
                    SWORD_ORDER();
                    break;
                case SaveSystem.Quest.STAGE1:
                    E_STATE = EVENT_STATUS.EVENTED;
                    ORDER_REMINDER();
                    break;
                case SaveSystem.Quest.STAGE2:
                    E_STATE = EVENT_STATUS.EVENTED;
                    SWORD_WAITING();
                    break;
                case SaveSystem.Quest.STAGE3:
                    E_STATE = EVENT_STATUS.EVENTED;
                    PICKUP_REMINDER();
                    break;
                case SaveSystem.Quest.STAGE4:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE5;
                    DELIVERY_REQUEST();
                    break;
                case SaveSystem.Quest.STAGE5:
                    E_STATE = EVENT_STATUS.EVENTED;
                    DELIVERY_REMINDER();
                    break;
                case SaveSystem.Quest.STAGE6:
                    E_STATE = EVENT_STATUS.EVENTED;
                    // QUESTCOMPLETE falls to the default case in both EventCheck and FireEvent, so
                    // the achievement is granted and THANKS plays only once per save through this
                    // code.
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.QUESTCOMPLETE;
                    GameMaster.GM.GrantAchievement(29);
                    THANKS();
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Builds the event's exchange and starts a chat with no question; the save flag for it is
    /// written by FireEvent before this runs.
    /// </summary>
    void DATING_ADVICE() {
        Chatter.Add(UI.CreateSpeech(1, 0, "THIS ISN'T GOING TO GO*ANYWHERE GOOD BUT DO YOU*HAVE ADVICE FOR A GUY*LOOKING TO GET BACK INTO*DATING?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "ADVICE IS 50 COINS PER*SESSION.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 2, "I'M NOT PAYING FOR YOUR*OPINIONS ELINORE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SAGE COUNSEL COMES AT A COST.*I'M PROVIDING VALUABLE*INFORMATION AFTER ALL.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 2, "LOOK IT'S NOT FOR ME.*THINK OF IT AS CHARITY.*YOU'LL FEEL A LITTLE LESS*LIKE AN EEL WHEN YOU SLEEP*TONIGHT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BUY HER A GIFT.*FOR A SHORT TIME ONLY I'LL*OFFER FIVE PERCENT OFF ALL*DATING GIFTS TO HELP OUR*LOVESTRUCK PUPPY.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "WOAH,*SLOW DOWN ELINORE FIVE PERCENT?*CAN YOU FINACIALLY RECOVER?", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// The only event that asks a question. Question is set to LEVEL first so that Reply routes the
    /// player's answer to the zone load.
    /// </summary>
    void HONEY_REQUEST() {
        Question = NPC.QuestionState.LEVEL;
        Chatter.Add(UI.CreateSpeech(ID, 0, "AH,*BELLE WELCOME BACK.", NameString, 6));
        //-----------(BELLE)-----------
        Chatter.Add(UI.CreateSpeech(1, 0, "ELINORE.*I HEAR YOU HAVE ACCESS TO*'PERFECT' HONEY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "AH YES!*CLAIRE FINALLY COULDN'T RESIST*AND SENT YOU TO DO THE DIRTY*WORK.*LUCKY YOU.", NameString, 6));
        //-----------(BELLE)-----------
        Chatter.Add(UI.CreateSpeech(1, 5, "LUCKY ME INDEED.*HOW MUCH?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NO CHARGE.", NameString, 6));
        //-----------(BELLE)-----------
        Chatter.Add(UI.CreateSpeech(1, 7, "I THINK I MUST HAVE HIT MY*HEAD.*WHAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NO CHARGE.*IT'S FOR YANA'S BIRTHDAY*CAKE RIGHT?*I'LL TAKE YOU TO WHERE IT IS*BUT YOU'LL HAVE TO COLLECT*IT.", NameString, 6));
        //-----------(BELLE)-----------
        Chatter.Add(UI.CreateSpeech(1, 7, "THAT'S SUPRISINGLY KIND OF*YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I'M NOT HEARTLESS.*JUST PROFIT DRIVEN.*READY TO GO?", NameString, 6));
        //-----------TO QUESTION--------------
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "FOLLOW ELINORE?";
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }

    /// <summary>
    /// Plays after FireEvent has already moved the quest to STAGE1, so nothing in this dialogue
    /// touches the save.
    /// </summary>
    void SWORD_ORDER() {
        Chatter.Add(UI.CreateSpeech(ID, 0, "AH,*BELLE THERE YOU ARE,*FINALLY.", NameString, 6));
        //-----------(BELLE)-----------
        Chatter.Add(UI.CreateSpeech(1, 7, "FINALLY?*WHY ARE YOU WAITING FOR ME?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I NEED A BUSINESS PARTNER.*I'LL HANDLE THE EXPENSES AND*FEES WHILE YOU HANDLE*ACQUISITION.", NameString, 6));
        //-----------(BELLE)-----------
        Chatter.Add(UI.CreateSpeech(1, 7, "IS THIS LEGAL?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "TECHNICALLY.", NameString, 6));
        //-----------(BELLE)-----------
        Chatter.Add(UI.CreateSpeech(1, 7, "WHAT DO YOU WANT ELINORE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU KNOW TRENTON RIGHT?*HE'S QUITE THE TALENTED*BLACKSMITH YOU KNOW.*I HAVE A CUSTOMER LOOKING FOR*A CUSTOM SWORD.*WOULD YOU MIND HANDLING THE*ACQUISITION WHILE I TALLY UP ALL*THE POSSIBLE FEES?", NameString, 6));
        //-----------(BELLE)-----------
        Chatter.Add(UI.CreateSpeech(1, 7, "WHAT'S IN IT FOR ME?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL OF COURSE AS MY BUSINESS*PARTNER YOU WILL BE WELL*COMPENSATED.*RUN ALONG NOW, IF WE ARE*QUICK I CAN ADD A RUSH ORDER*FEE.", NameString, 6));
        //-----------(BELLE)-----------
        Chatter.Add(UI.CreateSpeech(1, 0, "IF YOU SAY SO.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// ORDER_REMINDER, SWORD_WAITING, PICKUP_REMINDER and DELIVERY_REMINDER only queue lines and
    /// start a plain chat. The stage they reflect is left unchanged.
    /// </summary>
    void ORDER_REMINDER() {
        Chatter.Add(UI.CreateSpeech(ID, 0, "TALK TO TRENTON YET?", NameString, 6));
        //-----------(BELLE)-----------
        Chatter.Add(UI.CreateSpeech(1, 0, "NOPE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT ABOUT OUR RUSH ORDER*FEES!", NameString, 6));
        //-----------(BELLE)-----------
        Chatter.Add(UI.CreateSpeech(1, 0, "I'M SURE YOU ARE CHARGING*THE CLIENT PLENTY ALREADY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I'M CONCERNED MY BUSINESS*PARTNER ISN'T INTERESTED IN*MAXIMIZING INCOME.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    void SWORD_WAITING() {
        Chatter.Add(UI.CreateSpeech(ID, 0, "ANY LUCK GETTING TRENTON TO*MAKE THAT SWORD?", NameString, 6));
        //-----------(BELLE)-----------
        Chatter.Add(UI.CreateSpeech(1, 0, "HE'S WORKING ON IT.*HE SAID HE'D SEND A LETTER*WHEN IT WAS READY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I DO WISH HE COULD WORK*FASTER.", NameString, 6));
        //-----------(BELLE)-----------
        Chatter.Add(UI.CreateSpeech(1, 2, "YOU ARE THE ONE WHO TOLD ME*TO MAKE AN ORDER WITH TRENTON.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL DO TELL HIM TO HURRY UP*PLEASE.*I DON'T WANT TO LOSE THE RUSH*ORDER FEE.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    void PICKUP_REMINDER() {
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHERE IS TRENTON ON THAT*CUSTOM SWORD ORDER?", NameString, 6));
        //-----------(BELLE)-----------
        Chatter.Add(UI.CreateSpeech(1, 0, "HE SENT A LETTER SAYING IT*WAS READY.*I JUST NEED TO GO GET IT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL?", NameString, 6));
        //-----------(BELLE)-----------
        Chatter.Add(UI.CreateSpeech(1, 0, "WHAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHY ARE YOU HERE?*SHOULDN'T YOU BE GETTTING IT?*WE WOULDN'T WANT TO MAKE OUR*VALUED CUSTOMER WAIT WOULD*WE?", NameString, 6));
        //-----------(BELLE)-----------
        Chatter.Add(UI.CreateSpeech(1, 0, "OH NO CERTAINLY NOT.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Runs after FireEvent has set the quest to STAGE5, so later fresh instances play
    /// DELIVERY_REMINDER until the quest reaches STAGE6.
    /// </summary>
    void DELIVERY_REQUEST() {
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH WONDERFUL.*MY, THIS BLADE TURNED OUT*BETTER THAN EXPECTED.*I SHOULD CHARGE MORE FOR*HIS WORK IN THE FUTURE.", NameString, 6));
        //-----------(BELLE)-----------
        Chatter.Add(UI.CreateSpeech(1, 0, "ALRIGHT HERE'S YOUR SWORD.*PAY UP.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "PAY UP?*DEAR AND VALUED PARTNER YOU*WOULDN'T WANT TO LEAVE A JOB*UNFINISHED WOULD YOU?", NameString, 6));
        //-----------(BELLE)-----------
        Chatter.Add(UI.CreateSpeech(1, 7, "WHAT DO YOU WANT ELINORE. . .", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "DELIVERY WAS INCLUDED IN OUR*FEE.", NameString, 6));
        //-----------(BELLE)-----------
        Chatter.Add(UI.CreateSpeech(1, 0, "DO IT YOURSELF.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MMM.*I CAN'T ABANDON THE SHOP.*WHAT IF I WERE TO MISS ANOTHER*VALUED CUSTOMER?*RUN ALONG.*I'LL HAVE YOUR REWARD READY*BY THE TIME YOU ARE BACK.", NameString, 6));
        //-----------(BELLE)-----------
        Chatter.Add(UI.CreateSpeech(1, 0, "UH HUH.*WHO WAS IT FOR AGAIN?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "GENEVIVE AT THE HEARTHINN.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    void DELIVERY_REMINDER() {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU DELIVERED THE BLADE*TO OUR VALUED CUSTOMER*GENEVIVE YET?", NameString, 6));
        //-----------(BELLE)-----------
        Chatter.Add(UI.CreateSpeech(1, 0, "NOPE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I PROMISED A SWIFT DELIVERY.*IF YOU LET THE CUSTOMER DOWN*IT MAY EFFECT YOUR*COMPENSATION.", NameString, 6));
        //-----------(BELLE)-----------
        Chatter.Add(UI.CreateSpeech(1, 2, "YEAH YEAH.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    void THANKS() {
        // Marks collection entry 25 before queuing any lines, so the save records it even if the
        // chat is closed early.
        GameMaster.GM.Save.Data.COLLECTION[25] = SaveSystem.COLLECTABLE.COLLECTED;
        Chatter.Add(UI.CreateSpeech(ID, 0, "GREAT WORK PARTNER, WE MADE*A FORTUNE!", NameString, 6));
        //-----------(BELLE)-----------
        Chatter.Add(UI.CreateSpeech(1, 0, "OH YEA?*HOW MUCH IS MY CUT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL CONSIDERING FEES FOR LOST*FEES I COULD APPLY FOR THE*SALE, SALES TAX, HANDLING-", NameString, 6));
        //-----------(BELLE)-----------
        Chatter.Add(UI.CreateSpeech(1, 2, "HANDLING?*WHAT DID YOU HANDLE?*I DID EVERYTHING.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "FOR HANDLING THE COINS*OF COURSE.", NameString, 6));
        //-----------(BELLE)-----------
        Chatter.Add(UI.CreateSpeech(1, 0, "SCALES HELP ME.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NOW I WON'T FINE YOU TO*RECOUP LOSSES, I'M NOT*HEARTLESS.*PERHAPS WE SHOULD JUST GO OUR*SEPERATE WAYS.", NameString, 6));
        //-----------(BELLE)-----------
        Chatter.Add(UI.CreateSpeech(1, 2, "ELINORE!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH FINE.*I'LL OFFER YOU FIFTY PERCENT*OFF FOR LIFE.", NameString, 6));
        //-----------(BELLE)-----------
        Chatter.Add(UI.CreateSpeech(1, 7, "SERIOUSLY!*ARE YOU FEELING OK?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IT'S THE LEAST I CAN DO.*THOUGH DO NOTE WITH RECENT*INFLATION WHILE THE PRICES MAY*APPEAR TO REMAIN THE SAME I*ASSURE YOU I WILL BE APPLYING*YOUR DISCOUNT.", NameString, 6));
        //-----------(BELLE)-----------
        Chatter.Add(UI.CreateSpeech(1, 7, ". . .*FORGET IT ELINORE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "DO PASS ALONG MY COMPLIMENTS*TO TRENTON!", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Clears Chatter before anything is queued, so the answer is handled on its own, apart from
    /// the question's dialogue. A yes to the honey question ends the chat, force-closes the
    /// question and loads zone 76 at Vector2.zero in INGAME state, with no speech. A no queues one
    /// line instead and leaves Question at LEVEL, so the same handling applies next time. Any other
    /// question only records the answer in QYes or QNo.
    /// </summary>
    public void Reply( bool Yes ) {
        Chatter.Clear();
        if ( Question == NPC.QuestionState.LEVEL ) {
            if ( Yes ) {
                GameMaster.GM.UI.ChatOver();
                GameMaster.GM.UI.FORCE_CLOSE_QUESTION();
                GameMaster.GM.ZoneLoad( 76, Vector2.zero, GameMaster.STATE.INGAME );
            } else {
                Chatter.Add( UI.CreateSpeech( ID, 0, "WELL LET ME KNOW.*THAT HONEY WON'T COLLECT*ITSELF.", NameString, 6 ) );
                GameMaster.GM.UI.InitiateChat( Chatter, UI.QuestionType.NULL );
            }
        } else {
            // The two flags stay set until QuestionReset clears them, so both can be true after
            // two answers.
            if ( Yes ) {
                QYes = true;
            } else {
                QNo = true;
            }
        }
    }

    /// <summary>
    /// Called at the end of Awake, after the components are cached, so code placed here can already
    /// use NPCSettings and Anim.
    /// </summary>
    public void SpawnCheck() {
    }
    
}
