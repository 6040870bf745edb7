// Drives the booted game as a player would: frames, buttons, the save folder of each test.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.InputSystem;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    protected readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
    protected GameMaster GM;

    protected Play()
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", SaveFolder);
        GM = Boot.Start();
    }

    public void Dispose()
    {
        Keyboard.current.ReleaseAll();
        Engine.Reset();
        if (Directory.Exists(SaveFolder)) Directory.Delete(SaveFolder, true);
    }

    protected static void Frames(int n) => Engine.Step(n);

    /// <summary>Steps until the condition holds; fails after the given frames.</summary>
    protected static void Until(Func<bool> condition, int frames = 3000, string what = "condition")
    {
        for (int i = 0; i < frames; i++) { if (condition()) return; Engine.Step(); }
        Assert.True(condition(), what + " not reached in " + frames + " frames (state " + GameMaster.GM?.GAMESTATE + ", screen " + GameMaster.GM?.UI?.ActiveScreen + ") " + string.Concat(Debug.Exceptions));
    }

    protected static void Tap(Key key) { Keyboard.current[key].Press(); Frames(1); Keyboard.current[key].Release(); Frames(1); }
    protected static void Hold(Key key, int frames) { Keyboard.current[key].Press(); Frames(frames); Keyboard.current[key].Release(); Frames(1); }
    protected static void A() => Tap(Key.Z);

    /// <summary>Presses A until the chat that runs now is over (typed, advanced, closed).</summary>
    protected void ReadChat(int most = 60)
    {
        for (int i = 0; i < most && GM.UI.Typer != UI.TyperState.IDLE; i++) { A(); Frames(20); }
        Assert.Equal(UI.TyperState.IDLE, GM.UI.Typer);
    }

    /// <summary>Boot, splash and main menu: the state at which a player first can choose.</summary>
    protected void ToMainMenu()
    {
        Until(() => GM.GAMESTATE == GameMaster.STATE.UI && GM.UI.ActiveScreen == UI.MenuScreen.SPLASH, 400, "splash");
        A();
        Until(() => GM.UI.ActiveScreen == UI.MenuScreen.MAIN && GM.UI.STATUS == UI.UISTATE.MAINMENU, 120, "main menu");
    }

    /// <summary>A new adventure in slot 1, its opener skipped, up to the player's first control in the house.</summary>
    protected void NewAdventure()
    {
        ToMainMenu();
        A();                                                    // ADVENTURE: the save slots
        Until(() => GM.UI.ActiveScreen == UI.MenuScreen.SAVES, 120, "save slots");
        A();                                                    // slot 1, empty: the modes
        Until(() => GM.UI.ActiveScreen == UI.MenuScreen.MODE, 120, "modes");
        A();                                                    // the story
        Until(() => GM.GAMESTATE == GameMaster.STATE.OPENER_CUTSCENE, 200, "opener");
        Tap(Key.Enter);                                         // skip it?
        Until(() => GM.GAMESTATE == GameMaster.STATE.OPENER_UI, 60, "skip question");
        A();                                                    // yes
        Until(() => GM.GAMESTATE == GameMaster.STATE.CUTSCENE, 200, "skipped opener");
        for (int i = 0; i < 100 && GM.GAMESTATE != GameMaster.STATE.INGAME; i++) { A(); Frames(30); }
        Assert.Equal(GameMaster.STATE.INGAME, GM.GAMESTATE);
    }
}
