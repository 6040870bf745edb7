using UnityEngine;

// A pause-menu button that describes an item: the equipped pocket item (POCKET_TOOLTIP) or its own INFO (ITEM_TOOLTIP).
public class TOOLTIP_BUTTON : MonoBehaviour
{
    public string INFO;

    public void LAUNCH_TOOLTIP()
    {
        string TIP = GetComponent<UIButton>().BT == UIButton.ButtonType.POCKET_TOOLTIP
            ? "POCKET:*" + GameMaster.GM.PC.POCKET.ToString().Replace('_', ' ') : INFO;
        GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 8, 18, TIP, GameMaster.GM.UI.transform.position + new Vector3(-13, 3, 0));
    }
}
