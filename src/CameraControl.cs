using UnityEngine;

// The main camera. Outside NULL and LOCKED it follows the player's camera target (GameMaster.GM.PC.CAM_TAR)
// every frame, kept inside the CAMERA_BOUNDS colliders and on whole pixels. A BG_PARALAX sits on a child.
public class CameraControl : MonoBehaviour
{
    // NULL: placed by hand (menus, cutscenes); LOCKED: held still (death); the others follow the player.
    public enum CAMERASTATE { NULL, LOCKED, FULLROOM, OVERWORLD, OATHBIND }
    public CAMERASTATE STATE;
    public BG_PARALAX BG_PARALAX;
    public float SPEED = 8f;

    private Vector3 GOAL;
    private bool SEEKING;
    private float SHAKE_TIME, SHAKE_POWER;
    private Vector3 SHAKE_OFFSET;

    void Awake()
    {
        BG_PARALAX = GetComponentInChildren<BG_PARALAX>();
    }

    void LateUpdate()
    {
        transform.position -= SHAKE_OFFSET;
        SHAKE_OFFSET = Vector3.zero;
        if (STATE != CAMERASTATE.NULL && STATE != CAMERASTATE.LOCKED && GameMaster.GM.PC != null)
        {
            SEEK_BOUNDS(GameMaster.GM.PC.CAM_TAR);
        }
        if (SEEKING && STATE != CAMERASTATE.LOCKED)
        {
            transform.position = Vector3.MoveTowards(transform.position, GOAL, SPEED * GameMaster.GM.TimeMulti);
            BoundAndRound();
        }
        if (SHAKE_TIME > 0)
        {
            SHAKE_TIME -= Time.deltaTime;
            SHAKE_OFFSET = new Vector3(Mathf.Round(Random.Range(-SHAKE_POWER, SHAKE_POWER)), Mathf.Round(Random.Range(-SHAKE_POWER, SHAKE_POWER)), 0);
            transform.position += SHAKE_OFFSET;
        }
        BG_PARALAX.SCROLL(transform.position);
    }

    public void STATESWAP(CAMERASTATE S)
    {
        STATE = S;
        SEEKING = false;
        SHAKE_TIME = 0;
    }

    // Aims the camera at T, kept inside the bounds; the frame update moves it there (OATHBIND ignores bounds).
    public void SEEK_BOUNDS(Transform T)
    {
        GOAL = STATE == CAMERASTATE.OATHBIND ? new Vector3(T.position.x, T.position.y, -1f) : BOUND(T.position);
        SEEKING = true;
    }

    // Puts the camera on T at once.
    public void FORCE_BOUNDS(Transform T)
    {
        SEEK_BOUNDS(T);
        transform.position = GOAL;
        BoundAndRound();
    }

    public void SNAP_TO_PLAYER()
    {
        FORCE_BOUNDS(GameMaster.GM.PC.CAM_TAR);
    }

    public void BoundAndRound()
    {
        Vector3 P = STATE == CAMERASTATE.OATHBIND ? transform.position : BOUND(transform.position);
        transform.position = new Vector3(Mathf.Round(P.x), Mathf.Round(P.y), -1f);
    }

    // Shakes the view by up to POWER pixels for DURATION seconds.
    public void CameraShake(float DURATION, float POWER)
    {
        SHAKE_TIME = DURATION;
        SHAKE_POWER = POWER;
    }

    // The view reaches 128 to each side, 56 up and 72 down; a bound nearer than that pushes the point back,
    // the ceiling before the floor (as PlayerCharacter.CAM_BOUND does).
    private Vector3 BOUND(Vector3 P)
    {
        int MASK = MotherBrain.MB.CAMERA_BOUNDS;
        RaycastHit2D L = Physics2D.Raycast(P, Vector2.left, 128f, MASK);
        RaycastHit2D R = Physics2D.Raycast(P, Vector2.right, 128f, MASK);
        RaycastHit2D U = Physics2D.Raycast(P, Vector2.up, 56f, MASK);
        RaycastHit2D D = Physics2D.Raycast(P, Vector2.down, 72f, MASK);
        if (L.collider != null && R.collider == null) { P.x = L.point.x + 128f; }
        else if (R.collider != null && L.collider == null) { P.x = R.point.x - 128f; }
        if (U.collider != null) { P.y = U.point.y - 56f; }
        else if (D.collider != null) { P.y = D.point.y + 72f; }
        P.z = -1f;
        return P;
    }
}
