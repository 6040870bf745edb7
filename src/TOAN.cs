/*
 * Runs the dialogue for one NPC whose progress is tracked in quest slot 62. While that slot is
 * NULL, Chat plays a fixed first-meeting exchange and MEET then sets the slot to STAGE0. After
 * that, every Chat goes to NormalLoop, which picks one of three exchanges from a roll made once
 * per component lifetime. There are no quest events here, and Reply only records a yes or no.
 */
using System.Collections.Generic;
using UnityEngine;

public class TOAN : MonoBehaviour
{
    private int ID = 62;
    private string NameString = "FISHERMAN";
    private List<UI.Speech> Chatter = new List<UI.Speech>();
    private Interactable Int;
    private NPC NPCSettings;

    private int QID;
    /// <summary>
    /// Rolled from 0 to 99 on the first Chat after the meeting and then kept. NormalLoop therefore
    /// repeats one band for this component's lifetime: 66–99, 33–65 or 0–32.
    /// </summary>
    private int DICE;
    private bool Greeted, GenericSaid;

    private bool Evented;

    private Animator Anim;
    private Animator EmoteAnim;

    private enum QuestionState
    {
        NULL, Marriage, MercantileQuest, RepItem, RepQuestion, Minigame, Special
    }
    private NPC.QuestionState Question;
    private bool QYes;
    private bool QNo;

    public enum STATUS
    {
        BRIDGE
    }
    public STATUS POS_STATE;

    public enum EVENT_STATUS
    {
        OPEN, EVENTED
    }

    public EVENT_STATUS E_STATE;

    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
    }

    /// <summary>
    /// ////////////////////////////////////////////////////////////START CONVERSATION///////////////
    /// </summary>
    public void Chat()
    {
        // Unlike SARIAH.Chat, this does not call FacePlayer; only ReactEmote turns this NPC toward
        // the player.
        Chatter.Clear();

        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.NULL)
        {
            MEET();
            return;
        }
        // The meeting and the roll happen on separate calls. The Chat right after MEET rolls DICE,
        // and no later Chat rerolls it, because Greeted is never set back to false here.
        if (!Greeted)
        {
            DICE = Random.Range(0, 100);
            Greeted = true;
        }

        NormalLoop();
    }

    //DIALOGUE THAT OCCURS AT THE FIRST MEETING
    private void MEET()
    {
        Chatter.Add(UI.CreateSpeech(1, 4, "CATCH ANYTHING GOOD?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NOT YET.*I KNOW THERE'S SOMETHING*WORTH CATCHING AROUND HERE*THOUGH.", NameString, 2));
        Chatter.Add(UI.CreateSpeech(1, 4, "WELL I HOPE YOU CATCH IT*THEN!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU LOOK FAMILIAR, HAVE WE*PERHAPS MET?", NameString, 2));
        Chatter.Add(UI.CreateSpeech(1, 0, "NOT THAT I REMEMBER.*I'M BELLE, NICE TO MEET*YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "AH,*THAT WOULD BE WHY.", NameString, 2));
        Chatter.Add(UI.CreateSpeech(1, 7, "WHAT WOULD BE WHY?", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // The slot is written after InitiateChat within the same call, so the very next Chat
        // already skips MEET.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
    }

    //MAIN CONVERSATION FOR NPC
    public void NormalLoop()
    {
        // For example, DICE 80 gives the fishing exchange, 50 the question about the mask and 20
        // the talk about age.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 4, "ANY BITES?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NOTHING YET.*I HAVE A FEELING IF I'M*PATIENT SOMETHING WILL*COME AROUND THOUGH.", NameString, 2));
            Chatter.Add(UI.CreateSpeech(1, 4, "GOOD LUCK.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU AS WELL.", NameString, 2));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "I'M SORRY TO ASK, BUT*IS THAT A MASK YOU ARE*WEARING?*IT'S RATHER UNUSUAL.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "AH,*THIS?*I CAN SEE IT LOOKING*RATHER STRANGE.*IT'S TO COVER THAT*SIDE OF MY FACE.*LUCKILY, CLOTHES CAN*COVER THE REST.", NameString, 2));
            Chatter.Add(UI.CreateSpeech(1, 6, "IS THERE SOMETHING WRONG?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OH NO JUST OLD SCARS.*THE BURNS SCARE CHILDREN*SO I TRY TO KEEP THEM*COVERED.", NameString, 2));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 7, "YOU ARE A LOREN RIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "UNFORTUNATELY.*HAD TO LIVE WELL PAST*MY OWN LIFETIME.", NameString, 2));
            Chatter.Add(UI.CreateSpeech(1, 5, "HOW OLD ARE YOU IF YOU*DON'T MIND ME ASKING.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HA.*NO IT'S FINE I CAN*UNDERSTAND THE CURIOSITY.*LET'S LEAVE IT AT TOO OLD.*OLD ENOUGH TO SEE MANY*FRIENDS' CHILDREN GROW OLD*AND DIE AND THEIR OWN*CHILDREN AFTER THEM.", NameString, 2));
            Chatter.Add(UI.CreateSpeech(1, 3, "THAT'S SO SAD. . .", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "DEATH IS A PART OF LIFE.*PERHAPS ONE DAY DEATH*WILL FIND ME TOO.*WHO KNOWS.*BUT IT CERTAINLY SEEMS MY*SCARS SCARED HIM OFF AS*WELL.", NameString, 2));
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// //////////////////REPLY TO YES/NO//////////////////////////
    /// </summary>

    public void Reply(bool Yes)
    {
        Chatter.Clear();
        // Only the default case exists, so every answer is just recorded in QYes or QNo.
        switch (Question)
        {
            default:
                if (Yes) { QYes = true; }
                else { QNo = true; }
                return;
        }
    }

    /// <summary>
    /// ////////////////////////////////////////EMOTE REACTION///////////////////////////////////
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
}
