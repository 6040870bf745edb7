using System;
using UnityEngine;
using UnityEngine.InputSystem;
using Xunit;
using Xunit.Abstractions;

public class ScratchT2 : Play
{
    readonly ITestOutputHelper O;
    public ScratchT2(ITestOutputHelper o) { O = o; }
    string P() => GM.PC.transform.position + " st=" + GM.GAMESTATE + " ps=" + GM.PC.PSTATUS + " gr=" + GM.PC.Grounded + " f=" + Time.frameCount;

    [Fact]
    public void Explore()
    {
        NewAdventure();
        O.WriteLine("house " + P());
        Keyboard.current[Key.LeftArrow].Press();
        for (int i = 0; i < 12; i++) { Frames(10); O.WriteLine(P()); }
        Keyboard.current[Key.LeftArrow].Release(); Frames(1);
        Hold(Key.RightArrow, 200);
        O.WriteLine("right " + P());
        Tap(Key.UpArrow);
        Until(() => GM.GAMESTATE == GameMaster.STATE.OVERWORLD, 300, "overworld");
        O.WriteLine("ow " + P() + " cam=" + GM.MainCamera.transform.position);
        Keyboard.current[Key.LeftArrow].Press();
        for (int i = 0; i < 12; i++) { Frames(10); O.WriteLine(P() + " cam=" + GM.MainCamera.transform.position); }
        Keyboard.current[Key.LeftArrow].Release(); Frames(1);
        O.WriteLine(string.Concat(Debug.Exceptions));
    }
}
