using System.Collections.Generic;
using UnityEngine;

// Shows the cutscene art on this object's SpriteRenderer: CG_SPRITES by ID (INITIATE), FULLSCREEN_SPRITES by ID
// (FULLSCREEN). The art can fade through COLOR_CONTROL's colour stages and pan to a point; CG_COLOR_STATUS and
// MOVING_STATUS stay ON until the fade or pan is done. LETTER_SPRITES are the letters other scripts show.
public class CG_CONTROLLER : MonoBehaviour
{
    // Pan speeds: SLOW halves the step, SLOWER quarters it, SLOWEST eighths it; PLAYER_DETECT (a boss spotting
    // the player) pans four times as fast.
    public enum MOVEMENT_TYPE { NORMAL, SLOW, SLOWER, SLOWEST, PLAYER_DETECT }

    public List<Sprite> CG_SPRITES = new List<Sprite>();
    public List<Sprite> FULLSCREEN_SPRITES = new List<Sprite>();
    public List<Sprite> LETTER_SPRITES = new List<Sprite>();
    public COLOR_CONTROL.CHANGING CG_COLOR_STATUS, MOVING_STATUS;
    public COLOR_CONTROL.CG_STATE STAGE;
    public int FADE_FRAMES = 8;

    private SpriteRenderer IMAGE;
    private COLOR_CONTROL.CG_STATE FADE_TO;
    private int FRAMES;
    private Vector3 MOVE_TO;
    private float STEP;

    void Awake()
    {
        IMAGE = GetComponent<SpriteRenderer>();
        IMAGE.enabled = false;
    }

    // The art stands still while the game is paused (timeScale 0), as the cutscenes' own waits do.
    void Update()
    {
        if (Time.timeScale == 0) { return; }
        if (CG_COLOR_STATUS == COLOR_CONTROL.CHANGING.ON && --FRAMES <= 0)
        {
            SET_STAGE(FADE_TO > STAGE ? STAGE + 1 : STAGE - 1);
            FRAMES = FADE_FRAMES;
            if (STAGE == FADE_TO) { CG_COLOR_STATUS = COLOR_CONTROL.CHANGING.OFF; }
        }
        if (MOVING_STATUS == COLOR_CONTROL.CHANGING.ON)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, MOVE_TO, STEP);
            if (transform.localPosition == MOVE_TO) { MOVING_STATUS = COLOR_CONTROL.CHANGING.OFF; }
        }
    }

    public void INITIATE(int ID, Vector2 POS, COLOR_CONTROL.CG_STATE S)
    {
        SHOW(CG_SPRITES[ID], POS, S);
    }

    public void FULLSCREEN(int ID)
    {
        SHOW(FULLSCREEN_SPRITES[ID], Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
    }

    public void CLOSE_CG()
    {
        IMAGE.enabled = false;
        CG_COLOR_STATUS = COLOR_CONTROL.CHANGING.OFF;
        MOVING_STATUS = COLOR_CONTROL.CHANGING.OFF;
    }

    // Fades in to full colour (true) or out to black (false), one stage every FADE_FRAMES frames.
    public void TRANSITION_COLOR(bool IN)
    {
        FADE_TO = IN ? COLOR_CONTROL.CG_STATE.STAGE1 : COLOR_CONTROL.CG_STATE.STAGE4;
        FRAMES = FADE_FRAMES;
        CG_COLOR_STATUS = STAGE == FADE_TO ? COLOR_CONTROL.CHANGING.OFF : COLOR_CONTROL.CHANGING.ON;
    }

    // Pans the art to TARGET at SPEED units a frame, scaled by TYPE.
    public void START_MOVEMENT(int SPEED, Vector3 TARGET, int TYPE = 0)
    {
        START_MOVEMENT(SPEED, TARGET, (MOVEMENT_TYPE)TYPE);
    }

    public void START_MOVEMENT(int SPEED, Vector3 TARGET, MOVEMENT_TYPE TYPE)
    {
        MOVE_TO = new Vector3(TARGET.x, TARGET.y, transform.localPosition.z);
        STEP = TYPE == MOVEMENT_TYPE.PLAYER_DETECT ? SPEED * 4f : SPEED / Mathf.Pow(2, (int)TYPE);
        MOVING_STATUS = COLOR_CONTROL.CHANGING.ON;
    }

    private void SHOW(Sprite ART, Vector2 POS, COLOR_CONTROL.CG_STATE S)
    {
        IMAGE.sprite = ART;
        IMAGE.enabled = true;
        transform.localPosition = new Vector3(POS.x, POS.y, transform.localPosition.z);
        SET_STAGE(S);
        CG_COLOR_STATUS = COLOR_CONTROL.CHANGING.OFF;
        MOVING_STATUS = COLOR_CONTROL.CHANGING.OFF;
    }

    private void SET_STAGE(COLOR_CONTROL.CG_STATE S)
    {
        STAGE = S;
        IMAGE.color = GameMaster.GM.C_CNTRL.STAGE_COLOR(S);
    }
}
