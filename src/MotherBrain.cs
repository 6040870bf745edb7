using UnityEngine;

// The shared world rules: directions, layer masks and the probes that movers use against them.
// Layers by name: WALL solid terrain and blocks (stops every side), PLATFORM ground that is only stood on,
// PLAYER_WALL walls that stop only the player, PLAYERTRIGGERS what the player and its ball touch (tags INT,
// ENEMY, BOSS ...), HITABLES what a swing hits, CAMERA_BOUNDS the camera's limits.
public class MotherBrain : MonoBehaviour
{
    public static MotherBrain MB;
    public enum DIRECTION { NULL, UP, DOWN, LEFT, RIGHT, UPLEFT, UPRIGHT, DOWNLEFT, DOWNRIGHT }

    public LayerMask WALL, GROUND, CIELING, PLAYER_WALL, PLAYERTRIGGERS, HITABLES, CAMERA_BOUNDS;
    private AudioSource SFX;

    void Awake()
    {
        MB = this;
        SFX = GetComponent<AudioSource>();
        WALL = LayerMask.GetMask("WALL");
        GROUND = LayerMask.GetMask("WALL", "PLATFORM");
        CIELING = LayerMask.GetMask("WALL");
        PLAYER_WALL = LayerMask.GetMask("WALL", "PLAYER_WALL");
        PLAYERTRIGGERS = LayerMask.GetMask("PLAYERTRIGGERS");
        HITABLES = LayerMask.GetMask("HITABLES");
        CAMERA_BOUNDS = LayerMask.GetMask("CAMERA_BOUNDS");
    }

    // One step in D; diagonals move a full step on both axes.
    private static Vector2 STEP(DIRECTION D)
    {
        switch (D)
        {
            case DIRECTION.UP: return new Vector2(0, 1);
            case DIRECTION.DOWN: return new Vector2(0, -1);
            case DIRECTION.LEFT: return new Vector2(-1, 0);
            case DIRECTION.RIGHT: return new Vector2(1, 0);
            case DIRECTION.UPLEFT: return new Vector2(-1, 1);
            case DIRECTION.UPRIGHT: return new Vector2(1, 1);
            case DIRECTION.DOWNLEFT: return new Vector2(-1, -1);
            case DIRECTION.DOWNRIGHT: return new Vector2(1, -1);
            default: return Vector2.zero;
        }
    }

    // True when nothing solid lies within Distance of Pos toward D: walls, plus ground below or ceiling
    // above; PLAYER also counts the walls that stop only the player. NULL tests Pos itself.
    public bool MoveCheck(Vector3 Pos, DIRECTION D, bool PLAYER, float Distance)
    {
        Vector2 V = STEP(D);
        int MASK = PLAYER ? PLAYER_WALL : WALL;
        if (V.y < 0) { MASK |= GROUND; }
        else if (V.y > 0) { MASK |= CIELING; }
        return Physics2D.Raycast(Pos, V, V.magnitude * Distance, MASK).collider == null;
    }

    // Ground within Distance straight below T.
    public bool GROUND_CHECK(int Distance, Transform T)
    {
        return Physics2D.Raycast(T.position, Vector2.down, Distance, GROUND).collider != null;
    }

    // True while there is ground within Depth below the point Ahead units toward D (no cliff there).
    public bool CliffCheck(Vector3 Pos, DIRECTION D, int Depth, int Ahead)
    {
        return Physics2D.Raycast((Vector2)Pos + STEP(D) * Ahead, Vector2.down, Depth, GROUND).collider != null;
    }

    // True when nothing under a block's width (28) lies within Distance below Pos, so the block falls.
    public bool INT_FALL_CHECK(Vector3 Pos, int Distance)
    {
        return Physics2D.BoxCastAll(Pos, new Vector2(28, 1), 0f, Vector2.down, Distance, GROUND).Length == 0;
    }

    // A falling 32x32 block at Pos crushes the enemies and the player it overlaps.
    public void FALL_CrushCheck(Vector3 Pos)
    {
        foreach (RaycastHit2D H in Physics2D.BoxCastAll(Pos, new Vector2(32, 32), 0f, Vector2.zero, 0f, PLAYERTRIGGERS))
        {
            if (H.collider.CompareTag("ENEMY")) { H.collider.GetComponent<Enemy>().TAKE_DAMAGE(); }
        }
        PlayerCharacter PC = GameMaster.GM.PC;
        // The player's body is the 12x24 box whose centre sits 8 below its pivot.
        if (PC != null && Mathf.Abs(PC.transform.position.x - Pos.x) < 22 && Mathf.Abs(PC.transform.position.y - 8 - Pos.y) < 28)
        {
            PC.Death();
        }
    }

    // A player shot hits the enemy or boss it overlaps and pops.
    public void Player_Proj_Check(PLAYER_PROJECTILE P)
    {
        foreach (RaycastHit2D H in Physics2D.BoxCastAll(P.transform.position, new Vector2(16, 16), 0f, Vector2.zero, 0f, PLAYERTRIGGERS))
        {
            if (H.collider.CompareTag("ENEMY")) { H.collider.GetComponent<Enemy>().TAKE_DAMAGE(); P.Pop(); return; }
            if (H.collider.CompareTag("BOSS")) { H.collider.GetComponent<BOSS>().Hit(); P.Pop(); return; }
        }
    }

    // True when a shot at T has run into a wall.
    public bool POP_CHECK(Transform T)
    {
        return Physics2D.BoxCastAll(T.position, new Vector2(8, 8), 0f, Vector2.zero, 0f, WALL).Length > 0;
    }

    public Vector3 PixelLock(Vector3 V)
    {
        return new Vector3(Mathf.Round(V.x), Mathf.Round(V.y), V.z);
    }

    public int INT_TO_8GRID(int N)
    {
        return Mathf.RoundToInt(N / 8f) * 8;
    }

    public Vector3 VectorTo8Grid(Vector3 V)
    {
        return new Vector3(INT_TO_8GRID(Mathf.RoundToInt(V.x)), INT_TO_8GRID(Mathf.RoundToInt(V.y)), V.z);
    }

    // Enemy sounds come from the game's SFX list and play on this object's own AudioSource.
    public void PLAY_ENEMY_SFX(int ID)
    {
        AudioManager.PLAY_CLIP(SFX, GameMaster.GM.PullSFX(ID), false);
    }
}
