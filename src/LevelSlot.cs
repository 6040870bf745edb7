using UnityEngine;

// An entrance on the world map: touching it names its level, A enters it; a level not unlocked yet stays shut.
public class LevelSlot : MonoBehaviour
{
    public int SCENE;     // scene of the level, as ZoneLoad takes it
    public int ID;        // its entry in Save.Data.LEVELS
    public string TITLE;

    bool UNLOCKED() { return GameMaster.GM.Save.Data.LEVELS[ID].COMPLETIONSTATE != SaveSystem.LEVEL.STATE.LOCKED; }

    public void LaunchTooltip()
    {
        GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 3, 17, UNLOCKED() ? TITLE : "LOCKED", GameMaster.GM.UI.transform.position + new Vector3(-66, 11, 0));
    }

    public void LaunchLevel()
    {
        if (!UNLOCKED()) return;
        GameMaster.GM.UI.CLEAR_TEXT();
        GameMaster.GM.ZoneLoad(SCENE, Vector2.zero, GameMaster.STATE.INGAME);
    }
}
