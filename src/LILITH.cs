using System.Collections.Generic;
using UnityEngine;

// This script is for Lilith's interactions: a quiet flower seller in town.

public class LILITH : MonoBehaviour
{
    NPC NPCSettings;

    // Quest slot and speaker id; 39 is not used by any other villager.
    int ID = 39;
    string NameString = "LILITH";

    List<UI.Speech> Chatter = new List<UI.Speech>();
    int DICE;
    bool Greeted;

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
        // The first talk records STAGE0, so Meet plays only once per save.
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
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH,*HELLO.*I'M LILITH.*I SELL FLOWERS.*WELL,*I TRY TO.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "I'M BELLE.*THEY'RE VERY PRETTY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "THANK YOU.*YOU'RE THE FIRST TO SAY SO*THIS WEEK.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void NormalLoop()
    {
        // Three bands: 66–99 (34 values), 33–65 and 0–32 (33 each), so roughly a third apiece.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "ROSES SELL BEST.*BUT SOMEONE KEEPS PICKING*THEM ALL FROM THE WILDS.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 8, ". . .*NO IDEA WHO THAT COULD BE.", "BELLE", 8));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "THE RAIN WAS GOOD THIS*MORNING.*THE FLOWERS LIKED IT.*I DIDN'T.", NameString, 6));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 2, "DO YOU THINK THE KNIGHTS*WOULD BUY FLOWERS?*FOR THEIR HALL MAYBE?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "IT COULDN'T HURT TO ASK.", "BELLE", 8));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    // Lilith asks nothing, so an answer is only recorded.
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        if (Yes) { QYes = true; }
        else { QNo = true; }
    }
}
