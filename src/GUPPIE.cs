/*
 * Handles small talk for a character whose location is set per instance through POS_STATE. Chat
 * clears the shared Chatter list, turns toward the player and rolls DICE on the first conversation
 * only. Only the SCHOOL location has dialogue, through SCHOOL_LOOP, which appends lines and starts
 * the chat via GameMaster.GM.UI.InitiateChat. At GREVENFEL Chat still turns toward the player, but
 * the default case starts no chat.
 */
using UnityEngine;

using System.Collections.Generic;

public class GUPPIE : MonoBehaviour
{
    Interactable Int;
    NPC NPCSettings;
    /// <summary>
    /// ID tags this character's speech lines. DICE holds a roll in 0..99 that picks one of three
    /// school exchanges.
    /// </summary>
    int
        ID = 44,
        QID,
        DICE;
    string NameString = "GUPPIE";
    bool
        Greeted,
        GenericSaid,
        Evented;
    Animator Anim, EmoteAnim;
    NPC.QuestionState Question;
    List<UI.Speech> Chatter = new List<UI.Speech>();
    bool
        QYes,
        QNo;
    /// <summary>
    /// Public, so each placed copy can be set to SCHOOL or GREVENFEL. Chat branches on it.
    /// </summary>
    public STATUS POS_STATE;
    public enum STATUS
    {
        SCHOOL,
        GREVENFEL
    }
    public EVENT_STATUS E_STATE;
    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED
    }
    /// <summary>
    /// This nested enum is distinct from NPC.QuestionState, the type of the Question field used by
    /// Reply.
    /// </summary>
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

    void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
    }

    public void Chat()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();
        // The roll comes before the location switch, so it happens at either location. It stays
        // fixed afterwards because Greeted is not cleared here.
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
        // Three bands of the 0..99 roll: 66..99, 33..65 and 0..32. For example, DICE = 10 plays
        // the longest exchange.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "OH,*HI THERE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Normal, "HOW ARE YOUR STUDIES?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "GOOD I GUESS.", NameString, 6));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "HAVE YOU EVER SEEN SNOW?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Confused, "NO,*I HAVEN'T,*WHY?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "I WANT TO SEE SNOW.*I'LL BECOME A DEPLOYED KNIGHT*SO I CAN SEE SNOW ONE DAY.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Normal, "OH?*A KNIGHT,*WELL GOOD LUCK.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "OR I GUESS A POSTMAN COULD BE*COOL.", NameString, 6));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "AREN'T YOU UNGIFTED?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Normal, "MHM.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "DOES IT FEEL BAD?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Normal, "I WOULDN'T SAY SO NO.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "BUT YOU DON'T HAVE THE GIFTS OF*THE SCALES OR MAGIC.*YOU'RE BASICALLY USELESS,*RIGHT?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Normal, "ARE ALL MEN USELESS?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "NO?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Anger, "BUT THEY CAN'T USE MAGIC*EITHER.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "SO YOU ARE LIKE A LADY MAN.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Anger, "PLEASE,*DON'T SAY THAT TO PEOPLE.", "BELLE", 8));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Clears Chatter and stores the answer in QYes or QNo. The switch on Question has only a
    /// default case.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        switch (Question)
        {
            default:
                break;
        }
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
    /// Reacting to an emote only turns the character toward the player.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
}
