/*
 * Drives one NPC's conversations. Chat is the entry point: it either plays a one-time introduction
 * or one of three location scripts chosen by POS_STATE. The introduction runs when the save's
 * quest entry at index ID is NULL, and MEET advances that entry to STAGE0 so later calls skip it.
 * After that, a DICE value rolled on the first such call picks among three scripts, so the same
 * script comes back until the component is recreated. Every path fills the shared Chatter list and
 * hands it to GameMaster.GM.UI.InitiateChat, and Chat clears the list first so the script methods
 * start from empty.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class FALCON : MonoBehaviour
{
    private Interactable Int;
    private NPC NPCSettings;

    //STATUS
    public enum STATUS { SCHOOL, GREVENFEL, CAMP };
    /// <summary>
    /// Picks the location branch in Chat. No code in this class assigns it, so as a public
    /// MonoBehaviour field it keeps whatever value was serialized for it, for example in the Unity
    /// inspector.
    /// </summary>
    public STATUS POS_STATE;

    //VARIABLES
    private int ID = 54;
    /// <summary>
    /// Passed together with ID on every line this NPC speaks. The other speakers' numbers and names
    /// are written inline in each call instead.
    /// </summary>
    private string NameString = "FALCON";

    //MANAGERS
    private int QID;

    //VARIABLES
    private int DICE;
    /// <summary>
    /// Set on the first Chat that gets past the introduction, so DICE (0 to 99) is rolled only
    /// once. Both fields live only in memory, so a new instance of the component rolls again.
    /// </summary>
    private bool Greeted;

    //NORMAL LOOP
    private bool GenericSaid;

    //EVENTS
    private bool Evented;
    public enum EVENT_STATUS { OPEN, EVENTED };
    public EVENT_STATUS E_STATE;

    //ANIMATION
    private Animator Anim;
    private Animator EmoteAnim;

    //CHAT
    List<UI.Speech> Chatter = new List<UI.Speech>();
    private enum QuestionState { NULL, Marriage, MercantileQuest, RepItem, RepQuestion, Minigame, Special };
    private NPC.QuestionState Question;
    private bool QYes;
    private bool QNo;
    /// <summary>
    /// Caches sibling components once. Chat and ReactEmote call NPCSettings.FacePlayer, so the
    /// GameObject needs an NPC component alongside this one.
    /// </summary>
    void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();        
        NPCSettings = GetComponent<NPC>();
    }
    /// <summary>
    /// Clears Chatter before anything else so each conversation starts empty, then turns the NPC
    /// toward the player before choosing what to say.
    /// </summary>
    public void Chat()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();
        // The three cases share one pattern and differ only in which script method they call. Each
        // case ends in return, so none falls through.
        switch (POS_STATE)
        {
            case STATUS.SCHOOL:
                // A NULL entry means this NPC has not been met in this save. MEET sets it to
                // STAGE0, so this branch runs at most once unless something else resets that
                // entry.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.NULL)
                {
                    MEET();
                    return;
                }
                else
                {
                    if (!Greeted)
                    {
                        // Random.Range with int arguments excludes the upper bound, so DICE is 0
                        // to 99. For example, 70 selects the first script in each *_CHAT method,
                        // 40 the second and 10 the last.
                        DICE = UnityEngine.Random.Range(0, 100);
                        Greeted = true;
                    }
                    SCHOOL_CHAT();
                }
            return;
            case STATUS.CAMP:
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.NULL)
                {
                    MEET();
                    return;
                }
                else
                {
                    if (!Greeted)
                    {
                        DICE = UnityEngine.Random.Range(0, 100);
                        Greeted = true;
                    }
                    CAMP_CHAT();
                }
            return;

            case STATUS.GREVENFEL:
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.NULL)
                {
                    MEET();
                    return;
                }
                else
                {
                    if (!Greeted)
                    {
                        DICE = UnityEngine.Random.Range(0, 100);
                        Greeted = true;
                    }
                    CITY_CHAT();
                }
            return;


        }
    }
    /// <summary>
    /// Writes STAGE0 to the save before queuing the introduction, so the entry changes as soon as
    /// MEET runs, whatever happens to the chat afterwards. The lines alternate between speaker 1
    /// (BELLE) and this NPC.
    /// </summary>
    public void MEET()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(1, 4, "AND WHAT'S YOUR NAME?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "FALCON.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 4, "I'M BELLE, NICE TO MEET*YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*WE DON'T HAVE YOUR KIND *WHERE I'M FROM.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "MY KIND?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "UNGIFTED.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Appends to Chatter without clearing it and relies on Chat having done so. If called on its
    /// own, it would add to whatever the previous conversation left in the list.
    /// </summary>
    public void CITY_CHAT()
    {
        // The branches split DICE into 66–99 (34 values), 33–65 (33) and 0–32 (33), giving nearly
        // equal odds to the three scripts.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 4, "HEY FALCON.*YOU HELPING HAWK AND WILLOW WITH*SOME SHOPPING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HAWK WANTS ME TO GET USED TO*'CIVILIZATION'.*TOO MANY PEOPLE,*TOO MUCH NOISE.*HOW CAN ANYONE LIKE THIS?*NO TREES EITHER.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "IT IS A BIT LOUD.*BUT THAT'S THE PRICE YOU PAY*FOR ALL THE CONVENIENCE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I WASN'T INTERESTED IN ALL*THE CONVENIENCE.*I CAN FEED MYSELF JUST FINE.", NameString, 5));
            // Other characters speak through the same list with their own number and name inline
            // (23 with HAWK here), so renaming a character means editing every such call.
            Chatter.Add(UI.CreateSpeech(23, 0, "FALCON QUIT BEING RUDE.", "HAWK", 3));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I WASN'T BEING RUDE!*I'M JUST SAYING IT LIKE*IT IS.*CAN'T IMAGINE HOW YOU CAN STAND*ALL THIS.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(23, 0, "IF YOU DON'T CUT IT OUT I'LL*ASK WILLOW TO GIVE YOU*ANOTHER HUG.", "HAWK", 3));
            Chatter.Add(UI.CreateSpeech(ID, 1, "EW!*GROSS!", NameString, 5));

            GameMaster.GM.UI.InitiateChat(Chatter);
            return;

        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "WHAT'S THE MATTER FALCON?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SAW ONE OF THE CLASSES THAT*PICKS ON YANA.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "PLEASE DON'T GET INTO FIGHTS IN*THE MIDDLE OF TOWN.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH RIGHT.*LIKE I'M THAT STUPID.*HAWK WOULDN'T LET ME ANYWAYS.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(23, 0, "FALCON,*YOU'VE BEEN GETTING IN MORE*FIGHTS HERE THAN YOU DID BACK*HOME.", "HAWK", 3));
            Chatter.Add(UI.CreateSpeech(ID, 0, "AT LEAST I'M NOT LOSING ANY.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(21, 0, "I'M NOT SURE THAT'S WHAT*MATTERS.", "WILLOW", 7));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OF COURSE IT MATTERS.*IF YOU HAVE IDEALS YOU GOTTA BE*WILLING TO BACK THEM UP NO*MATTER THE COST.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(23, 2, "WHERE DO YOU PICK ALL*THIS UP.", "HAWK", 3));
            Chatter.Add(UI.CreateSpeech(ID, 3, "SCHOOL.", NameString, 5));

            GameMaster.GM.UI.InitiateChat(Chatter);
            return;
        }

        // Only DICE values 0 to 32 get here. This path needs no return because the method ends
        // after it.
        Chatter.Add(UI.CreateSpeech(ID, 0, "HELLO BELLE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "YOU SEEM STRANGELY NORMAL*TODAY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HUH?*NAH.*IT'S NOTHING.*JUST THINKING.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(21, 0, "HE PLAYED SOME CARD FIGHT*AGAINST DANA.*DIDN'T WIN A SINGLE*ROUND.", "WILLOW", 7));
        Chatter.Add(UI.CreateSpeech(ID, 1, "SHUT UP!*IT WAS CLOSE.*I JUST NEED TO WORK ON MY*STRATEGY.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(21, 0, "YOU SHOULD HAVE JUST USED YOUR*GIFT.*IF YOU TRAIN IT WELL ENOUGH*I BET YOU COULD HEAR WHAT*SHE WAS GOING TO PLAY.", "WILLOW", 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THAT'S CHEATING IDIOT.*I'M NOT A CHEATER.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(23, 3, "FALCON!*APOLOGIZE.", "HAWK", 3));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NO!", NameString, 5));
        Chatter.Add(UI.CreateSpeech(23, 1, "WILLOW.*GIVE HIM THE HUG.", "HAWK", 3));
        Chatter.Add(UI.CreateSpeech(ID, 1, "BELLE SAVE ME!", NameString, 5));

        GameMaster.GM.UI.InitiateChat(Chatter);

    }
    /// <summary>
    /// Same three-way DICE split, and the same dependence on a list already cleared by Chat, as
    /// CITY_CHAT, used when POS_STATE is CAMP.
    /// </summary>
    public void CAMP_CHAT()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "CAMPING FOR YOU ALL IS*SO. . .*PLANNED.*WE DON'T BOTHER PACKING*FOOD.*YOU HUNT AND SCAVENGE*WHEREVER YOU GO.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "WELL I'M SURE MAGGIE*JUST DIDN'T WANT TO RISK*STARVING YOU ALL.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "LIKE I'M GOING TO*STARVE FROM MISSING ONE*MEAL.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(53, 1, "I DON'T WANT TO MISS A*MEAL . . .", "KATY", 7));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL THEN I'D HUNT SO*YOU COULD EAT.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(53, 0, "I LIKE YOU FALCON.", "KATY", 7));
            Chatter.Add(UI.CreateSpeech(ID, 1, ". . .*WHATEVER.", NameString, 5));

            GameMaster.GM.UI.InitiateChat(Chatter);
            return;
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "NO YANA.*STOP YOU ARE GOING TO HURT*YOURSELF.*GIVE IT HERE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT YOU ARE TWO*DOING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(25, 0, "FALCON'S HELPING ME MAKE MY*SKEWER.", "YANA", 7));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SHE WAS GOING TO CUT*HERSELF WITH THE KNIFE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "THAT'S VERY SWEET OF YOU*FALCON.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "AM NOT!*I JUST DON'T WANT HER TO GET*HURT AND A BEAR SMELL*HER BLOOD.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(25, 1, "A BEAR!?", "YANA", 7));
            Chatter.Add(UI.CreateSpeech(49, 1, "FALCON!*QUIT SCARING YANA.", "MAGGIE", 5));

            GameMaster.GM.UI.InitiateChat(Chatter);
            return;
        }

        Chatter.Add(UI.CreateSpeech(1, 0, "FALCON, WHAT ARE YOU*DOING?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "VISUALIZING.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "VISUALIZING WHAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "BEING STRONGER.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "AREN'T YOU ALREADY STRONG*ENOUGH?*YOU'RE JUST A KID.*YOU SHOULD BE MORE*WORRIED ABOUT LEARNING AND*HAVING FUN.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "UNTIL PEOPLE ARE TOO SCARED*TO MESS WITH KATY AND*YANA I'M NOT STRONG*ENOUGH.", NameString, 5));

        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Used when POS_STATE is SCHOOL. As in the other location scripts, each branch passes the
    /// filled list to InitiateChat exactly once and then leaves the method.
    /// </summary>
    public void SCHOOL_CHAT()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "ARE YOU OK?*YOU LOOK LIKE YOU GOT INTO*A FIGHT.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEA.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(53, 1, "SOME OF THE KIDS WERE*CASTING SPELLS AT ME.*SO HE BEAT THEM UP. . .", "KATY", 7));
            Chatter.Add(UI.CreateSpeech(1, 6, "FALCON!*YOU CAN'T BE GETTING INTO*FIGHTS.*WHEN YOU ARE OLDER YOU'LL*GET ARRESTED.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "IT DOESN'T MATTER.*I'M GOING BACK TO THE*WILDERNESS ANYWAY.*YOU PEOPLE ARE STUPID.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 7, "THAT'S NOT VERY NICE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHATEVER.", NameString, 5));

            GameMaster.GM.UI.InitiateChat(Chatter);
            return;
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 6, "ARE YOU READING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH.*SO?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT'S IT ABOUT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THE REAPERS.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "IS THAT WHAT YOU WANT TO*DO WHEN YOU GROW UP?", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH.*WHEN WE DIE WE TURN INTO*THOSE HELPLESS BALLS OF*LIGHT.*IF THEY AREN'T GATHERED,*BAD PEOPLE WILL TRY TO USE*THEM.*EVERYONE WANTS TO PROTECT THE*LIVING BUT NO ONE THINKS*ABOUT THE DEAD.", NameString, 5));

            GameMaster.GM.UI.InitiateChat(Chatter);
            return;
        }

        Chatter.Add(UI.CreateSpeech(1, 0, "YOU SEEM ESPECIALY BRIGHT*EYED TODAY.*IS SOMETHING GOING ON?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YEA.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT'S UP?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(25, 1, "THE GRADUATES DUMPED WATER*ON ME.*IT WAS JUST A HARMLESS*PRANK.*FALCON PLEASE.", "YANA", 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "WHY WO-*OH NO.*FALCON YOU CAN'T GET IN*FIGHTS.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, "IT'S NOT GOING TO BE A*FIGHT.*I'M GOING TO JUST PRANK*THEM BACK.*THAT'S ALL.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Only records the answer; nothing in this class reads QYes or QNo, and the cleared Chatter is
    /// rebuilt by the next Chat call.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();

        if (Yes)
            QYes = true;
        else
            QNo = true;
    }
    /// <summary>
    /// Only turns the NPC toward the player; it neither touches Chatter nor starts a chat.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
}
