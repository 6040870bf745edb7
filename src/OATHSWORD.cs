using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Interactable OATHSWORD: one of the twenty-five oathblades. The grounded player takes it
/// (TOUCH), which sets its SWORDS slot in the save; the grand blade wakes once all are set. A
/// blade already taken shows as taken and cannot be touched.
/// </summary>
public class OATHSWORD : MonoBehaviour
{
    // Slot in Save.Data.SWORDS, 0 to 24.
    public int ID;
    List<UI.Speech> Chatter = new List<UI.Speech>();

    void Awake()
    {
        if (GameMaster.GM.Save.Data.SWORDS[ID]) { TAKEN(); }
    }

    void TAKEN()
    {
        GetComponent<Animator>().SetBool("TAKEN", true);
        GetComponent<Collider2D>().enabled = false;
    }

    public void TOUCH()
    {
        GameMaster.GM.Save.Data.SWORDS[ID] = true;
        GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);
        TAKEN();
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0, 0, "AN OATHBLADE ANSWERS YOUR*TOUCH.*" + GameMaster.GM.Save.OATHBLADE_COUNT().ToString() + " OF 25 FOUND.", "", 0));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
}
