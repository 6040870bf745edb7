using UnityEngine;

/// <summary>
/// A hidden way out of a level (Interactable SECRET_EXIT, grounded interact). Like the astral
/// gates it sets the overworld arrival spot with FORCE_MOD_HELD and then returns to the overworld.
/// </summary>
public class SECRET_EXIT : MonoBehaviour
{
    public Vector3 EXIT_POSITION;

    public void TOUCH()
    {
        GameMaster.GM.PC.CutsceneLock(true);
        GameMaster.GM.FORCE_MOD_HELD(EXIT_POSITION);
        GameMaster.GM.ReturnOverworld();
    }
}
