using UnityEngine;

// The game-over screen (UI's MENUS child 9, UI.GO_SCREEN) with its GO_QUIT and GO_CONT buttons; its
// Animator (BG) slides toward the one selected.
public class GAMEOVER_SCREEN : MonoBehaviour
{
    public Animator BG;

    void Awake() { BG = GetComponent<Animator>(); }

    // Game over only comes in arcade runs: quit to the main menu, or start the run again.
    public void QUITTER() { GameMaster.GM.QuitToMenu(); }
    public void GO_ON() { GameMaster.GM.ARCADE_RESET(); }
}
