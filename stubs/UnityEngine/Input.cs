// Stand-in for the Unity Input System's keyboard and gamepad. The start program and the tests set a
// control's state with Press/Release; the game's InputManager reads isPressed, wasPressedThisFrame and
// wasReleasedThisFrame, which hold for the frame that follows the change.
using System;
using System.Collections.Generic;
using UnityEngine.InputSystem.Controls;

namespace UnityEngine.InputSystem
{
    public enum Key { None, Space, Enter, Escape, Backspace, Tab, LeftShift, RightShift, LeftArrow, RightArrow, UpArrow, DownArrow,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

    internal static class InputState
    {
        internal static readonly List<ButtonControl> All = new List<ButtonControl>();
        internal static void BeginFrame() { foreach (var b in All) b.Latch(); }
    }

    public partial class InputDevice
    {
        protected ButtonControl Button(string name) { var b = new ButtonControl(name); InputState.All.Add(b); return b; }
        /// <summary>Releases every control of the device.</summary>
        public void ReleaseAll() { foreach (var b in InputState.All) b.Release(); }
    }

    public partial class Keyboard : InputDevice
    {
        readonly Dictionary<Key, KeyControl> keys = new Dictionary<Key, KeyControl>();
        public static Keyboard current { get; set; } = new Keyboard();
        public Keyboard()
        {
            foreach (Key k in Enum.GetValues(typeof(Key))) { var c = new KeyControl(k); InputState.All.Add(c); keys[k] = c; }
        }
        public KeyControl this[Key key] => keys[key];
        /// <summary>
        /// A control of its own that only reports Key.None; in the Input System, anyKey is pressed
        /// while any key is.
        /// </summary>
        public KeyControl anyKey => keys[Key.None];
        public KeyControl spaceKey => keys[Key.Space];
        public KeyControl enterKey => keys[Key.Enter];
        public KeyControl escapeKey => keys[Key.Escape];
        public KeyControl backspaceKey => keys[Key.Backspace];
        public KeyControl tabKey => keys[Key.Tab];
        public KeyControl leftShiftKey => keys[Key.LeftShift];
        public KeyControl leftArrowKey => keys[Key.LeftArrow];
        public KeyControl rightArrowKey => keys[Key.RightArrow];
        public KeyControl upArrowKey => keys[Key.UpArrow];
        public KeyControl downArrowKey => keys[Key.DownArrow];
        public KeyControl aKey => keys[Key.A];
        public KeyControl cKey => keys[Key.C];
        public KeyControl dKey => keys[Key.D];
        public KeyControl qKey => keys[Key.Q];
        public KeyControl eKey => keys[Key.E];
        public KeyControl sKey => keys[Key.S];
        public KeyControl vKey => keys[Key.V];
        public KeyControl wKey => keys[Key.W];
        public KeyControl xKey => keys[Key.X];
        public KeyControl zKey => keys[Key.Z];
    }

    public partial class Gamepad : InputDevice
    {
        public static Gamepad current { get; set; } = new Gamepad();
        public Gamepad()
        {
            buttonSouth = Button("buttonSouth"); buttonEast = Button("buttonEast"); buttonWest = Button("buttonWest"); buttonNorth = Button("buttonNorth");
            startButton = Button("start"); selectButton = Button("select"); leftShoulder = Button("leftShoulder"); rightShoulder = Button("rightShoulder");
            leftTrigger = Button("leftTrigger"); rightTrigger = Button("rightTrigger");
            dpad = new DpadControl(Button("up"), Button("down"), Button("left"), Button("right"));
            leftStick = new StickControl();
        }
        public ButtonControl buttonSouth, buttonEast, buttonWest, buttonNorth, startButton, selectButton, leftShoulder, rightShoulder, leftTrigger, rightTrigger;
        public DpadControl dpad;
        public StickControl leftStick;
    }
}

namespace UnityEngine.InputSystem.Controls
{
    public partial class ButtonControl
    {
        bool state, now, before;
        public string name { get; }
        public ButtonControl(string name) { this.name = name; }
        public void Press() => state = true;
        public void Release() => state = false;
        internal void Latch() { before = now; now = state; }
        public bool isPressed => now;
        public bool wasPressedThisFrame => now && !before;
        public bool wasReleasedThisFrame => !now && before;
        /// <summary>
        /// Only 0 or 1, so the triggers here have no partial press, unlike the Input System's
        /// analog triggers.
        /// </summary>
        public float ReadValue() => now ? 1f : 0f;
    }
    public partial class KeyControl : ButtonControl
    {
        public Key keyCode { get; }
        public KeyControl(Key key) : base(key.ToString()) { keyCode = key; }
    }
    public partial class DpadControl
    {
        public readonly ButtonControl up, down, left, right;
        public DpadControl(ButtonControl up, ButtonControl down, ButtonControl left, ButtonControl right) { this.up = up; this.down = down; this.left = left; this.right = right; }
        public Vector2 ReadValue() => new Vector2(right.ReadValue() - left.ReadValue(), up.ReadValue() - down.ReadValue());
    }
    public partial class StickControl
    {
        Vector2 value;
        public void Set(Vector2 v) => value = v;
        public Vector2 ReadValue() => value;
    }
}
