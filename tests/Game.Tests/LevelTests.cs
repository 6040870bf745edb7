// A level played through its door: pickups, hazards, checkpoints, death, the pot and its medals,
// an enemy, a boss; then the rules of the level's parts that those rest on.
using System.Linq;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    Vector3 Entry;   // where the player touched the level's door in the overworld
    LEVELCONTROL Level => GM.LEVEL;
    PlayerCharacter PC => GM.PC;
    Enemy RoomEnemy => GM.ActiveRoom.ACTIVE_Obs.GetComponentInChildren<Enemy>();

    // A new adventure, out of the house and up into the overworld's door to the first level.
    void EnterLevel()
    {
        NewAdventure();
        Hold(Key.RightArrow, 90);
        Tap(Key.UpArrow);
        Until(() => GM.GAMESTATE == GameMaster.STATE.OVERWORLD, 300, "overworld");
        Keyboard.current[Key.UpArrow].Press();
        Until(() => GM.GAMESTATE == GameMaster.STATE.LOADING || GM.GAMESTATE == GameMaster.STATE.LOCKED, 300, "door");
        Keyboard.current[Key.UpArrow].Release();
        Entry = PC.transform.position;
        Until(() => GM.GAMESTATE == GameMaster.STATE.INGAME && Level != null, 400, "level");
    }

    // The first level as built, plus what the test adds before the level starts.
    static void AddToLevel(System.Action more)
    {
        var build = SceneManager.Builders[Boot.FIRST_LEVEL];
        SceneManager.Builders[Boot.FIRST_LEVEL] = () => { build(); more(); };
    }

    static GameObject Built(GameObject go) { go.SetActive(true); return go; }

    static Pickup Item(Pickup.PType type, Vector2 at, bool stall = true)
    {
        var go = Boot.Part(type.ToString(), Interactable.Int.PICKUP, at, new Vector2(8, 8));
        if (!stall) Object.DestroyImmediate(go.GetComponent<Interactable>());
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
        var go = Boot.Box(typeof(T).Name, "PLAYERTRIGGERS", at, size, "ENEMY");
        go.SetActive(false);
        Boot.Add<SpriteRenderer>(go); Boot.Add<Animator>(go);
        var e = Boot.Add<T>(go, b => b.HP = hp);
        Built(go);
        return e;
    }

    static void Throw(Key aim = Key.None)
    {
        if (aim != Key.None) Keyboard.current[aim].Press();
        Tap(Key.C);
        if (aim != Key.None) Keyboard.current[aim].Release();
    }

    static bool Trig(Component c, string name) => c.GetComponent<Animator>().Triggers.Contains(name);

    [Fact]
    public void ALevelFromItsDoorThroughCoinsSpikesDeathAndCheckpointToThePotAndItsMedals()
    {
        EnterLevel();
        Assert.Equal(0, GM.LevelID);
        Assert.Equal(0, Level.ID);
        Assert.Equal(Boot.LevelStart, (Vector2)PC.transform.position);
        var level = Level;
        var first = level.FIRST_CHECKPOINT;
        Assert.Same(first, level.CurrentCheckpoint);
        Assert.True(first.ACTIVE);
        Assert.NotNull(GM.ActiveRoom);

        Keyboard.current[Key.RightArrow].Press();
        Until(() => GM.Save.Data.COINS == 2, 120, "coins");
        Until(() => PC.HP == 2, 120, "spikes");
        Assert.Equal(PlayerCharacter.SPECIAL.IMMUNE, PC.SPECIALSTATE);
        Until(() => level.CurrentCheckpoint != first, 120, "second checkpoint");
        Assert.Equal("CHECKPOINT2", level.CurrentCheckpoint.name);
        Assert.False(first.ACTIVE);
        Assert.False(first.GetComponent<Animator>().GetBool("ACTIVE"));
        Until(() => PC.PSTATUS == PlayerCharacter.STATUS.DEAD, 120, "death");
        Keyboard.current[Key.RightArrow].Release();
        Assert.Equal(0, GM.Save.Data.COINS);                   // the level's coins are dropped
        Assert.Equal(2, level.LOST_COINS);

        Until(() => GM.GAMESTATE == GameMaster.STATE.INGAME, 300, "respawn");
        Until(() => PC.Grounded, 60, "landing");
        Assert.Equal(Boot.SecondCheckpoint + Vector2.up * 8, (Vector2)PC.transform.position);
        Assert.Equal(3, PC.HP);
        Assert.True(Trig(level.CurrentCheckpoint, "REZ"));

        Throw();                                               // past Winston, who gives the coins back, on to the pot
        Until(() => level.LOST_COINS == 0, 60, "coins recovered");
        Assert.Equal(2, GM.Save.Data.COINS);
        var last = GM.GAMESTATE;
        for (int i = 0; i < 500; i++) { Frames(1); if (GM.GAMESTATE != last) { last = GM.GAMESTATE; System.Console.WriteLine($"{i} {last} {PC.transform.position} scene={SceneManager.GetActiveScene().buildIndex}"); } }
        Until(() => GM.GAMESTATE == GameMaster.STATE.OVERWORLD, 600, "back in the overworld");
        var saved = GM.Save.Data.LEVELS[0];
        Assert.Equal(SaveSystem.LEVEL.STATE.COMPLETE, saved.COMPLETIONSTATE);
        Assert.Equal(SaveSystem.COLLECTABLE.COLLECTED, saved.SPEED_MEDAL);
        Assert.Equal(SaveSystem.COLLECTABLE.COLLECTED, saved.LONGSHOT_MEDAL);
        Assert.NotEqual(SaveSystem.COLLECTABLE.COLLECTED, saved.TARGET_MEDAL);   // the level has no targets
        Assert.Equal(Entry, PC.transform.position);
        Assert.Empty(Debug.Exceptions);
    }

    [Fact]
    public void AnEnemyHitByTheBallIsStunnedAndDiesAtTheSecondHit()
    {
        EnterLevel();
        var enemy = RoomEnemy;
        Tap(Key.LeftArrow);                                    // face the enemy behind the start
        Throw();
        Until(() => enemy.HP == 1, 60, "first hit");
        Assert.True(Trig(enemy, "OW"));
        Assert.Equal(MotherBrain.DIRECTION.RIGHT, PC.Ball.DIR);   // reflected
        Tap(Key.V);                                            // recall
        Until(() => PC.Ball.STATUS == JesterBall.STATE.IDLE, 120, "ball back");
        Throw();
        Until(() => !enemy.gameObject.activeSelf, 60, "second hit");
        Assert.Equal(0, enemy.HP);
        Assert.False(enemy.GetComponent<Collider2D>().enabled);
        Assert.Empty(Debug.Exceptions);
    }

    [Fact]
    public void ABossPlaysItsIntroFightsAndItsFallEndsTheLevelWithBossMedals()
    {
        EnterLevel();
        var boss = Foe<SKATER>(new Vector2(-200, 120), new Vector2(32, 32), 3);
        Until(() => GM.GAMESTATE == GameMaster.STATE.CUTSCENE, 10, "intro");
        Assert.Equal(5, GM.BGM.CURRENT);
        var name = GM.UI.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Text>();
        float time = Level.TIME;
        boss.TAKE_DAMAGE();                                    // dormant until the intro ends
        Assert.Equal(3, boss.HP);
        var speakers = new System.Collections.Generic.List<string>();
        for (int i = 0; i < 60 && GM.GAMESTATE != GameMaster.STATE.INGAME; i++) { A(); Frames(20); speakers.Add(name.text); }
        Assert.Equal(GameMaster.STATE.INGAME, GM.GAMESTATE);
        Assert.Equal(new[] { "BONNIE", "BELLE", "SKATER" }, speakers.Distinct().Where(s => s != "").Take(3).ToArray());
        Assert.Equal(time, Level.TIME);                        // the clock stood still through the intro
        Assert.Equal(SaveSystem.Quest.QUESTCOMPLETE, GM.Save.Data.CUTSCENE[0]);

        for (int hp = 2; hp >= 0; hp--)
        {
            int left = hp;
            Throw(Key.UpArrow);
            Until(() => boss.HP == left, 60, "hit to " + left);
            Tap(Key.V);
            Frames(60);
        }
        Assert.True(Trig(boss, "DEAD"));
        Assert.True(boss.gameObject.activeSelf);
        Assert.True(Level.LONGSHOT);                           // beaten without a scratch
        Until(() => GM.GAMESTATE == GameMaster.STATE.OVERWORLD, 600, "back in the overworld");
        var saved = GM.Save.Data.LEVELS[0];
        Assert.Equal(SaveSystem.LEVEL.STATE.COMPLETE, saved.COMPLETIONSTATE);
        Assert.Equal(SaveSystem.COLLECTABLE.COLLECTED, saved.LONGSHOT_MEDAL);
        Assert.Equal(SaveSystem.COLLECTABLE.COLLECTED, saved.SPEED_MEDAL);
        Assert.Equal(SaveSystem.ACHIEVEMENT.COMPLETED, GM.Save.OverallData.ACHIEVEMENTS[5]);
        Assert.Empty(Debug.Exceptions);
    }
}
