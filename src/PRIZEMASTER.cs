/*
 * Controls an NPC whose behaviour depends on the public POS_STATE. In MINIGAME and ARCADE
 * placement, Awake fires a STANDING animator trigger and Chat shows one fixed line without
 * touching the save. In CITY placement, Chat follows a meet, one-time event or idle loop using
 * quest slot 35 and entry 13 of DATING_ADVICE. The city idle loop answers heads or tails from a
 * roll made once per lifetime.
 */
using System.Collections.Generic;
using UnityEngine;

public class PRIZEMASTER : MonoBehaviour
{
    /// <summary>
    /// Can be set per instance in the Inspector. CITY, the first member, is the default.
    /// </summary>
    public enum STATUS { CITY, MINIGAME, ARCADE }

    //Var Declaration
    Interactable Int;
    NPC NPCSettings;
    int ID = 35;
    int QID;
    /// <summary>
    /// Rolled on the first CITY chat after the meeting. NormalLoop reads it to pick heads or tails.
    /// </summary>
    int DICE;
    bool Greeted;
    bool GenericSaid;
    bool Evented;
    string NameString = "PRIZEMASTER";

    Animator Anim;
    Animator EmoteAnim;

    NPC.QuestionState Question;

    bool QYes;
    bool QNo;

    public STATUS POS_STATE;
    public EVENT_STATUS E_STATE;

    //Collection
    List<UI.Speech> Chatter = new List<UI.Speech>();

    //Enum
    public enum EVENT_STATUS { OPEN, EVENTED }
    //Functions
    //Const Functions
    private void Awake()
    {
        
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();

        // CITY has no case here, so the animator keeps its default state in that placement.
        switch (POS_STATE)
        {
            case (STATUS.MINIGAME):
                {
                    Anim.SetTrigger("STANDING");
                }
                break;

            case (STATUS.ARCADE):
                {
                    Anim.SetTrigger("STANDING");
                }
                break;
        }
        // SpawnCheck contains no statements, so position comes entirely from the scene.
        SpawnCheck();
    }
    void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }


    //User Functions
    public void Chat()
    {
        Chatter.Clear();

        switch (POS_STATE)
        {
            case (STATUS.CITY):
                {
                    // Only the CITY placement reads or writes quest and event data.
                    if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.NULL)
                    {
                        Meet();
                    }
                    else
                    {
                        if (Greeted == false)
                        {
                            DICE = Random.Range(0, 100);

                            Greeted = true;
                        }

                        if (EventCheck() == true && Evented == false)
                        {
                            Evented = true;
                            FireEvent();
                        }
                        else
                        {
                            // Resetting E_STATE on an idle chat reopens the in-memory guard.
                            // Repeats are still blocked by Evented for this instance and by the
                            // collected DATING_ADVICE entry in the save.
                            E_STATE = EVENT_STATUS.OPEN;
                            NormalLoop();
                        }
                    }
                }
                break;

            case (STATUS.MINIGAME):
                {
                    // Only the MINIGAME placement turns to face the player. ARCADE speaks without
                    // turning.
                    NPCSettings.FacePlayer();

                    Chatter.Add(UI.CreateSpeech(ID, 0, "PICK A BOX.*ANY BOX!*EVERYONE'S A WINNER.*IT'S JUST THAT SOME VICTORIES*ARE SWEETER THAN OTHERS.", NameString, 5));
                    GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                }
                break;

            case (STATUS.ARCADE):
                {
                    Chatter.Add(UI.CreateSpeech(ID, 0, "LOOKING TO SPEND SOME COIN?*I HAVE QUITE THE SELECTION*OF RARITIES FOR YOU.", NameString, 5));
                    GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                }
                break;
        }
        
    }
    public void NormalLoop()
    {
        // Rolls of 66..99 (34 values) give heads and 0..65 give tails, so tails is the more likely
        // answer. Because the roll is kept, the answer for "today" stays the same across chats.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HEADS TODAY.*WAS THAT WHAT YOU WERE HOPING*FOR?", NameString, 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "TAILS TODAY.*WAS THAT WHAT YOU WERE HOPING*FOR?", NameString, 5));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    public void Meet()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;

        Chatter.Add(UI.CreateSpeech(ID, 0, "WELCOME,*WELCOME!*YOU'VE FOUND YOURSELF IN THE*PRIZEBOX, A PLACE OF*OPPORTUNITY AND FORTUNE.*WILL FATE TAKE YOUR HAND OR*ABANDON YOU?*TRY YOUR LUCK AND FIND OUT.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 7, "THIS ISN'T GAMBLING IS IT?*I THOUGHT THAT WAS ILLEGAL.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NO OF COURSE IT'S NOT GAMBLING.*DON'T SWEAT THE DETAILS DEAR.*THESE ARE MERELY GAMES WITH*PRIZES!*I ONLY HAVE TO CHARGE FOR*ENTRY TO THE GAMES, THEY*AREN'T BETS.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 7, "IF YOU SAY SO.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    public void ReactEmote() { NPCSettings.FacePlayer(); }
    bool EventCheck() //If event returns true, event not yet triggered.
    {
        if (E_STATE == EVENT_STATUS.EVENTED)
        {
            return false;
        }
        else if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && 
            GameMaster.GM.Save.Data.DATING_ADVICE[13] == SaveSystem.COLLECTABLE.NULL)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    void FireEvent()
    {
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1)
            {
                if (GameMaster.GM.Save.Data.DATING_ADVICE[13] == SaveSystem.COLLECTABLE.NULL)
                {
                    // This works like the other advice events: E_STATE, the save entry 13 and
                    // Evented in Chat together keep it to one showing.
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.DATING_ADVICE[13] = SaveSystem.COLLECTABLE.COLLECTED;

                    DATING_ADVICE();
                }
            }
        }
    }
    void DATING_ADVICE()
    {
        // Chatter was already cleared in Chat, so this list holds only the advice exchange.
        Chatter.Add(UI.CreateSpeech(1, 0, "I KNOW IT'S A LONG SHOT,*BUT DO YOU HAVE ANY ADVICE*ON DATING FOR A GUY GETTING*BACK INTO IT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "TAKE RISKS.*YOU CAN EITHER FLIP THE*COIN OR SPEND ALL DAY*DEBATING THE RESULT.*BUT THE FUNNY THING ABOUT*THE COIN IS IT CARES NOT THE*RESULT OF YOUR INTERNAL DEBATES.*HEADS OR TAILS ISN'T A REASON*TO LEAVE IT UNFLIPPED.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "I FEEL LIKE THAT'S ACTUALLY*STRANGELY HELPFUL TO THE RIGHT*PEOPLE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "PERHAPS I SHOULD MOONLIGHT AS*THE LOVEMASTER.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 7, "MAYBE A DIFFERENT NAME THOUGH.", "BELLE", 8));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    public void Reply(bool Yes) //Quest Script
    {
        // Clears the list and records the answer, with nothing shown.
        Chatter.Clear();

        switch (Question)
        {
            default:
                {
                    if (Yes == true)
                    {
                        QYes = true;
                    }
                    else
                    {
                        QNo = true;
                    }
                }
                break;
        }
    }
    public void SpawnCheck()
    {
    }
}
