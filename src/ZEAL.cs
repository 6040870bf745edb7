using System.Collections.Generic;
using UnityEngine;

// This script is for Zeal, the strict acolyte of the temple. Like the ACOLYTE lines, his talk
// follows the temple quest in slot 42; he writes no stage himself. During STAGE4 he is the
// SPECIAL_ZEAL interactable that launches the player upward.

public class ZEAL : MonoBehaviour
{
    NPC NPCSettings;

    // Speaker id; 37 is not used by any other villager.
    int ID = 37;
    string NameString = "ZEAL";

    List<UI.Speech> Chatter = new List<UI.Speech>();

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
        switch (GameMaster.GM.Save.Data.Quests[42])
        {
            case SaveSystem.Quest.STAGE2:
                Chatter.Add(UI.CreateSpeech(ID, 0, "ZARYN SENDS AN UNDERWORLDER*AFTER THE EYES.*I ASKED FOR YEARS.", NameString, 3));
                Chatter.Add(UI.CreateSpeech(ID, 0, "DO NOT FAIL.*AND DO NOT TALK TO FIONE.*SHE IS A DEGENERATE.", NameString, 3));
                break;
            case SaveSystem.Quest.STAGE3:
                Chatter.Add(UI.CreateSpeech(ID, 0, "BOTH EYES.*HMPH.*I WOULD HAVE BEEN FASTER.", NameString, 3));
                break;
            case SaveSystem.Quest.STAGE4:
                Chatter.Add(UI.CreateSpeech(ID, 0, "ZARYN HAS ORDERED ME TO*ATTEND YOU.*STAND ON MY HANDS AND I WILL*SEND YOU UP.", NameString, 3));
                Chatter.Add(UI.CreateSpeech(1, 5, "ARE YOU SURE?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "THE GRAVEN WILL NOT WAIT.*NEITHER WILL I.", NameString, 3));
                break;
            case SaveSystem.Quest.STAGE5:
                Chatter.Add(UI.CreateSpeech(ID, 0, "THE TEMPLE STANDS.*I SUPPOSE I OWE YOU THANKS.*THERE.*I SAID IT.", NameString, 3));
                break;
            case SaveSystem.Quest.QUESTCOMPLETE:
                Chatter.Add(UI.CreateSpeech(ID, 0, "KEEP YOUR MALICE IN CHECK,*UNDERWORLDER.*I WOULD HATE TO PURGE A*HERO.", NameString, 3));
                break;
            default:
                Chatter.Add(UI.CreateSpeech(ID, 0, "THE UNDERWORLD HAS NO*BUSINESS HERE.*STATE YOURS AND LEAVE.", NameString, 3));
                break;
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    // Zeal asks nothing, so an answer is only recorded.
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        if (Yes) { QYes = true; }
        else { QNo = true; }
    }
}
