/*
 * Drives a second NPC's conversations like EMA, but without positions or events. Chat clears the
 * shared Chatter list, faces the player, then plays either the meeting talk, which marks save slot
 * ID as STAGE0, or one of three talks picked by a DICE roll made on the first later chat. Each
 * path ends by passing Chatter to GameMaster.GM.UI.InitiateChat with no question attached.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

public class EMBER : MonoBehaviour
{
    /// <summary>
    /// Save slot index and speaker id for this NPC's own lines.
    /// </summary>
    private int ID = 52;
    List<UI.Speech> Chatter = new List<UI.Speech>();
    string NameString = "EMBER";
    Interactable Int;
    NPC NPCSettings;
    int QID;
    /// <summary>
    /// Holds 0..99 from Random.Range(0, 100). NormalLoop gives 66-99 the first talk, 33-65 the
    /// second and 0-32 the third; for example, 50 picks the second.
    /// </summary>
    int DICE;
    bool Greeted;
    bool GenericSaid;
    bool Evented;


    // Animations
    Animator Anim;
    Animator EmoteAnim;

    //QUESTION LOGIC
    NPC.QuestionState Question;
    bool QYes;
    bool QNo;
    public enum EVENT_STATUS { OPEN, EVENTED } //1 = ALREADY SEEN

    public EVENT_STATUS E_STATE = EVENT_STATUS.OPEN;

    private enum QuestionState { NULL, Marriage, MercantileQuest, RepItem, RepQuestion, Minigame, Special }

    // Use this for initialization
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
        // An unmet NPC goes straight to MEET and returns, so DICE is not rolled on the meeting
        // chat.
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE) { MEET(); return; }
        // Rolled once per instance; Greeted is never cleared here, so later chats repeat the same
        // talk.
        if (!Greeted)
        {
            DICE = UnityEngine.Random.Range(0, 100);
            Greeted = true;
        }
        NormalLoop();
    }

    //EMBER
    public void MEET()
    {
        // Written before the lines are shown, so the next Chat already skips the meeting.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "WOW.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 5, "WOW?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SORRY.*GREETINGS.*I'M EMBER.", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 4, "BELLE, NICE TO MEET YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*YOU COME HERE OFTEN?", NameString, 3));
        Chatter.Add(UI.CreateSpeech(1, 0, "MORE THAN I'D LIKE.*ELINORE'S REALLY THE ONLY*MERCHANT AROUND.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH. . . ", NameString, 3));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    //NORMAL CONVERSATION
    public void NormalLoop()
    {
        if (DICE >= 66)
        {
            //ELINORE
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT BRINGS YOU BACK HERE*BELLE?", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 4, "HAD TO COME SEE SPARKY.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "AMAZING A PERSON LIKE ELINORE*COULD RAISE SUCH A GOOD DOG.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 7, "SURELY THERE WAS AN ANGLE IN*HER EYES.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(51, 0, "EVERYONE LOVES TO PET A BIG*DOG.*IT BRINGS VICTIMS TO HER.", "FANG", 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "AH.*YEAH,*THAT MAKES SENSE.", NameString, 3));
        }
        else if (DICE >= 33)
        {

            //OATHBLADES
            Chatter.Add(UI.CreateSpeech(ID, 0, "DO YOU KNOW THE LEGEND OF*oath's rest?", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 5, "ABOUT THE SWORDS?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YES!*THEY SAY IN THE WAR AGAINST*COLORGRAVE, OATHBIND*SPLINTERED HERSELF INTO*THE OATHBLADES SO WE COULD*STAND A CHANCE.*THANKS TO HER SACRIFICE WE*MANAGED TO HOLD ON.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 0, "HAVE YOU EVER TRIED TO*TOUCH ONE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NO.*I WOULD NEVER.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHY?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL THAT'S PART OF OATHBIND,*RIGHT?*I CAN'T JUST TOUCH HER.*I'M JUST A RANDOM GUY.", NameString, 3));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "I CAN'T WAIT FOR THE SEAS TO*OPEN BACK UP.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OUR FAMILY IS MOSTLY SETTLED*AT THE GRAVE.*SO THEY HAVEN'T BEEN ABLE*TO MAKE PILGRIMAGE IN YEARS.*WE USED TO AT LEAST SEE*THEM YEARLY.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 0, "I'M SORRY.*I'M SURE WHATEVER IS WRONG*WITH THE SEAS WILL SORT OUT*SOON ENOUGH!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "DO YOUR PARENTS LIVE ON THE*ISLAND?", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 0, "NO.*WELL I DON'T KNOW WHERE MY*MOM IS.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "IS SHE OK?", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 3, "I DON'T KNOW.*I GOTTA GO.", "BELLE", 8));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Question is never assigned in this class, so every answer only sets QYes or QNo; Chatter is
    /// still cleared first.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        _ = Question;//PRETEND TO USE QUESTION STATE SO COMPILER STOPS COMPLAINING
        if (Yes) { QYes = true; }
        else { QNo = true; }
    }
    /// <summary>
    /// Only turns the NPC toward the player.
    /// </summary>
    public void ReactEmote() { NPCSettings.FacePlayer(); }
}
