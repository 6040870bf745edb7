/*
 * Runs this NPC's dialogue by choosing a script from her location (POS_STATE) and the save data,
 * filling the shared Chatter list and passing it to GameMaster.GM.UI.InitiateChat. At either
 * location a CLOSED quest entry plays the introduction. Otherwise a once-rolled DICE value picks
 * one of three school or camp exchanges. The introduction itself fixes DICE and Greeted, which
 * decides the first idle exchange that follows it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class KATY : MonoBehaviour
{

    /// <summary>
    /// ID indexes the save's Quests array and is the speaker argument for this NPC's CreateSpeech
    /// calls.
    /// </summary>
    int ID = 53;
    string NameString = "KATY";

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

    /// <summary>
    /// POS_STATE only decides which idle script Chat uses; both locations share the same
    /// introduction and dice logic.
    /// </summary>
    public enum STATUS
    {
        SCHOOL,
        CAMP

    };

    public enum EVENT_STATUS
    {
        OPEN = 0,
        EVENTED,
    };

    public STATUS POS_STATE;
    public EVENT_STATUS E_STATE;
    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
    }

    ///////////Normal Conversations
    public void Chat()
    {
        Chatter.Clear();
        // Both cases face the player first, then either play the introduction or roll DICE and
        // play the script for that location.
        switch (POS_STATE)
        {
            case STATUS.SCHOOL:
                NPCSettings.FacePlayer();
                // While this entry is CLOSED the introduction plays whatever the location, and
                // MEET moves it to STAGE0.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.CLOSED)
                {
                    MEET();
                }

                else
                {
                   
                    // Range(0, 100) gives 0 to 99. Greeted stays true once set, so this roll
                    // happens at most once per component and is then reused.
                    if (Greeted == false)
                    {
                        DICE = UnityEngine.Random.Range(0, 100);
                        Greeted = true;
                    }
                    SCHOOL_LOOP();
                }
                break;
            case STATUS.CAMP:
                NPCSettings.FacePlayer();

                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.CLOSED)
                {
                    MEET();
                }

                else
                {

                    // This is the same once-only roll as the SCHOOL case. Because DICE is shared,
                    // switching POS_STATE keeps the same branch index but plays the camp lines.
                    if (Greeted == false)
                    {
                        DICE = UnityEngine.Random.Range(0, 100);
                        Greeted = true;
                    }
                    CAMP_LOOP();
                }
                break;
        }

    }



    ///////////QUEST CONVERSATIONS
    public void MEET()
    {        
            // Writing STAGE0 is what keeps Chat from calling MEET again while the entry stays off
            // CLOSED.
            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;

            Chatter.Add(UI.CreateSpeech(ID, 2, "WOW YOU ARE UNGIFTED TOO?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "THAT'S RIGHT.*MY NAME'S BELLE, WHAT'S*YOURS?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I'M KATY!*NICE TO MEET YOU.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "NICE TO MEET YOU TOO!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT DO YOU DO?*ARE YOU A KNIGHT OR*SOMETHING?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "I'M AN-*ER,*I WAS AN ACROBAT.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHY 'WAS'?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "I'M LOOKING FOR SOMETHING*NEW TO DO.", "BELLE", 8));
        

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // Setting Greeted and fixing DICE at 33 means the next Chat skips the roll and plays the
        // middle exchange at either location, because 33 fails the >= 66 test and passes the >= 33
        // test. Since Greeted stays true, the middle exchange keeps playing for the life of the
        // component.
        Greeted = true;
        DICE = 33;
    }

    public void SCHOOL_LOOP()
    {
        // The thresholds give 66 to 99 (34 values), 33 to 65 (33 values) and 0 to 32 (33 values).
        // For example, a rolled 80 plays this first exchange.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HI BELLE!*I'VE BEEN LEARNING TO BE AN*ACROBAT.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "OH REALLY?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "YEAH!*I WANNA GROW UP TO BE JUST*LIKE YOU!", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "I DON'T KNOW IF-", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "YOU ARE MY HERO.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "HOW ABOUT I TEACH YOU A*FEW THINGS LATER?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OK!", NameString, 7));
        }

        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "YOU OK KATY?*YOU LOOK LIKE YOU'VE BEEN*CRYING.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I'M FINE.*I'M OK!*HI BELLE.*I'M GOING TO BE STRONG JUST*LIKE YOU ONE DAY.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "OK.*I'M SURE YOU CAN DO IT.", "BELLE", 8));

        }

        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "MS. BELLE?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "YES KATY?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "DID YOUR PARENTS ABANDON*YOU TOO?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 6, "WHAT!?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "MY PARENTS LEFT ME WITH*MAGGIE WHEN I WAS BORN.*I JUST DIDN'T KNOW IF THAT*WAS NORMAL FOR UNGIFTED.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 3, "IT'S COMPLICATED FOR ME TOO.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "ARE WE REALLY THAT BAD?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 6, "NO NO NOT AT ALL KATY.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(1, 4, "YOU'RE A GREAT AND DARLING*LITTLE GIRL.*PLEASE DON'T WORRY.*IF YOU EVER NEED ANYTHING YOU*JUST TALK TO ME OR MAGGIE*OK?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OK.*THANKS MS. BELLE.", NameString, 7));
        }

        // SCHOOL_LOOP adds to Chatter without clearing it, so it relies on Chat having cleared the
        // list first.
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }


    public void CAMP_LOOP()
    {
        // The thresholds match SCHOOL_LOOP. For example, DICE 10 falls through both tests and
        // plays the campfire exchange.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "I LIKE CAMPING!*ALL THE STARS AND THE*BIRDS.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 7, "WHAT ABOUT THE BUGS?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WE ARE ON A LIVE AND*LET LIVE DIPLOMATIC*AGREEMENT.", NameString, 7));
        }

        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WE ARE GOING TO COOK*SOME FRESH FISH WE*CAUGHT!", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "THAT SOUNDS DELICIOUS.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "I CAN'T WAIT!*I LOVE FISH.", NameString, 7));
        }

        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 2, "MAGGIE TAUGHT US TO MAKE*A CAMPFIRE!", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "WELL THAT'S FUN.*ARE YOU ALL GOING TO*COOK ON IT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH!*FALCON TRIED TO RUN OFF*AND HUNT SOMETHING BUT*MAGGIE STOPPED HIM CAUSE*SHE BROUGHT THE FOOD.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "SOUNDS LIKE HIM.", "BELLE", 8));
        }

        // Like SCHOOL_LOOP, this appends without clearing, so calling it outside Chat would stack
        // lines onto any left in Chatter.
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
    /// Question uses NPC.QuestionState rather than the nested enum above, so the two enums are
    /// separate types.
    /// </summary>
    NPC.QuestionState Question;

    /// <summary>
    /// This only records the answer in QYes or QNo. Nothing in this class reads those flags.
    /// </summary>
    public void Reply(bool Yes)
    {
        // Clearing Chatter here means the next conversation starts from an empty list even if Chat
        // is not the next caller.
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
        // Reacting only turns the NPC toward the player; it needs Awake to have cached
        // NPCSettings.
        NPCSettings.FacePlayer();

    }

}
