using UnityEngine;

// One room of a level, entered through its Interactable (type ROOM): the player's trigger box touching
// it calls ActivateRoom every frame. The room's centre is its position and its size is localScale * 16
// (Projectile reads the bottom edge as y - localScale.y * 8). ROOM_Obs holds what the room spawns
// (enemies, hazards ...), kept inactive as a template; each load makes a fresh active copy, ACTIVE_Obs,
// and unloading destroys that copy with whatever was parented to it (projectiles).
public class Room : MonoBehaviour
{
    // PASSIVE rooms have no fighting: a guitar there is played through Interact, elsewhere it attacks.
    public enum RoomType { NORMAL, PASSIVE }
    public RoomType Type;
    public GameObject ROOM_Obs;
    public GameObject ACTIVE_Obs;

    void Awake()
    {
        ROOM_Obs.SetActive(false);
    }

    /// <summary>
    /// Becomes GameMaster's ActiveRoom, unloading the room left behind. Staying in the room does nothing.
    /// </summary>
    public void ActivateRoom()
    {
        if (GameMaster.GM.ActiveRoom == this) { return; }
        if (GameMaster.GM.ActiveRoom != null) { GameMaster.GM.ActiveRoom.UnloadRoom(); }
        GameMaster.GM.ActiveRoom = this;
        LoadRoom();
    }

    void LoadRoom()
    {
        // The copy goes where the template sits (same parent, same local placement).
        ACTIVE_Obs = Instantiate(ROOM_Obs, ROOM_Obs.transform.parent);
        ACTIVE_Obs.SetActive(true);
    }

    public void UnloadRoom()
    {
        if (ACTIVE_Obs != null) { Destroy(ACTIVE_Obs); }
        ACTIVE_Obs = null;
    }

    /// <summary>
    /// Oathbind's revival changed the quest stage: the room's objects are loaded again so each one
    /// re-checks the save in its Awake (OATHBIND shows itself once its quest is no longer NULL).
    /// </summary>
    public void OATH_LOAD()
    {
        UnloadRoom();
        LoadRoom();
    }
}
