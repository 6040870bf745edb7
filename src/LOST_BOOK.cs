using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Interactable BOOK: one of the library's fifteen lost books, hidden in a level. The grounded
/// player picks it up (COLLECT), which marks its BOOKS slot in the save. A book already found
/// does not appear again.
/// </summary>
public class LOST_BOOK : MonoBehaviour
{
    // Slot in Save.Data.BOOKS, 0 to 14.
    public int ID;
    List<UI.Speech> Chatter = new List<UI.Speech>();

    void Awake()
    {
        if (GameMaster.GM.Save.Data.BOOKS[ID] == SaveSystem.COLLECTABLE.COLLECTED) { gameObject.SetActive(false); }
    }

    public void COLLECT()
    {
        GameMaster.GM.Save.Data.BOOKS[ID] = SaveSystem.COLLECTABLE.COLLECTED;
        GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);
        GetComponent<SpriteRenderer>().enabled = false;
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0, 0, "FOUND A LOST BOOK!*" + GameMaster.GM.Save.BOOK_COUNT().ToString() + " OF 15 RECOVERED.", "", 0));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
}
