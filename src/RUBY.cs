/*
 * Runs an NPC's small talk. Chat rolls DICE once per instance, and while POS_STATE is SCHOOL,
 * SCHOOL_LOOP uses that roll to pick one of three fixed conversations and starts it. Because the
 * roll is not redone, the same conversation returns on each visit for the lifetime of the
 * component. In the GREVENFEL state, Chat faces the player but starts no chat. Reply only records
 * a yes or no in QYes or QNo.
 */
using System.Collections.Generic;
using UnityEngine;

public class RUBY : MonoBehaviour
{
    Interactable Int;
    NPC NPCSettings;
    readonly int ID = 45;
    readonly string NameString = "RUBY";
    int QID;
    int DICE;
    bool Greeted;
    bool GenericSaid;
    bool Evented;
    List<UI.Speech> Chatter = new List<UI.Speech>();
    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED
    }
    enum QuestionState
    {
        NULL,
        Marriage,
        MercantileQuest,
        RepItem,
        RepQuestion,
        Minigame,
        Special
    }

    #region Scripted Events
    Animator Anim;
    Animator EmoteAnim;
    NPC.QuestionState Question;
    public enum STATUS
    {
        SCHOOL,
        GREVENFEL
    }
    /// <summary>
    /// Selects which dialogue set Chat uses. Only SCHOOL has one here, so any other value produces
    /// no conversation.
    /// </summary>
    public STATUS POS_STATE;
    public EVENT_STATUS E_STATE;
    bool QYes;
    bool QNo;
    void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
    }

    //Main Conversation loop
    public void Chat()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();
        // Greeted keeps DICE fixed after the first Chat. Random.Range with int bounds returns 0 to
        // 99.
        if (!Greeted)
        {
            DICE = Random.Range(0, 100);
            Greeted = true;
        }

        switch (POS_STATE)
        {
            case STATUS.SCHOOL:
                SCHOOL_LOOP();
                break;
            default:
                break;
        }
    }

    public void SCHOOL_LOOP()
    {
        // With DICE from 0 to 99, values 66–99 (34 of them) pick this talk. Values 33–65 pick the
        // next talk unless the ball's STATUS is DEAD, in which case they fall through to the last
        // one along with 0–32.
        if(DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "CLASS IS SO BORING. . ." +
                "*WHO CARES ABOUT HISTORY!" +
                "*IT'S NOT LIKE I'M JOINING" +
                "*SOMETHING BORING LIKE THE" +
                "*BOOK PEOPLE."
                , NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "OH?" +
                "*WHAT ARE YOU GOING TO DO?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I'M GOING TO BE A KNIGHT LIKE" +
                "*MY DAD!"
                , NameString, 7));
        }
        else if(DICE >= 33 && GameMaster.GM.PC.Ball.STATUS != JesterBall.STATE.DEAD)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOUR FRIEND'S KINDA CREEPY."
                , NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 6, "WELL THAT'S NOT VERY NICE!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT?" +
                "*HE IS. "
                , NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "IT'S OK CHIME I THINK YOU ARE" +
                "*ADORABLE."
                , "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT IS HE?"
                , NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "I DON'T KNOW."
                , "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, ". . ." +
                "*YEAH CREEPY."
                , NameString, 7));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "EVERYBODY IS SO MEAN TO THE" +
                "*WEIRDO CLASS."
                , NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "WHY ARE THEY THE WEIRDO CLASS?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "A WILD HEARTHEN," +
                "*A GAZEN, AND AN UNGIFTED."
                , NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "SO?"
                , "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SO THAT'S ALL KINDA WEIRD." +
                "*NOT THAT THEY SHOULD BE" +
                "*BULLIED FOR IT OR WHATEVER."
                , NameString, 7));
        }
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    public void Reply(bool Yes)
    {
        Chatter.Clear();
        switch (Question)
        {
            // Nothing in this class sets Question, so every answer reaches this default case and
            // is only stored.
            default:
                if (Yes)
                {
                    QYes = true;
                }
                else
                {
                    QNo = true;
                }
                break;
        }

    }
    #endregion

    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
}
