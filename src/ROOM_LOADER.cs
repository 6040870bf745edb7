using UnityEngine;

// A trigger (Interactable type ROOM_LOADER) at a passage into ROOM: touching it loads ROOM at once if it
// is not already the active room. Interactable then cools the trigger down (CD).
public class ROOM_LOADER : MonoBehaviour
{
    public Room ROOM;

    public void LOAD_CHECK()
    {
        if (GameMaster.GM.ActiveRoom != ROOM) { ROOM.ActivateRoom(); }
    }
}
