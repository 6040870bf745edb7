using System.IO;
using UnityEngine;
using UnityEngine.InputSystem;
using Xunit;

public class BootTests : Play
{
    [Fact]
    public void BootsThroughTheSplashToTheMainMenuWithItsMusic()
    {
        ToMainMenu();
        // The menu's music is track 0.
        Assert.Equal(0, GM.BGM.CURRENT);
        Assert.Equal(UI.GAME_ACTIVITY.MAINMENU, GM.UI.ACTIVITY);
        Assert.Empty(Debug.Exceptions);
    }

    [Fact]
    public void NewAdventureSavesTheSlotAndLeadsThroughTheHouseIntoTheOverworld()
    {
        NewAdventure();
        // A new adventure writes slot 1's file at once.
        Assert.True(File.Exists(Path.Combine(SaveFolder, "PS1.syr")));
        Hold(Key.RightArrow, 90);
        Tap(Key.UpArrow);                                       // the house's door
        Until(() => GM.GAMESTATE == GameMaster.STATE.OVERWORLD, 300, "overworld");
        Assert.Equal(Boot.OverworldEntry, (Vector2)GM.PC.transform.position);
        // Down for 36 frames to the town's door, then A to go in.
        Hold(Key.DownArrow, 36);
        A();                                                    // the town's door back into the house
        Until(() => GM.GAMESTATE == GameMaster.STATE.INGAME, 300, "house");
        Assert.Equal(PlayerCharacter.STATUS.NORMAL, GM.PC.PSTATUS);
        Assert.Empty(Debug.Exceptions);
    }
}
