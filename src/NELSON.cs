using System.Collections.Generic;
using UnityEngine;

// This script is for Nelson's interactions. He collects "donations" for repairs at the docks;
// TRENTON plays his arrest at STAGE6 and moves it to STAGE7.

public class NELSON : MonoBehaviour
{
    NPC NPCSettings;

    // Quest slot and speaker id; TRENTON already speaks for him as 34 and reads Quests[34].
    int ID = 34;
    string NameString = "NELSON";
    // Coins taken by each donation.
    int DONATION = 50;

    List<UI.Speech> Chatter = new List<UI.Speech>();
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
            case SaveSystem.Quest.INACTIVE: Meet(); break;
            // STAGE0 to STAGE5: each talk asks again; every paid donation moves one stage on, and
            // the sixth leaves him at STAGE6 for the knights.
            case SaveSystem.Quest.STAGE0:
            case SaveSystem.Quest.STAGE1:
            case SaveSystem.Quest.STAGE2:
            case SaveSystem.Quest.STAGE3:
            case SaveSystem.Quest.STAGE4:
            case SaveSystem.Quest.STAGE5: ASK_DONATION(); break;
            case SaveSystem.Quest.STAGE6:
                Chatter.Add(UI.CreateSpeech(ID, 2, "A KNIGHT WAS ASKING ABOUT ME*EARLIER.*YOU'LL TELL THEM I'M HONEST,*RIGHT?", NameString, 7));
                Chatter.Add(UI.CreateSpeech(1, 7, ". . .*I'LL TELL THEM WHAT I SAW.", "BELLE", 8));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                break;
            // STAGE7: arrested, he waits for the courier to Hyrain.
            case SaveSystem.Quest.STAGE7:
                Chatter.Add(UI.CreateSpeech(ID, 3, "HYRAIN. . .*ALL FOR A FEW COINS AND A*FEW DRINKS.*I DID HELP SOME FISHERMEN,*YOU KNOW.", NameString, 7));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                break;
            // Any quest state not listed above gets the idle line.
            default: NormalLoop(); break;
        }
    }

    public void Meet()
    {
        // STAGE0 is saved before the question, so a refusal still starts the quest and the next
        // talk asks for a donation.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 3, "SPARE A MOMENT, MISS?*I WORKED THE DOCKS UNTIL THE*STORMS SHUT THEM DOWN.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "THAT'S AWFUL.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I'M COLLECTING FOR THE REPAIRS.*EVERY COIN GETS THE BOATS*BACK OUT.", NameString, 7));
        ASK();
    }

    void ASK_DONATION()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "THE REPAIRS ARE COMING ALONG.*SLOWLY.*COULD YOU SPARE " + DONATION + " MORE?", NameString, 7));
        ASK();
    }

    void ASK()
    {
        // The held question is built from DONATION, so it reads "DONATE 50?" and follows any
        // change to the amount.
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "DONATE " + DONATION + "?";
        // Question marks the next Reply as an answer to the donation rather than some other
        // question.
        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }

    public void NormalLoop()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "THE DOCKS WILL OPEN AGAIN*ONE DAY.*I'D LIKE TO BE THERE.", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void Reply(bool Yes)
    {
        Chatter.Clear();
        if (Question == NPC.QuestionState.QUEST)
        {
            if (!Yes)
            {
                Chatter.Add(UI.CreateSpeech(ID, 3, "THAT'S ALRIGHT.*TIMES ARE HARD FOR EVERYONE.", NameString, 7));
            }
            else if (GameMaster.GM.Save.Data.COINS < DONATION)
            {
                // Only fewer coins than DONATION refuses; exactly 50 is enough, and paying it
                // leaves 0.
                Chatter.Add(UI.CreateSpeech(ID, 2, "OH.*YOU'RE AS BROKE AS I AM.*KEEP IT.", NameString, 7));
            }
            else
            {
                // A negative ADDCOINS is the payment; the check above means at least DONATION
                // coins are held here.
                GameMaster.GM.Save.ADDCOINS(-DONATION);
                // The stage moves only on a paid donation; a refusal or an empty purse leaves it
                // where it was.
                GameMaster.GM.Save.Data.Quests[ID] = NEXT_STAGE(GameMaster.GM.Save.Data.Quests[ID]);
                Chatter.Add(UI.CreateSpeech(ID, 1, "BLESS YOU, MISS.*THE FISHERMEN WILL HEAR*OF THIS.", NameString, 7));
            }
            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            return;
        }
        if (Yes) { QYes = true; }
        else { QNo = true; }
    }

    SaveSystem.Quest NEXT_STAGE(SaveSystem.Quest Q)
    {
        switch (Q)
        {
            case SaveSystem.Quest.STAGE0: return SaveSystem.Quest.STAGE1;
            case SaveSystem.Quest.STAGE1: return SaveSystem.Quest.STAGE2;
            case SaveSystem.Quest.STAGE2: return SaveSystem.Quest.STAGE3;
            case SaveSystem.Quest.STAGE3: return SaveSystem.Quest.STAGE4;
            case SaveSystem.Quest.STAGE4: return SaveSystem.Quest.STAGE5;
            // STAGE5 and any other value map to STAGE6, so six donations of 50, 300 coins in all,
            // take STAGE0 to STAGE6.
            default: return SaveSystem.Quest.STAGE6;
        }
    }
}
