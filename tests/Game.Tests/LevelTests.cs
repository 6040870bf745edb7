// A level played through its door: pickups, hazards, checkpoints, death, the pot and its medals,
// an enemy, a boss; then the rules of the level's parts that those rest on.
using System.Linq;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test drives the game through the Play helpers from a new adventure into the first level,
/// and every one of them ends by asserting that Debug.Exceptions stayed empty, so a logged
/// exception fails a test even when its own checks pass.
/// </summary>
public class LevelTests : Play
{
    /// <summary>
    /// Set once EnterLevel reaches the door, and compared exactly in BackInTheOverworld, so the
    /// return must land on this very position.
    /// </summary>
    Vector3 Entry;   // where the player entered the level's door in the overworld
    LEVELCONTROL Level => GM.LEVEL;
    PlayerCharacter PC => GM.PC;
    /// <summary>
    /// Looked up again on every read, so after a death reloads the room it yields the fresh copy; a
    /// value kept in a local still points to the old one.
    /// </summary>
    Enemy RoomEnemy => GM.ActiveRoom.ACTIVE_Obs.GetComponentInChildren<Enemy>();

    // A new adventure, out of the house and up into the overworld's door to the first level.
    void EnterLevel()
    {
        NewAdventure();
        Hold(Key.RightArrow, 90);
        Tap(Key.UpArrow);
        Until(() => GM.GAMESTATE == GameMaster.STATE.OVERWORLD, 300, "overworld");
        // Up stays held until either the game leaves the overworld or she has climbed 75 units
        // above Boot.OverworldEntry, which places her on the door.
        Keyboard.current[Key.UpArrow].Press();
        Until(() => GM.GAMESTATE != GameMaster.STATE.OVERWORLD || PC.transform.position.y >= Boot.OverworldEntry.y + 75, 300, "door");
        Keyboard.current[Key.UpArrow].Release();
        // Two frames pass after the release before the position is recorded as Entry.
        Frames(2);
        Entry = PC.transform.position;
        A();                                                     // the door is entered with A
        // Level is checked as well as the state, so the Level and PC shortcuts can be used as soon
        // as this returns.
        Until(() => GM.GAMESTATE == GameMaster.STATE.INGAME && Level != null, 400, "level");
    }

    // The first level as built, plus what the test adds before the level starts.
    static void AddToLevel(System.Action more)
    {
        // The current builder is captured before the entry is replaced; reading the dictionary
        // inside the new lambda would call the wrapper itself.
        var build = SceneManager.Builders[Boot.FIRST_LEVEL];
        // Only levels built after this call get the additions, so tests call it before EnterLevel,
        // and lists filled in `more` stay empty until the level loads.
        SceneManager.Builders[Boot.FIRST_LEVEL] = () => { build(); more(); };
    }

    // The level's end loads the overworld and puts the player back where she entered the door.
    void BackInTheOverworld()
    {
        Until(() => GM.GAMESTATE == GameMaster.STATE.OVERWORLD, 900, "back in the overworld");
        Assert.Equal(Boot.OVERWORLD, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(Entry, PC.transform.position);
    }

    /// <summary>
    /// Activation comes last, so the fields set in Boot.Add's callbacks are in place when the
    /// object turns on; it returns its argument so calls can be chained.
    /// </summary>
    static GameObject Built(GameObject go) { go.SetActive(true); return go; }

    // A pickup the player touches, or (stall false) a prize that only DRAW hands over.
    static Pickup Item(Pickup.PType type, Vector2 at, bool stall = true)
    {
        GameObject go;
        // Only the stall kind is a Part with the PICKUP interactable; the prize is a bare box,
        // kept inactive while its SpriteRenderer is added.
        if (stall) go = Boot.Part(type.ToString(), Interactable.Int.PICKUP, at, new Vector2(8, 8));
        else { go = Boot.Box(type.ToString(), "PLAYERTRIGGERS", at, new Vector2(8, 8)); go.SetActive(false); Boot.Add<SpriteRenderer>(go); }
        // The type is set in the callback, before Built activates the object.
        var p = Boot.Add<Pickup>(go, c => c.Type = type);
        Built(go);
        return p;
    }

    static TARGET Target(Vector2 at)
    {
        var go = Boot.Part("TARGET", Interactable.Int.TARGET, at, new Vector2(16, 16));
        var t = Boot.Add<TARGET>(go);
        Built(go);
        return t;
    }

    static T Foe<T>(Vector2 at, Vector2 size, int hp) where T : Enemy
    {
        // Size and HP come from the caller; Foe<Enemy> gives a plain enemy and Foe<SKATER> a boss.
        var go = Boot.Box(typeof(T).Name, "PLAYERTRIGGERS", at, size, "ENEMY");
        // Inactive while its parts are added, so HP is already set when Built turns it on.
        go.SetActive(false);
        Boot.Add<SpriteRenderer>(go); Boot.Add<Animator>(go);
        var e = Boot.Add<T>(go, b => b.HP = hp);
        Built(go);
        return e;
    }

    static void Throw(Key aim = Key.None)
    {
        // The aim key goes down one frame before C, so it is held when the throw happens; Key.None
        // throws the way she faces.
        if (aim != Key.None) { Keyboard.current[aim].Press(); Frames(1); }
        Tap(Key.C);
        if (aim != Key.None) Keyboard.current[aim].Release();
    }

    /// <summary>
    /// The HUD is reached by fixed child positions, so reordering the canvas breaks every Hud
    /// check; the text is compared as a string.
    /// </summary>
    string Hud(int line) => GM.UI.transform.GetChild(0).GetChild(0).GetChild(line).GetComponent<Text>().text;   // 0 HP, 1 coins

    /// <summary>
    /// True once the component's Animator has recorded the named trigger.
    /// </summary>
    static bool Triggered(Component c, string name) => c.GetComponent<Animator>().Triggers.Contains(name);

    [Fact]
    public void ALevelFromItsDoorThroughCoinsSpikesDeathAndCheckpointToThePotAndItsMedals()
    {
        EnterLevel();
        Assert.Equal(0, GM.LevelID);
        Assert.Equal(0, Level.ID);
        Assert.Equal(Boot.LevelStart, (Vector2)PC.transform.position);
        Assert.Equal(UI.GAME_ACTIVITY.ADVENTURE, GM.UI.ACTIVITY);   // pause's EXIT goes back to the map
        Assert.Equal(Level.TUNE, GM.BGM.CURRENT);
        var level = Level;
        var first = level.FIRST_CHECKPOINT;
        Assert.Same(first, level.CurrentCheckpoint);
        Assert.True(first.ACTIVE);
        Assert.NotNull(GM.ActiveRoom);

        Keyboard.current[Key.RightArrow].Press();
        // Holding right alone carries her through the coins, the spikes, the second checkpoint and
        // her death, in that order.
        Until(() => GM.Save.Data.COINS == 2, 120, "coins");
        // One frame passes before the HUD is read, after the coin count changes.
        Frames(1);
        Assert.Equal("2", Hud(1));
        Until(() => PC.HP == 2, 120, "spikes");
        Assert.Equal("2", Hud(0));
        // The spike hit leaves her IMMUNE, so she does not lose HP to the spikes again before she
        // reaches the checkpoint.
        Assert.Equal(PlayerCharacter.SPECIAL.IMMUNE, PC.SPECIALSTATE);
        Until(() => level.CurrentCheckpoint != first, 120, "second checkpoint");
        Assert.Equal("CHECKPOINT2", level.CurrentCheckpoint.name);
        Assert.False(first.ACTIVE);
        // Handing over the checkpoint clears both its ACTIVE field and the matching Animator bool.
        Assert.False(first.GetComponent<Animator>().GetBool("ACTIVE"));
        Until(() => PC.PSTATUS == PlayerCharacter.STATUS.DEAD, 120, "death");
        Keyboard.current[Key.RightArrow].Release();
        Assert.Equal(0, GM.Save.Data.COINS);                   // the level's coins are dropped
        Assert.Equal(2, level.LOST_COINS);
        Assert.Equal("0", Hud(1));

        Until(() => GM.GAMESTATE == GameMaster.STATE.INGAME, 300, "respawn");
        Until(() => PC.Grounded, 60, "landing");
        // She lands 8 units above the checkpoint's position, not on it.
        Assert.Equal(Boot.SecondCheckpoint + Vector2.up * 8, (Vector2)PC.transform.position);
        Assert.Equal(3, PC.HP);
        // The checkpoint she respawns at plays REZ.
        Assert.True(Triggered(level.CurrentCheckpoint, "REZ"));

        Throw();                                               // past Winston, who gives the coins back, on to the pot
        Until(() => level.LOST_COINS == 0, 60, "coins recovered");
        // The recovered coins go back into the saved count.
        Assert.Equal(2, GM.Save.Data.COINS);
        Frames(1);
        Assert.Equal("2", Hud(1));
        BackInTheOverworld();
        var saved = GM.Save.Data.LEVELS[0];
        Assert.Equal(SaveSystem.LEVEL.STATE.COMPLETE, saved.COMPLETIONSTATE);
        Assert.Equal(SaveSystem.COLLECTABLE.COLLECTED, saved.SPEED_MEDAL);
        Assert.Equal(SaveSystem.COLLECTABLE.COLLECTED, saved.LONGSHOT_MEDAL);
        Assert.NotEqual(SaveSystem.COLLECTABLE.COLLECTED, saved.TARGET_MEDAL);   // the level has no targets
        PC.transform.position = Boot.OverworldEntry + new Vector2(24, 20);     // on the map's slot to a level still LOCKED
        A();
        // A level's ID is its build index minus Boot.FIRST_LEVEL, so the first level's ID is 0, as
        // checked above, and this slot's level has BONNIE_LEVEL minus FIRST_LEVEL.
        Until(() => GM.GAMESTATE == GameMaster.STATE.INGAME && Level.ID == Boot.BONNIE_LEVEL - Boot.FIRST_LEVEL, 400, "the slot's level");
        Assert.Empty(Debug.Exceptions);
    }

    [Fact]
    public void AnEnemyHitByTheBallIsStunnedAndDiesAtTheSecondHit()
    {
        EnterLevel();
        var enemy = RoomEnemy;
        Tap(Key.LeftArrow);                                    // face the enemy behind the start
        // She still faces left from the tap, and each throw in this test uses no aim key.
        Throw();
        Until(() => enemy.HP == 1, 60, "first hit");
        Assert.True(Triggered(enemy, "OW"));
        // The hit sends the ball back the other way.
        Assert.Equal(MotherBrain.DIRECTION.RIGHT, PC.Ball.DIR);   // reflected
        Tap(Key.V);                                            // recall
        // The second throw waits for IDLE, since a throw made while the ball is still out does not
        // start a new flight.
        Until(() => PC.Ball.STATUS == JesterBall.STATE.IDLE, 120, "ball back");
        Throw();
        // The second hit deactivates the enemy, so its HP and collider are read from an inactive
        // object.
        Until(() => !enemy.gameObject.activeSelf, 60, "second hit");
        Assert.Equal(0, enemy.HP);
        Assert.False(enemy.GetComponent<Collider2D>().enabled);
        // Built while the level is running rather than through AddToLevel, so it is placed into
        // the live room.
        var barrier = Built(Boot.Part("SKULL_BARRIER", Interactable.Int.SKULL_BARRIER, new Vector2(-176, 16), new Vector2(16, 32)));
        Tap(Key.V);
        Until(() => PC.Ball.STATUS == JesterBall.STATE.IDLE, 120, "ball back");
        Tap(Key.RightArrow);
        Throw();
        // A hit barrier stays in the scene with its collider turned off.
        Until(() => !barrier.GetComponent<Collider2D>().enabled, 60, "barrier down");
        Assert.Equal(MotherBrain.DIRECTION.LEFT, PC.Ball.DIR);   // reflected
        Assert.Empty(Debug.Exceptions);
    }

    [Fact]
    public void ABossPlaysItsIntroFightsAndItsFallEndsTheLevelWithBossMedals()
    {
        EnterLevel();
        // Spawned after the level has started; the cutscene begins within 10 frames of it
        // appearing.
        var boss = Foe<SKATER>(new Vector2(-200, 120), new Vector2(32, 32), 3);
        Until(() => GM.GAMESTATE == GameMaster.STATE.CUTSCENE, 10, "intro");
        Assert.Equal(5, GM.BGM.CURRENT);
        // The speaker's name box, read by fixed child positions like Hud.
        var name = GM.UI.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Text>();
        float time = Level.TIME, began = Time.time;
        // HP is still 3 after this call, so hits during the intro are ignored.
        boss.TAKE_DAMAGE();                                    // dormant until the intro ends
        Assert.Equal(3, boss.HP);
        var speakers = new System.Collections.Generic.List<string>();
        // At most 60 rounds of A and 20 frames each, or 1200 frames; a name is taken only while
        // the text typer is busy, so empty pauses add no entry.
        for (int i = 0; i < 60 && GM.GAMESTATE != GameMaster.STATE.INGAME; i++) { if (GM.UI.Typer != UI.TyperState.IDLE) speakers.Add(name.text); A(); Frames(20); }
        Assert.Equal(GameMaster.STATE.INGAME, GM.GAMESTATE);
        // Distinct keeps first-seen order, so this also checks who speaks first, second and third.
        Assert.Equal(new[] { "BONNIE", "BELLE", "SKATER" }, speakers.Distinct().ToArray());
        Assert.True(Time.time - began > 5 && Level.TIME - time < 0.5f, "the level's clock stood still through the intro");
        // Finishing the intro saves the cutscene as QUESTCOMPLETE.
        Assert.Equal(SaveSystem.Quest.QUESTCOMPLETE, GM.Save.Data.CUTSCENE[0]);

        for (int hp = 2; hp >= 0; hp--)
        {
            // Copied so that the condition and the label use this round's value: 2, then 1, then
            // 0.
            int left = hp;
            // Aimed up at the boss placed 120 units up; after each hit the ball is recalled and 60
            // fixed frames pass before the next throw.
            Throw(Key.UpArrow);
            Until(() => boss.HP == left, 60, "hit to " + left);
            Tap(Key.V);
            Frames(60);
        }
        Assert.True(Triggered(boss, "DEAD"));
        // Unlike an ordinary enemy, the beaten boss stays active while its DEAD animation plays.
        Assert.True(boss.gameObject.activeSelf);
        Assert.True(Level.LONGSHOT);                           // beaten without a scratch
        BackInTheOverworld();
        var saved = GM.Save.Data.LEVELS[0];
        Assert.Equal(SaveSystem.LEVEL.STATE.COMPLETE, saved.COMPLETIONSTATE);
        Assert.Equal(SaveSystem.COLLECTABLE.COLLECTED, saved.LONGSHOT_MEDAL);
        Assert.Equal(SaveSystem.COLLECTABLE.COLLECTED, saved.SPEED_MEDAL);
        // Beating this boss also completes an entry in the save's overall achievements, kept apart
        // from the per-level data.
        Assert.Equal(SaveSystem.ACHIEVEMENT.COMPLETED, GM.Save.OverallData.ACHIEVEMENTS[5]);
        Assert.Empty(Debug.Exceptions);
    }

    // ---- The rules those rest on ----

    [Theory]
    [InlineData(true)]    // quick, every target broken on the way, the pot hit from afar: all three medals
    [InlineData(false)]   // over the speed time, a target left whole, the pot hit from close by: none
    public void TheMedalsNeedSpeedEveryTargetAndALongShot(bool earned)
    {
        var targets = new System.Collections.Generic.List<TARGET>();
        // Both targets sit at the ball's height when earned; otherwise the second sits at y 120,
        // out of a level throw's path, so it stays whole.
        AddToLevel(() => { targets.Add(Target(new Vector2(176, 24))); targets.Add(Target(new Vector2(192, earned ? 24 : 120))); });
        EnterLevel();
        if (!earned)
        {
            // A speed time of 1 is already exceeded after the 90 frames below, and starting at x
            // 136 keeps the throw short.
            Level.SPEED_TIME = 1;
            PC.transform.position = new Vector3(136, 24);
            Frames(90);
        }
        Tap(Key.RightArrow);
        Throw();
        // The pot's hit puts the game in LOCKED, with the rank display showing.
        Until(() => GM.GAMESTATE == GameMaster.STATE.LOCKED, 200, "pot");
        // A flight over 160 units counts as a long shot; the close start stays under it.
        Assert.Equal(earned, PC.Ball.TRAVEL_DIST > 160);
        Assert.True(targets[0].BROKEN);
        Assert.Equal(earned, targets[1].BROKEN);
        var rank = GM.UI.RankDisp;
        Assert.Equal(earned, rank.GetBool("SPEED"));
        Assert.Equal(earned, rank.GetBool("TARGET"));
        Assert.Equal(earned, rank.GetBool("LONGSHOT"));
        BackInTheOverworld();
        var saved = GM.Save.Data.LEVELS[0];
        Assert.Equal(SaveSystem.LEVEL.STATE.COMPLETE, saved.COMPLETIONSTATE);
        // A medal not earned is saved as NULL.
        var medal = earned ? SaveSystem.COLLECTABLE.COLLECTED : SaveSystem.COLLECTABLE.NULL;
        // All three are compared at once, in speed, target, longshot order.
        Assert.Equal(new[] { medal, medal, medal }, new[] { saved.SPEED_MEDAL, saved.TARGET_MEDAL, saved.LONGSHOT_MEDAL });
        Assert.Empty(Debug.Exceptions);
    }

    [Theory]
    [InlineData(false)]   // back at the newest checkpoint, the clock kept
    [InlineData(true)]    // the stopwatch: back at the first checkpoint, the clock and the no-damage flag reset
    public void ADeathStopsTheClockReloadsTheRoomAndRespawnsAtTheCheckpoint(bool stopwatch)
    {
        EnterLevel();
        var first = Level.FIRST_CHECKPOINT;
        var enemy = RoomEnemy;
        if (stopwatch) PC.POCKET = PlayerCharacter.POCKET_ITEM.STOPWATCH;
        Keyboard.current[Key.RightArrow].Press();
        // Holding right from the start runs the same course as the first test, so the death comes
        // after the two coins and the second checkpoint.
        Until(() => PC.PSTATUS == PlayerCharacter.STATUS.DEAD, 300, "death");
        Keyboard.current[Key.RightArrow].Release();
        float died = Level.TIME;
        Frames(120);
        // TIME reads exactly the same 120 frames after the death.
        Assert.Equal(died, Level.TIME);                        // no time passes in the death sequence
        Until(() => GM.GAMESTATE == GameMaster.STATE.INGAME, 200, "respawn");
        Until(() => PC.Grounded, 60, "landing");
        // With the stopwatch she respawns at the first checkpoint, which becomes the current one
        // again.
        var at = stopwatch ? first : Level.CurrentCheckpoint;
        Assert.Equal(stopwatch ? "CHECKPOINT" : "CHECKPOINT2", Level.CurrentCheckpoint.name);
        Assert.Equal((Vector2)at.transform.position + Vector2.up * 8, (Vector2)PC.transform.position);
        // Without the stopwatch the clock is not reset, so TIME cannot be below its value at
        // death.
        Assert.Equal(stopwatch, Level.TIME < died);
        // UNDAMAGED is only true again when the stopwatch reset it; the spike hit before the death
        // cleared it.
        Assert.Equal(stopwatch, Level.UNDAMAGED);
        // Unity's == treats a destroyed object as null, while Assert.Null would only see a C#
        // reference that is still set.
        Assert.True(enemy == null);                            // the room's copy went with the death
        Assert.NotNull(RoomEnemy);                             // and a fresh one came with the room
        // The fresh copy starts at full HP, 2.
        Assert.Equal(2, RoomEnemy.HP);
        Assert.Equal(2, Level.LOST_COINS);
        if (!stopwatch)
        {
            Keyboard.current[Key.RightArrow].Press();          // a second death with no new coins
            Until(() => PC.PSTATUS == PlayerCharacter.STATUS.DEAD, 120, "second death");
            Keyboard.current[Key.RightArrow].Release();
            // The count stays at 2 rather than dropping to 0, because the coins lost in the first
            // death stay lost.
            Assert.Equal(2, Level.LOST_COINS);                 // Winston still holds the first ones
            Assert.Equal(0, GM.Save.Data.COINS);
        }
        Assert.Empty(Debug.Exceptions);
    }

    [Fact]
    public void AnEnemyHurtsOnTouchIsStompedIgnoresHitsInItsStunAndAThiefKeepsTheBallTillRecalledOrBeaten()
    {
        EnterLevel();
        var enemy = RoomEnemy;
        enemy.gameObject.layer = 13;                           // the layer BONNIE moves to when her fight starts
        Keyboard.current[Key.LeftArrow].Press();
        // Walking into it costs her one HP and leaves its HP at 2.
        Until(() => PC.HP == 2, 120, "touch");
        Keyboard.current[Key.LeftArrow].Release();
        Assert.Equal(2, enemy.HP);
        // Put 64 units above the enemy, she falls onto it.
        PC.transform.position = enemy.transform.position + new Vector3(0, 64);   // drop onto it
        Until(() => enemy.HP == 1, 60, "stomp");
        // The stomp takes one HP from the enemy and none from her.
        Assert.Equal(2, PC.HP);
        enemy.TAKE_DAMAGE();                                   // still stunned
        Assert.Equal(1, enemy.HP);
        // After 70 frames the stun is over, so the next hit counts and, at HP 1, deactivates it.
        Frames(70);
        enemy.TAKE_DAMAGE();
        Assert.False(enemy.gameObject.activeSelf);

        // A plain enemy with HP 1, placed where the first one stood; its type is set after it is
        // built and active.
        var thief = Foe<Enemy>(enemy.transform.position, new Vector2(16, 32), 1);
        thief.Type = Enemy.TYPE.THIEF;
        PC.transform.position = Boot.LevelStart;
        // She is teleported, so the test waits until she has landed and is NORMAL before throwing.
        Until(() => PC.Grounded && PC.PSTATUS == PlayerCharacter.STATUS.NORMAL, 120, "landing");
        Tap(Key.LeftArrow);
        Throw();
        Until(() => PC.Ball.STATUS == JesterBall.STATE.ENEMY_STOLEN, 60, "stolen");
        Assert.True(thief.GetComponent<Animator>().GetBool("HOLDING"));
        Assert.Equal(1, thief.HP);
        Tap(Key.V);
        // The recall frees the ball at once, checked without a frame passing.
        Assert.False(thief.GetComponent<Animator>().GetBool("HOLDING"));
        Until(() => PC.Ball.STATUS == JesterBall.STATE.IDLE, 120, "recalled");
        Throw();
        Until(() => PC.Ball.STATUS == JesterBall.STATE.ENEMY_STOLEN, 60, "stolen again");
        thief.TAKE_DAMAGE();
        Assert.False(thief.gameObject.activeSelf);
        // Beating the thief while it holds the ball sends the ball back.
        Until(() => PC.Ball.STATUS == JesterBall.STATE.IDLE, 120, "handed back");
        Assert.Empty(Debug.Exceptions);
    }

    [Fact]
    public void AHeartHealsAKeyFollowsTillADeathAndFoodIsLeftToThePlayerEatenAndGrowsBack()
    {
        Pickup heart = null, key = null, cookie = null, flan = null, prize = null;
        AddToLevel(() =>
        {
            cookie = Item(Pickup.PType.COOKIE, new Vector2(-232, 16));
            heart = Item(Pickup.PType.HEART, new Vector2(-176, 16));
            key = Item(Pickup.PType.KEY, new Vector2(-164, 16));
            flan = Item(Pickup.PType.PHANTOM_FLAN, new Vector2(-116, 16));
            prize = Item(Pickup.PType.STAR_ESPRESSO, new Vector2(-116, 120), false);
        });
        EnterLevel();
        Tap(Key.LeftArrow);
        Throw();                                               // through the cookie to the enemy
        Until(() => RoomEnemy.HP == 1, 60, "ball past the cookie");
        Tap(Key.V);
        // The ball passes the cookie without taking it; the cookie stays active and visible.
        Assert.True(cookie.gameObject.activeSelf && cookie.GetComponent<SpriteRenderer>().enabled);

        // One HP is taken first so that the heart has something to heal.
        PC.TakeDMG(1, PC.transform.position);
        Assert.Equal(2, PC.HP);
        Keyboard.current[Key.RightArrow].Press();
        Until(() => !heart.gameObject.activeSelf, 60, "heart");
        Assert.Equal(3, PC.HP);
        Until(() => PC.Key == key, 60, "key");
        // A picked-up key becomes her child and loses its collider, so it cannot be picked up
        // twice.
        Assert.Same(PC.transform, key.transform.parent);
        Assert.False(key.GetComponent<Collider2D>().enabled);
        var offset = key.transform.position - PC.transform.position;
        var flanSprite = flan.GetComponent<SpriteRenderer>();
        // Eating the flan hides its sprite but leaves the object active.
        Until(() => !flanSprite.enabled, 60, "flan");
        Keyboard.current[Key.RightArrow].Release();
        Assert.True(Triggered(PC, "FLAN"));
        // The offset measured when the key was taken is unchanged, so it moves with her.
        Assert.Equal(offset, key.transform.position - PC.transform.position);   // the key rides along
        Until(() => PC.SPECIALSTATE == PlayerCharacter.SPECIAL.GHOSTING, 120, "flan's effect");
        // She steps off the stall first, before its cooldown frames are counted.
        Hold(Key.RightArrow, 15);                              // off the stall
        Frames(140);                                           // the rest of its cooldown
        // After the cooldown the sprite is back, so the flan can be eaten again.
        Assert.True(flanSprite.enabled);
        Assert.True(flan.gameObject.activeSelf);
        prize.DRAW_COLLECT();                                  // a drawn prize is eaten and gone
        Assert.False(prize.gameObject.activeSelf);

        PC.Death();
        Assert.Null(PC.Key);
        // At her death the key goes back to where it was spawned, unparented and touchable again.
        Assert.Equal(new Vector3(-164, 16), key.transform.position);
        Assert.Null(key.transform.parent);
        Assert.True(key.GetComponent<Collider2D>().enabled);
        Assert.Empty(Debug.Exceptions);
    }

    [Fact]
    public void SpikesHurtOncePerImmunityDeadlySpikesKillThroughItAndACannonFearsOnlyTheDeadly()
    {
        Floor tile = null;                                     // a countdowner tile above the floor
        AddToLevel(() =>
        {
            var go = Boot.Box("TILE", "PLAYERTRIGGERS", new Vector2(-120, 40), new Vector2(32, 16));
            go.SetActive(false);
            // On the WALL layer, so she stands on it before it collapses.
            go.layer = LayerMask.NameToLayer("WALL");
            Boot.Add<Animator>(go);
            tile = Boot.Add<Floor>(go, f => f.Type = Floor.FloorType.COUNTDOWNER);
            Built(go);
            // A water box beneath the tile, made through Boot.Box but not through Built.
            Boot.Box("POOL", "PLAYERTRIGGERS", new Vector2(-120, 32), new Vector2(48, 64), "Water");
        });
        EnterLevel();
        PC.transform.position = new Vector3(-120, 100);
        // 72 is the height she stands at on the tile, and 24 the height on the floor.
        Until(() => PC.transform.position.y == 72, 60, "on the tile");
        // The tile stays IDLE at first contact, then collapses and deactivates on its own.
        Assert.Equal(Floor.STATE.IDLE, tile.STATUS);           // the first contact only counts down
        Until(() => !tile.gameObject.activeSelf, 60, "tile collapsed");
        Until(() => PC.transform.position.y == 24, 60, "on the floor");
        var room = GameObject.Find("ROOM").GetComponent<Collider2D>();
        room.enabled = false;                                  // else Up, held, asks the room-wide trigger each step
        Keyboard.current[Key.E].Press();                       // running on the spot in the water, up held
        Keyboard.current[Key.UpArrow].Press();
        // Holding Up raises her camera target 48 units above her standing height of 24.
        Until(() => PC.CAM_TAR.position.y == 24 + 48, 300, "looking up");
        Keyboard.current[Key.UpArrow].Release();
        // LOOKUP clears within 5 frames of Up being released.
        Until(() => !PC.GetComponent<Animator>().GetBool("LOOKUP"), 5, "up released");
        Keyboard.current[Key.E].Release();
        room.enabled = true;
        var spikes = GameObject.Find("SPIKES").GetComponent<Hazard>();
        // Called straight on the ordinary spikes, the deadly-only hit leaves her HP at 3.
        spikes.DEATH_ONLY(PC);
        Assert.Equal(3, PC.HP);
        PC.transform.position = new Vector3(-88, 24);          // standing on the spikes
        Until(() => PC.HP == 2, 10, "first hurt");
        int frames = 0;
        // The frames are counted from the first hurt to the second while she keeps standing on the
        // same spikes.
        Until(() => { frames++; return PC.HP == 1; }, 300, "hurt again");
        Assert.InRange(frames, 140, 150);                      // 120 fixed steps of immunity
        Assert.Equal(PlayerCharacter.SPECIAL.IMMUNE, PC.SPECIALSTATE);
        PC.transform.position = new Vector3(56, 24);
        // At x 56 the deadly spikes kill her within 10 frames, with her immunity still running
        // from the last hit.
        Until(() => PC.PSTATUS == PlayerCharacter.STATUS.DEAD, 10, "deadly spikes");
        Assert.Equal(0, PC.HP);
        Assert.Empty(Debug.Exceptions);
    }

    [Fact]
    public void TheBallFliesWhereAimedIgnoresAThrowInFlightReturnsAfterFourWallsOrWhenRecalled()
    {
        EnterLevel();
        var ball = PC.Ball;
        Tap(Key.RightArrow);
        Throw(Key.UpArrow);
        // The ball is MOVING on the same step as the throw.
        Assert.Equal(JesterBall.STATE.MOVING, ball.STATUS);
        Assert.Equal(MotherBrain.DIRECTION.UP, ball.DIR);
        Frames(5);
        int flown = ball.TRAVEL_DIST;
        Throw();
        // A throw while the ball is out does not restart the flight; TRAVEL_DIST keeps growing.
        Assert.True(ball.TRAVEL_DIST > flown);                 // the same flight goes on
        Assert.Equal(MotherBrain.DIRECTION.UP, ball.DIR);
        var turns = 0;
        var dir = ball.DIR;
        // Each change of direction counts as one turn, until the ball LOCKs.
        Until(() => { if (ball.DIR != dir) { dir = ball.DIR; turns++; } return ball.STATUS == JesterBall.STATE.LOCKED; }, 600, "fourth wall");
        Assert.Equal(3, turns);                                // ceiling, floor, ceiling; the floor again ends it
        Until(() => ball.STATUS == JesterBall.STATE.IDLE, 120, "back");
        // It comes back 16 units behind her; she faces right, so that is to her left, compared
        // exactly.
        Assert.Equal(PC.transform.position - Vector3.right * 16, ball.transform.position);   // behind her

        Throw();
        Assert.Equal(MotherBrain.DIRECTION.RIGHT, ball.DIR);   // no aim: the way she faces
        Frames(2);
        Tap(Key.V);
        // The recall LOCKs the ball at once and clears THROWN before it flies home.
        Assert.Equal(JesterBall.STATE.LOCKED, ball.STATUS);
        Assert.False(ball.GetComponent<Animator>().GetBool("THROWN"));
        Until(() => ball.STATUS == JesterBall.STATE.IDLE, 60, "recalled");
        Assert.Equal(0, GM.Save.Data.COINS);                   // recalled before the coins

        // The scythe put away for another pocket item, as a bought one is equipped: the ball is thrown as a ball again.
        PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.BONNIE_SCYTHE);
        // The scythe is equipped and then replaced by the stopwatch; the next throw must be an
        // ordinary ball throw.
        PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.STOPWATCH);
        Throw();
        Assert.Equal(JesterBall.STATE.MOVING, ball.STATUS);
        Assert.False(ball.GetComponent<AudioSource>().loop);   // not the scythe's looping sound
        Assert.Empty(Debug.Exceptions);
    }
}
