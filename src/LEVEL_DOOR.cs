using UnityEngine;

/// <summary>
/// A door into a level scene. Interactable LEVEL_DOOR calls ENTER_DOOR when the grounded player
/// presses up on it; LEVEL_TRANSITION calls it on plain contact.
/// </summary>
public class LEVEL_DOOR : MonoBehaviour
{
    // Build index handed to GameMaster.ZoneLoad (LevelID becomes SCENE - 3).
    public int SCENE;
    public Vector2 POSITION;
    public GameMaster.STATE LOAD_STATE = GameMaster.STATE.INGAME;

    public void ENTER_DOOR()
    {
        GameMaster.GM.PC.CutsceneLock(true);
        GameMaster.GM.PC.Ball.DOOR_CHECK(true);
        GameMaster.GM.ZoneLoad(SCENE, POSITION, LOAD_STATE);
    }
}
