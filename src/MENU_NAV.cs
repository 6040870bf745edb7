using UnityEngine;

// A menu button (UIButton of type MENU_NAV on the same object) that leads to another screen.
public class MENU_NAV : MonoBehaviour
{
    // Named as the UI.MenuScreen each one opens.
    public enum MENU { MAIN, SAVES, MODE, OPTIONS, FEATS, PAUSEBASE }
    public MENU DESTINATION;
    public string TIP;   // shown while the button is selected

    public void SELECTED()
    {
        if (string.IsNullOrEmpty(TIP)) GameMaster.GM.UI.CLEAR_TEXT();
        else GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 8, 18, TIP, GameMaster.GM.UI.transform.position + new Vector3(-13, 3, 0));
    }

    public void GO_TO()
    {
        GameMaster.GM.UI.OpenMenu((UI.MenuScreen)System.Enum.Parse(typeof(UI.MenuScreen), DESTINATION.ToString()));
    }
}
