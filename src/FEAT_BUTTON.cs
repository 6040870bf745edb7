using UnityEngine;

// A feat (achievement ID) on the feats screen (UIButton of type FEATTOOLTIP): selecting it names it and opens
// or shuts the window's rewards, pressing it describes it; a completed feat grants its rewards.
public class FEAT_BUTTON : MonoBehaviour
{
    public int ID;
    public string TITLE, INFO;
    public SaveSystem.COLOR_PREF COLOR;   // the player colour it grants
    public Sprite BACKDROP;    // the main-menu backdrop it grants

    bool DONE() { return GameMaster.GM.Save.OverallData.ACHIEVEMENTS[ID] == SaveSystem.ACHIEVEMENT.COMPLETED; }

    void SHOW(string S)
    {
        GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 8, 18, S, GameMaster.GM.UI.transform.position + new Vector3(-13, 3, 0));
    }

    public void Select()
    {
        GetComponentInParent<FEAT_WINDOW>().SHOW(this);
        SHOW(TITLE);
    }

    public void Press() { SHOW(INFO + (DONE() ? "*COMPLETE" : "*INCOMPLETE")); }

    public void ACTIVATE_REWARD_COLOR()
    {
        GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR = COLOR;
        GameMaster.GM.C_CNTRL.SET_PLAYER(GameMaster.GM.Save.PlayerOptions.PLAYER_COLOR);
        GameMaster.GM.Save.OptionsSave();
    }

    public void ACTIVATE_REWARD_MENU()
    {
        GameMaster.GM.UI.transform.GetChild(0).GetChild(1).GetChild(6).GetComponent<SpriteRenderer>().sprite = BACKDROP;
    }
}
