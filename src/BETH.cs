using System.Collections.Generic;
using UnityEngine;

// This script is for Beth's interactions: a chatty townswoman who trades in news.

public class BETH : MonoBehaviour
{
    NPC NPCSettings;

    // Quest slot and speaker id. 15 is not used by any other villager.
    int ID = 15;
    string NameString = "BETH";

    List<UI.Speech> Chatter = new List<UI.Speech>();
    int DICE;
    bool Greeted;

    NPC.QuestionState Question;
    bool QYes;
    bool QNo;

    private void Awake()
    {
        NPCSettings = GetComponent<NPC>();
    }

    public void Chat()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();
        switch (GameMaster.GM.Save.Data.Quests[ID])
        {
            // First talk: she introduces herself. Meet writes STAGE0.
            case SaveSystem.Quest.INACTIVE: Meet(); break;
            // STAGE0: she offers her news until the player says yes once.
            case SaveSystem.Quest.STAGE0: OFFER_NEWS(); break;
            default:
                if (!Greeted) { DICE = Random.Range(0, 100); Greeted = true; }
                NormalLoop();
                break;
        }
    }

    public void Meet()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH!*A NEW FACE!*I'M BETH.*IF IT HAPPENS IN TOWN,*I HEARD IT FIRST.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "I'M BELLE.*NICE TO MEET YOU.", "BELLE", 8));
        ASK_NEWS();
    }

    void OFFER_NEWS()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "BACK AGAIN?*I KNEW YOU COULDN'T STAY AWAY.", NameString, 6));
        ASK_NEWS();
    }

    void ASK_NEWS()
    {
        Chatter.Add(UI.CreateSpeech(ID, 1, "SO. . .*WANT TO HEAR THE LATEST?", NameString, 6));
        // The question is queued before the chat so the UI shows it after the last line; Reply
        // reads Question to know what is being answered.
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "HEAR THE*NEWS?";
        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }

    public void NormalLoop()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "THEY SAY THE KNIGHTS ARE*HIRING AGAIN.*NOT THAT THEY'D TAKE ME.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHY NOT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "I TALK TOO MUCH.*THEIR WORDS, NOT MINE.", NameString, 6));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "CLAIRE BURNED A WHOLE TRAY*THIS MORNING.*DON'T TELL HER I TOLD YOU.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "MY LIPS ARE SEALED.", "BELLE", 8));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 2, "NOTHING NEW TODAY.*IT'S AWFUL.*SOMEBODY DO SOMETHING.", NameString, 6));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void Reply(bool Yes)
    {
        Chatter.Clear();
        if (Question == NPC.QuestionState.QUEST)
        {
            if (Yes)
            {
                // Hearing the news once moves her on to small talk for good.
                GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
                Chatter.Add(UI.CreateSpeech(ID, 1, "WELL!*THE HEARTHINN HAS A NEW*STEW AND IT'S TERRIBLE.*AND A KNIGHT WAS SEEN*SMILING.*IMAGINE THAT.", NameString, 6));
                Chatter.Add(UI.CreateSpeech(1, 4, "THAT'S. . .*QUITE THE NEWS.", "BELLE", 8));
            }
            else
            {
                Chatter.Add(UI.CreateSpeech(ID, 2, "SUIT YOURSELF.*IT'LL STILL BE NEWS*TOMORROW.", NameString, 6));
            }
            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            return;
        }
        if (Yes) { QYes = true; }
        else { QNo = true; }
    }
}
