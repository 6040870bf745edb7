using UnityEngine;
using UnityEngine.InputSystem;

// Reads the keyboard and gamepad each frame into X/Y and SPRINT_BUTTON, and sends GameMaster each button's
// press (Up false) and release (Up true).
// Keyboard: arrows or WASD move; Z = A, X = B, C = X, V = Y, Enter or Escape = Start, Q = LT, E = RT, Left Shift = sprint.
// Gamepad: left stick or d-pad move; south/east/west/north = A/B/X/Y, start = Start, triggers = LT/RT, shoulders = sprint.
public class InputManager : MonoBehaviour
{
    public static InputManager IM;
    // DOWN while held, UP on the frame it is let go, NULL otherwise.
    public enum BUTTON_STATUS { NULL, DOWN, UP }

    public float X, Y;
    public BUTTON_STATUS SPRINT_BUTTON;
    private enum BUTTON { A, B, X, Y, START, LT, RT, SPRINT }
    private readonly bool[] HELD = new bool[8];

    void Awake()
    {
        IM = this;
    }

    void Update()
    {
        Keyboard K = Keyboard.current;
        Gamepad G = Gamepad.current;
        Vector2 PAD = G.dpad.ReadValue() + G.leftStick.ReadValue();
        X = Mathf.Clamp(Axis(K.rightArrowKey.isPressed || K.dKey.isPressed, K.leftArrowKey.isPressed || K.aKey.isPressed) + PAD.x, -1f, 1f);
        Y = Mathf.Clamp(Axis(K.upArrowKey.isPressed || K.wKey.isPressed, K.downArrowKey.isPressed || K.sKey.isPressed) + PAD.y, -1f, 1f);

        Press(BUTTON.A, K.zKey.isPressed || G.buttonSouth.isPressed);
        Press(BUTTON.B, K.xKey.isPressed || G.buttonEast.isPressed);
        Press(BUTTON.X, K.cKey.isPressed || G.buttonWest.isPressed);
        Press(BUTTON.Y, K.vKey.isPressed || G.buttonNorth.isPressed);
        Press(BUTTON.START, K.enterKey.isPressed || K.escapeKey.isPressed || G.startButton.isPressed);
        Press(BUTTON.LT, K.qKey.isPressed || G.leftTrigger.isPressed);
        Press(BUTTON.RT, K.eKey.isPressed || G.rightTrigger.isPressed);

        bool SPRINT = K.leftShiftKey.isPressed || G.leftShoulder.isPressed || G.rightShoulder.isPressed;
        SPRINT_BUTTON = SPRINT ? BUTTON_STATUS.DOWN : HELD[(int)BUTTON.SPRINT] ? BUTTON_STATUS.UP : BUTTON_STATUS.NULL;
        HELD[(int)BUTTON.SPRINT] = SPRINT;
    }

    private static float Axis(bool Plus, bool Minus)
    {
        return (Plus ? 1f : 0f) - (Minus ? 1f : 0f);
    }

    // Calls GameMaster only when the button changes: false as it goes down, true as it comes up.
    private void Press(BUTTON B, bool Down)
    {
        if (Down == HELD[(int)B]) { return; }
        HELD[(int)B] = Down;
        bool Up = !Down;
        switch (B)
        {
            case BUTTON.A: GameMaster.GM.AButton(Up); break;
            case BUTTON.B: GameMaster.GM.BButton(Up); break;
            case BUTTON.X: GameMaster.GM.XButton(Up); break;
            case BUTTON.Y: GameMaster.GM.YButton(Up); break;
            case BUTTON.START: GameMaster.GM.StartButton(Up); break;
            case BUTTON.LT: GameMaster.GM.LTButton(Up); break;
            case BUTTON.RT: GameMaster.GM.RTButton(Up); break;
        }
    }
}
