/*
 * Runs a bridge NPC's conversations. Each Chat clears Chatter, turns the NPC toward the player and
 * rolls DICE on the first call only, then plays either the one-time dating-advice event or a
 * small-talk variant picked by DICE. The event is available while quest 17 is at STAGE1 and
 * dating-advice entry 24 is UNLOCKED. FireEvent marks that entry COLLECTED, and that is what keeps
 * the event from repeating. Reply only records a yes or no flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class VERTH : MonoBehaviour
{
    /// <summary>
    /// Used only as the speaker id passed to UI.CreateSpeech in this class.
    /// </summary>
    int ID = 63;
    string NameString = "VERTH";
    List<UI.Speech> Chatter = new List<UI.Speech>();
    private Interactable Int;
    private NPC NPCSettings;
    private int QID;
    /// <summary>
    /// 0 to 99, rolled once per component lifetime, so every NormalLoop call replays the same
    /// variant.
    /// </summary>
    private int DICE;
    private bool Greeted;
    private bool GenericSaid;
    private bool Evented;
    private Animator Anim;
    private Animator EmoteAnim;
    private NPC.QuestionState Question;
    private bool QYes;
    private bool QNo;
    public STATUS POS_STATE;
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

    public enum STATUS { BRIDGE }
    public enum EVENT_STATUS { OPEN, EVENTED }
    void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
    }
    /// <summary>
    /// No Evented or E_STATE guard here: EventCheck reads only save data, and FireEvent makes that
    /// data false on its first run.
    /// </summary>
    public void Chat()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();
        if (!Greeted)
        {
            DICE = UnityEngine.Random.Range(0, 100);
            Greeted = true;
        }
        // When the event is available it replaces the small talk for this chat; the next chat
        // falls through to NormalLoop.
        if (EventCheck())
        {
            FireEvent();
            return;
        }
        NormalLoop();
    }
    /// <summary>
    /// Bands: 66 to 99 asks about Bonnie, 33 to 65 explains the patrol, 0 to 32 asks about the
    /// hooded girl; for example DICE 70 gives the first. It appends to Chatter and relies on Chat
    /// to clear it first.
    /// </summary>
    public void NormalLoop()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU SEEN A ROGUE*HEARTHEN MAGE NAMED BONNIE?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "NO I HAVEN'T.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "REMEMBER,*IT IS A CRIME TO LIE TO*KNIGHTS IN SIGRID'S SERVICE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 2, "OF COURSE I KNOW THAT!*WHY WOULD I LIE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "APOLOGIES FOR THE ACCUSATION*CITIZEN.*MOVE ALONG.", NameString, 6));
        }
        else if(DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "WHAT ARE ALL OF YOU DOING*HERE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WE'VE BEEN DISPATCHED TO*CAPTURE A ROGUE MAGE AND*LOOK INTO THE RUMORS OF GRAVEN.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "A ROGUE MAGE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "A HEARTHEN NAMED BONNIE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "WHAT DID SHE DO?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "ASSUALTING KNIGHTS,*KIDNAPPING A KNIGHT,*ACCESSING A RESTRICTED*LIBRAM SANCTUM, AND WORST OF*ALL THEFT OF A RELIC FROM THE*GRAVE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 3, "BONNIE WHAT IS GOING*ON. . .", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT WAS THAT?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "NOTHING!*THANKS,*I WILL KEEP AN EYE OUT.", "BELLE", 8));

        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU BY CHANCE SEEN*A SMALL HOODED GIRL?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHY DO YOU ASK?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SHE MANAGED TO STEAL HERSELF*A SEAT AS A TITLED.*LADY SIGRID HAS DISPATCHED*US TO ACQUIRE HER.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "ACQUIRE HER?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SIGRID WORKS HARD TO MEET ALL*TITLED TO ENSURE OUR ERA OF*PEACE IS MAINTAINED.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "RIGHT.*WELL GOOD LUCK WITH THAT.", "BELLE", 8));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Changes E_STATE and the save entry before building the scene; the guards repeat EventCheck's
    /// condition, with the E_STATE check added.
    /// </summary>
    void FireEvent()
    {
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1)
            {
                // Entry 24 is this character's slot in the dating-advice collection; URSYLA uses
                // entry 15.
                if (GameMaster.GM.Save.Data.DATING_ADVICE[24] == SaveSystem.COLLECTABLE.UNLOCKED)
                {
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.DATING_ADVICE[24] = SaveSystem.COLLECTABLE.COLLECTED;
                    DATING_ADVICE();
                }
            }
        }
    }
    /// <summary>
    /// Reads only the save, not E_STATE; once FireEvent has set entry 24 to COLLECTED this returns
    /// false.
    /// </summary>
    private bool EventCheck()
    {
        if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1)
        {
            if (GameMaster.GM.Save.Data.DATING_ADVICE[24] == SaveSystem.COLLECTABLE.UNLOCKED)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Scene for entry 24, shown after FireEvent has marked the entry.
    /// </summary>
    void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(1, 0, "CAN I ASK YOU A STRANGE*QUESTION?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I WOULD PREFER NOT.*WHY?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "A KNIGHT FRIEND OF MINE WHO*LOST HIS WIFE IS LOOKING TO*GET BACK INTO DATING.*ANY ADVICE YOU'D PASS ALONG?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "TELL HIM I'M AVAILIBLE.*THAT'S MY ADVICE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 6, "YOU DON'T EVEN KNOW HIM!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SURE BUT IF NOTHING ELSE IT*SOUNDS LIKE HE HAS A STORY*TO TELL AND A HEART TO HEAL.*AS A COMMANDER IT'S MY JOB*TO WATCH OUT FOR ALL*KNIGHTS.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "UH OK?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL?*GO TELL HIM.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Sets QYes or QNo only when Question is NULL, after clearing Chatter; other Question values
    /// change nothing.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        switch (Question)
        {
            case NPC.QuestionState.NULL:
                {
                    if (Yes == true)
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
    }
    /// <summary>
    /// Only turns toward the player.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
}
