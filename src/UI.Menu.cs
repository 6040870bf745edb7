using System.Collections;
using UnityEngine;

// Menus: one screen of MENUS is open at a time (ActiveScreen) and SelectedButton is the UIButton under the cursor.
// GameMaster routes the buttons here by its GAMESTATE; what they do depends on STATUS.
public partial class UI
{
    // The value is the screen's child index under MENUS (child 6 is the backdrop, no screen).
    public enum MenuScreen { SPLASH = 0, MAIN = 1, SAVES = 2, MODE = 3, FEATS = 4, OPTIONS = 5, PAUSEBASE = 7, YESNO = 8, GAMEOVER = 9, CARDS = 10, CLOSE = -1 }
    public MenuScreen ActiveScreen = MenuScreen.CLOSE;
    public UIButton SelectedButton;
    public GameObject YesNo;
    public GAMEOVER_SCREEN GO_SCREEN;
    public CARD_TABLE CARDS;
    Transform MENUS;
    UIButton HELD;

    GameObject SCREEN(MenuScreen S) { return MENUS.GetChild((int)S).gameObject; }

    // Opens S alone (CLOSE closes all) and selects its first button.
    public void OpenMenu(MenuScreen S)
    {
        foreach (MenuScreen M in System.Enum.GetValues(typeof(MenuScreen))) if (M != MenuScreen.CLOSE) SCREEN(M).SetActive(M == S);
        ActiveScreen = S;
        CLEAR_TEXT();
        if (S == MenuScreen.CLOSE) { SELECT(null); STATUS = UISTATE.INACTIVE; return; }
        STATUS = ACTIVITY == GAME_ACTIVITY.MAINMENU ? UISTATE.MAINMENU : UISTATE.PAUSEMENU;
        UIButton[] B = SCREEN(S).GetComponentsInChildren<UIButton>();
        SELECT(B.Length > 0 ? B[0] : null);
        Debug.Log("[UI] menu: " + S);
    }

    void SELECT(UIButton B)
    {
        if (SelectedButton) SelectedButton.DeselectButton();
        SelectedButton = B;
        if (B) B.SelectButton();
    }

    // Moves the selection through the buttons of the open screen, or of the yes/no box while it asks.
    void MOVE(int STEP)
    {
        UIButton[] B = (STATUS == UISTATE.YESNO ? YesNo : SCREEN(ActiveScreen)).GetComponentsInChildren<UIButton>();
        if (B.Length == 0) return;
        SELECT(B[(System.Array.IndexOf(B, SelectedButton) + STEP + B.Length) % B.Length]);
    }

    bool IN_MENU() { return STATUS == UISTATE.MAINMENU || STATUS == UISTATE.PAUSEMENU || STATUS == UISTATE.YESNO; }

    public void StartMainMenu()
    {
        ACTIVITY = GAME_ACTIVITY.MAINMENU;
        MENUS.GetChild(6).gameObject.SetActive(true);
        OpenMenu(MenuScreen.SPLASH);
    }

    // From the splash to the main menu, under the cover.
    public void MAIN_TRANSITION() { StartCoroutine(MAIN_FADE()); }
    IEnumerator MAIN_FADE()
    {
        STATUS = UISTATE.LOCKED;
        ScreenTransition(true);
        yield return new WaitForSecondsRealtime(.5f);
        OpenMenu(MenuScreen.MAIN);
        ScreenTransition(false);
    }

    public void GAME_OVER(bool ON)
    {
        // Set directly: the death left the game in CUTSCENE, which GAME_STATE_CHANGE never leaves for UI.
        if (ON) { GameMaster.GM.GAMESTATE = GameMaster.STATE.UI; OpenMenu(MenuScreen.GAMEOVER); }
        else if (ActiveScreen == MenuScreen.GAMEOVER) OpenMenu(MenuScreen.CLOSE);
    }

    public void FORCE_CLOSE_PAUSE() { OpenMenu(MenuScreen.CLOSE); }

    // The button that asked a confirmation, kept for what follows the answer.
    public void HOLD_BUTTON(UIButton B) { HELD = B; }

    // After a save was deleted its slot (the parent of the held delete button) is selected and rebuilt.
    public void POST_DELETE(int SLOT)
    {
        ActiveScreen = MenuScreen.SAVES;
        HELD.SaveDeleted();
    }

    public void AButton(bool Up)
    {
        switch (STATUS)
        {
            case UISTATE.DIALOGUE: ADVANCE(); break;
            case UISTATE.YESNO: Reply(SelectedButton.BT == UIButton.ButtonType.YES); break;
            case UISTATE.MAINMENU: case UISTATE.PAUSEMENU: if (SelectedButton) SelectedButton.EnterButton(); break;
            case UISTATE.READING_LETTER: GameMaster.GM.HeldInt.GetComponent<MAILBOX>().GET_INPUT(); break;
        }
    }

    // B answers no to an open question (GameMaster's confirmations keep the menu's STATUS), else goes back.
    public void BButton(bool Up)
    {
        if (ActiveScreen == MenuScreen.YESNO && IN_MENU()) { Reply(false); return; }
        switch (STATUS)
        {
            case UISTATE.YESNO: Reply(false); break;
            case UISTATE.MAINMENU: if (ActiveScreen != MenuScreen.MAIN && ActiveScreen != MenuScreen.SPLASH) OpenMenu(MenuScreen.MAIN); break;
            case UISTATE.PAUSEMENU:
                if (ActiveScreen == MenuScreen.PAUSEBASE) GameMaster.GM.Pause(false);
                else if (ActiveScreen == MenuScreen.OPTIONS) OpenMenu(MenuScreen.PAUSEBASE);
                break;
        }
    }

    public void XButton(bool Up) { if (!Up && IN_MENU()) MOVE(-1); }
    public void YButton(bool Up) { if (!Up && IN_MENU()) MOVE(1); }

    public void StartButton()
    {
        if (STATUS == UISTATE.PAUSEMENU && (ActiveScreen == MenuScreen.PAUSEBASE || ActiveScreen == MenuScreen.OPTIONS)) GameMaster.GM.Pause(false);
        else if (STATUS == UISTATE.MAINMENU && ActiveScreen == MenuScreen.SPLASH && SelectedButton) SelectedButton.EnterButton();
    }
}
