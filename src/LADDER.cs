using UnityEngine;

/// <summary>
/// Interactable LADDER: pressing up on it (Interact) grabs it. The player is held within LAD_X
/// either side of the ladder's centre and within LAD_Y of it vertically (see PlayerCharacter.Climb).
/// </summary>
public class LADDER : MonoBehaviour
{
    public int LAD_X = 4;
    public int LAD_Y = 32;

    public void PLAYER_GRAB()
    {
        GameMaster.GM.PC.Climb(GetComponent<Interactable>(), LAD_X, LAD_Y);
    }

    /// <summary>
    /// Called through Interactable.LADDER_RESET when the player jumps off: the climbing pose that
    /// Climb switched on is switched off again.
    /// </summary>
    public void RESET()
    {
        GameMaster.GM.PC.AnimBool("LADDER", false);
    }
}
