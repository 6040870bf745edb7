/*
 * Runs one non-player character's conversations, picking a scripted exchange from where the
 * character is posted (POS_STATE) and from quest and collectable flags in the shared GameMaster
 * save data. Chat is the entry point: it clears the shared Chatter list and picks a branch, and
 * each branch appends speeches and passes the list to GameMaster.GM.UI.InitiateChat. A DICE roll
 * made once per component decides which of three small-talk variants plays. A one-off
 * dating-advice exchange takes priority while quest 17 is at STAGE1 and collectable 21 is still
 * uncollected.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GWENVERE : MonoBehaviour
{
    Interactable Int;
    NPC NPCSettings;
    /// <summary>
    /// Serves both as this character's index into the save's Quests array and as the speaker id on
    /// her own lines.
    /// </summary>
    int ID = 59;
    string NameString = "GWENVERE";
    int QID;
    /// <summary>
    /// Holds a value from 0 to 99 that picks the small-talk variant; it is rolled only once,
    /// guarded by Greeted.
    /// </summary>
    int DICE;
    /// <summary>
    /// Set on the first roll and never cleared in this class, so the same small-talk variant
    /// repeats on every later chat with this instance.
    /// </summary>
    bool Greeted;

    /// <summary>
    /// Shared buffer for the lines of one conversation; Chat and Reply clear it first so earlier
    /// lines are not replayed.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();

    bool GenericSaid;

    bool Evented;

    Animator Anim, EmoteAnim;

    public enum STATUS
    {
        CAMP,
        GREVENFEL
    }

    /// <summary>
    /// Public, so it is set from outside; OnEnable and Chat both branch on it.
    /// </summary>
    public STATUS POS_STATE;

    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED
    }

    /// <summary>
    /// Starts at OPEN; FireEvent moves it to EVENTED, and after that FireEvent does nothing.
    /// </summary>
    public EVENT_STATUS E_STATE;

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

    NPC.QuestionState Question;
    bool QYes, QNo;
    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
    }

    private void OnEnable()
    {
        Anim = GetComponent<Animator>();
        // Each time the object is enabled at CAMP the DATE trigger is set again; at GREVENFEL the
        // animator is left as it is.
        switch (POS_STATE)
        {
            case STATUS.CAMP:
                Anim.SetTrigger("DATE");
                break;

            case STATUS.GREVENFEL:
                break;
        }
    }

    //CHAT
    public void Chat()
    {
        Chatter.Clear();
        switch (POS_STATE)
        {
            case STATUS.CAMP:
                // At camp the event is checked before any roll, so the event can play without DICE
                // being set, and the character is not turned to face the player.
                if (EventCheck())
                {
                    FireEvent();
                    return;
                }
                if (!Greeted)
                {
                    DICE = UnityEngine.Random.Range(0, 100);
                    Greeted = true;
                }
                CAMP_CHAT();
                break;



            case STATUS.GREVENFEL:
                NPCSettings.FacePlayer();
                // In the city the first meeting comes before everything else, so the event cannot
                // fire until MEET has set this quest to STAGE0.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.NULL)
                {
                    MEET();
                    return;
                }
                if (!Greeted)
                {
                    DICE = UnityEngine.Random.Range(0, 100);
                    Greeted = true;
                }
                if (EventCheck())
                {
                    FireEvent();
                    return;
                }
                CITY_CHAT();
                break;
        }

    }

    public void MEET()
    {
        // The quest is advanced before the lines are queued, so every later Chat skips MEET and
        // goes on to the roll and the small talk.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(1, UI.E_EMOTE.B_CONF, "HEY GWENVERE.*HOW ARE YOU?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_NEU, "I'D BE BETTER IF MY ROCK*HEADED HUSBAND WOULD JUST TAKE*HIS LUNCH THAT HE FORGOT.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(18, UI.E_EMOTE.T_TALK, "I'M SORRY CITIZEN,*BUT I CANNOT ACCEPT BRIBES*FROM THE PUBLIC.", "TRENTON", 3));
        Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_MAD, "I'M YOUR WIFE AND IT'S NOT A*BRIBE, I DON'T WANT*ANYTHING!", NameString, 5));
        Chatter.Add(UI.CreateSpeech(18, UI.E_EMOTE.T_TALK, "ACCEPTING HOME MADE*DELICIOUS AND NUTRITIOUS*FOOD WOULD CAUSE ME TO GIVE*YOU PREFERENTIAL TREATMENT IN*A CRISIS.*SO IT CAN STILL BE CONSIDERED*A BRIBE.", "TRENTON", 3));
        Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_MAD, "PREFERENTIAL TREATMENT?*I'M YOUR WIFE YOU ROCK HEAD!*OF COURSE I GET SPECIAL*TREATMENT.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(18, UI.E_EMOTE.T_TALK, "MA'AM I NEED TO ASK YOU TO CALM*DOWN YOU ARE DISTURBING THE*PEACE.", "TRENTON", 3));
        Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_MAD, "SEE?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, UI.E_EMOTE.B_TALK, "JUST LEAVE IT UP HERE AND I'M*SURE HE'LL EAT IT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(18, UI.E_EMOTE.T_TALK, "NO I WON'T.", "TRENTON", 3));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    void CAMP_CHAT()
    {
        // Splits the 0 to 99 roll into three bands: 66 to 99 (34 values), 33 to 65 and 0 to 32 (33
        // values each); for example, DICE 70 plays the first exchange.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_NEU, "FINALLY.*HAVE HIM ALL TO MYSELF.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, UI.E_EMOTE.B_CONF, "YOU TWO HAVE FUN.", "BELLE", 8));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_NEU, "NOTHING QUITE BEATS THE*OPEN SKY.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(18, UI.E_EMOTE.T_CONF, "WE SHOULD DO THIS MORE*OFTEN.", "TRENTON", 3));
            Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_MAD, "TAKE MORE TIME OFF THEN*YOU ROCK HEAD.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(18, UI.E_EMOTE.T_TALK, "FAIR.", "TRENTON", 3));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, UI.E_EMOTE.B_CONF, "HEY YOU TWO.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_NEU, "I'D OFFER YOU SOME FOOD*BUT I THINK TRENTON*INHALED IT ALL.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(18, UI.E_EMOTE.T_CONF, "SO. . .*GOOD. . .*WORTH IT.", "TRENTON", 3));
            Chatter.Add(UI.CreateSpeech(1, UI.E_EMOTE.B_TALK, "IT'S NICE TO SEE HIM*RELAXED EVERY ONCE IN A*WHILE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_MAD, "YOU'RE TELLING ME.", NameString, 5));
        }
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Uses the same three bands as CAMP_CHAT but with city lines; for example, DICE 40 fails the
    /// first test and plays the second exchange.
    /// </summary>
    void CITY_CHAT()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_NEU, "OFFICER.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(18, UI.E_EMOTE.T_TALK, "MA'AM.*DO YOU HAVE SOMETHING TO*REPORT?", "TRENTON", 3));
            Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_NEU, "NO OFFICER.*I JUST WANTED TO COME GREET*YOU SINCE IT LOOKED SO*LONELY UP HERE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(18, UI.E_EMOTE.T_TALK, "THAT'S KIND OF YOU MA'AM.*I APPRECIATE IT.", "TRENTON", 3));
            Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_NEU, "SO WHAT TIME ARE YOU OFF*HANDSOME?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(18, UI.E_EMOTE.T_ANNO, "CITIZEN!*THAT IS NOT APPROPRIATE!", "TRENTON", 3));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, UI.E_EMOTE.B_TALK, "IS SIR TRENTON BEHAVING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_MAD, "HE THUS FAR TODAY HASN'T*GIVEN INTO MY FLIRTATIONS.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, UI.E_EMOTE.B_ANNO, "I FEEL LIKE I MISSED SOMETHING.*HE WASN'T ALWAYS THIS. . .*EXTREME.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_FRUST, "DID YOU NOT HEAR?*HE WAS DEPLOYED WITH SANZA*WHEN SHE. . .*PASSED.*HE THINKS IT'S HIS FAULT.*CAN'T EVEN LOOK AT BARAX*ANYMORE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, UI.E_EMOTE.B_MAD, "THAT WAS YEARS AGO!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_NEU, "HE JUST NEEDS TO FORGIVE*HIMSELF.*AND UNTIL THEN I'LL CHECK*IN ON HIM EVERY DAY TO MAKE SURE*HE'S NOT BEATING HIMSELF UP*ALL ALONE UP HERE.", NameString, 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_MAD, "DEAR,*I NEED YOU TO PICK UP OUR*CHILDREN FROM SCHOOL AFTER*YOUR SHIFT.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(18, UI.E_EMOTE.T_TALK, "MA'AM PLEASE DO NOT*DISTRACT ME WHILE ON DUTY.", "TRENTON", 3));
            Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_MAD, ". . .*JUST NOD IF YOU HEARD ME.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(18, UI.E_EMOTE.T_TALK, ". . .", "TRENTON", 3));
            Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_NEU, "GREAT.*THANK YOU.", NameString, 5));
        }
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    void FireEvent()
    {
        switch (E_STATE)
        {
            case EVENT_STATUS.OPEN:
                // Repeats the EventCheck test because this method also acts only while E_STATE is
                // OPEN; when E_STATE is already EVENTED, nothing is queued or started.
                if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 &&
                    GameMaster.GM.Save.Data.DATING_ADVICE[21] == SaveSystem.COLLECTABLE.NOT_COLLECTED)
                {
                    // Marking collectable 21 as collected makes EventCheck false on later chats,
                    // so the exchange plays once per save even after E_STATE is reset by a reload.
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.DATING_ADVICE[21] = SaveSystem.COLLECTABLE.COLLECTED;
                    DATING_ADVICE();
                }
                break;
        }
    }

    /// <summary>
    /// Returns true only while quest 17 is at STAGE1 and dating advice 21 is NOT_COLLECTED; both
    /// conditions must hold.
    /// </summary>
    bool EventCheck()
    {
        if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[21] == SaveSystem.COLLECTABLE.NOT_COLLECTED)
        {
            return true;
        }
        return false;
    }

    void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(1, UI.E_EMOTE.B_TALK, "HEY GWENVERE.*HAVE ANY ADVICE YOU'D GIVE A*GUY GETTING BACK INTO*DATING?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_NEU, "HMM.*DON'T WASTE YOUR TIME ON*SOMEONE WHOSE FAULTS YOU*CAN'T SEE PAST.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, UI.E_EMOTE.B_ANNO, "WHAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_NEU, "IF YOU LOVE SOMEONE IT WILL*BE DESPITE THEIR ISSUES.*NO ONE IS PERFECT AFTER ALL.", NameString, 5));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    //QUESTION REPLY
    public void Reply(bool Yes)
    {
        // Clears any queued lines. The answer is only recorded in QYes or QNo, and neither flag is
        // reset here, so after several replies both can be true.
        Chatter.Clear();

        if (Yes)
        {
            QYes = true;
        }
        else
        {
            QNo = true;
        }
    }

    public void ReactEmote()
    {
        // Only turns the character toward the player; no emote animation is played.
        NPCSettings.FacePlayer();
    }


}
