using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.InputSystem;
using Xunit;

public class SaveTests : Play
{
    /// <summary>
    /// Slot 1 is the first child of the SAVES screen, and its own first child is its delete button.
    /// </summary>
    Transform Slot1 => GM.UI.transform.GetChild(0).GetChild(1).GetChild((int)UI.MenuScreen.SAVES).GetChild(0);
    /// <summary>
    /// Icons[3] is the slot's percentage icon. It shows HudSprites[101] when the slot is empty.
    /// </summary>
    Sprite SlotPercent => Slot1.GetComponent<SAVE_BUTTON>().Icons[3].sprite;

    void ToSaves()
    {
        ToMainMenu();
        A();
        Until(() => GM.UI.ActiveScreen == UI.MenuScreen.SAVES, 60, "save slots");
    }

    [Fact]
    public void ASlotIsCreatedSavedLoadedAndDeleted()
    {
        // Slot n is stored as PSn.syr in the save folder.
        string file = Path.Combine(SaveFolder, "PS1.syr");
        NewAdventure();
        Assert.True(File.Exists(file));
        GM.Save.ADDCOINS(25);
        GM.Save.Data.Quests[3] = SaveSystem.Quest.STAGE1;
        // Coins and quest 3 are written now, so the reboot below has to read them back from the
        // file.
        GM.Save.Save();

        GM = Boot.Start();                                      // load: slot 1 continues in the overworld
        ToSaves();
        Assert.True(Slot1.GetChild(0).gameObject.activeSelf);   // its delete button
        Assert.NotSame(GM.UI.HudSprites[101], SlotPercent);
        A();
        Until(() => GM.GAMESTATE == GameMaster.STATE.OVERWORLD, 300, "overworld");
        Assert.Equal(25, GM.Save.Data.COINS);
        Assert.Equal(SaveSystem.Quest.STAGE1, GM.Save.Data.Quests[3]);
        Assert.Equal(Boot.OverworldEntry, (Vector2)GM.PC.transform.position);
        Assert.Empty(Debug.Exceptions);

        GM = Boot.Start();                                      // delete: no keeps it, yes removes it
        ToSaves();
        // From slot 1, Y selects its delete button, which is shown only for a slot with a save.
        Tap(Key.V);
        Assert.Equal(UIButton.ButtonType.DELETE, GM.UI.SelectedButton.BT);
        A();
        Until(() => GM.UI.ActiveScreen == UI.MenuScreen.YESNO, 60, "delete question");
        Assert.Equal("DELETE THIS\nSAVE?", GM.UI.Text.text);
        Tap(Key.X);                                             // B: no
        Assert.True(File.Exists(file));
        Assert.Equal(UI.MenuScreen.SAVES, GM.UI.ActiveScreen);
        Assert.Equal(UIButton.ButtonType.DELETE, GM.UI.SelectedButton.BT);
        A();
        Until(() => GM.UI.ActiveScreen == UI.MenuScreen.YESNO, 60, "delete question");
        A();                                                    // yes
        Assert.False(File.Exists(file));
        Assert.Equal(UI.MenuScreen.SAVES, GM.UI.ActiveScreen);
        Assert.Same(Slot1.GetComponent<UIButton>(), GM.UI.SelectedButton);
        Assert.False(Slot1.GetChild(0).gameObject.activeSelf);
        Assert.Same(GM.UI.HudSprites[101], SlotPercent);        // shown empty
        Tap(Key.V);                                             // the next button is slot 2 now
        // With slot 1's delete button hidden, Y goes straight to slot 2, the second child of the
        // SAVES screen (child 2 of the screens).
        Assert.Same(GM.UI.transform.GetChild(0).GetChild(1).GetChild(2).GetChild(1).GetComponent<UIButton>(), GM.UI.SelectedButton);
        Assert.Empty(Debug.Exceptions);
    }

    [Fact]
    public void AnAchievementIsGrantedOnceAndSaved()
    {
        ToMainMenu();
        // The arcade button's lock is the first child of the second button on the main menu.
        Transform arcadeLock = GM.UI.transform.GetChild(0).GetChild(1).GetChild(1).GetChild(1).GetChild(0);
        Assert.True(arcadeLock.gameObject.activeSelf);
        GM.GrantAchievement(3);
        Assert.Equal(SaveSystem.ACHIEVEMENT.COMPLETED, GM.Save.OverallData.ACHIEVEMENTS[3]);
        Assert.Contains("UNLOCK", GM.UI.HUD_ANIMATORS[2].Triggers);
        // OP.syr holds the overall data, achievements included, apart from the slot files.
        string file = Path.Combine(SaveFolder, "OP.syr");
        Assert.True(File.Exists(file));

        GM = Boot.Start();
        ToMainMenu();
        Assert.Equal(SaveSystem.ACHIEVEMENT.COMPLETED, GM.Save.OverallData.ACHIEVEMENTS[3]);
        arcadeLock = GM.UI.transform.GetChild(0).GetChild(1).GetChild(1).GetChild(1).GetChild(0);
        Assert.False(arcadeLock.gameObject.activeSelf);         // achievement 3 opens the arcade
        Tap(Key.C); Tap(Key.C); A();                            // FEATS
        Until(() => GM.UI.ActiveScreen == UI.MenuScreen.FEATS, 60, "feats");
        // Three buttons per feat (the feat and its two rewards), so 3 x 3 = 9 taps pass feats 0 to
        // 2 and land on feat 3.
        for (int i = 0; i < 9; i++) Tap(Key.V);                 // feat 3: each feat is followed by its two rewards
        A();
        Until(() => GM.UI.Text.text == "FEAT 3\nCOMPLETE", 30, "feat 3 complete");
        Tap(Key.V); Tap(Key.V); A();                            // its backdrop reward
        var backdrop = GM.UI.transform.GetChild(0).GetChild(1).GetChild(6).GetComponent<SpriteRenderer>();
        Until(() => backdrop.sprite == GM.UI.SelectedButton.GetComponentInParent<FEAT_BUTTON>().BACKDROP, 30, "backdrop");
        // Feat 4 is marked complete here so that its colour reward can be chosen.
        GM.Save.OverallData.ACHIEVEMENTS[4] = SaveSystem.ACHIEVEMENT.COMPLETED;
        Tap(Key.V); Tap(Key.V); A();                            // feat 4's colour
        Until(() => GM.Save.PlayerOptions.PLAYER_COLOR == SaveSystem.COLOR_PREF.COLOR_OW, 30, "colour");
        GM = Boot.Start();
        ToMainMenu();
        Assert.Equal(SaveSystem.COLOR_PREF.COLOR_OW, GM.C_CNTRL.PLAYER_COLOR);   // worn from the start
        // The file is removed so that any write by a repeated grant would show up as a new file.
        File.Delete(file);
        GM.GrantAchievement(3);                                 // again: no popup, nothing written
        Assert.DoesNotContain("UNLOCK", GM.UI.HUD_ANIMATORS[2].Triggers);
        Assert.False(File.Exists(file));
        Assert.Empty(Debug.Exceptions);
    }

    [Fact]
    public void SaveSystemRules()
    {
        ToMainMenu();
        var save = GM.Save;
        save.DeleteSave(2);                                     // a missing slot: nothing happens
        save.Load(SaveSystem.Slot.Slot2);                       // a missing slot: a new game from the modes
        Assert.Equal(UI.MenuScreen.MODE, GM.UI.ActiveScreen);
        Assert.Equal(GameMaster.GAME_MODE.ADVENTURE, GM.GMODE);
        Assert.False(File.Exists(Path.Combine(SaveFolder, "PS2.syr")));

        // On a new game these quests start LOCKED and every other one starts NULL.
        int[] locked = { 2, 3, 6, 7, 8, 14, 18, 22, 38, 42, 57 };
        for (int id = 0; id < save.Data.Quests.Length; id++)
            Assert.Equal(locked.Contains(id) ? SaveSystem.Quest.LOCKED : SaveSystem.Quest.NULL, save.Data.Quests[id]);
        Assert.False(save.RESCUE_CHECK());
        // Quests 3, 6 and 7 at STAGE0 are not enough for RESCUE_CHECK; completing quest 8 as well
        // makes it true.
        foreach (int id in new[] { 3, 6, 7 }) save.Data.Quests[id] = SaveSystem.Quest.STAGE0;
        Assert.False(save.RESCUE_CHECK());
        save.Data.Quests[8] = SaveSystem.Quest.QUESTCOMPLETE;
        Assert.True(save.RESCUE_CHECK());

        save.ADDCOINS(5);                                       // no player yet
        Assert.Equal(5, save.Data.COINS);
        GM.PC = Object.Instantiate(Resources.Load<GameObject>("PLAYER/JESTER")).GetComponent<PlayerCharacter>();
        save.ADDCOINS(5);
        Assert.Equal(10, save.Data.COINS);
        GM.PC.POCKET = PlayerCharacter.POCKET_ITEM.SKULLED;     // the cursed skull triples gains only
        save.ADDCOINS(5);
        save.ADDCOINS(-4);
        // Coins: 5 + 5 + 5 x 3 - 4 = 21, since the loss is not tripled. The arcade total, 5 + 5 +
        // 15 = 25, counts the gains and not the loss.
        Assert.Equal(21, save.Data.COINS);
        Assert.Equal(25, save.ARCADE.COINS);

        // A picks the story. The Y and A that follow are a second pick on the same screen and must
        // change neither mode.
        A(); Frames(10); Tap(Key.V); A(); Frames(60);           // the story, then a second pick is not taken
        Assert.Equal(SaveSystem.MODE.NORMAL, save.Data.ACTIVE_MODE);
        Assert.Equal(GameMaster.GAME_MODE.ADVENTURE, GM.GMODE);
        Assert.Empty(Debug.Exceptions);
    }
}
