using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Interactable CARD_GAME: someone who plays the card game. REQUEST asks the grounded player for a
/// game; a yes (Interactable.Reply) opens the card table (UI.CARDS).
/// </summary>
public class CARD_PLAYER : MonoBehaviour
{
    public string NAME;
    List<UI.Speech> Chatter = new List<UI.Speech>();

    public void REQUEST()
    {
        // The answer comes back to this object's Interactable.
        GameMaster.GM.HeldInt = GetComponent<Interactable>();
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0, 0, "UP FOR A ROUND OF CARDS?*FIRST TO THREE WINS.", NAME, 0));
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "PLAY CARDS?";
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }

    public void CHALLENGE()
    {
        GameMaster.GM.UI.CARDS.START();
    }
}
