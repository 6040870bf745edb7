using System.Collections.Generic;
using UnityEngine;

// This script is for Belle when she is a villager: the player is then playing another character
// (PlayerCharacter.ACTIVE_CHARACTER), and her talk is with that character.

public class BELLE : MonoBehaviour
{
    NPC NPCSettings;

    // Her speaker id everywhere else; she keeps no quest slot of her own here.
    int ID = 1;
    string NameString = "BELLE";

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
        if (!Greeted) { DICE = Random.Range(0, 100); Greeted = true; }
        switch (GameMaster.GM.PC.ACTIVE_CHARACTER)
        {
            case PlayerCharacter.CHARACTER.BONNIE:
                if (DICE >= 50)
                {
                    Chatter.Add(UI.CreateSpeech(ID, 4, "BONNIE!*YOU CAME!", NameString, 8));
                    Chatter.Add(UI.CreateSpeech(2, 0, "DON'T MAKE IT WEIRD.*I WAS IN THE AREA.", "BONNIE", 6));
                }
                else
                {
                    Chatter.Add(UI.CreateSpeech(ID, 0, "PLEASE BE CAREFUL.*AND DON'T BREAK ANYTHING.", NameString, 8));
                    Chatter.Add(UI.CreateSpeech(2, 1, "NO PROMISES.", "BONNIE", 6));
                }
                break;
            case PlayerCharacter.CHARACTER.KAILANI:
                Chatter.Add(UI.CreateSpeech(ID, 4, "KAILANI!*HOW'S THE WATER TODAY?", NameString, 8));
                Chatter.Add(UI.CreateSpeech(6, 0, "WET.*THE BEST KIND.", "KAILANI", 6));
                break;
            case PlayerCharacter.CHARACTER.EMA:
                Chatter.Add(UI.CreateSpeech(ID, 0, "EMA,*DOES YOUR MOM KNOW YOU'RE*OUT HERE?", NameString, 8));
                Chatter.Add(UI.CreateSpeech(10, 2, "SHE KNOWS I'M SOMEWHERE.", "EMA", 7));
                break;
            default:
                Chatter.Add(UI.CreateSpeech(ID, 0, "HUH.*IT'S LIKE LOOKING IN A*MIRROR.", NameString, 8));
                break;
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    // Belle asks nothing, so an answer is only recorded.
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        if (Yes) { QYes = true; }
        else { QNo = true; }
    }
}
