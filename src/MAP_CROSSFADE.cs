using UnityEngine;
using UnityEngine.Tilemaps;

// A trigger (Interactable type MAP_CROSSFADE) on the border between two map layers, such as a building's
// front and its inside. The player's trigger box calls CHECK every frame it touches it: the layer on the
// player's side of the trigger fades in and the other fades out, ALPHA stepping each fixed step
// (0 = only MAP_A shown, 1 = only MAP_B shown). MAP_B is the layer on the B_SIDE of the trigger.
public class MAP_CROSSFADE : MonoBehaviour
{
    public Tilemap MAP_A;
    public Tilemap MAP_B;
    public MotherBrain.DIRECTION B_SIDE = MotherBrain.DIRECTION.RIGHT;
    public float STEP = 0.05f;
    public float ALPHA;
    float TARGET;

    void Awake()
    {
        TARGET = ALPHA;
        APPLY();
    }

    public void CHECK()
    {
        Vector3 P = GameMaster.GM.PC.transform.position - transform.position;
        bool ON_B;
        switch (B_SIDE)
        {
            case MotherBrain.DIRECTION.LEFT: ON_B = P.x < 0; break;
            case MotherBrain.DIRECTION.UP: ON_B = P.y > 0; break;
            case MotherBrain.DIRECTION.DOWN: ON_B = P.y < 0; break;
            default: ON_B = P.x > 0; break;
        }
        TARGET = ON_B ? 1f : 0f;
    }

    void FixedUpdate()
    {
        if (ALPHA == TARGET) { return; }
        ALPHA = Mathf.MoveTowards(ALPHA, TARGET, STEP);
        APPLY();
    }

    void APPLY()
    {
        MAP_A.color = new Color(MAP_A.color.r, MAP_A.color.g, MAP_A.color.b, 1f - ALPHA);
        MAP_B.color = new Color(MAP_B.color.r, MAP_B.color.g, MAP_B.color.b, ALPHA);
    }
}
