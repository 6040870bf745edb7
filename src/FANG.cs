/*
 * Runs one NPC's conversations: a one-time introduction, a one-time event and three repeating
 * scripts. Chat first checks the save's quest entry at index ID, and NULL sends it to MEET, which
 * sets STAGE0. After that, EventCheck tests the save entries Quests[17] and DATING_ADVICE[18].
 * When they pass, FireEvent marks the collectable COLLECTED and plays DATING_ADVICE, which makes
 * EventCheck fail on later calls. Otherwise NormalLoop picks a script from DICE, rolled once per
 * instance. Chat clears the shared Chatter first, and every path fills it and passes it to
 * InitiateChat.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class FANG : MonoBehaviour
{
    private Interactable Int;
    private NPC NPCSettings;

    //VARIABLES
    private int ID = 51;
    private string NameString = "FANG";

    //MANAGERS
    private int QID;

    //VARIABLES
    private int DICE;
    private bool Greeted;

    //NORMAL LOOP
    private bool GenericSaid;

    //EVENTS
    private bool Evented;
    public enum EVENT_STATUS { OPEN, EVENTED };
    /// <summary>
    /// Flips to EVENTED when the event fires. It lives only on this component, while the save's
    /// DATING_ADVICE entry is what stops the event from repeating across sessions.
    /// </summary>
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
    /// Caches sibling components. Chat and ReactEmote call NPCSettings.FacePlayer, so an NPC
    /// component must sit on the same GameObject.
    /// </summary>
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
            // DICE is rolled again before the event, so the first ordinary conversation after it
            // uses a fresh value instead of the one rolled earlier.
            if (EventCheck())
            {
                DICE = UnityEngine.Random.Range(0, 100);
                Greeted = true;
                FireEvent();
            }
            else
                NormalLoop();
        }
    }
    public void MEET()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU'RE THAT GIRL I'VE SEEN*ON POSTERS.*BELLE RIGHT?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 8, "OH GEEZE,*SOME OF THOSE ARE STILL UP?*I HAVEN'T BEEN PERFORMING*FOR A WHILE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "FANG.*NICE TO MEET YOU.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 4, "NICE TO MEET YOU TOO.", "BELLE", 8));

        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Splits DICE 0–99 into 66–99, 33–65 and 0–32; for example, 50 gives the second script. It
    /// appends to Chatter and relies on Chat having cleared it.
    /// </summary>
    public void NormalLoop()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "YO.*YOU ON PILGRIMAGE TO*oath's rest AS WELL?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "NO.*IS THAT WHERE YOU TWO ARE*HEADED?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEA.*THE TRIP FROM REAVE ISN'T*TOO BAD.*I FEEL BAD FOR EVERYONE*BEYOND THE ISLAND.*THERE'S SOMETHING WRONG*WITH THE SEA.*NO ONE CAN GO IN OR OUT.", NameString, 5));
            GameMaster.GM.UI.InitiateChat(Chatter);
            return;

        }
        else if(DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU MARRIED?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 6, "WHAT!?*NO!*WHY?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "HEAR THAT EMBER?*YOU GOT A SHOT.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(52, 0, "FANG!", "EMBER", 3));

            GameMaster.GM.UI.InitiateChat(Chatter);
            return;
        }

            Chatter.Add(UI.CreateSpeech(ID, 0, "THAT SHOPKEEPER'S A REAL*SNAKE,*HUH?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 7, "I'M NOT SURE I'D GO THAT*FAR BUT SHE'S NOT THE MOST*TRUSTWORTHY.", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(ID, 0, "SMART SPOT TO SET UP SHOP*THOUGH.*EVERY PILGRIM HAS TO GO*THROUGH THIS PASS TO THE NORTH*TO REACH oath's rest.", NameString, 5));

            Chatter.Add(UI.CreateSpeech(1, 0, "I SHOULD VISIT IT SOMETIME.", "BELLE", 8));

            Chatter.Add(UI.CreateSpeech(ID, 1, "YEA!*IF WE RUN INTO EACH OTHER*THERE I'LL TEACH YOU SOME*PRAYERS.", NameString, 5));

            GameMaster.GM.UI.InitiateChat(Chatter);
            
    }
    private void FireEvent()
    {

        // Repeats EventCheck's save tests and also requires E_STATE to be OPEN. If any test fails,
        // nothing is added and no chat starts on this call.
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1)
            {
                if (GameMaster.GM.Save.Data.DATING_ADVICE[18] == SaveSystem.COLLECTABLE.UNCOLLECTED)
                {
                    // Both markers are set before the dialogue is queued, so the next Chat fails
                    // EventCheck and goes to NormalLoop.
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.DATING_ADVICE[18] = SaveSystem.COLLECTABLE.COLLECTED;
                    DATING_ADVICE();
                    return;
                }
            }
        }
    }
    /// <summary>
    /// True only when Quests[17] is exactly STAGE1 and DATING_ADVICE[18] is UNCOLLECTED. It reads
    /// the save without changing it.
    /// </summary>
    private bool EventCheck()
    {
        if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1)
        {
            if (GameMaster.GM.Save.Data.DATING_ADVICE[18] == SaveSystem.COLLECTABLE.UNCOLLECTED)
            {
                return true;
            }
        }
        return false;
    }
    private void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(1, 0, "GOT A SECOND FANG?", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT'S UP?", NameString, 5));

        Chatter.Add(UI.CreateSpeech(1, 0, "A FRIEND OF MINE IS GOING*TO TRY AND DATE AGAIN.*ASKED ME FOR SOME ADVICE.", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT DID YOU TELL HIM?", NameString, 5));

        Chatter.Add(UI.CreateSpeech(1, 0, "NOTHING YET,*I'M ASKING AROUND FOR*PEOPLES THOUGHTS.", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT ABOUT YOUR THOUGHTS?", NameString, 5));

        Chatter.Add(UI.CreateSpeech(1, 6, "ME?!", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL YA.*YOU GOT OPINIONS TOO RIGHT?", NameString, 5));

        Chatter.Add(UI.CreateSpeech(1, 5, "SURE BUT I WANTED TO SEE*WHAT EVERYONE ELSE THOUGHT.", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 0, "FAITH.", NameString, 5));

        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT?", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU DON'T BELIEVE AND*RESPECT THE SAME THINGS YOU*ARE WASTING YOUR TIME.", NameString, 5));

        Chatter.Add(UI.CreateSpeech(1, 7, "THAT SEEMS A LITTLE EXTREME.", "BELLE", 8));

        Chatter.Add(UI.CreateSpeech(ID, 0, "THEN YOU COULD TELL HIM YOUR*OWN OPINIONS.", NameString, 5));

        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Clears the pending Chatter and sets QYes or QNo. Nothing in this class sets either flag back
    /// to false, so once true it stays true for this instance.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();

        if (Yes)
            QYes = true;
        else
            QNo = true;
    }
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
}
