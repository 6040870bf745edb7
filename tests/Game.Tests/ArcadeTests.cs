// The arcade played from the main menu (lives, the next stage, game over, the last stage's boss ending the run) and
// EMA's dodgeball game lost and played to its end; then the rules they rest on: the skip cannon, ARCADE_CHECK over
// the modes with the run's timer, SaveSystem's arcade counts and leaderboard, and the dodgeball's hits and its replay.
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static GameMaster;

public class ArcadeTests : Play
{
    const int LIVES = 2, TIME = 3, CHARACTER = 5;   // HUD children
    static Text Hud(int child) => GameMaster.GM.UI.transform.GetChild(0).GetChild(0).GetChild(child).GetComponent<Text>();


    // The main menu's ARCADE button (open once feat 3 is earned), then Bonnie's intro read through.
    void StartArcade()
    {
        GM.Save.OverallData.ACHIEVEMENTS[3] = SaveSystem.ACHIEVEMENT.COMPLETED;
        ToMainMenu();
        // V steps the menu's selection on; one step from where the menu opens must land on ARCADE.
        Tap(Key.V);
        Assert.Equal(UIButton.ButtonType.ARCADE, GM.UI.SelectedButton.BT);
        A();
        // A is pressed only while text is being typed, so each line of the intro is read through;
        // the wait ends when play starts.
        Until(() => { if (GM.UI.Typer != UI.TyperState.IDLE) A(); return GM.GAMESTATE == STATE.INGAME; }, 1500, "the first stage");
    }

    // Runs right into the next deadly spikes; back when the player is in play again or the game is over.
    void Die()
    {
        Keyboard.current[Key.RightArrow].Press();
        Until(() => GM.PC.PSTATUS == PlayerCharacter.STATUS.DEAD, 600, "death");
        Keyboard.current[Key.RightArrow].Release();
        // Either end is waited for, because a death with no life left opens the game-over screen
        // instead of a respawn.
        Until(() => GM.GAMESTATE == STATE.INGAME || GM.UI.ActiveScreen == UI.MenuScreen.GAMEOVER, 600, "after the death");
    }

    void Throw(Key toward)
    {
        // The aim is held a frame before C, so the throw is made with it.
        Keyboard.current[toward].Press();
        Frames(1);
        Tap(Key.C);
        Keyboard.current[toward].Release();
    }

    // What EMA's challenge (EMA.BULLIED) ends with: EMA on the house's court, facing the three.
    DODGEBALL_GAME ToTheCourt()
    {
        var game = Object.FindObjectOfType<DODGEBALL_GAME>();
        GM.PC.transform.position = Boot.CourtEntry;
        GM.PC.GO_EMA(true);
        GM.PC.FORCED_ROOM_CHECK(false);
        Frames(2);
        return game;
    }

    [Fact]
    public void ArcadeFromTheMenuSpendsALifeADeathAndGoesOnToTheNextStage()
    {
        StartArcade();
        Assert.Equal(GAME_MODE.ARCADE, GM.GMODE);
        Assert.Equal(Boot.ArcadeIntro, (Vector2)GM.PC.transform.position);
        // A run starts with three lives, and the HUD shows the same count.
        Assert.Equal((3, "3"), (GM.Save.ARCADE.LIVES, Hud(LIVES).text));

        Die();
        Assert.Equal((2, "2"), (GM.Save.ARCADE.LIVES, Hud(LIVES).text));
        // The respawn is at the stage's first checkpoint.
        Assert.Equal(GM.LEVEL.FIRST_CHECKPOINT.transform.position.x, GM.PC.transform.position.x);

        float time = GM.Save.ARCADE.TIME;
        Throw(Key.RightArrow);                                      // the ball into the stage's pot
        Until(() => GM.LevelID == 1 && GM.GAMESTATE == STATE.INGAME, 900, "the next stage");
        Assert.Equal(1, GM.Save.ARCADE.LEVEL_ID);
        // Stage n of a run is the scene at build index FIRST_LEVEL + n, so stage 1 is FIRST_LEVEL
        // + 1.
        Assert.Equal(Boot.FIRST_LEVEL + 1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1, GM.LEVEL.ID);
        Assert.Equal(GM.LEVEL.START.position, GM.PC.transform.position);
        Assert.Equal(2, GM.Save.ARCADE.LIVES);
        Assert.True(GM.Save.ARCADE.TIME > time, "the run's time goes on across stages");
        Assert.Empty(Debug.Exceptions);
    }

    [Fact]
    public void WithNoLifeLeftTheGameIsOverThenContinuesWithThreeLivesOrQuitsToTheMenu()
    {
        StartArcade();
        // Three deaths use up three lives, yet with 0 left she is still in play.
        for (int i = 0; i < 3; i++) Die();
        Assert.Equal((0, "0"), (GM.Save.ARCADE.LIVES, Hud(LIVES).text));
        Assert.Equal(STATE.INGAME, GM.GAMESTATE);
        // Only a death with no life left ends the run.
        Die();
        Assert.Equal((STATE.UI, UI.MenuScreen.GAMEOVER), (GM.GAMESTATE, GM.UI.ActiveScreen));
        Assert.Equal(UIButton.ButtonType.GO_CONT, GM.UI.SelectedButton.BT);

        A();                                                        // continue
        Until(() => GM.GAMESTATE == STATE.INGAME, 600, "the run again");
        // A continue gives three lives again and full HP, without the immunity a death leaves.
        Assert.Equal((3, "3", 3, PlayerCharacter.SPECIAL.NULL), (GM.Save.ARCADE.LIVES, Hud(LIVES).text, GM.PC.HP, GM.PC.SPECIALSTATE));
        Assert.Equal((0, 0, Boot.FIRST_LEVEL), (GM.LevelID, GM.Save.ARCADE.LEVEL_ID, SceneManager.GetActiveScene().buildIndex));
        Assert.Equal(Boot.ArcadeIntro, (Vector2)GM.PC.transform.position);
        Assert.Equal(CameraControl.CAMERASTATE.FULLROOM, GM.MainCamera.STATE);   // following her again, as after a respawn
        Assert.True(GM.Save.ARCADE.TIME < 0.1f, "a new run's time");
        Assert.Equal(UI.MenuScreen.CLOSE, GM.UI.ActiveScreen);

        // After a continue it again takes four deaths to end the run: 3, 2, 1, 0, then game over.
        for (int i = 0; i < 4; i++) Die();
        Assert.Equal(UI.MenuScreen.GAMEOVER, GM.UI.ActiveScreen);
        Tap(Key.V);
        Assert.Equal(UIButton.ButtonType.GO_QUIT, GM.UI.SelectedButton.BT);
        A();                                                        // quit
        Until(() => GM.GAMESTATE == STATE.UI && GM.UI.STATUS == UI.UISTATE.MAINMENU, 300, "the main menu");
        Assert.Equal(UI.GAME_ACTIVITY.MAINMENU, GM.UI.ACTIVITY);
        // Quitting loads the menu's scene, build index 1, where there is no player.
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.True(GM.PC == null);
        Assert.False(Hud(LIVES).gameObject.activeSelf);
        Assert.Empty(Debug.Exceptions);
    }

    [Fact]
    public void EmasDodgeballIsLostUnderTheirThrowsAndWonByHittingAllThreeWhichMovesYanasStoryOn()
    {
        NewAdventure();
        GM.Save.Data.Quests[(int)SaveSystem.QUEST.YANA] = SaveSystem.Quest.STAGE1;   // EMA took up the challenge
        var game = ToTheCourt();
        Assert.Equal("EMA", Hud(CHARACTER).text);
        // Standing in their throws: every hit costs HP; with none left the game is lost, back as BELLE where it ends.
        Until(() => GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE && GM.GAMESTATE == STATE.INGAME, 2400, "the game lost");
        // A lost game gives BELLE back with 3 HP at x = -40 and leaves the quest at STAGE1.
        Assert.Equal((3, -40f, SaveSystem.Quest.STAGE1), (GM.PC.HP, GM.PC.transform.position.x, GM.Save.Data.Quests[(int)SaveSystem.QUEST.YANA]));
        ToTheCourt();                                               // the challenge taken up again

        // Jumps, each with the ball thrown over the three to the back wall's slants: it comes back along the floor.
        for (int shot = 0; shot < 4 && game.gameObject.activeSelf; shot++)
        {
            // At most four shots; the wait also ends once the game is over, since the last hit may
            // end it mid-loop.
            Until(() => !game.gameObject.activeSelf || GM.PC.Ball.STATUS == JesterBall.STATE.IDLE && GM.PC.Grounded, 600, "the ball back");
            if (!game.gameObject.activeSelf) break;
            Keyboard.current[Key.Z].Press();
            // The throw comes 16 frames into the jump, high enough to go over the three.
            Frames(16);
            Throw(Key.RightArrow);
            Keyboard.current[Key.Z].Release();
        }
        Until(() => !game.gameObject.activeSelf, 600, "all three out");
        Assert.All(game.ENEMY_TEAM, p => Assert.Equal(DODGEBALL_PLAYER.PLAYER_STATE.DEAD, p.STATUS));
        // Winning moves Yana's quest from STAGE1 to STAGE2.
        Assert.Equal(SaveSystem.Quest.STAGE2, GM.Save.Data.Quests[(int)SaveSystem.QUEST.YANA]);

        Until(() => GM.UI.Typer != UI.TyperState.IDLE, 600, "EMA, the three and YANA");
        ReadChat();
        Until(() => GM.GAMESTATE == STATE.INGAME, 300, "back in play");
        Assert.Equal((PlayerCharacter.CHARACTER.BELLE, "BELLE"), (GM.PC.ACTIVE_CHARACTER, Hud(CHARACTER).text));
        Assert.Equal(PlayerCharacter.STATUS.NORMAL, GM.PC.PSTATUS);
        Assert.Equal(-40, GM.PC.transform.position.x);
        Assert.Empty(Debug.Exceptions);
    }

    [Fact]
    public void TheSkipCannonFiresTheRunFourStagesOnWithItsTimeCoinsAndBannersClearedAndTheLastStagesBossEndsIt()
    {
        StartArcade();
        (GM.Save.ARCADE.TIME, GM.Save.ARCADE.COINS, GM.Save.ARCADE.BANNERS[2]) = (500, 7, true);
        // Time, coins and a banner were set just before, so the cannon can be seen to clear them.
        // Left for 30 frames to the cannon, then up to get in.
        Hold(Key.LeftArrow, 30);
        Hold(Key.UpArrow, 4);                                       // into the cannon
        Until(() => GM.LevelID == 4 && GM.GAMESTATE == STATE.INGAME && GM.PC.PSTATUS == PlayerCharacter.STATUS.NORMAL, 900, "four stages on");
        Assert.Equal((4, Boot.FIRST_LEVEL + 4), (GM.Save.ARCADE.LEVEL_ID, SceneManager.GetActiveScene().buildIndex));
        Assert.Equal(GM.LEVEL.START.position, GM.PC.transform.position);
        // The run's time starts again; up to 5 allows for the frames played since.
        Assert.InRange(GM.Save.ARCADE.TIME, 0, 5);
        // Lives are not touched by the cannon: still the three of the run's start.
        Assert.Equal((0, false, 3), (GM.Save.ARCADE.COINS, GM.Save.ARCADE.BANNERS[2], GM.Save.ARCADE.LIVES));

        (GM.Save.ARCADE.SCORE, GM.Save.Data.CUTSCENE[7]) = (1234, SaveSystem.Quest.QUESTCOMPLETE);   // Beakston's intro seen
        // Setting the boss's cutscene as seen skips its intro, and the score is the one the
        // leaderboard should get.
        Throw(Key.RightArrow);                                      // the pot: on to the last stage
        Until(() => GM.LevelID == Boot.ARCADE_LAST && GM.GAMESTATE == STATE.INGAME, 900, "the last stage");
        var bird = Object.FindObjectOfType<BEAKSTON>();
        // 70 frames between hits outlast the stun, in which a hit is ignored.
        for (int hit = 0; hit < 3; hit++) { bird.TAKE_DAMAGE(); Frames(70); }
        Until(() => GM.UI.Typer != UI.TyperState.IDLE, 900, "the ending's story");
        ReadChat();
        Until(() => GM.GAMESTATE == STATE.INGAME, 600, "the run over");
        // The finished run's score enters the leaderboard at the top.
        Assert.Equal(1234, GM.Save.OverallData.BELLE_LEADERBOARD[0]);
        Assert.Equal(Boot.ArcadeEnd, (Vector2)GM.PC.transform.position);
        Assert.Empty(Debug.Exceptions);
    }

    [Fact]
    public void APlayerDeadAsTheLastBossFallsSpendsALifeAndGetsNoEnding()
    {
        StartArcade();
        Hold(Key.LeftArrow, 30);
        Hold(Key.UpArrow, 4);                                       // the skip cannon
        Until(() => GM.LevelID == 4 && GM.GAMESTATE == STATE.INGAME && GM.PC.PSTATUS == PlayerCharacter.STATUS.NORMAL, 900, "four stages on");
        (GM.Save.ARCADE.SCORE, GM.Save.Data.CUTSCENE[7]) = (1234, SaveSystem.Quest.QUESTCOMPLETE);
        Throw(Key.RightArrow);
        Until(() => GM.LevelID == Boot.ARCADE_LAST && GM.GAMESTATE == STATE.INGAME, 900, "the last stage");
        var bird = Object.FindObjectOfType<BEAKSTON>();
        for (int hit = 0; hit < 2; hit++) { bird.TAKE_DAMAGE(); Frames(70); }
        // With 1 HP the next hit kills her, so she is dead when the boss's last hit lands.
        GM.PC.HP = 1;
        GM.PC.TakeDMG(1, GM.PC.transform.position);                 // struck down as the last hit lands
        bird.TAKE_DAMAGE();
        // Any text typed during the wait is caught here, since it could be gone again by the time
        // play resumes.
        bool told = false;
        Until(() => { told |= GM.UI.Typer != UI.TyperState.IDLE; return GM.GAMESTATE == STATE.INGAME; }, 600, "the respawn");
        // A further 600 frames make sure no ending starts late.
        Frames(600);
        Assert.False(told || GM.UI.Typer != UI.TyperState.IDLE, "no ending's story");
        // The death cost a life: 3 down to 2.
        Assert.Equal(2, GM.Save.ARCADE.LIVES);
        Assert.DoesNotContain(1234, GM.Save.OverallData.BELLE_LEADERBOARD);
        Assert.Empty(Debug.Exceptions);
    }

    [Theory]
    [InlineData(GAME_MODE.ADVENTURE, false)]
    [InlineData(GAME_MODE.ADVENTURE_MALICE, false)]
    [InlineData(GAME_MODE.ADVENTURE_NIGHTMARE, false)]
    [InlineData(GAME_MODE.ARCADE, true)]
    [InlineData(GAME_MODE.ARCADE_MALICE, true)]
    [InlineData(GAME_MODE.ARCADE_NIGHTMARE, true)]
    [InlineData(GAME_MODE.NULL, true)]
    public void OnlyTheAdventureModesKeepMedalsAndTheOthersTimeTheRunWhileInGame(GAME_MODE mode, bool arcade)
    {
        ToMainMenu();
        // NULL mode counts as arcade: only the adventure modes do not.
        GM.GMODE = mode;
        var go = Boot.Make("LEVEL", null);
        // The level is kept inactive while its parts are added and set, so it starts with ID 5 and
        // SPEED_TIME 60 already in place.
        go.SetActive(false);
        Boot.Add<AudioSource>(go);
        var level = Boot.Add<LEVELCONTROL>(go, l => { l.ID = 5; l.SPEED_TIME = 60; });
        go.SetActive(true);
        GM.GAME_STATE_CHANGE(STATE.INGAME);
        // 90 frames of 1/60 s make 1.5 s; the HUD shows it as 0:01, whole seconds only.
        Frames(90);
        Assert.Equal(arcade, GM.ARCADE_CHECK());
        Assert.InRange(level.TIME, 1.4f, 1.6f);
        // The run's time follows the level's clock only in the arcade modes, and stays 0
        // otherwise.
        Assert.Equal(arcade ? level.TIME : 0, GM.Save.ARCADE.TIME, 3);
        if (arcade) Assert.Equal("0:01", Hud(TIME).text);

        GM.GAME_STATE_CHANGE(STATE.LOCKED);                        // a transition, a cutscene ...
        float time = GM.Save.ARCADE.TIME;
        Frames(60);
        // Outside INGAME the run's clock does not move.
        Assert.Equal(time, GM.Save.ARCADE.TIME);

        level.MEDAL_CHECK();
        Assert.True(GM.UI.RankDisp.GetBool("SPEED"));
        // The speed rank is shown in every mode (1.5 s is under 60), but the medal is saved only
        // in adventure.
        Assert.Equal(arcade ? SaveSystem.COLLECTABLE.NULL : SaveSystem.COLLECTABLE.COLLECTED, GM.Save.Data.LEVELS[5].SPEED_MEDAL);
        Assert.Empty(Debug.Exceptions);
    }

    [Fact]
    public void TheRunsCountsTripleUnderTheSkullAndTheLeaderboardKeepsTheTenBestInOrder()
    {
        GM.START_ARCADE();
        var save = GM.Save;
        // A run starts with three lives; one more makes 4.
        save.ADDLIVES(1);
        Assert.Equal((4, "4"), (save.ARCADE.LIVES, Hud(LIVES).text));
        save.ADDPOINTS(100); save.ADDCOINS(10);
        GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.SKULLED);
        save.ADDPOINTS(100); save.ADDCOINS(10); save.ADDCOINS(-5);
        // Under the skull each gain counts three times: 100 + 100 × 3 = 400.
        Assert.Equal(400, save.ARCADE.SCORE);
        // Coins held: 10 + 30 − 5 = 35; the run counts only gains: 10 + 30 = 40.
        Assert.Equal((35, 40), (save.Data.COINS, save.ARCADE.COINS));   // a loss is neither tripled nor counted for the run

        // Twelve scores; the ten best are kept in descending order, the tie at 900 is kept twice,
        // and 50 and the second 100 drop out.
        foreach (int score in new[] { 500, 900, 700, 900, 100, 300, 800, 200, 600, 400, 50, 100 }) save.ADD_BELLE_LEADERBOARD(score);
        var best = new[] { 900, 900, 800, 700, 600, 500, 400, 300, 200, 100 };
        Assert.Equal(best, save.OverallData.BELLE_LEADERBOARD);
        // With the in-memory copy dropped, the leaderboard has to come back from the saved file.
        save.OverallData = null;
        save.LoadOverall();
        Assert.Equal(best, save.OverallData.BELLE_LEADERBOARD);
        Assert.Empty(Debug.Exceptions);
    }

    [Fact]
    public void TankShrugsOffBallsFromThePlayersSideAndAReplayLeavesTheStoryWhereItIs()
    {
        NewAdventure();
        GM.Save.Data.Quests[(int)SaveSystem.QUEST.YANA] = SaveSystem.Quest.STAGE3;   // won before
        var game = ToTheCourt();
        DODGEBALL_PLAYER tank = game.ENEMY_TEAM[0], flare = game.ENEMY_TEAM[1], web = game.ENEMY_TEAM[2];
        var at = tank.transform.position;

        // Balls from his front (right, up-right, down-right) do not take him out.
        foreach (var d in new[] { MotherBrain.DIRECTION.RIGHT, MotherBrain.DIRECTION.UPRIGHT, MotherBrain.DIRECTION.DOWNRIGHT }) tank.BALL_HIT(d);
        Assert.NotEqual(DODGEBALL_PLAYER.PLAYER_STATE.DEAD, tank.STATUS);
        tank.BALL_HIT(MotherBrain.DIRECTION.LEFT);                   // from behind
        Assert.Equal(DODGEBALL_PLAYER.PLAYER_STATE.DEAD, tank.STATUS);
        Assert.False(tank.GetComponent<Enemy>().enabled || tank.GetComponent<Collider2D>().enabled);
        flare.BALL_HIT(MotherBrain.DIRECTION.RIGHT);                 // no shield
        Assert.Equal(DODGEBALL_PLAYER.PLAYER_STATE.DEAD, flare.STATUS);
        Assert.True(game.gameObject.activeSelf, "one is still standing");
        Frames(60);
        Assert.False(tank.gameObject.activeSelf);                    // flown off the way the ball went
        // A hit from the left sends him 256 to the left.
        Assert.Equal(at.x - 256, tank.transform.position.x);

        web.BALL_HIT(MotherBrain.DIRECTION.UP);
        // The last player out ends the game at once.
        Assert.False(game.gameObject.activeSelf);
        bool talked = false;
        Until(() => { talked |= GM.UI.Typer != UI.TyperState.IDLE; return GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BELLE && GM.GAMESTATE == STATE.INGAME; }, 600, "the end");
        // The flag catches any text shown at any time during the wait, not only at its end.
        Assert.False(talked, "a replay has no scene");
        Assert.Equal(SaveSystem.Quest.STAGE3, GM.Save.Data.Quests[(int)SaveSystem.QUEST.YANA]);
        Assert.Empty(Debug.Exceptions);
    }
}
