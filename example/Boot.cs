// The engine's part of the start: builds what the game's first scene holds (GameMaster with its children
// and components, the UI, the music, the camera, the input and the world rules), registers the prefabs
// that the game loads from Resources and the scenes it loads, and fills the art and sound that a scene
// would hold with blank placeholders. The start program and the tests both boot through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Boot
{
    /// <summary>A fresh engine with the boot scene built and awake; the splash follows on its own.</summary>
    public static GameMaster Start()
    {
        // The engine is reset first, so a second boot starts with no objects and no recorded
        // exceptions.
        Engine.Reset();
        Debug.Exceptions.Clear();
        RegisterScenes();
        RegisterPrefabs();
        // Arcade wraps builders and uses Prefab, so it must run after RegisterScenes and
        // RegisterPrefabs.
        Arcade();
        var root = Make("GAMEMASTER", null);
        root.SetActive(false);
        var gm = BuildGameMaster(root);
        root.SetActive(true);
        return gm;
    }

    // An object under parent (so that it wakes with it) carrying the given components.
    public static GameObject Make(string name, Transform parent, params Type[] components)
    {
        var go = new GameObject(name);
        // worldPositionStays false places the object at the parent's local origin.
        if (parent != null) go.transform.SetParent(parent, false);
        // Components added here are not filled; Add and Prefab fill theirs.
        foreach (var t in components) go.AddComponent(t);
        return go;
    }

    public static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        var c = go.AddComponent<T>();
        // set runs before Fill. Fill only fills null or empty fields, so whatever set assigned is
        // kept.
        set?.Invoke(c);
        Fill(c);
        return c;
    }

    static GameMaster BuildGameMaster(GameObject root)
    {
        Add<AudioSource>(root);
        Add<COLOR_CONTROL>(root);
        var save = Add<SaveSystem>(root);
        var systems = Make("SYSTEMS", root.transform);
        Add<AudioSource>(systems);
        Add<MotherBrain>(systems);
        Add<InputManager>(systems);
        Add<OBJ_SPAWNER>(Make("SPAWNER", systems.transform), o =>
        {
            foreach (var tag in new[] { "DUST", "AIR", "HEAL", "BIG_SPLASH", "LAND_PUFF", "STAR1", "STAR2", "STAR3", "FLARE_TRAIL" })
            {
                var fx = Prefab(tag, typeof(SpriteRenderer), typeof(Animator), typeof(PLAYER_FX));
                Make("SPRITE", fx.transform, typeof(SpriteRenderer));
                // Nine pools of four blank effects each. Each prefab stays inactive as the pool's
                // template.
                o.POOLS.Add(new OBJ_SPAWNER.Pool { TAG = tag, PREFAB = fx, SIZE = 4 });
            }
        });
        var music = Make("BGM", systems.transform);
        // Three sources are placed before BGMControl is added.
        for (int i = 0; i < 3; i++) Add<AudioSource>(music);
        var bgm = Add<BGMControl>(music);
        var ui = BuildUI(root.transform);
        var cam = Make("CAMERA", root.transform);
        Add<Camera>(cam);
        var camera = Add<CameraControl>(cam);
        Add<BG_PARALAX>(Make("BG", cam.transform));
        return Add<GameMaster>(root, g =>
        {
            g.Save = save; g.UI = ui; g.BGM = bgm; g.MainCamera = camera; g.Mixer = new AudioMixer { name = "MIXER" };
        });
    }

    // The child layout that UI.cs describes at its top.
    static UI BuildUI(Transform gm)
    {
        var go = Make("UI", gm);
        Add<AudioSource>(go);
        var canvas = Make("CANVAS", go.transform).transform;
        var hud = Make("HUD", canvas).transform;
        foreach (var n in new[] { "HP", "COINS", "LIVES", "TIME", "POCKET", "CHARACTER" }) Add<Text>(Make(n, hud));
        Make("ROSES", hud);
        var menus = Make("MENUS", canvas).transform;
        Screen(menus, "SPLASH", (UIButton.ButtonType.SPLASH, 0));
        var main = Screen(menus, "MAIN", (UIButton.ButtonType.MENU_NAV, 0), (UIButton.ButtonType.ARCADE, 0), (UIButton.ButtonType.MENU_NAV, 0), (UIButton.ButtonType.MENU_NAV, 0), (UIButton.ButtonType.EXIT, 0));
        // The child indices follow the button order above: 0 saves, 1 arcade, 2 options, 3 feats,
        // 4 exit.
        main.GetChild(0).gameObject.AddComponent<MENU_NAV>().DESTINATION = MENU_NAV.MENU.SAVES;
        main.GetChild(2).gameObject.AddComponent<MENU_NAV>().DESTINATION = MENU_NAV.MENU.OPTIONS;
        main.GetChild(3).gameObject.AddComponent<MENU_NAV>().DESTINATION = MENU_NAV.MENU.FEATS;
        // Locks go on the arcade and feats buttons.
        Add<SpriteRenderer>(Make("LOCK", main.GetChild(1)));
        Add<SpriteRenderer>(Make("LOCK", main.GetChild(3)));
        var saves = Screen(menus, "SAVES");
        // Slots are numbered 1 to 3 here; SaveSlot maps them to SaveSystem.Slot 0 to 2.
        for (int slot = 1; slot <= 3; slot++) SaveSlot(saves, slot);
        Screen(menus, "MODE", (UIButton.ButtonType.MODE_SELECT, 0), (UIButton.ButtonType.MODE_SELECT, 1), (UIButton.ButtonType.MODE_SELECT, 2));
        Feats(menus);
        var options = Screen(menus, "OPTIONS", (UIButton.ButtonType.OPTIONS_UP, 0), (UIButton.ButtonType.OPTIONS_DOWN, 0), (UIButton.ButtonType.OPTIONS_UP, 1), (UIButton.ButtonType.OPTIONS_DOWN, 1),
            (UIButton.ButtonType.OPTIONS_UP, 2), (UIButton.ButtonType.OPTIONS_DOWN, 2), (UIButton.ButtonType.OPTIONS_UP, 3), (UIButton.ButtonType.OPTIONS_DOWN, 3));
        // Up and down buttons come in pairs, so i / 2 gives the option: child 5 is option 2's
        // DOWN.
        for (int i = 0; i < 8; i++) options.GetChild(i).gameObject.AddComponent<OPTION_BUTTON>().TYPE = (OPTION_BUTTON.OPTION)(i / 2);
        Add<SpriteRenderer>(Make("BACKDROP", menus));
        var pause = Screen(menus, "PAUSEBASE", (UIButton.ButtonType.RETURN, 0), (UIButton.ButtonType.MENU_NAV, 0), (UIButton.ButtonType.EXIT, 0));
        pause.GetChild(1).gameObject.AddComponent<MENU_NAV>().DESTINATION = MENU_NAV.MENU.OPTIONS;
        Screen(menus, "YESNO", (UIButton.ButtonType.YES, 0), (UIButton.ButtonType.NO, 0));
        var over = Screen(menus, "GAMEOVER", (UIButton.ButtonType.GO_CONT, 0), (UIButton.ButtonType.GO_QUIT, 0));
        Add<Animator>(over.gameObject); Add<GAMEOVER_SCREEN>(over.gameObject);
        var cards = Screen(menus, "CARDS", (UIButton.ButtonType.CARD, 0), (UIButton.ButtonType.CARD, 1), (UIButton.ButtonType.CARD, 2), (UIButton.ButtonType.EXIT, 0));
        for (int i = 0; i < 3; i++) cards.GetChild(i).gameObject.AddComponent<ELEMENTAL_CARD>().TYPE = (ELEMENTAL_CARD.ELEMENT)i;
        Add<CARD_TABLE>(cards.gameObject);
        var dialogue = Make("DIALOGUE", canvas).transform;
        foreach (var n in new[] { "NAME", "TEXT", "ANCIENT" }) Add<Text>(Make(n, dialogue));
        var portrait = Make("PORTRAIT", dialogue);
        Add<SpriteRenderer>(portrait);
        Add<PORTRAIT_CONTROL>(portrait, p => p.CHARACTERS = Faces());
        Add<Text>(Make("TEXT", canvas));
        var animators = Make("ANIMATORS", canvas).transform;
        for (int i = 0; i < 3; i++) Add<Animator>(Make("ANIMATOR" + i, animators));
        // Only the third animator also carries a sound.
        Add<AudioSource>(animators.GetChild(2).gameObject);
        Add<SpriteRenderer>(Make("COVER", canvas));
        Add<SpriteRenderer>(Make("FLARE", canvas));
        var cg = Make("CG", canvas);
        Add<SpriteRenderer>(cg);
        Add<CG_CONTROLLER>(cg);
        return Add<UI>(go);
    }

    // A menu screen with its buttons in order.
    static Transform Screen(Transform menus, string name, params (UIButton.ButtonType type, int id)[] buttons)
    {
        var screen = Make(name, menus).transform;
        foreach (var (type, id) in buttons) Button(screen, type + "_" + id, type, id);
        return screen;
    }

    static UIButton Button(Transform parent, string name, UIButton.ButtonType type, int id)
    {
        var go = Make(name, parent);
        Add<SpriteRenderer>(go);
        Add<BoxCollider2D>(go);
        Add<Animator>(go);
        return Add<UIButton>(go, b => { b.BT = type; b.ID = id; });
    }

    // The feats screen: a feat button per achievement, each followed by its reward buttons (its colour, the three
    // in turn; its backdrop) that FEAT_WINDOW opens while the feat is complete.
    static void Feats(Transform menus)
    {
        var feats = Screen(menus, "FEATS");
        for (int id = 0; id < 40; id++)
        {
            var feat = Button(feats, "FEAT" + id, UIButton.ButtonType.FEATTOOLTIP, id);
            // The colour cycles with the ID: feat 7 gets COLOR_PREF 1.
            Add<FEAT_BUTTON>(feat.gameObject, f => { f.ID = feat.ID; f.TITLE = f.INFO = "FEAT " + feat.ID; f.COLOR = (SaveSystem.COLOR_PREF)(feat.ID % 3); });
            Button(feat.transform, "REWARD_COLOR" + id, UIButton.ButtonType.REWARD_COLOR, id);
            Button(feat.transform, "REWARD_MENU" + id, UIButton.ButtonType.REWARD_MENU, id);
        }
        Add<FEAT_WINDOW>(feats.gameObject);
    }

    // A save slot: its LOAD button with the slot's delete button as child 0, then its four icons.
    static void SaveSlot(Transform saves, int slot)
    {
        var load = Button(saves, "SLOT" + slot, UIButton.ButtonType.LOAD, slot);
        Button(load.transform, "DELETE" + slot, UIButton.ButtonType.DELETE, slot);
        var icons = new List<SpriteRenderer>();
        for (int i = 0; i < 4; i++) icons.Add(Add<SpriteRenderer>(Make("ICON" + i, load.transform)));
        Add<SAVE_BUTTON>(load.gameObject, s => { s.SaveSlot = (SaveSystem.Slot)(slot - 1); s.Icons = icons; });
    }

    static PORTRAIT_CONTROL.CHARACTER_FACES[] Faces()
    {
        // 128 faces, each with 16 expressions of four blank sprites.
        var faces = new PORTRAIT_CONTROL.CHARACTER_FACES[Placeholders];
        for (int i = 0; i < faces.Length; i++)
        {
            faces[i] = new PORTRAIT_CONTROL.CHARACTER_FACES { EXPRESSIONS = new PORTRAIT_CONTROL.EXPRESSION[16] };
            for (int e = 0; e < 16; e++)
                faces[i].EXPRESSIONS[e] = new PORTRAIT_CONTROL.EXPRESSION { OPEN_BLINK = new Sprite(), CLOSED_BLINK = new Sprite(), OPEN_MOUTH = new Sprite(), CLOSED_MOUTH = new Sprite() };
        }
        return faces;
    }

    /// <summary>How many placeholders an empty list of art or sound gets: more than any index the game uses.</summary>
    const int Placeholders = 128;
    static readonly Type[] ArtTypes = { typeof(Sprite), typeof(AudioClip), typeof(Texture), typeof(Material), typeof(RuntimeAnimatorController) };

    // Fills the component's empty art and sound fields (single, array or list) with blank placeholders.
    public static void Fill(Component c)
    {
        // Walks up to, but not into, the engine's own assembly, so engine-declared fields are
        // never touched. DeclaredOnly visits each field once per class.
        for (var type = c.GetType(); type != null && type.Assembly != typeof(Component).Assembly; type = type.BaseType)
            foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                var ft = f.FieldType;
                var element = ft.IsArray ? ft.GetElementType() : ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) ? ft.GetGenericArguments()[0] : null;
                // A single field is filled only when null.
                if (Array.IndexOf(ArtTypes, ft) >= 0 && f.GetValue(c) == null)
                    f.SetValue(c, Blank(ft, c.name + "." + f.Name));
                else if (element != null && Array.IndexOf(ArtTypes, element) >= 0 && (f.GetValue(c) as ICollection)?.Count is null or 0)
                {
                    // An array is created at full length and assigned by index. A list starts
                    // empty and is appended to.
                    var list = (IList)(ft.IsArray ? Array.CreateInstance(element, Placeholders) : Activator.CreateInstance(ft));
                    for (int i = 0; i < Placeholders; i++)
                        if (ft.IsArray) list[i] = Blank(element, c.name + "." + f.Name + i); else list.Add(Blank(element, c.name + "." + f.Name + i));
                    f.SetValue(c, list);
                }
            }
    }

    static UnityEngine.Object Blank(Type t, string name)
    {
        var o = (UnityEngine.Object)Activator.CreateInstance(t);
        o.name = name;
        return o;
    }
}
