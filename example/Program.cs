// The start: boots the game as its first scene would and plays it from commands typed on standard input,
// one a line. It prints what the game logs and shows, each change of GameMaster's state and of the mixer's volumes.
using System;
using UnityEngine;
using UnityEngine.InputSystem;

public static class Program
{
    static readonly (string name, Key key)[] Buttons =
    {
        ("A", Key.Z), ("B", Key.X), ("X", Key.C), ("Y", Key.V), ("START", Key.Enter), ("LT", Key.Q), ("RT", Key.E),
        ("LEFT", Key.LeftArrow), ("RIGHT", Key.RightArrow), ("UP", Key.UpArrow), ("DOWN", Key.DownArrow), ("SPRINT", Key.LeftShift),
    };

    public static int Main()
    {
        Console.WriteLine("Commands: tap BUTTON | hold BUTTON FRAMES | press BUTTON | release BUTTON | wait FRAMES | quit");
        Console.WriteLine("Buttons: A B X Y START LT RT LEFT RIGHT UP DOWN SPRINT (60 frames = 1 s)");
        Boot.Start();
        string line;
        while (!Application.isQuitting && (line = Console.ReadLine()) != null)
        {
            var words = line.Trim().ToUpperInvariant().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            Console.WriteLine("> " + line.Trim());
            int n = words.Length > 2 && int.TryParse(words[2], out var m) ? m : 1;
            switch (words[0])
            {
                case "QUIT": return 0;
                case "WAIT": Frames(words.Length > 1 && int.TryParse(words[1], out var w) ? w : 1); break;
                case "PRESS": Keys(words, k => k.Press()); Frames(1); break;
                case "RELEASE": Keys(words, k => k.Release()); Frames(1); break;
                // Held for two frames, so that a physics step (50 a second) falls within it.
                case "TAP": Keys(words, k => k.Press()); Frames(2); Keys(words, k => k.Release()); Frames(1); break;
                case "HOLD": Keys(words, k => k.Press()); Frames(n); Keys(words, k => k.Release()); Frames(1); Where(); break;
                default: Console.WriteLine("unknown command: " + line.Trim()); break;
            }
        }
        return 0;
    }

    static void Keys(string[] words, Action<UnityEngine.InputSystem.Controls.KeyControl> act)
    {
        foreach (var b in Buttons)
            if (words.Length > 1 && b.name == words[1]) { act(Keyboard.current[b.key]); return; }
        Console.WriteLine("unknown button: " + (words.Length > 1 ? words[1] : ""));
    }

    static void Where()
    {
        if (!GameMaster.GM || !GameMaster.GM.PC) return;
        var (pc, cam) = (GameMaster.GM.PC, GameMaster.GM.MainCamera);
        Console.WriteLine("[PLAYER] " + pc.ACTIVE_CHARACTER + " at " + (Vector2)pc.transform.position + ", HP " + pc.HP + ", palette " + (SaveSystem.COLOR_PREF)(int)GameMaster.GM.C_CNTRL.PLAYER_MAT.GetFloat("_PALETTE") + "; camera " + cam.STATE + " at " + (Vector2)cam.transform.position);
    }

    // Steps the frame loop and reports each question asked and GameMaster's state as it changes.
    static void Frames(int n)
    {
        for (int i = 0; i < n && !Application.isQuitting; i++)
        {
            var before = GameMaster.GM ? GameMaster.GM.GAMESTATE : default;
            bool asking = GameMaster.GM && GameMaster.GM.UI.YesNo.activeSelf;
            string text = GameMaster.GM ? GameMaster.GM.UI.Text.text : "";
            Engine.Step();
            if (!GameMaster.GM) continue;
            if (!asking && GameMaster.GM.UI.YesNo.activeSelf) Console.WriteLine("[UI] question: " + GameMaster.GM.UI.Text.text.Replace('\n', '*'));
            else if (GameMaster.GM.UI.Text.text != text && GameMaster.GM.UI.Text.text != "") Console.WriteLine("[UI] text: " + GameMaster.GM.UI.Text.text.Replace('\n', '*'));
            if (GameMaster.GM.GAMESTATE != before) Console.WriteLine("[STATE] " + GameMaster.GM.GAMESTATE);
        }
        // The mixer's volumes once the command's frames have run, when they changed (full volume at first).
        if (!GameMaster.GM || !GameMaster.GM.Mixer.GetFloat("SFX", out var sfx) || !GameMaster.GM.Mixer.GetFloat("OST", out var ost)) return;
        string now = "SFX " + sfx + " dB, MUSIC " + ost + " dB";
        if (now != shownVolumes) Console.WriteLine("[MIXER] " + (shownVolumes = now));
    }
    static string shownVolumes = "SFX 0 dB, MUSIC 0 dB";
}
