using UnityEngine;

// An entrance on the world map: touching it names its level, A enters it.
public class LevelSlot : MonoBehaviour
{
    public int SCENE;     // scene of the level, as ZoneLoad takes it
    public string TITLE;

    public void LaunchTooltip()
    {
        GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 3, 17, TITLE, GameMaster.GM.UI.transform.position + new Vector3(-66, 11, 0));
    }

    public void LaunchLevel()
    {
        GameMaster.GM.UI.CLEAR_TEXT();
        GameMaster.GM.ZoneLoad(SCENE, Vector2.zero, GameMaster.STATE.INGAME);
    }
}
