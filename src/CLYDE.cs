/*
 * Picks what this NPC says when the player talks to it, using the saved quest progress. Awake gets
 * the sibling components and runs SpawnCheck, which hides the object based on where it is placed
 * and on the quest entry at index ID. Chat then goes one of three ways: Meet, a one-off scripted
 * event, or random small talk. The event and small-talk paths fill the shared Chatter list and
 * pass it to the UI. A DICE roll taken when the NPC is first greeted picks which small-talk
 * variant is shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class CLYDE : MonoBehaviour
{
    #region Variables

    #region Idents
    private Interactable Int;
    private NPC NPCSettings;
    /// <summary>
    /// Used both as this character's index into the saved Quests array and as the speaker id given
    /// to CreateSpeech.
    /// </summary>
    private int ID = 14;
    private string NameString = "CLYDE";
    private List<UI.Speech> Chatter = new List<UI.Speech>();
    private int QID;

    /// <summary>
    /// Holds 0 to 99, because the int overload of Random.Range excludes its upper bound.
    /// </summary>
    private int DICE;
    /// <summary>
    /// Once this is true, the normal path stops rerolling DICE, so the same small-talk variant
    /// repeats on later chats.
    /// </summary>
    private bool Greeted;
    private bool GenericSaid;
    private bool Evented;
    #endregion

    #region Anim
    private Animator Anim;
    private Animator EmoteAnim;
    #endregion

    #region Enums + Bools
    public enum STATUS { CITY, LEVEL }
    #endregion

    #region Data
    #region Question
    private NPC.QuestionState Question;
    private bool QYes, QNo;
    #endregion
    #region Enum States
    /// <summary>
    /// Limits each Chat call to one scripted event. FireEvent sets it back to OPEN when it
    /// finishes.
    /// </summary>
    public EVENT_STATUS E_STATE;
    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED
    }
    public STATUS POS_STATE;
    #endregion
    #endregion

    #endregion
    #region Runtime

    #region Init
    void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        // Runs during Awake, so the object is hidden before it can be talked to. GameMaster.GM
        // must already exist at this point.
        SpawnCheck();
    }
    #endregion
    #region Loops
    private void QuestionReset()
        {
            QYes = false;
            QNo = false;
        }
    #endregion
    #endregion

    #region Gameplay


    #region Default Loop

    public void Chat()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();

        // NULL and LOCKED both lead to Meet. Every later quest stage first checks for a pending
        // event, then falls back to small talk.
        switch (GameMaster.GM.Save.Data.Quests[ID])
        {
            case SaveSystem.Quest.NULL:
                Meet();
                break;
            case SaveSystem.Quest.LOCKED:
                Meet();
                break;
            default:
                if (EventCheck())
                {
                    // A fired event also rerolls DICE and marks the NPC as greeted. This sets the
                    // small-talk variant used in later chats.
                    DICE = Random.Range(0, 100);
                    Greeted = true;
                    FireEvent();
                }
                else
                {
                    if(!Greeted)
                    {
                        DICE = Random.Range(0, 100);
                        Greeted = true;
                        NormalLoop();
                    }
                    else
                    {
                        E_STATE = EVENT_STATUS.OPEN;
                        NormalLoop();
                    }
                }
                break;
        }
    }

    public void NormalLoop()
    {
        // DICE 66 to 99 gives the greeting pair, 33 to 65 the terse pair, and 0 to 32 the
        // three-line exchange. For example, DICE 50 fails the first test and passes the second, so
        // it shows the terse pair.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HEY BELLE.", NameString, 4));
            Chatter.Add(UI.CreateSpeech(1, 0, "HEY CLYDE.", "BELLE", 8));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*HEY.", NameString, 4));
            Chatter.Add(UI.CreateSpeech(1, 0, "HI.", "BELLE", 8));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*DOIN' ALRIGHT?", NameString, 4));
            Chatter.Add(UI.CreateSpeech(1, 0, "YEAH.*. . .*YOU?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH THANKS.", NameString, 4));
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void Meet()
    {
        Chatter.Clear();
        // Moving the quest to STAGE0 makes EventCheck true on the next Chat, so that talk plays
        // DUMPED and advances the quest to STAGE1.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        GameMaster.GM.CLYDE_RESCUED();
    }
    #endregion

    #endregion

    #region Emote
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
    #endregion
    #region CLYDE EVENT DATA
    #region Event Loop
    bool EventCheck()
    {
        if (E_STATE == EVENT_STATUS.EVENTED) return false;
        // Quest 21 is checked before this character's own stage, and FireEvent gives it the same
        // priority.
        if (GameMaster.GM.Save.Data.Quests[21] == SaveSystem.Quest.STAGE4) return true;
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.STAGE0) return true;

        return false;
    }

    void FireEvent()
    {
        // When both conditions hold, only this block runs, because it sets E_STATE to EVENTED and
        // the second test requires OPEN. DUMPED then waits for a later chat.
        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[21] == SaveSystem.Quest.STAGE4)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            GameMaster.GM.Save.Data.Quests[21] = SaveSystem.Quest.STAGE5;
            SHIFT_COVERAGE();
        }

        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.STAGE0)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
            DUMPED();
        }


        // Each event block has already moved its quest past the stage it tests, so reopening here
        // does not make the same event play again.
        E_STATE = EVENT_STATUS.OPEN;
    }
    #endregion
    #region  SHIFT_COVERAGE
    void SHIFT_COVERAGE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU NEED SOMETHING?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 3, "I HATE TO ASK BUT CAN YOU*COVER A SHIFT SO HAWK CAN GO*ON A DATE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WITH YOU?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "WILLOW ASKED HIM OUT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH.*GOOD FOR HIM.*YEA I'LL COVER IT.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 4, "THANKS CLYDE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH.*SURE.", NameString, 4));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    #endregion
    #region DUMPED
    void DUMPED()
    {
        // The achievement is granted before the dialogue is queued.
        GameMaster.GM.GrantAchievement(Ached.GOT_DUMPED);
        Chatter.Add(UI.CreateSpeech(1, 4, "HEY CLYDE!*WHO'S THIS GIRL?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MY NEW GIRLFRIEND.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 6, "WHAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I AGREED ON A DATE WITH YOU.*THAT DIDN'T MEAN WE WERE*DATING.*AND AFTER HOW THAT FIRST DATE*WENT. . .", NameString, 4));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HONESTLY?*YOU TWO ALWAYS JUST CAUSED ME*TROUBLE TO CLEAN UP.*I'VE HAD ENOUGH.*BETWEEN HER SELFISHNESS AND*YOUR REFUSAL TO EVER QUESTION IF*HELPING SOMEONE'S A GOOD IDEA*OR WITHIN YOUR MEANS.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(38, 0, "NO NEED TO BE SO HARSH.", "URSYLA", 6));
        Chatter.Add(UI.CreateSpeech(1, 3, ". . .*I'M-*I'M GONNA GO.", "BELLE", 8));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    #endregion
    #endregion

    #region Question Events
    /// <summary>
    /// Every Question value reaches the default case. Yes sets QYes and returns early; otherwise
    /// QNo is set. QuestionReset clears both flags.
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
                    return;
                }
                QNo = true;
                break;
        }
    }

    #endregion
    #region SpawnCheck
    public void SpawnCheck()
    {
        // The LEVEL copy stays visible only while the quest is LOCKED. The CITY copy is hidden
        // while the quest is NULL or LOCKED. At NULL, neither copy is visible.
        if (POS_STATE == STATUS.LEVEL)
        {
            if (GameMaster.GM.Save.Data.Quests[ID] != SaveSystem.Quest.LOCKED)
            {
                gameObject.SetActive(false);
                return;
            }
        }
        else
        {
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                case SaveSystem.Quest.NULL:
                    gameObject.SetActive(false);
                    break;
                case SaveSystem.Quest.LOCKED:
                    gameObject.SetActive(false);
                    break;
            }
        }

    }
    #endregion
}
