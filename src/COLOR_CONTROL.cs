using UnityEngine;

// The palettes, on GameMaster's object: the player's colour set (on the shared player material) and the
// colour stages the CG art fades through.
public class COLOR_CONTROL : MonoBehaviour
{
    // STAGE1 is full colour, each later stage darker, STAGE4 black.
    public enum CG_STATE { STAGE1, STAGE2, STAGE3, STAGE4 }
    // Whether a fade or pan is still running.
    public enum CHANGING { OFF, ON }

    public SaveSystem.COLOR_PREF PLAYER_COLOR;
    public Material PLAYER_MAT;

    void Awake()
    {
        PLAYER_MAT = Resources.Load<Material>("MATS/BELLE_MAT");
    }

    public void SET_PLAYER(SaveSystem.COLOR_PREF P)
    {
        PLAYER_COLOR = P;
        PLAYER_MAT.SetFloat("_PALETTE", (int)P);
    }

    public Color STAGE_COLOR(CG_STATE S)
    {
        float V = 1f - (int)S / 3f;
        return new Color(V, V, V, 1f);
    }
}
