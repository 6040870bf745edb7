using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Interactable LOOTBOX: INT offers to open the box for COST coins; a yes (Interactable.Reply)
/// takes the coins and sends one random prize from PRIZES (Pickup + DRAW prefabs) flying onto the
/// player, who collects it.
/// </summary>
public class LOOT_GAME : MonoBehaviour
{
    public int COST = 50;
    public GameObject[] PRIZES;
    List<UI.Speech> Chatter = new List<UI.Speech>();

    public void INT()
    {
        Chatter.Clear();
        if (GameMaster.GM.Save.Data.COINS < COST)
        {
            Chatter.Add(UI.CreateSpeech(0, 0, "IT TAKES " + COST.ToString() + " COINS TO*OPEN THE BOX.", "", 0));
            GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            return;
        }
        Chatter.Add(UI.CreateSpeech(0, 0, "A LOCKED LOOT BOX.*IT OPENS FOR " + COST.ToString() + " COINS.", "", 0));
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "OPEN IT?";
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }

    public void Reply(bool ANSWER)
    {
        GameMaster.GM.Save.ADDCOINS(-COST);
        GetComponent<Animator>().SetTrigger("OPEN");
        GameObject PRIZE = Instantiate(PRIZES[Random.Range(0, PRIZES.Length)], transform.position, transform.rotation);
        // A prize kept hidden in the scene as a template comes out shown.
        PRIZE.SetActive(true);
        PRIZE.GetComponent<DRAW>().DRAW_IN(GameMaster.GM.PC.transform);
    }
}
