/*
 * Drives one story NPC. On spawn it uses saved quest state to decide whether the object stays
 * active or starts turned to stone. On each talk it picks a conversation, fills the shared Chatter
 * list and hands it to the game's UI. Chat is the entry point and routes by POS_STATE to the
 * petrification cutscene, an inn conversation, a story event or random small talk. Choosing an
 * event is split in two: EventCheck only reads the save, while FireEvent plays at most one event
 * and advances the save. All quest progress lives in GameMaster.GM.Save; this component keeps only
 * the dice roll and a few flags of its own.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Expects Interactable, NPC and Animator components on the same GameObject, since Awake fetches
/// them and Chat, SpawnCheck and DESTONE use them directly.
/// </summary>
public class COAL : MonoBehaviour
{
    // Script for the NPC named Coal

    int ID = 8;
    string NameString = "COAL";
    /// <summary>
    /// Reusable line buffer: Chat clears it, then each dialogue method appends its lines and passes
    /// the whole list to InitiateChat.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();

    private Interactable Int;
    private NPC NPCSettings;
    int QID;
    /// <summary>
    /// Roll that picks which small-talk or inn conversation plays; compared against fixed
    /// thresholds in NormalLoop and HEARTHINN_CHAT.
    /// </summary>
    private int DICE;
    /// <summary>
    /// Set once DICE has been rolled; nothing in this class clears it, so at the level and inn
    /// locations the same conversation variant repeats for the component's lifetime.
    /// </summary>
    bool Greeted;
    bool GenericSaid;
    bool Evented;
    /// <summary>
    /// Fetched in both Awake and OnEnable; SpawnCheck and DESTONE set animation triggers through
    /// it.
    /// </summary>
    private Animator Anim;
    private Animator EmoteAnim;

    NPC.QuestionState Question;
    bool QYes;
    bool QNo;
    public enum EVENT_STATUS
    {
        OPEN, EVENTED
    }
    /// <summary>
    /// OPEN lets EventCheck report events. FireEvent sets EVENTED as soon as one event block runs,
    /// so later blocks in the same call are skipped, then sets OPEN again before returning.
    /// </summary>
    public EVENT_STATUS E_STATE;

    private enum QuestionState
    {
        NULL, Marriage, MercantileQuest, RepItem, RepQuestion, Minigame, Special
    }

    void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = this.GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        // SpawnCheck reads POS_STATE and Anim, so it must come after the GetComponent calls; as a
        // serialized field, POS_STATE is already loaded when Awake runs.
        SpawnCheck();
    }

    /// <summary>
    /// Runs on every enable, not only the first, so the inn's DATE animation trigger is set again
    /// whenever the object is re-activated.
    /// </summary>
    public void OnEnable()
    {
        Anim = this.GetComponent<Animator>();
        if (POS_STATE == STATUS.HEARTHINN)
        {
            GetComponent<Animator>().SetTrigger("DATE");
        }
    }

    /// <summary>
    /// Clears both answer flags that Reply sets.
    /// </summary>
    void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }
    //INTERACTION
    public void Chat()
    {
        // Every talk starts from an empty buffer; without this, lines from the previous
        // conversation would be shown again.
        Chatter.Clear();
        switch (POS_STATE)
        {
            case STATUS.LEVEL:
                // At the level location the NPC's own quest slot chooses the flow: LOCKED starts
                // the petrification cutscene, STAGE0 gives the short recovery line, and any later
                // value goes on to events or small talk.
                switch (GameMaster.GM.Save.Data.Quests[ID])
                {

                    case SaveSystem.Quest.LOCKED:
                        // Runs as a coroutine because the cutscene has to wait for the animation
                        // and for the typed dialogue before it unlocks the player.
                        StartCoroutine(DESTONE());
                        break;
                    case SaveSystem.Quest.STAGE0:
                        POST_STONE();
                        break;
                    default:
                        if (Greeted == false)
                        {
                            // Random.Range with int arguments excludes the upper bound, so DICE is
                            // 0 to 99, which matches the band thresholds in NormalLoop.
                            DICE = Random.Range(0, 100);
                            Greeted = true;
                        }
                        // Evented is never reset in this class. At this location an event can
                        // fire only once per lifetime of the component, and after that every talk
                        // uses NormalLoop.
                        if (EventCheck() == true && Evented == false)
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
            case STATUS.HEARTHINN:
                // Same one-time roll as the level route; the inn route never goes through
                // EventCheck, so no quest event can fire here.
                if (Greeted == false)
                {
                    DICE = Random.Range(0, 100);
                    Greeted = true;
                }
                HEARTHINN_CHAT();
                break;
            default:
                // The default route covers CITY and any other STATUS value. It turns to the player
                // first and, unlike the level route, checks for events on every talk.
                NPCSettings.FacePlayer();
                var QState = GameMaster.GM.Save.Data.Quests[ID];
                if (EventCheck() == true)
                {
                    // A fired event rolls DICE again, so the small talk after an event can differ;
                    // the event itself does not read the roll.
                    DICE = Random.Range(0, 100);
                    Greeted = true;
                    FireEvent();
                }
                else if (Greeted == false)
                {
                    DICE = Random.Range(0, 100);
                    Greeted = true;
                    NormalLoop();
                }
                else
                {
                    NormalLoop();
                    // Leaves E_STATE OPEN after small talk so EventCheck can report an event on
                    // the next talk.
                    E_STATE = EVENT_STATUS.OPEN;
                }
                break;
        }
    }
    /// <summary>
    /// Inn conversation with three DICE bands of about a third each: 66 to 99, 33 to 65 and 0 to
    /// 32. For example, DICE 40 fails the first test and passes the second, so the middle
    /// conversation plays.
    /// </summary>
    public void HEARTHINN_CHAT()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "HEY BARAX.*HEY COAL.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "BELLE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "DON'T LET ME INTERUPT YOUR*DATE.*HAVE A GOOD NIGHT!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(17, 0, "SEE YA.", "BARAX", 1));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "AND THAT IS WHY I WANT TO*BECOME A WYVERN.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 6, "A WHAT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH,*I BET THAT SOUNDS WEIRD TO*SOMEONE OUTSIDE OF THE*KNIGHTS.*LOOK.*THE KNIGHTS HAVE RANKS IN*TERMS OF STATUS BUT MORE*IMPORTATNLY WE HAVE COMBAT*RANKS.*THESE RANGE FROM GUARD ALL THE*WAY TO THE GREATEST KNIGHTS TO*EVER LIVE.*WYVERNS.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "WHAT A HORRIBLE NAME.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SIR TOAN CREATED THE RANK AND*SET THE HARSH REQUIREMENTS.*TO DATE I THINK THERE HAVE ONLY*BEEN FOUR.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(17, 0, "I THOUGH IT WAS FIVE?", "BARAX", 1));
            Chatter.Add(UI.CreateSpeech(ID, 0, "DOESN'T MATTER.*YOU NEED TO BE ABLE TO FIGHT AT*THE HIGHEST LEVEL WITHOUT MAGIC*OR ENCHANTMENTS.*YOU HAVE TO CLOSE THE GAP OF*THE UNGIFTED AND STAND*AGAINST THE LIKES OF TITANS.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "BUT YOU HAVE MAGIC RIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL YEAH BUT I LIKE A*CHALLENGE.*TO RAISE MY BODY TO ITS PEAK*FORM.*IF WITHOUT MY MAGIC I CAN*REACH THE RANK OF WYVERN*THEN ME FIGHTING*WITH MAGIC BECOMES A NEW*RANK ALL IT'S OWN.*I'LL PIONEER THE GREATEST RANK*IN HISTORY.", NameString, 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "HOW ARE YOU TWO DOING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "JUST TAKING A BREAK.*WE WENT ON DEPLOYMENT.*TRYING TO GET BARAX HERE UP*A COMBAT RANK.*HOW YA DOIN' BIG GUY?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(17, 1, "I CAN HARDLY FEEL MY LEGS.*SHE'S TOUGH TO KEEP UP*WITH.", "BARAX", 1));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HEH.*WE SHOULD GO OUT TOGETHER*SOMETIME BELLE.*SEE WHAT YOU'VE GOT.*I BET YOU COULD REALLY BE*SOMETHING.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 8, "OH I DON'T KNOW.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "QUIT WITH THE BLUSHING*BRIDE ACT.*WE BOTH KNOW YOU CAN THROW*DOWN.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "YEAH.*I GUESS YOU'RE RIGHT.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THERE'S THE LOOK IN YOUR*EYES I'VE BEEN WANTING*TO SEE.*I EXPECT GREAT THINGS*FROM YOU KID.", NameString, 5));

        }
        // Like every dialogue in this class, it opens with QuestionType.NULL, so no question
        // prompt follows.
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Small talk in four bands of 25: 75 to 99, 50 to 74, 25 to 49 and 0 to 24. DICE 70 fails the
    /// first test and passes the second, so the second conversation plays. Appends without
    /// clearing, relying on Chat having cleared the buffer.
    /// </summary>
    public void NormalLoop()
    {
        if (DICE >= 75)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "IF THE GRAVEN ARE BACK*SOMETHING BIG IS GOING ON.*I WONDER IF THERE'S ANY*CONNECTION TO THE SEAS*BECOMING SO VIOLENT.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT DO YOU THINK IT IS?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I CAN'T EVEN IMAGINE WHAT*SORT OF MONSTER COULD WRECK*THAT MUCH HAVOK BUT I CAN'T*IMAGINE WHAT ELSE IT COULD*BE. . .", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "DON'T YOU THINK IT COULD*JUST BE WILD MAGIC OR*SOMETHING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NAH.*I'VE SEEN IT AT WORK.*IT TARGETS THINGS.*SO LONG AS THE SEAS ARE*CLEAR IT'S CALM.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(ID, 1, "THE SECOND SOMETHING GOES*OUT TO SEA IT JUST STARTS*WRITHING WITH A FURY AND*THE SKY OPENS UP AND*UNLEASHES ITS WRATH.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "BUT IF IT'S SO POWERFUL*WHY NOT COME ASHORE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "ITS POWER IS PROBABLY*LINKED TO THE SEA.*I'LL NEED TO INVESTIGATE*FURTHER.", NameString, 5));

        }
        else if (DICE >= 50)
        {
            Chatter.Add(UI.CreateSpeech(1, 4, "YOU LOOK LIKE YOU ARE IN A*GOOD MOOD TODAY.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OH,*BARAX WAS JUST HERE AND TOLD*SOME OF HIS TERRIBLE JOKES.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "ARE THEY REALLY SO TERRIBLE*IF THEY MADE YOU SMILE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SUPPOSE NOT HUH.", NameString, 5));

            Chatter.Add(UI.CreateSpeech(1, 5, "SO WHAT'S THE DEAL WITH*YOU AND BARAX?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NOTHING.*WHY WOULD YOU THINK THAT?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "I DUNNO YOU TWO JUST SEEM*REALLY FRIENDLY.", "BELLE", 8));
        }
        else if (DICE >= 25)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "ARE YOU WORRIED ABOUT THE*GRAVEN?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "COURSE.*BUT WE'LL BE READY.*I KNOW THEY ARE UP TO SOMETHING*NOW AND WE ARE ABOUT TO BE*ALL HANDS ON DECK.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "ALL HANDS ON DECK?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SENT A LETTER TO SIGRID.*WHATEVER THE GRAVEN ARE UP*TO NOTHING CAN SURVIVE*HER.", NameString, 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WE'VE CLEARLY GROWN TOO LAX.*SEEMS LIKE TROUBLE IS SUDDENLY*CROPPING UP EVERYWHERE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "REALLY?*I THOUGHT IT WAS JUST BONNIE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "BONNIE IS A HUGE MESS BUT SHE'S*NOT THE ONLY ONE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "WHAT ELSE IS GOING ON?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "THE SEAS ARE STILL LOCKED*DOWN,*SOMEONE STOLE URSYLA'S*TITLE,*A REAPER CAME INTO TOWN*AND BEAT ALL MY KNIGHTS,*NOT EVEN TO MENTION THE*GRAVEN.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "YEA THAT DOES SOUND LIKE*A LOT.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I'LL FIGURE IT OUT.", NameString, 5));

        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Sends whatever Chatter currently holds without adding any lines.
    /// </summary>
    private void Greet()
    {
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Only turns the NPC toward the player; no dialogue is queued.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
    //EVENTS
    bool EventCheck()
    {
        // An EVENTED state suppresses every event, whatever the save says.
        if (E_STATE == EVENT_STATUS.EVENTED)
        {
            return false;
        }
        else
        {
            if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[5] == SaveSystem.COLLECTABLE.NULL)
            {
                return true;
            }
            if (GameMaster.GM.Save.Data.Quests[19] == SaveSystem.Quest.STAGE1)
            {
                return true;
            }
            if (GameMaster.GM.Save.Data.Quests[18] == SaveSystem.Quest.STAGE1)
            {
                return true;
            }
            if (GameMaster.GM.Save.Data.Quests[22] == SaveSystem.Quest.STAGE1)
            {
                return true;
            }
            // For the own quest, STAGE3, LOCKED, QUESTCOMPLETE and any value not listed fall to
            // default and report no event.
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                case SaveSystem.Quest.STAGE0:
                    return true;
                case SaveSystem.Quest.STAGE1:
                    return true;
                case SaveSystem.Quest.STAGE2:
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
        }
    }
    /// <summary>
    /// Plays at most one event per call: each block requires OPEN and sets EVENTED before its
    /// dialogue runs, so the first match in this order wins and the rest are skipped. Save changes
    /// happen here rather than in the dialogue methods. Most events advance their slot so they do
    /// not repeat, but the two waiting dialogues leave the slot unchanged and play again on every
    /// talk.
    /// </summary>
    void FireEvent()
    {
        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[5] == SaveSystem.COLLECTABLE.NULL)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            // Marking the collectable is what stops this event from firing again, since both
            // EventCheck and the condition above require it to be NULL.
            GameMaster.GM.Save.Data.DATING_ADVICE[5] = SaveSystem.COLLECTABLE.COLLECTED;
            DATING_ADVICE();
        }
        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[19] == SaveSystem.Quest.STAGE1)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            LYLE_ORDER();
            // Moving slot 19 from STAGE1 to STAGE2 removes the trigger, so this dialogue plays
            // once.
            GameMaster.GM.Save.Data.Quests[19] = SaveSystem.Quest.STAGE2;
        }
        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[18] == SaveSystem.Quest.STAGE1)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            TRENTON_ORDER();
            GameMaster.GM.Save.Data.Quests[18] = SaveSystem.Quest.STAGE2;
        }
        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[22] == SaveSystem.Quest.STAGE1)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            GameMaster.GM.Save.Data.Quests[22] = SaveSystem.Quest.STAGE2;
            KNIGHT_REC();
        }
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            // Own quest chain: STAGE0 or STAGE1 goes to STAGE2. From STAGE2 with prerequisites
            // met, or from STAGE4, owning an oathblade goes straight to QUESTCOMPLETE; otherwise
            // the quest moves to STAGE5 and waits there for a blade.
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                // BELLE QUEST
                case SaveSystem.Quest.STAGE0:
                    E_STATE = EVENT_STATUS.EVENTED;
                    // STAGE0 and STAGE1 both jump to STAGE2, so either stage is left after one
                    // event.
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE2;
                    OPEN_HEART();
                    break;
                case SaveSystem.Quest.STAGE1:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE2;
                    APPLICATION();
                    break;
                case SaveSystem.Quest.STAGE2:
                    // Example: slots 17 = STAGE3, 18 = QUESTCOMPLETE and 19 = STAGE2 fail because
                    // slot 19 is not complete, so the waiting dialogue plays and the quest stays
                    // at STAGE2 for the next talk.
                    if (PREREQ_CHECK())
                    {
                        // The player already holds at least one oathblade, so the blade step is
                        // skipped and the quest completes in this same talk.
                        if (GameMaster.GM.Save.OATHBLADE_COUNT() >= 1)
                        {
                            // COLLECTION[26] is marked in every path that sets this quest to
                            // QUESTCOMPLETE.
                            GameMaster.GM.Save.Data.COLLECTION[26] = SaveSystem.COLLECTABLE.COLLECTED;
                            E_STATE = EVENT_STATUS.EVENTED;
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.QUESTCOMPLETE;
                            ALREADY_OATHED();
                        }
                        else
                        {
                            E_STATE = EVENT_STATUS.EVENTED;
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE5;
                            WANTS_OATHBLADE();
                        }


                    }
                    else
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        APPROVAL_WAITING();
                    }
                    break;
                case SaveSystem.Quest.STAGE4:
                    // At STAGE4 PREREQ_CHECK is not consulted; only the oathblade count decides.
                    if (GameMaster.GM.Save.OATHBLADE_COUNT() >= 1)
                    {
                        GameMaster.GM.Save.Data.COLLECTION[26] = SaveSystem.COLLECTABLE.COLLECTED;
                        E_STATE = EVENT_STATUS.EVENTED;
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.QUESTCOMPLETE;
                        ALREADY_OATHED();
                    }
                    else
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE5;
                        WANTS_OATHBLADE();
                    }
                    break;
                case SaveSystem.Quest.STAGE5:
                    // STAGE5 is the waiting stage: without a blade the quest stays here and
                    // OATHBLADE_WAITING plays again.
                    if (GameMaster.GM.Save.OATHBLADE_COUNT() >= 1)
                    {

                        GameMaster.GM.Save.Data.COLLECTION[26] = SaveSystem.COLLECTABLE.COLLECTED;
                        E_STATE = EVENT_STATUS.EVENTED;
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.QUESTCOMPLETE;
                        OATHBLADE_RETURN();
                    }
                    else
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        OATHBLADE_WAITING();
                    }
                    break;
                default:
                    break;
            }
        }
        // Reset after any outcome, including when nothing matched, so the next Chat can fire
        // another event; within this class E_STATE is EVENTED only during this call.
        E_STATE = EVENT_STATUS.OPEN;
    }

    /// <summary>
    /// Decides whether the own quest may leave STAGE2: slot 17 must be at STAGE2, STAGE3, STAGE4 or
    /// QUESTCOMPLETE, and slots 18 and 19 must both be QUESTCOMPLETE. At STAGE4 it instead requires
    /// at least one oathblade, and any other stage returns false.
    /// </summary>
    bool PREREQ_CHECK()
    {
        var QState = GameMaster.GM.Save.Data.Quests[ID];
        switch (QState)
        {
            case SaveSystem.Quest.STAGE2:
                var APP1 = GameMaster.GM.Save.Data.Quests[17];
                switch (APP1)
                {
                    case SaveSystem.Quest.STAGE2:
                    case SaveSystem.Quest.STAGE3:
                    case SaveSystem.Quest.STAGE4:
                    case SaveSystem.Quest.QUESTCOMPLETE:
                        var APP2 = GameMaster.GM.Save.Data.Quests[18];
                        if (APP2 == SaveSystem.Quest.QUESTCOMPLETE)
                        {
                            var APP3 = GameMaster.GM.Save.Data.Quests[19];
                            if (APP3 == SaveSystem.Quest.QUESTCOMPLETE)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    default:
                        return false;
                }
            case SaveSystem.Quest.STAGE4:
                if (GameMaster.GM.Save.OATHBLADE_COUNT() >= 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            default:
                return false;
        }
    }
    
    /// <summary>
    /// Dialogue for reaching the final approval step while already holding an oathblade. Like
    /// OATHBLADE_RETURN, it grants achievement 24 before queuing lines; FireEvent has already
    /// completed the quest.
    /// </summary>
    void ALREADY_OATHED()
    {
        GameMaster.GM.GrantAchievement(24);
        Chatter.Add(UI.CreateSpeech(1, 4, "I DID IT.*GOT THREE APPROVALS.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I KNEW YOU HAD IT IN YOU.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "SO WHAT NOW?*DO I JUST FILL OUT PAPERWORK?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NOW YOU NEED MY APPROVAL.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 6, "WAIT,*I THOUGHT YOU DID APPROVE!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH IT'S JUST ONE MORE TEST.*I'M SURE IT WILL TAKE YOU*HARDLY ANY TIME AT ALL.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT IS IT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BACK DURING THE WAR OF SCALES*OATHBIND FRAGMENTED HERSELF*INTO INCREDIBLE BLADES.*FIND ONE AND COME BACK TO ME.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 7, "UH,*OK.*I ALREADY FOUND ONE THOUGH.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SERIOUSLY?*NICE WORK.*YOU'LL MAKE A GREAT KNIGHT.*ALRIGHT I WILL HANDLE YOUR*APPLICATION.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 4, "THANK YOU", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        return;
    }
    /// <summary>
    /// Dialogue only; FireEvent advances slot 18 to STAGE2 after this returns.
    /// </summary>
    void TRENTON_ORDER()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HOW'S IT GOING WITH THE*RECOMMENDATIONS?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "TRENTON SAID 'IT'S NOT WITHIN*THE EXPECTATIONS OF HIS RANK*TO SIGN OFF ON APPLICANTS.'", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "EVER THE STICK IN THE MUD.*TELL HIM I ORDER HIM TO GIVE*YOU SOME CHALLENGE TO COMPLETE*THEN.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 4, "THANKS COAL.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        return;
    }
    /// <summary>
    /// Dialogue only; FireEvent advances slot 19 to STAGE2 after this returns.
    /// </summary>
    void LYLE_ORDER()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "LET ME GUESS.*LYLE'S BEING A BRAT.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "SAID EVEN IF YOU ORDER HIM TO*HE'LL NEVER APPROVE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "ASK HIM ABOUT LAST*MOURN'S BANE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 7, "WHAT?*WHY?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "JUST ASK HIM.*I GOT A FEELING HE'LL CHANGE*HIS TUNE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "ALRIGHT.*I'LL TRY IT.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        return;
    }
    /// <summary>
    /// Dialogue only; FireEvent marks DATING_ADVICE[5] before calling this.
    /// </summary>
    void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "NEED SOMETHING BELLE?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "A FRIEND OF MINE ASKED ME TO*GO AROUND ASKING FOR DATING*ADVICE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BARAX HUH?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 8, "NO?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "JUST TELL HIM TO ASK HER OUT.*HE DOESN'T NEED TIPS,*HE JUST NEEDS TO GO FOR IT.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 4, "I'LL TELL HIM.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        return;
    }
    /// <summary>
    /// Dialogue only; FireEvent has already moved slot 22 to STAGE2.
    /// </summary>
    void KNIGHT_REC()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "BELLE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "HEY COAL.*IF I HAVE A FRIEND THAT WANTS*TO BECOME A KNIGHT WHAT SHOULD*SHE DO?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SHE ATTEND A KNIGHT ACADEMY?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "NO.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THEN UNLESS SHE DOES SOMETHING*TO IMPRESS ME, THAT'S*IMPOSSIBLE.*SHE'LL NEED TO ATTEND AN*ACADEMY FIRST.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "OH.*OK.*THANKS COAL.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NOT THE ANSWER YOU WERE LOOKING*FOR BUT IT'S THAT WAY FOR A*REASON.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "OH,*NO,*I UNDERSTAND.*I'LL LET HER KNOW.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I'LL LOOK FORWARD TO HER*APPLICATION IN A FEW YEARS.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        return;
    }
    /// <summary>
    /// Opens the NPC's own quest; FireEvent has already set it to STAGE2, so the next talk goes to
    /// PREREQ_CHECK.
    /// </summary>
    void OPEN_HEART()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT'S UP BELLE?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "NOTHING REALLY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT ARE YOU DOING WITH YOUR*LIFE?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 6, "WHAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU GOT A LOT OF TALENT.*YOU SHOULD USE IT.*WHO KNOWS WHAT YOU COULD*ACHIEVE.*WHY DON'T YOU APPLY TO JOIN*THE KNIGHTS?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 8, "I DUNNO.*I DIDN'T GO TO AN ACADEMY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I DON'T CARE ABOUT THAT.*I'LL HANDLE YOUR APPLICATION.*IF YOU CAN GET APPROVAL FROM*THREE OF MY KNIGHTS I'LL GET*YOU IN.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 6, "ARE YOU SURE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU THINK I'D OFFER IF I*WEREN'T?*GET TO IT GIRL.*LET'S SEE WHAT YOU GOT.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        return;
    }
    /// <summary>
    /// Reached from own quest STAGE1; FireEvent moves the quest to STAGE2 before this runs.
    /// </summary>
    void APPLICATION()
    {
        Chatter.Add(UI.CreateSpeech(1, 0, "THIS EVENT SHOULD NO LONGER OCCUR?", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        return;
    }
    /// <summary>
    /// Changes no save state, so this plays on each talk until PREREQ_CHECK passes.
    /// </summary>
    void APPROVAL_WAITING()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HOW IS IT GOING GETTING THOSE*APPROVALS?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "GOING ALRIGHT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU CAN DO THIS.*YOU'RE CAPABLE OF DOING GREAT*THINGS.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        return;
    }
    /// <summary>
    /// Played as the quest moves to STAGE5; its opening lines match ALREADY_OATHED, but it ends
    /// without a blade.
    /// </summary>
    void WANTS_OATHBLADE()
    {
        Chatter.Add(UI.CreateSpeech(1, 4, "I DID IT.*GOT THREE APPROVALS.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I KNEW YOU HAD IT IN YOU.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "SO WHAT NOW?*DO I JUST FILL OUT PAPERWORK?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NOW YOU NEED MY APPROVAL.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 6, "WAIT,*I THOUGHT YOU DID APPROVE!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH IT'S JUST ONE MORE TEST.*I'M SURE IT WILL TAKE YOU*HARDLY ANY TIME AT ALL.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 6, "WHAT IS IT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BACK DURING THE WAR OF SCALES*OATHBIND FRAGMENTED HERSELF*INTO INCREDIBLE BLADES.*FIND ONE AND COME BACK TO ME.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "UH,*OK.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        return;
    }
    /// <summary>
    /// Changes no save state; repeats at STAGE5 until OATHBLADE_COUNT reaches 1.
    /// </summary>
    void OATHBLADE_WAITING()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "ANY LUCK FINDING ONE?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "NOT YET BUT I'M KEEPING MY*EYES PEELED.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I HEAR MANY OF THEM WERE*HIDDEN BEHIND ILLUSIONS.*KEEP AN EYE OUT FOR THINGS*THAT LOOK OFF.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 4, "THANKS FOR THE HELP.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        return;
    }
    /// <summary>
    /// Closing dialogue of the own quest; FireEvent has already set QUESTCOMPLETE and marked
    /// COLLECTION[26].
    /// </summary>
    void OATHBLADE_RETURN()
    {
        GameMaster.GM.GrantAchievement(24);
        Chatter.Add(UI.CreateSpeech(1, 0, "I FINALLY FOUND ONE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NICE WORK.*YOU'LL MAKE A GREAT KNIGHT.*ALRIGHT,*I WILL HANDLE YOUR*APPLICATION.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 4, "THANK YOU.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        return;
    }
    /// <summary>
    /// Clears the buffer and records the answer in QYes or QNo. The two flags are set
    /// independently, so QuestionReset is what clears an earlier answer.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        if (Yes)
        {
            QYes = true;
            return;
        }
        else
        {
            QNo = true;
            return;
        }
    }
    /// <summary>
    /// Petrification cutscene: turns on cutscene mode and locks the player, plays the DESTONE
    /// animation and a sound, and waits 1.7 seconds. It then runs the dialogue and unlocks only
    /// after the UI typer goes idle.
    /// </summary>
    IEnumerator DESTONE()
    {
        GameMaster.GM.CUTSCENE(true);
        GameMaster.GM.PC.CutsceneLock(true);
        Anim.SetTrigger("DESTONE");
        GameMaster.GM.PC.PlaySFX(13);
        yield return new WaitForSeconds(1.7f);

        // Advancing to STAGE0 before the dialogue means the next talk takes the POST_STONE route
        // instead of replaying this cutscene.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 1, "WHOEVER THEY ARE,*THEY GOT A LOT'A NERVE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 6, "ARE YOU ALRIGHT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "IT'S GONNA TAKE MORE THAN AN*ENCHANTED ARROW TO PUT ME DOWN.*YOU ARE?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "BELLE.*YOU ARE GENERAL COAL, RIGHT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "JUST CALL ME COAL.*THANKS FOR THE ASSIST.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // Polls once per frame until the UI reports IDLE, so the achievements and the unlock wait
        // for the dialogue to finish.
        while (GameMaster.GM.UI.Typer != UI.TyperState.IDLE)
        {
            yield return null;
        }
        // Checks the persistent achievement record so a grant is attempted only when that
        // achievement is not already COMPLETED; achievement 14 also needs RESCUE_CHECK to pass.
        if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[7] != SaveSystem.ACHIEVEMENT.COMPLETED)
        {
            GameMaster.GM.GrantAchievement(7);
        }
        if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[14] != SaveSystem.ACHIEVEMENT.COMPLETED && GameMaster.GM.Save.RESCUE_CHECK() == true)
        {
            GameMaster.GM.GrantAchievement(14);
        }
        // Releases the cutscene mode and player lock taken at the start, in the same order.
        GameMaster.GM.CUTSCENE(false);
        GameMaster.GM.PC.CutsceneLock(false);
        yield break;
    }
    /// <summary>
    /// Appends a single line; Chat cleared the buffer before calling this.
    /// </summary>
    void POST_STONE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 1, "MY BODY'S GONNA NEED A MINUTE*TO RECOVER FROM PETRIFICATION.*COME LOOK ME UP IN GREVENFEL*LATER,*WE'LL TALK THERE.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        return;
    }
    //SPAWN
    public void SpawnCheck()
    {
        // Spawn rules per location: CITY hides the NPC while its quest is LOCKED, LEVEL keeps it
        // only while LOCKED and starts it in the STONE pose, and HEARTHINN keeps it only once slot
        // 17 is QUESTCOMPLETE.
        switch (POS_STATE)
        {
            case STATUS.CITY:
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED)
                {
                    gameObject.SetActive(false);
                }
                break;
            case STATUS.LEVEL:
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED)
                {
                    Anim.SetTrigger("STONE");
                }
                else
                {
                    gameObject.SetActive(false);
                }
                break;
            case STATUS.HEARTHINN:
                // Set before the visibility test; OnEnable sets it again if the object is later
                // re-enabled.
                GetComponent<Animator>().SetTrigger("DATE");
                if (GameMaster.GM.Save.Data.Quests[17] != SaveSystem.Quest.QUESTCOMPLETE)
                {
                    gameObject.SetActive(false);
                }
                break;
            default:
                break;
        }
    }
    //POSITION
    public enum STATUS
    {
        CITY, LEVEL, HEARTHINN
    }
    /// <summary>
    /// Serialized per instance in the scene; it picks both the spawn rule and the Chat route, and
    /// nothing in this class changes it.
    /// </summary>
    public STATUS POS_STATE;
}
