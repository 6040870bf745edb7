using System.Collections.Generic;
using UnityEngine;

// A box that opens once the player holds NEEDED medals (speed and target medals together) and gives the
// collection item ITEM (its sprite is UI.ITEMS[ITEM]); an emptied box stays open.
public class MEDAL_BOX : MonoBehaviour
{
    public int NEEDED;
    public int ITEM;
    List<UI.Speech> Chatter = new List<UI.Speech>();

    void Start()
    {
        if (GameMaster.GM.Save.Data.COLLECTION[ITEM] == SaveSystem.COLLECTABLE.COLLECTED) OPENED();
    }

    void OPENED()
    {
        GetComponent<Animator>().SetBool("OPEN", true);
        GetComponent<Collider2D>().enabled = false;
    }

    public void OPEN_BOX()
    {
        int HELD = GameMaster.GM.Save.SPEED_COUNT() + GameMaster.GM.Save.TARGET_COUNT();
        if (HELD < NEEDED)
        {
            Chatter.Clear();
            Chatter.Add(UI.CreateSpeech(0, 0, "IT WILL ONLY OPEN FOR*" + NEEDED + " MEDALS.", "", 0));
            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            return;
        }
        GameMaster.GM.Save.Data.COLLECTION[ITEM] = SaveSystem.COLLECTABLE.COLLECTED;
        OPENED();
        GameMaster.GM.PC.ITEM_GET(GameMaster.GM.UI.ITEMS[ITEM]);
    }
}
