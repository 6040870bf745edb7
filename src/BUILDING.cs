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
    public int WORLD_SCENE;
    public Vector2 WORLD_ENTRY;

    public void DOOR()
    {
        GameMaster.GM.ZoneLoad(SCENE, ENTRY, GameMaster.STATE.OVERWORLD);
    }

    public void OVERWORLD_DOOR()
    {
        GameMaster.GM.ZoneLoad(WORLD_SCENE, WORLD_ENTRY, GameMaster.STATE.OVERWORLD);
    }
}
