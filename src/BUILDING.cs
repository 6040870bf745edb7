using UnityEngine;

/// <summary>
/// Parent of an overworld building's doors. A child Interactable of type DOOR calls DOOR, one of
/// type WORLD_DOOR calls OVERWORLD_DOOR. Both load their scene through GameMaster.ZoneLoad; a
/// scene of 0 only moves the player within the current scene.
/// </summary>
public class BUILDING : MonoBehaviour
{
    public int SCENE;
    public Vector2 ENTRY;
    public GameMaster.STATE LOAD_STATE = GameMaster.STATE.OVERWORLD;
    public int WORLD_SCENE;
    public Vector2 WORLD_ENTRY;
    public GameMaster.STATE WORLD_LOAD_STATE = GameMaster.STATE.OVERWORLD;

    public void DOOR()
    {
        GameMaster.GM.ZoneLoad(SCENE, ENTRY, LOAD_STATE);
    }

    public void OVERWORLD_DOOR()
    {
        GameMaster.GM.ZoneLoad(WORLD_SCENE, WORLD_ENTRY, WORLD_LOAD_STATE);
    }
}
