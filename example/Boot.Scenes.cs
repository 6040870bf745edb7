// The prefabs the game loads from Resources and the scenes it loads, each in its plainest working form:
// walls, floors and the parts that the game's own scripts look for. Positions follow the game's code
// (the player stands 24 units above the floor it is snapped to; the overworld entry is (-272, 144)).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public static partial class Boot
{
    public const int OVERWORLD = 2, FIRST_LEVEL = 3, BONNIE_LEVEL = 22, HOUSE = 49;
    public static readonly Vector2 OverworldEntry = new Vector2(-272, 144);

    static void RegisterScenes()
    {
        SceneManager.BuildScenes.Clear();
        for (int i = 0; i <= 82; i++) SceneManager.BuildScenes.Add("SCENE" + i);
        SceneManager.Builders.Clear();
        SceneManager.Builders[OVERWORLD] = Overworld;
        SceneManager.Builders[HOUSE] = House;
        for (int i = FIRST_LEVEL; i < HOUSE; i++) { int id = i; SceneManager.Builders[i] = () => Level(id); }
        SceneManager.Builders[BONNIE_LEVEL] = BonnieLevel;
    }

    static void RegisterPrefabs()
    {
        Resources.Register("PLAYER/JESTER", Player());
        foreach (var path in new[] { "PLAYER/CHIME_FIREBALL", "PLAYER/MAGIC_RING", "FX/ITEM_POP", "LEVELOBJECTS/MEDAL_RING", "BOSSES/BONNIE_PUFF" })
            Resources.Register(path, Prefab(path, typeof(SpriteRenderer), typeof(Animator)));
    }

    static GameObject Prefab(string name, params Type[] components)
    {
        var go = Make(name, null);
        go.SetActive(false);
        foreach (var t in components) Fill(go.AddComponent(t));
        return go;
    }

    // PlayerCharacter.Awake reads its children by index: 0 the ball, 1 the high-priority sound and emote,
    // 3 the held item's sprite (its child 0 an Animator), 4 the mask, 5 the camera target.
    static GameObject Player()
    {
        var go = Prefab("JESTER", typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource));
        go.tag = "Player";
        var ball = Make("BALL", go.transform, typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource));
        Add<BoxCollider2D>(ball, c => c.size = new Vector2(12, 12));
        Add<JesterBall>(ball);
        Make("HIGH_SFX", go.transform, typeof(AudioSource), typeof(Animator));
        Make("SHADOW", go.transform, typeof(SpriteRenderer));
        var item = Make("ITEM", go.transform, typeof(SpriteRenderer));
        Make("ITEM_FX", item.transform, typeof(Animator));
        Add<MASK_ANIMATOR>(Make("MASK", go.transform, typeof(SpriteRenderer), typeof(Animator)));
        Make("CAM_TAR", go.transform);
        Add<PlayerCharacter>(go);
        return go;
    }

    /// <summary>A box on a layer: a wall, a floor, or the body of a part the player touches.</summary>
    public static GameObject Box(string name, string layer, Vector2 center, Vector2 size, string tag = "Untagged")
    {
        var go = Make(name, null);
        go.layer = LayerMask.NameToLayer(layer);
        go.tag = tag;
        go.transform.position = center;
        go.AddComponent<BoxCollider2D>().size = size;
        // Whatever the player stands on answers her landing and steps.
        if (layer == "WALL") go.AddComponent<Floor>();
        return go;
    }

    /// <summary>An Interactable of the given type on the player's trigger layer; the object stays inactive until built.</summary>
    public static GameObject Part(string name, Interactable.Int type, Vector2 center, Vector2 size)
    {
        var go = Box(name, "PLAYERTRIGGERS", center, size, "INT");
        go.SetActive(false);
        Add<SpriteRenderer>(go);
        Add<Animator>(go);
        Add<AudioSource>(go);
        go.AddComponent<Interactable>().Type = type;
        return go;
    }

    /// <summary>A villager: NPC routes Talk and Reply to the script T by its name.</summary>
    public static T Villager<T>(NPC.NPCName name, Vector2 at) where T : MonoBehaviour
    {
        var go = Part(name.ToString(), Interactable.Int.NPC, at, new Vector2(16, 32));
        go.AddComponent<NPC>().Name = name;
        var script = Add<T>(go);
        go.SetActive(true);
        return script;
    }

    // The town map, seen from above: walls around the entry, a villager to the left, Dana's card game below
    // it, the house's door below, a level's door above and Bonnie's level's slot to the right.
    static void Overworld()
    {
        var e = OverworldEntry;
        Box("WALL_E", "WALL", e + new Vector2(48, -20), new Vector2(16, 96));
        Box("WALL_W", "WALL", e + new Vector2(-96, -20), new Vector2(16, 96));
        Villager<BETH>(NPC.NPCName.BETH, e + new Vector2(-40, 0));
        Built<CARD_PLAYER>(Part("DANA", Interactable.Int.CARD_GAME, e + new Vector2(-28, -48), new Vector2(16, 32)), c => c.NAME = "DANA");
        var door = Part("LEVEL_DOOR", Interactable.Int.LEVEL_DOOR, e + new Vector2(0, 64), new Vector2(32, 16));
        Add<LEVEL_DOOR>(door, d => { d.SCENE = FIRST_LEVEL; d.POSITION = Vector2.zero; });
        door.SetActive(true);
        var house = Make("HOUSE", null);
        Add<BUILDING>(house, b => { b.SCENE = HOUSE; b.LOAD_STATE = GameMaster.STATE.INGAME; });
        var houseDoor = Part("DOOR", Interactable.Int.DOOR, e + new Vector2(0, -64), new Vector2(32, 16));
        houseDoor.transform.SetParent(house.transform);
        houseDoor.SetActive(true);
        var slot = Part("LEVEL_SLOT", Interactable.Int.LEVELSLOT, e + new Vector2(24, 0), new Vector2(16, 32));
        Built<LevelSlot>(slot, s => { s.SCENE = BONNIE_LEVEL; s.TITLE = "BONNIE"; });
    }

    // The bedroom where the opener ends: a floor, and a door out to the town; by the door the mailbox,
    // by the west wall the library's lost book that turned up in the house (LIBRARIAN's slot 14); EMA, whose
    // challenge (EMA.BULLIED) takes the player to her dodgeball court in this scene.
    // Its LEVEL puts the player in from the town's door, keeps the opener's tune on, and respawns her at a
    // checkpoint by the court.
    static void House()
    {
        var start = Make("START", null).transform;
        start.position = new Vector2(88, -112);
        DodgeballCourt();
        // Where the dodgeball game's end puts the player, (-40, -32): a lost game ends there too, back as BELLE.
        var first = Built<CheckPoint>(Part("CHECKPOINT", Interactable.Int.CHECKPOINT, new Vector2(-40, -48), new Vector2(16, 32)));
        LevelControl(l => { l.START = start; l.TUNE = 31; l.FIRST_CHECKPOINT = first; });
        Villager<EMA>(NPC.NPCName.EMA, new Vector2(-40, -120));
        Box("FLOOR", "WALL", new Vector2(0, -144), new Vector2(256, 16));
        Box("WALL_W", "WALL", new Vector2(-112, -96), new Vector2(16, 96));
        Box("WALL_E", "WALL", new Vector2(128, -96), new Vector2(16, 96));
        var building = Make("HOUSE", null);
        Add<BUILDING>(building, b => { b.SCENE = OVERWORLD; b.ENTRY = OverworldEntry; });
        var door = Part("DOOR", Interactable.Int.DOOR, new Vector2(104, -120), new Vector2(16, 32));
        door.transform.SetParent(building.transform);
        door.SetActive(true);
        Mailbox(new Vector2(56, -120));
        var book = Part("LOST_BOOK", Interactable.Int.BOOK, new Vector2(-88, -128), new Vector2(16, 16));
        Add<LOST_BOOK>(book, b => b.ID = 14);
        book.SetActive(true);
    }

    // MAILBOX reads child 0 as the letter (a grid of 20 x 11 letter cells, hidden until read) and child 1 as the bird.
    public static GameObject Mailbox(Vector2 at)
    {
        var box = Part("MAILBOX", Interactable.Int.MAILBOX, at, new Vector2(16, 32));
        var letter = Make("LETTER", box.transform, typeof(SpriteRenderer));
        var cells = new SpriteRenderer[20 * 11];
        for (int i = 0; i < cells.Length; i++)
        {
            cells[i] = Add<SpriteRenderer>(Make("CELL" + i, letter.transform));
            cells[i].transform.localPosition = new Vector3(i % 20 * 8 - 76, 40 - i / 20 * 8);
        }
        letter.SetActive(false);
        Make("BIRD", box.transform, typeof(SpriteRenderer));
        Add<MAILBOX>(box, m => m.Text = cells);
        box.SetActive(true);
        return box;
    }

    // A level under a ceiling, left to right: an enemy behind the start, the start and the first checkpoint,
    // Elinore's stall (a cursed skull for a coin), two coins, spikes that hurt, the second checkpoint,
    // spikes that kill, the pot (60 s for the speed medal).
    // Winston waits hidden to hold the coins a death drops. One room covers it all; the
    // enemy is in the room's template, so it comes back when the room loads again after a death.
    public static readonly Vector2 LevelStart = new Vector2(-200, 24), SecondCheckpoint = new Vector2(-24, 16), Pot = new Vector2(232, 16);
    static void Level(int scene)
    {
        Box("FLOOR", "WALL", new Vector2(0, -16), new Vector2(1024, 32));
        Box("WALL_W", "WALL", new Vector2(-328, 104), new Vector2(16, 240));
        Box("WALL_E", "WALL", new Vector2(328, 104), new Vector2(16, 240));
        Box("CEILING", "WALL", new Vector2(0, 224), new Vector2(1024, 16));
        var start = Make("START", null).transform;
        start.position = LevelStart;
        var first = Built<CheckPoint>(Part("CHECKPOINT", Interactable.Int.CHECKPOINT, new Vector2(-200, 16), new Vector2(16, 32)));
        Built<CheckPoint>(Part("CHECKPOINT2", Interactable.Int.CHECKPOINT, SecondCheckpoint, new Vector2(16, 32)));
        Built<ShopItem>(Part("STALL", Interactable.Int.ITEM, new Vector2(-176, 16), new Vector2(16, 32)), s => s.Slot = ShopItem.Item.CURSED_SKULL);
        foreach (var x in new[] { -152, -136 })
            Built<Pickup>(Part("COIN", Interactable.Int.PICKUP, new Vector2(x, 16), new Vector2(8, 8)), c => c.Type = Pickup.PType.COIN);
        Add<Hazard>(Box("SPIKES", "PLAYERTRIGGERS", new Vector2(-88, 4), new Vector2(16, 8), "HAZARD"));
        Add<Hazard>(Box("DEATH_SPIKES", "PLAYERTRIGGERS", new Vector2(56, 4), new Vector2(16, 8), "HAZARD"), h => h.Type = Hazard.HType.DEATH);
        var winston = Part("WINSTON", Interactable.Int.WINSTON, new Vector2(0, 160), new Vector2(16, 16));
        winston.SetActive(true);
        var pot = Part("POT", Interactable.Int.FINISH, Pot, new Vector2(16, 32));
        Make("LID", pot.transform, typeof(SpriteRenderer));
        pot.SetActive(true);
        var obs = Make("ROOM_OBS", null);
        obs.SetActive(false);
        var enemy = Box("ENEMY", "PLAYERTRIGGERS", new Vector2(-272, 16), new Vector2(16, 32), "ENEMY");
        enemy.transform.SetParent(obs.transform);
        Add<SpriteRenderer>(enemy); Add<Animator>(enemy);
        Add<Enemy>(enemy, e => e.HP = 2);
        var room = Part("ROOM", Interactable.Int.ROOM, new Vector2(0, 96), new Vector2(16, 16));
        room.transform.localScale = new Vector3(40, 14, 1);
        Built<Room>(room, r => r.ROOM_Obs = obs);
        LevelControl(l =>
        {
            l.ID = scene - FIRST_LEVEL; l.TUNE = 3; l.START = start; l.FIRST_CHECKPOINT = first; l.SPEED_TIME = 60; l.WINSTON = winston.GetComponent<Interactable>();
        });
    }

    // Bonnie's level: one room; from the start, a skull barrier of her shield, then Bonnie, whom UP starts
    // the fight with (her intro puts the player at the room's left, her 104 right of its middle). The room
    // is built after her, as UP talks to the first part it finds.
    static void BonnieLevel()
    {
        Box("FLOOR", "WALL", new Vector2(0, -16), new Vector2(512, 32));
        Box("WALL_W", "WALL", new Vector2(-200, 104), new Vector2(16, 240));
        Box("WALL_E", "WALL", new Vector2(200, 104), new Vector2(16, 240));
        var start = Make("START", null).transform;
        start.position = new Vector2(-160, 24);
        var first = Built<CheckPoint>(Part("CHECKPOINT", Interactable.Int.CHECKPOINT, new Vector2(-160, 16), new Vector2(16, 32)));
        var barrier = Built<Hazard>(Part("SKULL_BARRIER", Interactable.Int.SKULL_BARRIER, new Vector2(-120, 24), new Vector2(16, 48)));
        var bonnie = Part("BONNIE", Interactable.Int.NPC, new Vector2(-60, 16), new Vector2(16, 32));
        bonnie.AddComponent<NPC>().Name = NPC.NPCName.NECROBUN;
        Add<BONNIE>(bonnie, b => b.POS_STATE = BONNIE.STATUS.BOSS);
        Built<BONNIE_BOSS>(bonnie, b => { b.HP = 3; b.SHIELD = new List<Interactable> { barrier.GetComponent<Interactable>() }; });
        var room = Part("ROOM", Interactable.Int.ROOM, new Vector2(0, 64), new Vector2(16, 16));
        room.transform.localScale = new Vector3(24, 14, 1);
        var obs = Make("ROOM_OBS", null);
        obs.SetActive(false);
        Built<Room>(room, r => r.ROOM_Obs = obs);
        LevelControl(l => { l.ID = BONNIE_LEVEL - FIRST_LEVEL; l.TUNE = 4; l.START = start; l.FIRST_CHECKPOINT = first; });
    }

    // The scene's LEVEL, with its sound, set before it wakes (its Awake reads the first checkpoint).
    static LEVELCONTROL LevelControl(Action<LEVELCONTROL> set)
    {
        var level = Make("LEVEL", null);
        level.SetActive(false);
        Add<AudioSource>(level);
        return Built(level, set);
    }

    // Adds the part's script and wakes the part.
    static T Built<T>(GameObject part, Action<T> set = null) where T : Component
    {
        var c = Add(part, set);
        part.SetActive(true);
        return c;
    }
}
