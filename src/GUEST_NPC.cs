using System.Collections.Generic;
using UnityEngine;

// This script is for a visiting guest. NPC.Talk calls TALK_TO, and NPC.Reply has no GUEST case,
// so a guest never asks a question.

public class GUEST_NPC : MonoBehaviour
{
    NPC NPCSettings;

    // Speaker id; 48 is not used by any other villager. The name can be set per placed guest.
    int ID = 48;
    public string NameString = "GUEST";

    List<UI.Speech> Chatter = new List<UI.Speech>();
    int DICE;
    bool Greeted;

    private void Awake()
    {
        NPCSettings = GetComponent<NPC>();
    }

    public void TALK_TO()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();
        // One roll per object lifetime, so the same guest repeats the same talk until reloaded.
        if (!Greeted) { DICE = Random.Range(0, 100); Greeted = true; }
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "JUST PASSING THROUGH.*THE ROADS ARE LONG BUT THE*BEDS HERE ARE SOFT.", NameString, 6));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "IS IT ALWAYS THIS LIVELY*HERE?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "PRETTY MUCH.", "BELLE", 8));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "I HEARD THERE'S AN ACROBAT*IN TOWN.*YOU WOULDN'T KNOW HER,*WOULD YOU?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 8, "MAYBE A LITTLE.", "BELLE", 8));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
}
