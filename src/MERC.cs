/*
 * Runs the conversations for the character with ID 33, including one scripted exchange tied to
 * save quest 21. Chat checks four options in order: the first meeting while entry 33 is zero, the
 * shift-coverage event when EventCheck passes and Evented is false, a one-time greeting, and then
 * NormalLoop. DICE is rolled only when the event or the greeting plays, and it is reused
 * afterwards, so NormalLoop repeats one band for the rest of the instance's life. Every path fills
 * the shared Chatter list and passes it to GameMaster.GM.UI.InitiateChat without a question.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MERC : MonoBehaviour
{
    private Interactable Int;
    private NPC NPCSettings;

    /// <summary>
    /// Used both as this character's save index and as its speaker ID in UI.CreateSpeech.
    /// </summary>
    private int ID = 33;
    private string NameString = "MERC"; //Name displayed in Dialogue

    private int QID;
    /// <summary>
    /// Rolled in 0..99 by Chat. Both NormalLoop and Greet split it at 66 and 33.
    /// </summary>
    private int DICE;

    private bool Greeted;
    private bool GenericSaid;
    /// <summary>
    /// Set when the shift event plays in this instance. Once it is set, the event branch in Chat is
    /// skipped even if EventCheck would pass.
    /// </summary>
    private bool Evented;

    List<UI.Speech> Chatter = new List<UI.Speech>();

    private Animator Anim;
    private Animator EmoteAnim;

    private NPC.QuestionState Question;
    private bool QYes;
    private bool QNo;

    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED
    }
    /// <summary>
    /// Public, so it can start as EVENTED. In that case EventCheck returns false and the shift
    /// event never fires from this component.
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

    /// <summary>
    /// SpawnCheck runs last, after the components are cached.
    /// </summary>
    private void Awake() //Grabs the world settings NPC component.
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        SpawnCheck();
    }

    /// <summary>
    /// Clears both answer flags so the next Reply starts from a clean state.
    /// </summary>
    private void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }

    public void Chat()
    {
        Chatter.Clear();

        // The meeting comes first even when quest 21 is already at STAGE4. The event can only play
        // on a later chat.
        if(GameMaster.GM.Save.Data.Quests[ID] == 0)
        {
            Meet();
        }
        else if(EventCheck() == true && Evented == false)
        {
            // The event path rolls DICE and sets Greeted, so once the event has played the
            // greeting is skipped and the next chat goes straight to NormalLoop.
            DICE = Random.Range(0, 100);
            Greeted = true;
            Evented = true;

            FireEvent();
        }
        else
        {
            // A greeting plays only once per instance. Every chat after it uses NormalLoop with
            // the same DICE value.
            if(Greeted == false)
            {
            DICE = Random.Range(0, 100);
            Greeted = true;
            Greet();
            }
            else
            {
            // Reaching the loop also closes the event once it has fired. If quest 21 reaches STAGE4
            // later, the shift coverage can still fire from this instance.
            if(Evented)
                E_STATE = EVENT_STATUS.EVENTED;
            NormalLoop();
            }

        }
    }

    //--Generic Loop When Talked to Outside of Scripted Events
    public void NormalLoop()
    {
         // For example, a roll of 50 plays the conversation about writing a book on every visit
         // after the greeting.
         if(DICE >= 66)
    {
    Chatter.Add(UI.CreateSpeech(ID, 0, "WHY DO YOU COME AROUND WHEN*YOU DON'T HAVE A LETTER.", NameString, 1));
    Chatter.Add(UI.CreateSpeech(1, 4, "WE ARE FRIENDS RIGHT?", "BELLE", 8));
    Chatter.Add(UI.CreateSpeech(ID, 0, "SERIOUSLY?*I THOUGHT YOU WERE JUST" + "*BORED.", NameString, 1));
    }

    else if(DICE >= 33)
    {
    Chatter.Add(UI.CreateSpeech(1, 5, "WHAT WERE YOU UP SO LATE" + "*DOING THIS TIME?", "BELLE", 8));
    Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*WAS WORKING ON MY BOOK.", NameString, 1));
    Chatter.Add(UI.CreateSpeech(1, 0, "WHAT ARE YOU READING?", "BELLE", 8));
    Chatter.Add(UI.CreateSpeech(ID, 0, "NO I MEAN WRITING MY BOOK.", NameString, 1));
    Chatter.Add(UI.CreateSpeech(1, 5, "OH REALLY?*IS IT ABOUT YOUR BIRDS OR TO" + "*HELP NEW POSTMEN?", "BELLE", 8));
    Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*IT'S A MADE UP ADVENTURE" + ".", NameString, 1));
    Chatter.Add(UI.CreateSpeech(1, 5, "YOU ARE WRITING A BOOK ABOUT" + "*SOMETHING THAT ISN'T REAL?", "BELLE", 8));
    Chatter.Add(UI.CreateSpeech(ID, 0, "JUST FORGET IT BELLE.", NameString, 1));
    }
    else
    {
    Chatter.Add(UI.CreateSpeech(ID, 0, "DID YOU EVER GET A LETTER" + "*BACK BY THE WAY?", NameString, 1));
    Chatter.Add(UI.CreateSpeech(1, 5, "A LETTER BACK?", "BELLE", 8));
    Chatter.Add(UI.CreateSpeech(ID, 0, "YA KNOW. . .*THE ONE YOU HAD ME DIG UP AN" + "*ADDRESS FOR YOU.", NameString, 1));
    Chatter.Add(UI.CreateSpeech(1, 8, "OH!*NO.*WE DON'T NEED TO WORRY ABOUT" + "*IT THOUGH.*WHAT'S DONE IS DONE" + " RIGHT?", "BELLE", 8));
    }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Uses the same DICE bands as NormalLoop. Example: a roll of 66 plays the short letter
    /// exchange.
    /// </summary>
    private void Greet()
    {
         if(DICE >= 66)
    {
    Chatter.Add(UI.CreateSpeech(ID, 0, "GOT A LETTER?", NameString, 1));
    Chatter.Add(UI.CreateSpeech(1, 4, "NOPE JUST CAME TO SAY HI.", "BELLE", 8));
    }

    else if(DICE >= 33)
    {
    Chatter.Add(UI.CreateSpeech(1, 5, "YOU LOOK TERRIBLE.", "BELLE", 8));
    Chatter.Add(UI.CreateSpeech(ID, 0, "GEE THANKS.", NameString, 1));
    Chatter.Add(UI.CreateSpeech(1, 3, "I DON'T MEAN LIKE THAT!*YOU NEED TO SLEEP.", "BELLE", 8));
    Chatter.Add(UI.CreateSpeech(ID, 0, "I DO BEHIND THE DESK EVERY" + "*NOW AND THEN.", NameString, 1));
    }
    else
    {
    Chatter.Add(UI.CreateSpeech(ID, 0, "WELCOME TO THE POST CAN I" + "-*OH HEY BELLE.", NameString, 1));
    Chatter.Add(UI.CreateSpeech(1, 5, "WHAT I DON'T GET THE NORMAL" + "*WELCOME?", "BELLE", 8));
    Chatter.Add(UI.CreateSpeech(ID, 0, "NORMAL WELCOMES FOR WHEN I" + "*CAN'T REMEMBER SOMEONES NAME" + ".", NameString, 1));
    }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    public void Meet()
    {
        // The stage is written before the lines are queued. Meet neither rolls DICE nor sets
        // Greeted, so the next chat goes to the event or to Greet.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;

        Chatter.Add(UI.CreateSpeech(1, 4, "AFTERNOON MERC.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HEY BELLE.*GOT A LETTER TO SEND?", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 3, "NO, JUST DROPPING BY.*YOU LOOK EXHAUSTED" + ".*ARE YOU NOT SLEEPING AGAIN?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "ONE OF THE BIRDS WAS SICK" + "*AGAIN.*STAYED UP WITH IT ALL NIGHT" + ".*DUMB THING SEEMS TO BE FEELING" + "*BETTER TODAY" + ".", NameString, 1));
        Chatter.Add(UI.CreateSpeech(1, 4, "AW THAT'S SO SWEET" + ".", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "DON'T AW AT ME.*I'M A GROWN MAN DARNIT" + ".", NameString, 1));


        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
    //Shift Coverage
    private bool EventCheck()
    {
        // Evaluated before the save check, so a closed event stays closed whatever stage quest 21
        // is at.
        if(E_STATE == EVENT_STATUS.EVENTED)
        {
            return false;
        }

        // Only the exact stage STAGE4 opens the event. Earlier and later stages both return false.
        if(GameMaster.GM.Save.Data.Quests[21] == SaveSystem.Quest.STAGE4)
        {
            return true;
        }

        return false;
    }

    private void FireEvent()
    {
        // Repeats the EventCheck conditions, so nothing is queued or changed if they do not hold.
        // Since Chat calls this right after EventCheck passes, they normally do hold.
        if(E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[21] == SaveSystem.Quest.STAGE4)
            {
            E_STATE = EVENT_STATUS.EVENTED;
            // Moving quest 21 to STAGE5 before the dialogue makes every later EventCheck that
            // reads this save return false, so the event plays once.
            GameMaster.GM.Save.Data.Quests[21] = SaveSystem.Quest.STAGE5;

            SHIFT_COVERAGE();
            }
    }

    private void SHIFT_COVERAGE()
    {
            Chatter.Add(UI.CreateSpeech(1, 4, "HEY MERC.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I WAS ABOUT TO TAKE A NAP" + ".*CAN IT WAIT?", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 5, "JUST A QUICK QUESTION" + ".*CAN YOU COVER HAWK'S SHIFT*GUARDING THE HEARTH INN FOR*A NIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU AREN'T AFRAID I'LL FALL*ASLEEP?", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 0, "I KNOW YOU ARE A HARD WORKER" + "*AND STAY UP WHEN IT COUNTS" + ".*YOU DON'T LET PEOPLE DOWN" + ".", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL GEE.*WHEN YOU PUT IT LIKE THAT" + ".*YEAH I'LL COVER FOR HIM JUST" + "*LET ME SNEAK IN MY AFTERNOON" + "*NAP FIRST.", NameString, 1));
            Chatter.Add(UI.CreateSpeech(1, 4, "THANKS MERC.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "MHMM.", NameString, 1));

            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Every case sets QYes or QNo the same way. Neither flag is cleared here; QuestionReset does
    /// that.
    /// </summary>
    public void Reply(bool Yes) //Generic Reply Function
    {
        Chatter.Clear();

        switch(Question)
        {
            case NPC.QuestionState.Marriage: //Marriages, Special
            if(Yes)
                QYes = true;
                else
                QNo = true;
            break;

            case NPC.QuestionState.Special:
            if(Yes)
                QYes = true;
                else
                QNo = true;
        break;

            default:
            if(Yes)
                QYes = true;
                else
                QNo = true;
            break;
        }
    }

    public void SpawnCheck()
    {
    }
}
