using UnityEngine;

// On the OPTIONS_UP / OPTIONS_DOWN buttons of an option row: steps the setting, saves and shows it.
public class OPTION_BUTTON : MonoBehaviour
{
    public enum OPTION { TEXT_SPEED, CAMERA, SFX, OST }
    public OPTION TYPE;

    public void Adjust(bool UP)
    {
        int STEP = UP ? 1 : -1;
        string SHOWN;
        switch (TYPE)
        {
            case OPTION.TEXT_SPEED:
                // Text speed stays within 0 to 5; a press past either end changes nothing but
                // still saves.
                GameMaster.GM.Save.PlayerOptions.TXT = Mathf.Clamp(GameMaster.GM.Save.PlayerOptions.TXT + STEP, 0, 5);
                GameMaster.GM.UI.ApplyTextSpeed();
                SHOWN = "TEXT SPEED " + GameMaster.GM.Save.PlayerOptions.TXT;
                break;
            case OPTION.SFX: case OPTION.OST:
                // The mixer's volumes, from 0 dB (8) down to -80 dB (0, silent) in steps of 10, applied at once.
                SaveSystem.Options O = GameMaster.GM.Save.PlayerOptions;
                // For example, -30 with UP gives -20, shown as 6; the clamp keeps the value within
                // -80 to 0.
                float VOL = Mathf.Clamp((TYPE == OPTION.SFX ? O.SFX : O.OST) + STEP * 10, -80, 0);
                if (TYPE == OPTION.SFX) O.SFX = VOL; else O.OST = VOL;
                GameMaster.GM.Save.VOL_CHECK();
                SHOWN = (TYPE == OPTION.SFX ? "SFX VOLUME " : "MUSIC VOLUME ") + (int)(VOL / 10 + 8);
                break;
            default:
                // The setting is stepped by its int value, so the values up to TILE5 must stay in
                // order, with 0 as the lowest.
                GameMaster.GM.Save.PlayerOptions.CAM = (SaveSystem.CAMERA_SETTING)Mathf.Clamp((int)GameMaster.GM.Save.PlayerOptions.CAM + STEP, 0, (int)SaveSystem.CAMERA_SETTING.TILE5);
                // Only the number is shown, so TILE3 reads "CAMERA 3".
                SHOWN = "CAMERA " + GameMaster.GM.Save.PlayerOptions.CAM.ToString().Replace("TILE", "");
                break;
        }
        // Every press saves the options, even when a clamp left the value unchanged.
        GameMaster.GM.Save.OptionsSave();
        GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 8, 18, SHOWN, GameMaster.GM.UI.transform.position + new Vector3(-13, 3, 0));
    }
}
