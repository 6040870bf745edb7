using System.Collections.Generic;
using UnityEngine;

// This script is for Lorebright, the scale shut away in her tower. She speaks as "???" (27) in the
// LOREBRIGHT scenes of GameMaster, hates Vivian for her gate and is Oathbind's sister.

public class LOREBRIGHT : MonoBehaviour
{
    NPC NPCSettings;

    // Quest slot and speaker id; the tower scenes already use 27 for her.
    int ID = 27;
    string NameString = "LOREBRIGHT";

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
        // The first talk records STAGE0, so Meet and its question play only once per save.
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
        {
            Meet();
            return;
        }
        // DICE is rolled on the first normal talk and then kept. Greeted is not saved, so the same
        // line repeats until this object is created again.
        if (!Greeted) { DICE = Random.Range(0, 100); Greeted = true; }
        NormalLoop();
    }

    public void Meet()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU AGAIN!?*I THREW YOU OUT ONCE.*DON'T MAKE ME FIND A*HIGHER WINDOW.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 6, "I JUST WANT TO TALK!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "EVERYONE WANTS SOMETHING.*ANSWER ME FIRST.*DID THAT PEST VIVIAN*SEND YOU?", NameString, 5));
        // The question is set up before InitiateChat starts the chat.
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "VIVIAN SENT*YOU?";
        // Marks that the coming answer belongs to the Vivian question.
        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }

    public void NormalLoop()
    {
        // Three bands: 66–99 (34 values), 33–65 and 0–32 (33 each), so roughly a third apiece.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "KNOWLEDGE IS NOT FOR SHARING.*EVERY TIME I SHARED IT,*SOMEONE MADE A WEAPON.", NameString, 5));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "DO YOU KNOW OATHBIND?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "MY SISTER.*LOUD AND RECKLESS.*IF SHE COMES KNOCKING,*I AM NOT HOME.", NameString, 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "THEY THINK I'M GONE.*GOOD.*THE QUIET IS THE ONLY THING*I ASKED FOR.", NameString, 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "THEN I'LL KEEP IT QUIET.", "BELLE", 8));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void Reply(bool Yes)
    {
        Chatter.Clear();
        // Question is only ever set to QUEST, so once Meet has run, every later Reply takes this
        // branch.
        if (Question == NPC.QuestionState.QUEST)
        {
            if (Yes)
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "OF COURSE SHE DID.*TELL HER HER GATES END AT*MY DOOR.", NameString, 5));
            }
            else
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "HMPH.*THEN YOU MAY STAY.*QUIETLY.", NameString, 5));
            }
            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            return;
        }
        // Reached only while Question has never been set to QUEST.
        if (Yes) { QYes = true; }
        else { QNo = true; }
    }
}
