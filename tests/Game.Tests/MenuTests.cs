using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Menu screens are children of the UI's first child's second child, taken at the index of
    /// their MenuScreen value, so the enum order has to match the child order.
    /// </summary>
    Transform Screen(UI.MenuScreen s) => GM.UI.transform.GetChild(0).GetChild(1).GetChild((int)s);
    /// <summary>
    /// Button i is simply the screen's i-th child; this breaks if any non-button child sits before
    /// the buttons.
    /// </summary>
    UIButton Button(UI.MenuScreen s, int i) => Screen(s).GetChild(i).GetComponent<UIButton>();

    [Fact]
    public void OptionsChangedWithTheButtonsAreSavedAndReadBackByTheNextBoot()
    {
        ToMainMenu();
        Tap(Key.V); Tap(Key.V);                                 // Y twice: the OPTIONS button
        A();
        Until(() => GM.UI.ActiveScreen == UI.MenuScreen.OPTIONS, 60, "options");
        A();                                                    // text speed up
        Until(() => GM.Save.PlayerOptions.TXT == 4, 30, "text speed 4");
        Assert.Equal("TEXT SPEED 4", GM.UI.Text.text);
        Tap(Key.V); Tap(Key.V); A();                            // camera up
        Until(() => GM.Save.PlayerOptions.CAM == SaveSystem.CAMERA_SETTING.TILE1, 30, "camera 1");
        Tap(Key.V); Tap(Key.V); Tap(Key.V); A();                // sound effects down
        Until(() => GM.Save.PlayerOptions.SFX == -10, 30, "sound effects -10 dB");
        Assert.True(GM.Mixer.GetFloat("SFX", out float sfx) && sfx == -10);   // applied at once
        Tap(Key.V); Tap(Key.V); A();                            // music down
        Until(() => GM.Save.PlayerOptions.OST == -10, 30, "music -10 dB");
        // These frames give the options file time to be written before its existence is checked.
        Frames(10);
        Assert.True(File.Exists(Path.Combine(SaveFolder, "GO.syr")));
        Assert.Empty(Debug.Exceptions);

        // Boot.Start reads from the same SaveFolder because the environment variable set in Play's
        // constructor is still in place.
        GM = Boot.Start();                                      // the same save folder
        Assert.Equal(4, GM.Save.PlayerOptions.TXT);
        Assert.Equal(SaveSystem.CAMERA_SETTING.TILE1, GM.Save.PlayerOptions.CAM);
        ToMainMenu();                                           // the mixer is set at boot
        Assert.True(GM.Mixer.GetFloat("SFX", out sfx) && sfx == -10 && GM.Mixer.GetFloat("OST", out float ost) && ost == -10);
    }

    [Fact]
    public void StartPausesTheGameAndContinuesItAndExitQuitsToTheMainMenu()
    {
        NewAdventure();
        Hold(Key.RightArrow, 90);
        Tap(Key.UpArrow);
        Until(() => GM.GAMESTATE == GameMaster.STATE.OVERWORLD, 300, "overworld");
        var hook = Boot.Make("HOOK", null);                     // a swinging hook: moves on every fixed step
        hook.transform.position = GM.PC.transform.position + Vector3.up * 64;
        var swing = Boot.Add<HANG_HOOK>(hook, h => h.MAX_ANG = 30).transform;
        Frames(5);

        Tap(Key.Enter);
        Assert.Equal(UI.MenuScreen.PAUSEBASE, GM.UI.ActiveScreen);
        Assert.Equal(GameMaster.STATE.UI, GM.GAMESTATE);
        Assert.Equal(0f, Time.timeScale);
        // The hook is sampled only after the pause, so any movement over the next 30 frames would
        // mean fixed steps still ran at a time scale of 0.
        Vector3 at = swing.position;
        Frames(30);
        Assert.Equal(at, swing.position);                       // no fixed steps while paused

        Tap(Key.Enter);                                         // Start continues
        Assert.Equal(GameMaster.STATE.OVERWORLD, GM.GAMESTATE);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(UI.MenuScreen.CLOSE, GM.UI.ActiveScreen);
        Frames(5);
        Assert.NotEqual(at, swing.position);

        Tap(Key.Enter); A();                                    // RETURN continues
        Until(() => GM.GAMESTATE == GameMaster.STATE.OVERWORLD, 30, "returned");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(UI.UISTATE.INACTIVE, GM.UI.STATUS);        // no menu left for X and Y to move through

        var dana = Boot.Part("DANA", Interactable.Int.CARD_GAME, GM.PC.transform.position, new Vector2(16, 32));
        Boot.Add<CARD_PLAYER>(dana);
        dana.SetActive(true);
        void Cards()
        {
            Frames(60);
            // A is pressed only while the yes/no box is hidden, which advances the card player's
            // chat. Once the box is shown, the loop returns without pressing A again, so the
            // question is left for the next A.
            Until(() => { if (!GM.UI.YesNo.activeSelf) A(); return GM.UI.YesNo.activeSelf; }, 300, "play cards?");
            A();
            Until(() => GM.UI.ActiveScreen == UI.MenuScreen.CARDS, 30, "cards");
        }
        Cards();
        Tap(Key.C); A();                                        // EXIT
        Until(() => GM.GAMESTATE == GameMaster.STATE.OVERWORLD, 30, "cards left");
        Assert.Equal(UI.UISTATE.INACTIVE, GM.UI.STATUS);
        Cards();
        // Each A plays a round and 30 frames let it resolve. The loop stops as soon as either side
        // has 3, or after 60 rounds at most.
        for (int i = 0; i < 60 && GM.UI.CARDS.WINS < 3 && GM.UI.CARDS.LOSSES < 3; i++) { A(); Frames(30); }
        Assert.Equal(UI.MenuScreen.CARDS, GM.UI.ActiveScreen);  // the deciding round is shown before the table closes
        // The score line ends in "WINS-LOSSES", for example "3-1".
        Assert.EndsWith(GM.UI.CARDS.WINS + "-" + GM.UI.CARDS.LOSSES, GM.UI.Text.text);
        Until(() => GM.GAMESTATE == GameMaster.STATE.OVERWORLD, 120, "cards over");

        // Enter opens the pause menu, and two Y taps move from its first button to EXIT.
        Tap(Key.Enter); Tap(Key.V); Tap(Key.V);                 // EXIT
        Assert.Equal(UIButton.ButtonType.EXIT, GM.UI.SelectedButton.BT);
        A();
        Until(() => GM.UI.ActiveScreen == UI.MenuScreen.YESNO, 30, "exit question");
        Assert.Equal("RETURN TO THE\nMAIN MENU?", GM.UI.Text.text);
        A();                                                    // yes
        Until(() => GM.UI.ActiveScreen == UI.MenuScreen.SPLASH && GM.GAMESTATE == GameMaster.STATE.UI, 300, "main menu");
        Assert.Equal(UI.GAME_ACTIVITY.MAINMENU, GM.UI.ACTIVITY);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(GM.PC == null);
        Assert.Empty(Debug.Exceptions);
    }

    [Fact]
    public void XAndYWrapThroughTheButtonsAndBGoesBackToTheMainMenu()
    {
        ToMainMenu();
        Assert.Same(Button(UI.MenuScreen.MAIN, 0), GM.UI.SelectedButton);
        Tap(Key.C);                                             // X from the first: the last
        Assert.Same(Button(UI.MenuScreen.MAIN, 4), GM.UI.SelectedButton);
        Tap(Key.V);                                             // Y from the last: the first
        Assert.Same(Button(UI.MenuScreen.MAIN, 0), GM.UI.SelectedButton);
        Tap(Key.X);                                             // B on the main menu stays
        Assert.Equal(UI.MenuScreen.MAIN, GM.UI.ActiveScreen);
        A();
        Until(() => GM.UI.ActiveScreen == UI.MenuScreen.SAVES, 60, "save slots");
        Tap(Key.C);                                             // three slots, no saves: wraps to slot 3
        Assert.Same(Screen(UI.MenuScreen.SAVES).GetChild(2).GetComponent<UIButton>(), GM.UI.SelectedButton);
        Tap(Key.X);
        Assert.Equal(UI.MenuScreen.MAIN, GM.UI.ActiveScreen);
        Assert.Same(Button(UI.MenuScreen.MAIN, 0), GM.UI.SelectedButton);
        Assert.True(Screen(UI.MenuScreen.MAIN).gameObject.activeSelf && !Screen(UI.MenuScreen.SAVES).gameObject.activeSelf);
        Assert.Empty(Debug.Exceptions);
    }

    [Theory]
    [InlineData(5, 12, "ABCDEFGHIJKL")]                         // fastest: a character a frame
    [InlineData(0, 2, "AB")]                                    // slowest: one every six frames
    public void TheTextSpeedSetsHowFastTheDialogueTypes(int speed, int frames, string typed)
    {
        Frames(1);
        GM.Save.PlayerOptions.TXT = speed;
        GM.UI.ApplyTextSpeed();
        GM.UI.InitiateChat(new List<UI.Speech> { UI.CreateSpeech(1, 0, "ABCDEFGHIJKL", "BELLE", 8) });
        Frames(12);
        // The dialogue line is the second child of the UI's third child under its first; this is
        // the same Text that TownTests reads as Line.
        Assert.Equal(typed, GM.UI.transform.GetChild(0).GetChild(2).GetChild(1).GetComponent<Text>().text);
        // WAITING is reached only once all 12 characters are typed. At speed 0 the line is still
        // TYPING after 12 frames.
        Assert.Equal(frames == 12 ? UI.TyperState.WAITING : UI.TyperState.TYPING, GM.UI.Typer);
        Assert.Empty(Debug.Exceptions);
    }

    [Fact]
    public void GameStateChangesFollowTheTransitionRules()
    {
        // Only states listed here have restricted targets. A state that is not a key may change to
        // any state.
        var only = new Dictionary<GameMaster.STATE, GameMaster.STATE[]>
        {
            [GameMaster.STATE.CUTSCENE] = new[] { GameMaster.STATE.OPENER_CUTSCENE },
            [GameMaster.STATE.OPENER_CUTSCENE] = new[] { GameMaster.STATE.UI, GameMaster.STATE.CUTSCENE, GameMaster.STATE.OPENER_UI },
            [GameMaster.STATE.OPENER_UI] = new[] { GameMaster.STATE.CUTSCENE, GameMaster.STATE.OPENER_CUTSCENE },
        };
        // Every pair of STATE values is tried, including a state to itself.
        foreach (GameMaster.STATE from in System.Enum.GetValues(typeof(GameMaster.STATE)))
            foreach (GameMaster.STATE to in System.Enum.GetValues(typeof(GameMaster.STATE)))
            {
                // The state is set directly so that each start state is reached without going
                // through the rules.
                GM.GAMESTATE = from;
                GM.GAME_STATE_CHANGE(to);
                // A change is allowed when the start state is unrestricted, when the target is
                // listed, or when the target is the same state. A refused change must leave
                // GAMESTATE at the start state.
                bool allowed = !only.ContainsKey(from) || System.Array.IndexOf(only[from], to) >= 0 || from == to;
                Assert.True((allowed ? to : from) == GM.GAMESTATE, from + " -> " + to + " gave " + GM.GAMESTATE);
            }
    }
}
