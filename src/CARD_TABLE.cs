using System.Collections;
using UnityEngine;

// The card game screen (UI's MENUS child 10, UI.CARDS): each card played meets a random one; three wins or
// three losses end the game.
public class CARD_TABLE : MonoBehaviour
{
    public int WINS, LOSSES;
    GameMaster.STATE HELD_STATE;
    UI.GAME_ACTIVITY HELD_ACTIVITY;

    public void START()
    {
        WINS = 0; LOSSES = 0;
        HELD_STATE = GameMaster.GM.GAMESTATE; HELD_ACTIVITY = GameMaster.GM.UI.ACTIVITY;
        GameMaster.GM.UI.ACTIVITY = UI.GAME_ACTIVITY.CARDS;
        GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.UI);
        GameMaster.GM.UI.OpenMenu(UI.MenuScreen.CARDS);
    }

    // UIButton leaves the UI LOCKED while the card flashes; the round gives the menu back.
    public void PLAYER_PLAY(ELEMENTAL_CARD CARD)
    {
        ELEMENTAL_CARD.ELEMENT FOE = (ELEMENTAL_CARD.ELEMENT)Random.Range(0, 3);
        string RESULT = "DRAW";
        if (ELEMENTAL_CARD.BEATS(CARD.TYPE, FOE)) { WINS++; RESULT = "WIN"; }
        else if (ELEMENTAL_CARD.BEATS(FOE, CARD.TYPE)) { LOSSES++; RESULT = "LOSS"; }
        GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 3, 17, CARD.TYPE + " AGAINST " + FOE + "*" + RESULT + " " + WINS + "-" + LOSSES,
            GameMaster.GM.UI.transform.position + new Vector3(-66, 11, 0));
        if (WINS == 3 || LOSSES == 3) StartCoroutine(END());
        else GameMaster.GM.UI.STATUS = UI.UISTATE.PAUSEMENU;
    }

    // The deciding round stays shown for a moment, the UI still LOCKED, before the table closes.
    IEnumerator END()
    {
        yield return new WaitForSeconds(1.5f);
        QUIT();
    }

    public void QUIT()
    {
        GameMaster.GM.UI.OpenMenu(UI.MenuScreen.CLOSE);
        GameMaster.GM.UI.ACTIVITY = HELD_ACTIVITY;
        GameMaster.GM.GAME_STATE_CHANGE(HELD_STATE);
        GameMaster.GM.PC.CutsceneLock(false);
    }
}
