/*
 * Gives a character three randomly chosen small-talk scenes. Chat clears the shared Chatter list
 * and turns him toward the player. It rolls DICE on the first conversation only, then calls
 * NormalLoop, which appends the lines and starts the chat through GameMaster.GM.UI.InitiateChat.
 * The switch on his quest slot has only a default case, so the save stage does not change what he
 * says.
 */
using UnityEngine;
using System.Collections.Generic;

public class GERARD : MonoBehaviour
{
    Interactable Int;
    NPC NPCSettings;
    /// <summary>
    /// ID picks his quest slot and tags his speech lines. DICE stays fixed after the first roll
    /// because Greeted is not cleared in this class.
    /// </summary>
    int
        ID = 50,
        QID,
        DICE;
    string NameString = "GERARD";
    bool
        Greeted,
        GenericSaid,
        Evented;
    Animator Anim, EmoteAnim;
    NPC.QuestionState Question;
    /// <summary>
    /// Cleared at the start of Chat and Reply, then filled by NormalLoop before being handed to
    /// InitiateChat.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();
    bool
        QYes,
        QNo;
    public EVENT_STATUS E_STATE;
    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED
    }
    /// <summary>
    /// This nested enum is separate from NPC.QuestionState, which is the type of the Question field
    /// that Reply switches on.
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
        // Every quest stage falls into default, so every conversation ends in NormalLoop.
        switch (GameMaster.GM.Save.Data.Quests[ID])
        {
            default:
                if (!Greeted)
                {
                    DICE = Random.Range(0, 100);
                    Greeted = true;
                }
                NormalLoop();
                break;
        }
    }
    
    public void NormalLoop()
    {
        // DICE is in 0..99. 66..99 plays the first scene, 33..65 the second and 0..32 the last, so
        // a roll of 20 plays the third.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "I CAN'T BELIEVE I TRUSTED*HER!", NameString, 4));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Confused, "DID ELINORE RIP YOU OFF?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "SHE SWORE SHE'D CHANGED!*THAT THIS TIME WAS*DIFFERENT.", NameString, 4));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Normal, "EVERYTHING OK?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "THE POTION ELINORE SOLD ME*WAS A TOTAL DUD!*BUT SHE WON'T LET ME RETURN*IT.", NameString, 4));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Confused, "I MEAN YOU DRANK IT RIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "YEAH?", NameString, 4));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Anger, "SO WHAT WOULD YOU BE*RETURNING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "THAT'S NOT THE POINT!", NameString, 4));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "THAT WOMAN HAS A TONGUE OF*SILVER!", NameString, 4));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Normal, "ELINORE MANAGE TO TRICK YOU*SOMEHOW?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "SOMEHOW SHE CONVINCED ME TO*PAY FOR SPARKY'S FOOD?*WHY DID I DO THAT?", NameString, 4));
            Chatter.Add(UI.CreateSpeech(1, UI.PortraitSelect.Smug, "COULDN'T TELL YA.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.PortraitSelect.Normal, "UGH!*WHAT I WOULDN'T GIVE FOR AN*HONEST MERCHANT.", NameString, 4));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Clears Chatter and stores the answer in QYes or QNo. The switch has no case besides default.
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
            QYes = true;
        else
            QNo = true;
    }

    /// <summary>
    /// Reacting to an emote only turns him toward the player. No dialogue is queued.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
}
