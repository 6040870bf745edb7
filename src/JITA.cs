/*
 * Runs this NPC's dialogue by clearing the shared Chatter list, filling it with speech entries and
 * passing it to GameMaster.GM.UI.InitiateChat. The script is chosen from save data. A CLOSED entry
 * at Quests[ID] plays the introduction and moves the entry to STAGE0. An open dating-advice event
 * plays once and marks its collectable. Otherwise the DICE value picks one of three idle
 * exchanges. DICE and Greeted live on the component, while quest and collectable flags are written
 * to the save data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class JITA : MonoBehaviour
{

    /// <summary>
    /// ID is both the index into the save's Quests array and the first argument of this NPC's
    /// CreateSpeech calls, so changing it moves both the quest entry and the speaker.
    /// </summary>
    int ID = 60;
    string NameString = "JITA";

    Interactable Int;
    NPC NPCSettings;
    List<UI.Speech> Chatter = new List<UI.Speech>();
    int QID;
    int DICE;
    bool Greeted;
    bool GenericSaid;
    bool Evented;


    Animator Anim;
    Animator EmoteAnim;

    public enum STATUS
    {
        SWAMP,
        STONE,
        CRYPT_GATE,

    };

    public enum EVENT_STATUS
    {
        OPEN = 0,
        EVENTED,
    };

    public STATUS POS_STATE;
    /// <summary>
    /// E_STATE gates FireEvent: only the OPEN case is handled, and it becomes EVENTED when the
    /// event plays.
    /// </summary>
    public EVENT_STATUS E_STATE;
    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        // ReactEmote calls FacePlayer through this reference, so an NPC component must be on the
        // same GameObject.
        NPCSettings = GetComponent<NPC>();
    }

    ///////////Normal Conversations
    public void Chat()
    {
        // MEET, NormalLoop and DATING_ADVICE only append to Chatter, so without this clear the
        // previous conversation's lines would be replayed ahead of the new ones.
        Chatter.Clear();

        // A CLOSED entry leads to the introduction, which writes STAGE0, so later calls skip it
        // while the entry stays off CLOSED.
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.CLOSED)
        {
            MEET();
        }

        else
        {
            // Range(0, 100) with int bounds yields 0 to 99. Greeted never returns to false in this
            // class, so the value rolled here is reused and repeated talks replay the same idle
            // exchange.
            if (Greeted == false)
            {
                DICE = UnityEngine.Random.Range(0, 100);
                Greeted = true;
            }

            // The event takes priority over idle talk, and DICE is rerolled, so the idle exchange
            // after the event can differ from the one before it.
            if (EventCheck() == true)
            {
                DICE = UnityEngine.Random.Range(0, 100);
                Greeted = true;
                FireEvent();
            }
            else
            {

                NormalLoop();
            }
        }

    }


    ///////////QUEST CONVERSATIONS

    void MEET()
    {
        // Advancing the quest entry is what stops Chat from choosing MEET again. DICE is not
        // touched here, so the first later Chat rolls it.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;

        Chatter.Add(UI.CreateSpeech(1, 0, "EXCUSE ME. . .*ARE YOU OK?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THESE PHYSICAL WOUNDS ARE*NOTHING COMPARED TO THE*WOUNDS ON MY PRIDE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT HAPPENED?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I CHALLENGED HER.*THE PRIZEMASTER.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 7, "WHAT GAME POSSIBLY LEFT YOU*LIKE THIS?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "GAME?*IT WAS COMBAT.*I CHALLENGED HER STRENGTH.*SHE MAY BE UNGIFTED BUT SHE*CERTAINLY DOESN'T LET THAT*HOLD HER BACK.", NameString, 5));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }


    public void NormalLoop()
    {
        // The thresholds split the 0 to 99 roll into 66 to 99 (34 values), 33 to 65 (33 values)
        // and 0 to 32 (33 values). For example, DICE 40 fails this test, passes the next one and
        // plays the middle exchange.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 4, "DOIN' OK DOWN THERE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "JUST PEACHY.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "NEED ME TO GET ANYONE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I LOST TO AN UNGIFTED.*I'M BIGGER THAN HER AND NO*DOUBT STRONGER.*SHE HAS NO MAGIC.*NO POWER.*NO GIFT FROM THE SCALES.*UNGIFTED SHOULD BE NOTHING*BEFORE ME.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 3, "HEY. . .", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NO OFFENSE.", NameString, 5));
        }

        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 4, "DOWN FOR THE COUNT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I WON'T LET THIS SLIDE.*I WON'T BE BEATEN BY AN*UNGIFTED.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "IT KINDA LOOKS LIKE YOU*ALREADY WERE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE LOST THIS ENGAGEMENT.*BUT IN THE END I WILL LEARN*ALL HER TRICKS AND PLOYS.*THEN SHE WILL HAVE NO SMOKE*AND MIRRORS TO SAVE HER. ", NameString, 5));
        }

        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "I'M SO FRUSTRATED I'M WORRIED*I'M DEVELOPING MALICE.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "MAYBE YOU SHOULD GO SEE A*GAZEN.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HOW HAS IT GOTTEN TO THIS*POINT?*HOW CAN SOME UNGIFTED SEEM SO*UNBEATABLE?*TO ME?!*I COULD HAVE BEEN A KNIGHT*COMMANDER OR A REAPER.*BUT NOW MY PLANS ARE ALL*BROUGHT TO A HALT BY SOME*MAGICLESS TRICKSTER?", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "MAYBE YOU SHOULD FIND*SOMEONE ELSE TO FIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I WON'T REST.*I REFUSE.*I WON'T!*IF FOR NO OTHER REASON THAN MY*PRIDE.*I WILL OVERCOME THIS*CHALLENGE.*EVEN IF IT KILLS ME.", NameString, 5));

        }

        // Only Chat clears the list, so calling NormalLoop directly would append these lines after
        // anything already in Chatter.
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }




    void FireEvent()
    {
        // OPEN is the only case, so once E_STATE is EVENTED this switch adds nothing to Chatter.
        switch (E_STATE)
        {
            case EVENT_STATUS.OPEN:
                // This repeats EventCheck's test, and nothing changes between the two checks, so
                // when Chat arrives here with E_STATE OPEN the test passes.
                if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[25] == SaveSystem.COLLECTABLE.OPEN)
                {
                    E_STATE = EVENT_STATUS.EVENTED;
                    // Marking entry 25 COLLECTED in the save makes EventCheck return false on
                    // later calls, so the exchange plays once and Chat falls back to NormalLoop.
                    GameMaster.GM.Save.Data.DATING_ADVICE[25] = SaveSystem.COLLECTABLE.COLLECTED;
                    DATING_ADVICE();

                }
                break;
            
        }
    }

    /// <summary>
    /// Returns true only while Quests[17] is at STAGE1 and DATING_ADVICE[25] is still OPEN.
    /// </summary>
    bool EventCheck()
    {
        if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[25] == SaveSystem.COLLECTABLE.OPEN)
        {
            return true;
        }

        return false;
    }

    void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(1, 0, "GOT A SEC?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "DOES IT LOOK LIKE I'M BUSY?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 4, "MOSTLY WAS CHECKING IF YOU*WERE CONCIOUS.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SO THE CLOWN HAS JOKES DOES*SHE?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "A FRIEND OF MINE IS GOING TO*START DATING AGAIN.*WHAT ADVICE WOULD YOU GIVE*HIM?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BE STRONG.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 7, "INSIGHTFUL.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I DON'T DATE MEN TO BE THEIR*MOTHER.*IT'S TO HAVE A PARTNER.*SOMEONE TO RELY ON.*IF YOU ARE WEAK OF MIND,*BODY,*OR SOUL,*YOU ARE NOTHING BUT A BURDEN.*THAT'S NO PARTNER.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "THAT SEEMS HARSH.*PEOPLE CAN GROW AND HEAL*THOSE PARTS OF THEMSELVES*TOGETHER CAN'T THEY?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU ASKED MY ADVICE I GAVE*IT. I HAVE NO INTEREST IN*ARGUING WITH YOU.", NameString, 5));






        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);

    }



   
    /////////Responses

    enum QuestionState
    {
        NULL,
        Marriage,
        MercantileQuest,
        RepItem,
        RepQuestion,
        Minigame,
        Special

    };

    /// <summary>
    /// Question is typed as NPC.QuestionState, not the nested enum declared above, so the nested
    /// enum's values do not fit it.
    /// </summary>
    NPC.QuestionState Question;

    /// <summary>
    /// Clears Chatter and records the answer. Neither flag is set back to false in this class, so a
    /// yes followed later by a no leaves both true.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        if (Yes == true)
        {
            QYes = true;
        }
        else
        {
            QNo = true;
        }
    }

    bool QYes;
    bool QNo;



    //Reactions

    public void ReactEmote()
    {
        // Reacting only turns the NPC toward the player through the cached NPC component.
        NPCSettings.FacePlayer();

    }

}
