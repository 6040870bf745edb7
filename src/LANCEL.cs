/*
 * Runs this NPC's dialogue. Each Chat clears the shared Chatter list, faces the player and either
 * plays the introduction, while the save's quest entry at Quests[ID] is CLOSED, or plays one of
 * three idle exchanges chosen by a DICE value. The completed list is handed to
 * GameMaster.GM.UI.InitiateChat. DICE is rolled the first time the idle path runs and is then
 * kept, so the same exchange repeats afterwards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LANCEL : MonoBehaviour
{

    /// <summary>
    /// ID indexes the save's Quests array and is the speaker argument for this NPC's lines.
    /// </summary>
    int ID = 55;
    string NameString = "LANCEL";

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
    /// SCHOOL is the only location, and Chat never reads POS_STATE, so the same script plays
    /// wherever it is set.
    /// </summary>
    public enum STATUS
    {
        SCHOOL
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
        // The NPC turns toward the player on every call, before the script is chosen.
        NPCSettings.FacePlayer();

        // While this entry is CLOSED, MEET plays and writes STAGE0, so later calls go to the idle
        // path.
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.CLOSED)
        {
            MEET();
        }

        else
        {

            // Range(0, 100) gives 0 to 99. Greeted is never reset here, so this rolls once and the
            // result is reused.
            if (Greeted == false)
            {
                DICE = UnityEngine.Random.Range(0, 100);
                Greeted = true;
            }
            NormalLoop();
        }
    }



    ///////////QUEST CONVERSATIONS
    public void MEET()
    {
        // MEET leaves DICE and Greeted unchanged, so the first later Chat rolls a fresh value.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;

        Chatter.Add(UI.CreateSpeech(ID, 0, "GREETINGS CITIZEN.*I AM LANCEL.*YOU ARE?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "YOU KNOW WHO I AM LANCEL.*I'M FRIENDS WITH YOUR DAD.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*OH MS. BELLE HELLO!*HOW ARE YOU?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "I'M ALRIGHT.*YOU DOING WELL IN YOUR*CLASSES?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OF COURSE.", NameString, 6));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void NormalLoop()
    {
        // The thresholds give 66 to 99 (34 values), 33 to 65 (33 values) and 0 to 32 (33 values).
        // For example, DICE 50 plays the middle exchange.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "MS. BELLE WHAT DO GIRLS*LIKE?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "I THINK THAT QUESTION IS*BETTER DIRECTED TO THE GIRL*YOU WANT TO LEARN ABOUT*DIRECTLY.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SHE ALWAYS SAYS SHE LIKES*FRESHLY BAKED BREAD.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 6, "DO YOU HAVE A CRUSH ON EMA?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "MAYBE. . .", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "THAT'S ADORABLE.*GOOD LUCK.", "BELLE", 8));
        }

        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 1, "I DON'T LIKE HISTORY.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "NOT A BIG READER?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NO.*HARKEN ALWAYS TOLD ME WHAT*THE BOOKS WERE ABOUT SO I*NEVER WOULD READ THEM.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "WELL BETTER LATE THAN NEVER*RIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I GUESS. . .*DAD SAYS AN IMPORTANT PART*OF THE JOB IS REPORTS AND*PAPERWORK.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "SOUNDS ABOUT RIGHT.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "AT LEAST MY LETTERS ARE*LEDGIBLE.*UNLIKE SOMEONE.", NameString, 6));
            // This entry uses speaker 10 with the name "EMA", so a second character gets the last
            // line of this exchange.
            Chatter.Add(UI.CreateSpeech(10, 1, "I'M GOING TO BE AN ADVENTURER*LIKE MY UNCLE.*HE DIDN'T NEED TO LEARN TO*WRITE EITHER.", "EMA", 7));

        }

        else
        {

            Chatter.Add(UI.CreateSpeech(ID, 2, "ARE YOU SCARED ABOUT THE SEAS*MS. BELLE?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "NO WHY WOULD I BE?*THEY ARE SURE TO CALM SOON*ENOUGH.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "BUT WHAT IF IT'S TOO LATE?*WHAT IF THE ISLAND BECOMES*HAUNTED FROM ALL THE SOULS?*OR WE HAVE A FAMINE AND STARVE*WITHOUT TRADE OR FISHING?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "LANCEL!*IT'S GOING TO BE OK.*YOU ARE TOO YOUNG TO BE*WORRYING ABOUT THESE THINGS.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, ". . .*I'M WORRIED ABOUT THEM*BECAUSE IT SEEMS LIKE NO*ONE ELSE IS.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "DON'T WORRY.*I'M SURE THE ADULTS ARE ON*TOP OF IT.", "BELLE", 8));
        }

        // NormalLoop appends without clearing, so it depends on Chat having cleared Chatter.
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
    /// Question is typed as NPC.QuestionState, not the nested enum declared just above.
    /// </summary>
    NPC.QuestionState Question;

    /// <summary>
    /// Reply only sets QYes or QNo. Nothing in this class reads them back.
    /// </summary>
    public void Reply(bool Yes)
    {
        // Clearing Chatter here leaves an empty list for whichever conversation is built next.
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
