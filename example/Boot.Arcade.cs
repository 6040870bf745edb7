// The arcade's scene content: the actors of Bonnie's intro (GameMaster.GAME_START); the intro's spot in the first
// stage (scene 3: GAME_START and ARCADE_RESET_TIME put the player at (-1416, -844)) with the skip cannon; scene 82,
// which Arcade_Next and the skip load, and whose door sends the player on to the stage that Save.ARCADE.LEVEL_ID
// selects (scene 3 + LEVEL_ID); the last stage (scene 3 + ARCADE_LAST), where Beakston waits and whose fall
// ends the run (ARCADE_COMPLETE puts the player at (-184, -240) of scene 82). Also EMA's dodgeball court,
// built into the scene in play.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public static partial class Boot
{
    public const int ARCADE_STAGES = 82, ARCADE_LAST = 5;
    public static readonly Vector2 ArcadeIntro = new Vector2(-1416, -844), ArcadeStageDoor = new Vector2(-7, -16), ArcadeEnd = new Vector2(-184, -240);

    /// <summary>Registers the arcade's prefabs and scenes.</summary>
    static void Arcade()
    {
        foreach (var path in new[] { "CUTSCENE/CUTSCENE_BONNIE", "CUTSCENE/BONNIE_CUT" })
            Resources.Register(path, Prefab(path, typeof(SpriteRenderer), typeof(Animator), typeof(CUTSCENE_MOVER)));
        var flowers = Prefab("CUTSCENE/FLOWERS", typeof(SpriteRenderer), typeof(Animator));
        flowers.AddComponent<BoxCollider2D>().size = new Vector2(8, 8);
        Make("SPRITE", flowers.transform, typeof(SpriteRenderer));
        Add<Projectile>(flowers);
        Resources.Register("CUTSCENE/FLOWERS", flowers);
        var stage = SceneManager.Builders[FIRST_LEVEL];
        SceneManager.Builders[FIRST_LEVEL] = () => { stage(); ArcadeIntroRoom(); };
        var last = SceneManager.Builders[FIRST_LEVEL + ARCADE_LAST];
        SceneManager.Builders[FIRST_LEVEL + ARCADE_LAST] = () => { last(); Beakston(); };
        SceneManager.Builders[ARCADE_STAGES] = ArcadeStages;
    }

    // Where the intro plays: a floor, a room, deadly spikes to the right, the skip cannon to the left and past it
    // the Prizemaster's well (the run's lives for points).
    static void ArcadeIntroRoom()
    {
        var at = ArcadeIntro;
        Built<ShopItem>(Part("WELL", Interactable.Int.ITEM, at + new Vector2(-96, -8), new Vector2(16, 32)), s => s.Slot = ShopItem.Item.WELL);
        var cannon = Part("SKIP_CANNON", Interactable.Int.SKIP_CANNON, at + new Vector2(-48, -8), new Vector2(16, 32));
        Add<SKIP_CANNON>(cannon);
        cannon.SetActive(true);
        Box("INTRO_FLOOR", "WALL", at + new Vector2(0, -40), new Vector2(320, 32));
        Box("INTRO_WALL", "WALL", at + new Vector2(-168, 40), new Vector2(16, 160));
        Add<Hazard>(Box("INTRO_SPIKES", "PLAYERTRIGGERS", at + new Vector2(64, -20), new Vector2(16, 8), "HAZARD"), h => h.Type = Hazard.HType.DEATH);
        var obs = Make("INTRO_OBS", null);
        obs.SetActive(false);
        var room = Part("INTRO_ROOM", Interactable.Int.ROOM, at + new Vector2(0, 40), new Vector2(16, 16));
        room.transform.localScale = new Vector3(20, 12, 1);
        Add<Room>(room, r => r.ROOM_Obs = obs);
        room.SetActive(true);
    }

    // Bonnie's bird above the last stage's start (the ball thrown up hits it), 3 HP.
    static void Beakston()
    {
        var bird = Box("BEAKSTON", "PLAYERTRIGGERS", LevelStart + new Vector2(0, 96), new Vector2(32, 32), "ENEMY");
        bird.SetActive(false);
        Add<SpriteRenderer>(bird); Add<Animator>(bird);
        Add<BEAKSTON>(bird, b => b.HP = 3);
        bird.SetActive(true);
    }

    // The arcade's stage door, under the spot where Arcade_Next puts the player: her room check walks her in;
    // a floor where the run's ending leaves her.
    static void ArcadeStages()
    {
        Box("FLOOR", "WALL", ArcadeStageDoor + new Vector2(0, -40), new Vector2(64, 32));
        Box("END_FLOOR", "WALL", ArcadeEnd + new Vector2(0, -40), new Vector2(64, 32));
        var door = Part("STAGE_DOOR", Interactable.Int.LEVEL_TRANSITION, ArcadeStageDoor + new Vector2(0, -20), new Vector2(16, 16));
        Add<LEVEL_DOOR>(door, d => d.SCENE = FIRST_LEVEL + GameMaster.GM.Save.ARCADE.LEVEL_ID);
        door.SetActive(true);
    }

    public static readonly Vector2 CourtEntry = new Vector2(1570, -160);

    /// <summary>EMA's dodgeball court in the scene in play: floor, walls and room, two slanted blocks on the
    /// back wall (a ball thrown over the opponents is turned down, then along the floor into their backs), and
    /// the three opponents (TANK, FLARE, WEB, each with its ball) of the DODGEBALL_GAME it returns. The court's
    /// scene is a level (a hit and a death read GameMaster.GM.LEVEL).</summary>
    public static DODGEBALL_GAME DodgeballCourt()
    {
        float floor = CourtEntry.y - 24;
        Box("COURT_FLOOR", "WALL", new Vector2(1712, floor - 16), new Vector2(384, 32));
        Box("COURT_WALL_W", "WALL", new Vector2(1528, floor + 80), new Vector2(16, 160));
        Box("COURT_WALL_E", "WALL", new Vector2(1888, floor + 80), new Vector2(16, 160));
        Box("COURT_CEILING", "WALL", new Vector2(1712, floor + 168), new Vector2(384, 16));
        foreach (var (y, face) in new[] { (floor + 56, MotherBrain.DIRECTION.DOWNLEFT), (floor + 24, MotherBrain.DIRECTION.UPLEFT) })
        {
            var angle = Part("ANGLE_" + face, Interactable.Int.ANGLE, new Vector2(1872, y), new Vector2(16, 16));
            Add<Angle>(angle, a => a.DIR = face);
            angle.SetActive(true);
        }
        var obs = Make("COURT_OBS", null);
        obs.SetActive(false);
        var room = Part("COURT_ROOM", Interactable.Int.ROOM, new Vector2(1712, floor + 80), new Vector2(16, 16));
        room.transform.localScale = new Vector3(22, 10, 1);
        Add<Room>(room, r => r.ROOM_Obs = obs);
        room.SetActive(true);
        var game = Add<DODGEBALL_GAME>(Make("DODGEBALL", null), g => g.ENEMY_TEAM = new List<DODGEBALL_PLAYER>());
        var x = new[] { 1748, 1808, 1824 };
        for (int i = 0; i < 3; i++)
        {
            var who = (DODGEBALL_PLAYER.PLAYER)i;
            var player = Box(who.ToString(), "PLAYERTRIGGERS", new Vector2(x[i], floor + 24), new Vector2(16, 32), "ENEMY");
            player.SetActive(false);
            Add<SpriteRenderer>(player); Add<Animator>(player);
            Add<Enemy>(player, e => e.Type = Enemy.TYPE.DODGEBALL);
            var ball = Make(who + "_BALL", player.transform);
            (ball.layer, ball.tag) = (player.layer, "HAZARD");      // what hurts the player's trigger box
            ball.AddComponent<BoxCollider2D>().size = new Vector2(12, 12);
            Add<SpriteRenderer>(ball); Add<Animator>(ball); Add<Hazard>(ball);
            Add<DODGEBALL>(ball);
            game.ENEMY_TEAM.Add(Add<DODGEBALL_PLAYER>(player, p => { p.CHARACTER = who; p.GAME = game; }));
            player.SetActive(true);
        }
        return game;
    }
}
