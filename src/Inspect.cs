using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Interactable INSPECT: the grounded player presses up on it (the player is already locked) and
/// each line of TEXT is shown as a page with no speaker.
/// </summary>
public class Inspect : MonoBehaviour
{
    public string[] TEXT;
    List<UI.Speech> Chatter = new List<UI.Speech>();

    public void InspectObject()
    {
        Chatter.Clear();
        foreach (string T in TEXT) { Chatter.Add(UI.CreateSpeech(0, 0, T, "", 0)); }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
}
