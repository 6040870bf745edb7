/*
 * Runs one character's dialogue. Chat picks a conversation from POS_STATE, the shared Greeted
 * flag, a DICE roll and quest stages in GameMaster.GM.Save.Data.Quests. It fills the shared
 * Chatter list and hands it to GameMaster.GM.UI.InitiateChat. In the city, quest progress is
 * checked before small talk: EventCheck decides whether a scripted scene is due, and FireEvent
 * plays the first matching scene, usually advancing that quest's stage before building its lines.
 * One scene ends with a yes/no question whose answer arrives in Reply, and Awake caches components
 * before SpawnCheck hides or animates the character.
 */
using System.Collections.Generic;
using UnityEngine;

public class TRENTON : MonoBehaviour
{
    private Interactable Int;
    private NPC NPCSettings;
    private int QID;
    /// <summary>
    /// Roll in 0..99, kept until the object is recreated. Greet, NormalLoop and CAMP_CHAT split it
    /// at 66 and 33, so one roll fixes which variant each of them plays. It is 0 until first
    /// rolled.
    /// </summary>
    private int DICE;
    /// <summary>
    /// Set by the first conversation in any location and never cleared here. In the city it
    /// switches talk from Greet to NormalLoop, and in LEVEL1 it switches to the repeat line.
    /// </summary>
    private bool Greeted;
    private bool GenericSaid;
    private  Animator Anim;
    private  Animator EmoteAnim;
    /// <summary>
    /// Typed as NPC.QuestionState, not the nested QuestionState enum below. ORE_QUEST sets it to
    /// LEVEL so that Reply knows which question is being answered. Reply does not clear it.
    /// </summary>
    private NPC.QuestionState Question;

    /// <summary>
    /// Answers Reply records for any question other than LEVEL; QuestionReset sets both back to
    /// false.
    /// </summary>
    private bool QYes;
    private bool QNo;

    /// <summary>
    /// Serves both as this character's index into Save.Data.Quests and as the speaker id passed to
    /// UI.CreateSpeech for its lines.
    /// </summary>
    private int ID = 18;
    private string NameString = "TRENTON";

    /// <summary>
    /// Shared buffer that every dialogue method appends to before calling InitiateChat. Chat and
    /// Reply clear it first, so calling a dialogue method outside them adds to any lines already in
    /// the list.
    /// </summary>
    private  List<UI.Speech> Chatter = new List<UI.Speech>();

    /// <summary>
    /// Set per instance; selects the branch in Chat and whether SpawnCheck does anything.
    /// </summary>
    public STATUS POS_STATE;

    /// <summary>
    /// Guard used inside FireEvent. The first scene that runs sets EVENTED, so later blocks in the
    /// same call are skipped, and FireEvent resets it to OPEN on exit. If it is EVENTED when Chat
    /// runs, EventCheck returns false and no scene plays.
    /// </summary>
    public  EVENT_STATUS E_STATE;
    public enum EVENT_STATUS
    {
        OPEN, EVENTED
    }

    public enum STATUS
    {
        CITY, LEVEL1, CAMP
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


    /// <summary>
    /// SpawnCheck comes last because it may call Anim.SetTrigger, which needs Anim to be assigned.
    /// It also reads GameMaster.GM.Save, so the game master must already exist when this object
    /// wakes.
    /// </summary>
    void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        SpawnCheck();
    }

    /// <summary>
    /// Clears the answers Reply recorded so that a new question starts with neither flag set.
    /// </summary>
    void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }


    public void Chat()
    {
        // Each conversation starts from an empty buffer, so lines from the previous one are not
        // replayed.
        Chatter.Clear();
        NPCSettings.FacePlayer();

        switch (POS_STATE)
        {
           case STATUS.LEVEL1:
                LEVEL_1();
                break;
            case STATUS.CAMP:
                // The roll happens only on the first camp talk. Later camp talks reuse the same
                // DICE and therefore repeat the same variant.
                if (!Greeted)
                {
                    DICE = Random.Range(0, 100);
                    Greeted = true;
                }
                CAMP_CHAT();
                break;
            default:
                // While this character's quest is LOCKED, city talk always plays Meet, which moves
                // the quest to STAGE0. Greeted is not set, so the next talk without an event due
                // still greets.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED)
                {
                    Meet();
                }
                else if (EventCheck())
                { 
                    Greeted = true;
                    FireEvent();
                }
                else if (!Greeted)
                {
                    // Integer Random.Range excludes the upper bound, so the roll is 0..99. Values
                    // 66..99 (34 of them) give the first variant, and 33..65 and 0..32 (33 each)
                    // give the others.
                    DICE = Random.Range(0,100);
                    Greeted = true;
                    Greet();
                }
                else
                {
                    NormalLoop();
                }
                break;
        }
    

    }

    /// <summary>
    /// DICE is rolled once, on the first talk at camp, as in the CITY path of Chat, and picks
    /// one of the three variants.
    /// </summary>
    void CAMP_CHAT()
    {
        // For example, DICE 70 plays the campground lines, 40 the cooking jokes and 10 the
        // night-off lines.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 2, "HEY!*BELLE!*NICE TO SEE YOU.*QUITE THE CAMPGROUND*HUH?", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 6, "I HARDLY RECOGNIZE YOU.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "MAGGIES TAKING CARE OF*THE KIDS AND WE ARE*HAVING A NIGHT UNDER*THE STARS.*RIGHT DEAR?", NameString, 3));
            Chatter.Add(UI.CreateSpeech(59, 0, "MHM.", "GWENVERE", 5));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 2, "I'M STUFFED*GWENVERE IS THE BEST*COOK.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(59, 0, "GLAD YOU ENJOYED IT.", "GWENVERE", 5));
            Chatter.Add(UI.CreateSpeech(ID, 2, "I'M GOING TO SLEEP LIKE*A LOG.*PROBABLY ON THIS LOG.*PERHAPS I SHOULD*INCLUDE IT IN MY*OBSERVATION LOG.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(59, 0, "DEAR STOP IT.", "GWENVERE", 5));
            Chatter.Add(UI.CreateSpeech(ID, 2, "WOOD YOU LIKE ME TO*STOP THE JOKES.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 4, "THESE ARE AS BAD AS*BARAX'S JOKES.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL YEAH WHY DO YOU*THINK WE ARE BEST*FR. . .", NameString, 3));
            Chatter.Add(UI.CreateSpeech(59, 0, "IT'S OK DEAR DON'T WORRY*ABOUT THAT RIGHT NOW.*LET'S ENJOY OUR EVENING.*EXCUSE US BELLE.", "GWENVERE", 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 2, "YOU OUT FOR SOME CAMPING*TOO BELLE?", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 0, "JUST PASSING THROUGH.*NICE TO SEE YOU GETTING*A NIGHT OFF.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(59, 0, "TRULY A GIFT.", "GWENVERE", 5));
            Chatter.Add(UI.CreateSpeech(ID, 2, "LOOK I TAKE MY JOB*SERIOUSLY.*OK?*SHOULDN'T WE ALL?", NameString, 3));
        }

        // No question is attached, so Reply is not involved after this conversation.
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);

    }

    /// <summary>
    /// City talk after the first greeting. Because DICE was rolled at greeting time and is not
    /// rolled again, each visit repeats the same variant.
    /// </summary>
    public void NormalLoop()
    {
        if(DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 7, "DO WE REALLY HAVE THAT MUCH*OF A PROBLEM WITH CRIME?", "BELLE",8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NO,*ONLY THANKS TO OUR VIGILANCE*AND HARD WORK.", NameString, 3));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "ARE YOU WORRIED SOMETHING WILL*HAPPEN?*WHY ARE YOU ALWAYS SO*SERIOUS?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "TRADGEDY ONLY REQUIRES THE*ILL DEEDS OF ONE.*ANY MOMENT LIFE'S JOYS CAN*SOUR AND ROT AWAY BEFORE*YOUR EYES.*WE MUST REMAIN WATCHFUL TO*PROTECT OTHERS FROM SUCH*HORRORS.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 0, "YOU CAME FROM THE MAINLAND*RIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YES.*THINGS MAY BE FAR MORE*PEACEFUL HERE BUT THAT JUST*AFFORDS MORE OPPORTUNITY FOR*THOSE OF ILL INTENT.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 4, "WELL THANKS FOR WATCHING OUT*FOR US.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WITH PLEASURE.", NameString, 3));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "YOU LOOK KINDA TIRED.*MAYBE YOU SHOULD TAKE A*BREAK.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WERE I TO TAKE A BREAK I'D*BE GIVING AN OPEN INVITATION*FOR EVIL TO BRING HARM TO*THE PEOPLE HERE.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 5, "WILL YOU BE ANY GOOD TO*ANYONE IF YOU PASS OUT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I WILL TAKE A BREAK WHEN*IT IS BARAX'S TURN TO*WATCH.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 4, "ALRIGHT,*TAKE CARE OF YOURSELF.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THANK YOU BELLE.", NameString, 3));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }


    /// <summary>
    /// Plays the first time city talk finds Greeted false with no scene due. The DICE just rolled
    /// in Chat picks the variant, and NormalLoop keeps using that value.
    /// </summary>
    void Greet()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT ARE YOU WATCHING*FOR?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "POTENTIAL CRIMINAL ACTIVITY.*IT IS OUR NOBLE DUTY TO*KEEP THE PEACE.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 0, "RIGHT.", "BELLE", 8));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "LOOKING TO REPORT A CRIME*CITIZEN?", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 4, "NO JUST STOPPING BY TO*SAY HELLO.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HELLO.", NameString, 3));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHY DIDN'T YOU BECOME A*KNIGHT BELLE?*I HEAR YOU ARE CAPABLE AND*LACKING IN FEAR.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 0, "JUST WASN'T SOMETHING I'VE*THOUGHT ABOUT BEFORE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "PERHAPS YOU SHOULD*CONSIDER IT.*THE KNIGHTS ARE ALWAYS IN*NEED OF MORE RECRUITS.*PARTICULARLY THOSE WITH A*BRIGHTER DISPOSITION.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 4, "OH YEAH?*SO EVEN YOU SEE VALUE IN*PEOPLE NOT BEING STICKS IN*THE MUD HUH?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I AM HOW I AM.*I WILL LET OTHERS TEND TO*THE EMOTIONAL NEEDS OF THE*PEOPLE.*I WILL PROTECT THEM ALL.", NameString, 3));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Advances this character's quest from LOCKED to STAGE0 before queuing the lines. The next
    /// Chat therefore skips this branch, and EventCheck can treat STAGE0 as a due scene once quest
    /// 8 allows it.
    /// </summary>
    public void Meet()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "ANYTHING TO REPORT CITIZEN?", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 0, "IT'S ME TRENTON.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YES,*I RECOGNIZE YOU BELLE.*I'M ON DUTY, NO TIME FOR*PLEASANTRIES.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 0, "YOU WERE JUST STANDING UP*HERE ALONE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "PLEASE REFRAIN FROM*DISTRACTING ME WHILE I'M ON*WATCH CITIZEN.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 4, "WILL DO.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }


    /// <summary>
    /// Only turns the character toward the player; no animation or line is played.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();

    }

    /// <summary>
    /// The first talk in the level plays the two-line scene and then sets Greeted. Every later talk
    /// plays the single repeat line.
    /// </summary>
    public void LEVEL_1()
    {
        if(Greeted == false)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "TRENTON!?*ARE YOU OK?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH.*I'M ALRIGHT.*I TRIED TO STOP HER. . .*CATCH HER IF YOU CAN BELLE.*BE CAREFUL.", NameString, 3));
            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            Greeted = true;
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "THE WHOLE AREA'S CRAWLING WITH*SKELETONS.", NameString, 3));
            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        }
    }

    /// <summary>
    /// Decides before any save data changes whether FireEvent would play something. The checks run
    /// in the same priority order that FireEvent uses: quest 21, quest 34, quest 5, then this
    /// character's own quest.
    /// </summary>
    bool EventCheck()
    {
        if(E_STATE == EVENT_STATUS.EVENTED)
        {
            return false;
        }

        // Quest 21 at STAGE4 and quest 34 at STAGE6 are due regardless of the quest 8 gate below.
        if (GameMaster.GM.Save.Data.Quests[21] == SaveSystem.Quest.STAGE4)
        {
            return true;
        }
        if (GameMaster.GM.Save.Data.Quests[34] == SaveSystem.Quest.STAGE6)
        {
            return true;
        }

        // Quest 5 at STAGE1, STAGE3 or STAGE4 is due. Any other stage of quest 5 falls through to
        // the next check.
        switch (GameMaster.GM.Save.Data.Quests[5])
        {
            case SaveSystem.Quest.STAGE1:
                return true;
            case SaveSystem.Quest.STAGE3:
                return true;
            case SaveSystem.Quest.STAGE4:
                return true;
        }

        // This gate blocks only the checks on this character's own quest. If quest 8 is LOCKED,
        // INACTIVE, STAGE0 or STAGE1, the result is false. Any other quest 8 stage falls through,
        // for example STAGE2.
        switch (GameMaster.GM.Save.Data.Quests[8])
        {
            case SaveSystem.Quest.LOCKED:
                return false;
            case SaveSystem.Quest.INACTIVE:
                return false;
            case SaveSystem.Quest.STAGE1:
                return false;
            case SaveSystem.Quest.STAGE0:
                return false;
        }

        // STAGE1 is not listed, so after NO_JOB the character goes back to ordinary talk until the
        // quest reaches STAGE2.
        switch (GameMaster.GM.Save.Data.Quests[ID])
        {
            case SaveSystem.Quest.STAGE0:
                return true;
            case SaveSystem.Quest.STAGE2:
                return true;
            case SaveSystem.Quest.STAGE3:
                return true;
        }

        return false;
    }

    /// <summary>
    /// Plays at most one scene per call, because each block requires E_STATE to be OPEN and the
    /// first match sets EVENTED. Example: with quest 21 at STAGE4 and quest 5 at STAGE1, only
    /// SHIFT_COVERAGE plays and quest 21 moves to STAGE5. ORE_QUEST then becomes due on the next
    /// talk.
    /// </summary>
    void FireEvent()
    {
        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[21] == SaveSystem.Quest.STAGE4)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            // The stage is advanced before the scene is built, so EventCheck will not find this
            // scene due again.
            GameMaster.GM.Save.Data.Quests[21] = SaveSystem.Quest.STAGE5;
            SHIFT_COVERAGE();
        }

        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[34] == SaveSystem.Quest.STAGE6)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            GameMaster.GM.Save.Data.Quests[34] = SaveSystem.Quest.STAGE7;
            NELSON_ARREST();
        }

        if (E_STATE == EVENT_STATUS.OPEN)
        {
            switch (GameMaster.GM.Save.Data.Quests[5])
            {
                case SaveSystem.Quest.STAGE1:
                    E_STATE = EVENT_STATUS.EVENTED;
                    // Quest 5 is not advanced here, so ORE_QUEST is offered on every talk while
                    // quest 5 stays at STAGE1.
                    ORE_QUEST();
                    break;
                case SaveSystem.Quest.STAGE3:
                    E_STATE = EVENT_STATUS.EVENTED;
                    // Moving quest 5 to STAGE4 makes the next talk reach SWORD_REMIND instead of
                    // handing the blade over again.
                    GameMaster.GM.Save.Data.Quests[5] = SaveSystem.Quest.STAGE4;
                    SWORD_COLLECT();
                    break;
                case SaveSystem.Quest.STAGE4:
                    E_STATE = EVENT_STATUS.EVENTED;
                    // No stage changes here, so the reminder repeats on each talk while quest 5
                    // stays at STAGE4.
                    SWORD_REMIND();
                    break;
            }
        }


        if (E_STATE == EVENT_STATUS.OPEN)
        {
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                case SaveSystem.Quest.STAGE0:
                    E_STATE = EVENT_STATUS.EVENTED;
                    // STAGE1 is not a due stage in EventCheck, so NO_JOB plays only once.
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
                    NO_JOB();
                    break;
                case SaveSystem.Quest.STAGE2:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE3;
                    // STAGE3 is written before CHALLENGE runs, and CHALLENGE may overwrite it with
                    // QUESTCOMPLETE if enough medals are already held.
                    CHALLENGE();
                    break;
                case SaveSystem.Quest.STAGE3:
                    // With 10 or more from TARGET_COUNT the quest completes. With fewer, for
                    // example 7, WAITING plays and the quest stays at STAGE3, so the count is
                    // checked again on the next talk.
                    if (GameMaster.GM.Save.TARGET_COUNT() >= 10)
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.QUESTCOMPLETE;
                        COMPLETE();
                    }
                    else
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        WAITING();
                    }
                    break;
            }
        }
        // Reset unconditionally so that the next Chat can evaluate scenes again; EVENTED never
        // outlasts a FireEvent call.
        E_STATE = EVENT_STATUS.OPEN;
    }

    /// <summary>
    /// Scene for quest 21. FireEvent has already moved that quest to STAGE5 before this runs.
    /// </summary>
    void SHIFT_COVERAGE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "NEED SOMETHING CITIZEN?", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 0, "WOULD YOU HAPPEN TO HAVE A*DAY OFF TO COVER A SHIFT AT*THE HEARTHINN?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HAS HAWK FALLEN ILL?", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 4, "HE HAS A DATE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*ROMANCE.*AN ESSENTIAL PART OF SOCIETY AND*IT'S JOYS.*I WILL SACRIFICE MY DAY OFF*FOR THIS.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 4, "THANKS TRENTON.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MY PLEASURE.", NameString, 3));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    void ORE_QUEST()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HERE ABOUT THE SWORD?*I TOLD ELINORE I COULDN'T MAKE*SUCH A BLADE WORTHY OF SUCH*A LADY WITHOUT THAT SPECIAL*ORE.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 7, "AH,*NOW I SEE WHY ELINORE*INVOLVED ME.*WHERE'S THE ORE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THERE'S A MINE NORTHWEST OF*HERE.*I DON'T HAVE TIME WITH MY*JOB.*IF YOU COLLECT IT I WILL*MAKE THE SWORD IN THE*EVENING.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 4, "SOUNDS GOOD.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "READY TO GO?*I'LL SEND YOU ON YOUR WAY.", NameString, 3));

        // The question text is held and Question is set before InitiateChat is called with
        // QuestionType.INTERACT. The player's answer then comes back through Reply's LEVEL case.
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "GO TO GET THE ORE?";
        Question = NPC.QuestionState.LEVEL;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);

    }

    /// <summary>
    /// FireEvent has already set quest 5 to STAGE4, so this handover plays once.
    /// </summary>
    void SWORD_COLLECT()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "AH,*BELLE, PERFECT TIMING.*HERE IS THE BLADE.*JUST PASS IT OFF TO ELINORE*AND I'M SURE SHE'LL SEE IT*DELIVERED TO THE CLIENT.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 4, "WILL DO.*THANKS TRENTON.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MY PLEASURE.", NameString, 3));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    void SWORD_REMIND()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU DELIVERED THE SWORD*TO ELINORE YET?", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 0, "NO NOT YET.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "TRYING TO TORMENT HER A*BIT?", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 4, "MAYBE A LITTLE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL DONE.", NameString, 3));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Scene for quest 34. FireEvent has already moved that quest to STAGE7, so the scene does not
    /// repeat.
    /// </summary>
    void NELSON_ARREST()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "BELLE,*THANK YOU FOR COMING.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(34, 0, "IT'S YOU!*THE KNIGHTS DON'T BELIEVE ME!  THEY ARE TRYING TO FRAME ME TO STOP THE REPAI-", "NELSON", 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU WASTED ALL THE MONEY ON DRINK AND HOSPITALITY.  YOU ARE GOING TO HYRAIN.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(34, 0, "WAIT.  HYRAIN!? NO PLEASE! I JUST DIDN'T KNOW ANY OTHER WAY TO MAKE MONEY.  I'VE BEEN SO HUNGRY SINCE I LOST MY JOB.I WORKED IN THE DOCKS YOU KNOW AND WITH ALL THOSE STORMS THEY'VE BEEN SHUT DOWN.  ONE BY ONE WE'VE BEEN LET GO.", "NELSON", 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "GIVE IT A REST.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 0, "IS THAT TRUE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(34, 0, "WHY WOU-", "NELSON", 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HE'S LYING ABOUT BEING A DOCKWORKER.  THAT IS HAPPENING TO FOLKS THAT NEED THE SEA FOR THEIR WORK. TRADERS, FISHERS, TRASPORTERS AND THE LIKE.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 0, "DID HE HURT ANYONE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "JUST TRICKED FOLK INTO GIVING HIM MONEY.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 0, "DOES HE REALLY NEED TO GO TO HYRAIN FOR THAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "LAWS ARE LAWS.  YOU BREAK THEM YOU GO TO HYRAIN.  IT'S NOT COMPLICATED.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(34, 0, "I MAY HAVE SPENT SOME ONE MYSELF BUT THE REST HELPED THOSE FISHERMAN. I'VE DONE NOTHING WRONG.", "NELSON", 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THANK YOU FOR DROPPING BY AND CONFIRMING HIS IDENTITY BELLE.  HE'LL BE TRANSFERRED AS SOON AS WE GET A COURIER.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(34, 0, "HOLD ON THERE KNIGHTLINESS SHE HASN'T CONFIRMED A THING.", "NELSON", 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . . I FEEL COMFORTABLE WITH MY ASSUMPTIONS THEN.", NameString, 3));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    void NO_JOB()
    {
        Chatter.Add(UI.CreateSpeech(1, 4, "HEY TRENTON!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "GOOD DAY.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 0, "COAL ASKED ME TO COME GET*YOUR APPROVAL FOR MY*ACCEPTANCE INTO THE*KNIGHTS.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THAT'S NOT APPROPRIATE.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I KNOW YOU PERSONALLY,*I AM NOT TRAINED IN VETTING*APPLICANTS AND IT IS NOT*PART OF MY RANK'S LIST OF*DUTIES.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 7, ". . .*OK BUT SHE SAID I NEED TO*GET IT FROM YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I REFUSE.*NOT ON ACCOUNT OF YOU, BUT*IT BEING INNAPROPRIATE FOR ME*TO DO.*JUST LET HER KNOW THAT AND*SHE'LL SELECT SOMEONE BETTER*SUITED TO TEST YOU.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 5, "OK,*IF YOU ARE SURE.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Both outcomes share the opening lines. With 10 or more medals it grants achievement 32 and
    /// completes the quest in the same conversation, which matches what COMPLETE does from STAGE3.
    /// </summary>
    void CHALLENGE()
    {
        Chatter.Add(UI.CreateSpeech(1, 0, "SO I TALKED TO COAL AND SHE*SAID TO SAY SHE ORDERS YOU TO*GIVE ME A CHALLENGE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HONESTLY.*SHE HAS NO NOTION OF PROPRIETY.*FINE.*OUT IN THE WORLD THERE ARE A*NUMBER OF TARGET CHALLENGES WE*KNIGHTS SET UP FOR TRAINING AND*PRACTICE.*COMPLETE ENOUGH OF THEM TO*RECIEVE 10 MEDALS AND I WILL*APPROVE YOUR APPLICATION.", NameString, 3));
        if(GameMaster.GM.Save.TARGET_COUNT() >= 10)
        {
            GameMaster.GM.GrantAchievement(32);
            Chatter.Add(UI.CreateSpeech(1, 4, "OH!*THOSE?*CHECK OUT ALL THESE MEDALS!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 3, "SERIOUSLY?*. . .*BELLE ARE YOU SURE YOU'RE*UNGIFTED?*SORRY!*NEVERMIND.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL DONE TRAINEE.*I WILL SIGN OFF ON YOUR*APPLICATION.*GOOD LUCK WITH THE OTHERS.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 4, "YOU'RE THE BEST TRENTON!*SEE YA LATER.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "LOOKING FORWARD TO IT.", NameString, 3));
            // Overwrites the STAGE3 that FireEvent just wrote, so neither WAITING nor COMPLETE
            // follows later.
            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.QUESTCOMPLETE;
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 4, "ALRIGHT!*THANKS TRENTON.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "MY PLEASURE TRAINEE.", NameString, 3));
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Changes no save data; the quest stays at STAGE3 until TARGET_COUNT reaches 10.
    /// </summary>
    void WAITING()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "ANY LUCK WITH THOSE TARGET*MEDALS?", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 5, "HOW MANY DID I NEED AGAIN?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "TEN.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 4, "ALIGHT THANKS TRENTON.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MY PLEASURE TRAINEE.", NameString, 3));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Reached from STAGE3 once TARGET_COUNT is 10 or more. The quest is already QUESTCOMPLETE,
    /// which EventCheck does not treat as due, so this plays once.
    /// </summary>
    void COMPLETE()
    {
        GameMaster.GM.GrantAchievement(32);
        Chatter.Add(UI.CreateSpeech(1, 4, "CHECK OUT ALL THESE MEDALS!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL DONE TRAINEE.*QUICKER THAN I EXPECTED TOO.*I WILL SIGN OFF ON YOUR*APPLICATION.*GOOD LUCK WITH THE OTHERS.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 4, "YOU'RE THE BEST TRENTON!*SEE YA LATER.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "LOOKING FORWARD TO IT.", NameString, 3));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void Reply(bool Yes)
    {
        // Cleared first because the "no" branch builds a fresh conversation.
        Chatter.Clear();
        switch (Question)
        {
            // Yes ends the chat, closes the held question and loads zone 78 at Vector2.zero in the
            // INGAME state. No replays a prompt. In both cases the return skips QYes and QNo for
            // this question.
            case NPC.QuestionState.LEVEL:
                if (Yes)
                {
                    GameMaster.GM.UI.ChatOver();
                    GameMaster.GM.UI.FORCE_CLOSE_QUESTION();
                    GameMaster.GM.ZoneLoad(78, Vector2.zero, GameMaster.STATE.INGAME);
                }
                else
                {
                    Chatter.Add(UI.CreateSpeech(ID, 0, "LET ME KNOW WHEN YOU ARE*READY TO GO.*I WON'T BE ABLE TO MAKE THE*SWORD WITHOUT IT.", NameString, 3));
                    Chatter.Add(UI.CreateSpeech(1, 0, "WILL DO.", "BELLE", 8));
                    GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                }
                return;
        }
        // Any other Question value only records the answer, to be read later through QYes or QNo.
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
    /// Affects only LEVEL1 instances. Once level 0 reports COMPLETE, the object is deactivated.
    /// Otherwise the TIRED trigger is set. Instances in other locations spawn unchanged.
    /// </summary>
    public void SpawnCheck()
    {
        if (POS_STATE == STATUS.LEVEL1)
        {
            if(GameMaster.GM.Save.Data.LEVELS[0].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE)
            {
                gameObject.SetActive(false);
            }
            else
            {
                Anim.SetTrigger("TIRED");
            }
        }
    }






}
