using System.Collections.Generic;
using UnityEngine;

// This script is for Tedra when met as a villager rather than fought as the TEDRA boss.

public class TEDRA_NPC : MonoBehaviour
{
    NPC NPCSettings;

    // Quest slot and speaker id; the boss scenes already use 24 for her.
    int ID = 24;
    string NameString = "TEDRA";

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
        // Reused list; InitiateChat copies it, so clearing here is what keeps earlier lines out.
        Chatter.Clear();
        NPCSettings.FacePlayer();
        // The first talk always goes to Meet, which moves the quest to STAGE0, so the meeting
        // plays once per save.
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
        {
            Meet();
            return;
        }
        // Rolled once per object (0..99): 66 and up gives the helmet line, 33..65 the Leer line,
        // below 33 the short exchange. The same line repeats until the object is rebuilt.
        if (!Greeted) { DICE = Random.Range(0, 100); Greeted = true; }
        NormalLoop();
    }

    public void Meet()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 1, "HUMAN!*DON'T LOOK AT ME LIKE THAT.*I'M NOT HERE TO FIGHT.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 7, "YOU'RE NOT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "NOT TODAY.*I DON'T HAVE MY HELMET.*UNLESS YOU WANT ONE RIGHT*NOW?", NameString, 7));
        // Set before the chat so the question text appears only after the last speech.
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "FIGHT*TEDRA?";
        // Lets Reply tell the meeting question from any other.
        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }

    public void NormalLoop()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 1, "STILL LOOKING FOR A HELMET*THAT FITS.*GRAVEN HEADS ARE HARD TO*SHOP FOR.", NameString, 7));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 2, "LEER WORRIES TOO MUCH.*I'M FINE.*MY HEAD ONLY HURTS WHEN I*THINK ABOUT YOUR BOOTS.", NameString, 7));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU'RE FAST FOR A HUMAN.*I'LL GIVE YOU THAT.*ONLY THAT.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "I'LL TAKE IT.", "BELLE", 8));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void Reply(bool Yes)
    {
        Chatter.Clear();
        // Only Meet sets QUEST; either answer gets a closing line and no fight starts.
        if (Question == NPC.QuestionState.QUEST)
        {
            if (Yes)
            {
                Chatter.Add(UI.CreateSpeech(ID, 1, "HA!*NICE TRY.*I SAID NOT WITHOUT MY HELMET.", NameString, 7));
            }
            else
            {
                Chatter.Add(UI.CreateSpeech(ID, 1, "THAT'S WHAT I THOUGHT,*HUMAN.", NameString, 7));
            }
            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            return;
        }
        if (Yes) { QYes = true; }
        else { QNo = true; }
    }
}
