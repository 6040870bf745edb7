using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The town and the house: walking, villagers, a shop, the mailbox, books, and the opener's CG art.
public class TownTests : Play
{
    static readonly Vector2 Entry = Boot.OverworldEntry;
    Transform Box => GM.UI.transform.GetChild(0).GetChild(2);
    string Speaker => Box.GetChild(0).GetComponent<Text>().text;
    string Line => Box.GetChild(1).GetComponent<Text>().text;
    Vector3 At => GM.PC.transform.position;

    // From a new adventure's house out of its door onto the town map.
    void ToTown()
    {
        NewAdventure();
        Hold(Key.RightArrow, 90);
        Up();
        Until(() => GM.GAMESTATE == GameMaster.STATE.OVERWORLD, 300, "overworld");
    }

    static void Walk(Key key, Func<bool> until, int frames = 300)
    {
        Keyboard.current[key].Press();
        Until(until, frames, "walk " + key);
        Keyboard.current[key].Release();
        Frames(10);
    }

    // Holds the key until the player has not moved for 20 frames; returns where she stopped.
    Vector3 WalkToWall(Key key)
    {
        Keyboard.current[key].Press();
        Vector3 last = At;
        for (int i = 0; i < 60 && (i == 0 || At != last); i++) { last = At; Frames(20); }
        Keyboard.current[key].Release();
        Frames(10);
        return At;
    }

    // Up to interact in a side view: held over a physics tick (they run 50 times a second, frames 60).
    static void Up() => Hold(Key.UpArrow, 3);

    // Presses A through the lines until the chat asks its question.
    void ReadToQuestion()
    {
        for (int i = 0; i < 40 && GM.UI.Typer != UI.TyperState.ASKING; i++) { A(); Frames(5); }
        Assert.Equal(UI.UISTATE.YESNO, GM.UI.STATUS);
    }

    // Reads the running chat to its end (or its question), keeping each line as "SPEAKER: TEXT" once it is whole.
    List<string> Lines()
    {
        var lines = new List<string>();
        for (int i = 0; i < 80 && (GM.UI.Typer == UI.TyperState.TYPING || GM.UI.Typer == UI.TyperState.WAITING); i++)
        {
            if (GM.UI.Typer == UI.TyperState.TYPING) A();
            lines.Add(Speaker + ": " + Line.Replace('\n', '*'));
            A();
        }
        return lines;
    }

    [Fact]
    public void WalkingMovesAtTheGamesSpeedAndWallsStopIt()
    {
        NewAdventure();
        Assert.Equal(new Vector3(-94, -112), WalkToWall(Key.LeftArrow));    // the house's west wall
        Assert.Equal(new Vector3(110, -112), WalkToWall(Key.RightArrow));   // and its east wall
        Up();
        Until(() => GM.GAMESTATE == GameMaster.STATE.OVERWORLD, 300, "overworld");

        // On the map a step is 1 unit a physics tick walking, 2 sprinting (50 ticks a second).
        Keyboard.current[Key.LeftShift].Press();
        Keyboard.current[Key.LeftArrow].Press();
        Frames(6);
        float x = At.x;
        Frames(30);
        Assert.InRange(x - At.x, 48, 52);
        Keyboard.current[Key.LeftShift].Release();
        Keyboard.current[Key.LeftArrow].Release();
        Keyboard.current[Key.RightArrow].Press();
        Frames(6);
        x = At.x;
        Frames(30);
        Assert.InRange(At.x - x, 24, 26);
        Keyboard.current[Key.RightArrow].Release();
        Assert.Equal(new Vector3(-356, 144), WalkToWall(Key.LeftArrow));   // WALL_W at -96
        Assert.Equal(new Vector3(-236, 144), WalkToWall(Key.RightArrow));  // WALL_E at +48

        // A step whose top juts out past its base: walking down-left into it goes straight down, as on the
        // other diagonals, till only the base is beside her.
        Boot.Box("STEP_TOP", "WALL", new Vector2(-250, 131), new Vector2(16, 18));
        Boot.Box("STEP_BASE", "WALL", new Vector2(-254, 111), new Vector2(16, 22));
        Keyboard.current[Key.LeftArrow].Press();
        Keyboard.current[Key.DownArrow].Press();
        Until(() => At.y <= 140, 30, "down the step");
        Assert.Equal(-237, At.x);
        Keyboard.current.ReleaseAll();
        Assert.Equal(GameMaster.STATE.OVERWORLD, GM.GAMESTATE);
        Assert.Empty(Debug.Exceptions);
    }

    [Fact]
    public void BethsNewsIsHeardWithYesAndItsQuestStageIsSaved()
    {
        ToTown();
        Walk(Key.LeftArrow, () => At.x < Entry.x - 28);           // her box reaches the 16x16 box below the player
        A();
        Assert.Equal(GameMaster.STATE.DIALOGUE, GM.GAMESTATE);
        Assert.Equal("BETH", Speaker);
        Frames(12);
        int typed = Line.Length;
        Frames(12);
        Assert.True(Line.Length > typed && typed > 0, "typed character by character: " + typed + " then " + Line.Length);
        Assert.StartsWith(Line, "OH!\nA NEW FACE!\nI'M BETH.");      // what is typed so far begins the line
        A();                                                         // the typing line shown whole
        Assert.Equal("OH!\nA NEW FACE!\nI'M BETH.\nIF IT HAPPENS IN TOWN,\nI HEARD IT FIRST.", Line);
        Assert.Equal(UI.TyperState.WAITING, GM.UI.Typer);
        A();                                                         // the next line
        Assert.Equal("BELLE", Speaker);
        Assert.Equal(UI.TyperState.TYPING, GM.UI.Typer);
        ReadToQuestion();
        Assert.Equal("HEAR THE\nNEWS?", GM.UI.Text.text);
        Assert.Equal(SaveSystem.Quest.STAGE0, GM.Save.Data.Quests[15]);
        A();                                                         // YES
        Assert.Equal(SaveSystem.Quest.STAGE1, GM.Save.Data.Quests[15]);
        Assert.Equal("BETH", Speaker);
        ReadChat();
        Until(() => GM.GAMESTATE == GameMaster.STATE.OVERWORLD && GM.PC.PSTATUS == PlayerCharacter.STATUS.OVERWORLD, 60, "back on the map");
        GM.Save.Save();

        GM = Boot.Start();
        ToMainMenu();
        A();
        Until(() => GM.UI.ActiveScreen == UI.MenuScreen.SAVES, 120, "save slots");
        A();                                                         // slot 1 continues
        Until(() => GM.GAMESTATE == GameMaster.STATE.OVERWORLD, 300, "overworld");
        Assert.Equal(SaveSystem.Quest.STAGE1, GM.Save.Data.Quests[15]);
        Walk(Key.LeftArrow, () => At.x < Entry.x - 28);
        A();                                                         // the loaded player talks too
        Assert.Equal(GameMaster.STATE.DIALOGUE, GM.GAMESTATE);
        Assert.Empty(Debug.Exceptions);
    }

    [Fact]
    public void AShopItemIsRefusedWithTooFewCoinsAndBoughtWithEnough()
    {
        ToTown();
        Walk(Key.UpArrow, () => At.y >= Entry.y + 75);
        A();                                                         // the level's door
        Until(() => GM.GAMESTATE == GameMaster.STATE.INGAME && GM.LEVEL != null, 400, "level");
        var stall = UnityEngine.Object.FindObjectOfType<ShopItem>().gameObject;   // Elinore's, by the level's start
        Walk(Key.RightArrow, () => At.x > stall.transform.position.x - 8);
        Up();
        Assert.Equal("ELINORE", Speaker);
        ReadToQuestion();
        Assert.Equal("PURCHASE A CURSED\nSKULL?", GM.UI.Text.text);
        A();                                                         // YES, with no coin for the 1 it costs
        A();
        Assert.StartsWith("WELL THIS IS TRAGIC.", Line);
        ReadChat();
        Assert.Equal(0, GM.Save.Data.COINS);
        Assert.Equal(PlayerCharacter.POCKET_ITEM.NULL, GM.PC.POCKET);

        Walk(Key.RightArrow, () => GM.Save.Data.COINS == 2);         // the level's coins, and back
        Walk(Key.LeftArrow, () => At.x < stall.transform.position.x + 8);
        Until(() => stall.GetComponent<BoxCollider2D>().enabled, 120, "stall's cooldown");
        Up();
        ReadToQuestion();
        A();
        Assert.Equal(1, GM.Save.Data.COINS);
        Assert.Equal(PlayerCharacter.POCKET_ITEM.SKULLED, GM.PC.POCKET);
        Assert.Contains(GM.BGM.GetComponents<AudioSource>(), a => a.clip == GM.BGM.TUNES[45]);
        Assert.False(stall.GetComponent<Interactable>().enabled);
        ReadChat();
        Until(() => GM.GAMESTATE == GameMaster.STATE.INGAME && GM.PC.PSTATUS == PlayerCharacter.STATUS.NORMAL, 200, "item got");

        // The hearth boots are pocketed as themselves. The room's trigger, built before them, is what Up finds
        // first over the whole level, so they are asked as Up would ask them.
        GM.Save.ADDCOINS(220);
        var boots = Boot.Part("BOOTS", Interactable.Int.ITEM, stall.transform.position + new Vector3(64, 0), new Vector2(16, 32));
        Boot.Add<ShopItem>(boots, b => b.Slot = ShopItem.Item.HEARTH_BOOT);
        boots.SetActive(true);
        boots.GetComponent<Interactable>().Interact(GM.PC);
        ReadToQuestion();
        A();
        Assert.Equal(PlayerCharacter.POCKET_ITEM.HEARTH_BOOT, GM.PC.POCKET);
        ReadChat();
        Assert.Empty(Debug.Exceptions);
    }

    [Fact]
    public void ALetterFromTheMailboxIsReadAndAdvancesItsQuest()
    {
        NewAdventure();
        // Vivian's gate is ready: a mailbox that wakes now (it picks its sender once, on load) holds her letter.
        GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.LOST] = SaveSystem.Quest.STAGE4;
        var mailbox = Boot.Mailbox(new Vector2(At.x, -120));
        var letter = mailbox.transform.GetChild(0);
        Up();
        Assert.Equal(SaveSystem.Quest.STAGE5, GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.LOST]);
        Assert.Equal(GameMaster.STATE.UI, GM.GAMESTATE);
        Assert.Same(GM.CG.LETTER_SPRITES[2], letter.GetComponent<SpriteRenderer>().sprite);
        var cells = mailbox.GetComponent<MAILBOX>().Text;                  // "IT'S READY!*COME CHECK IT OUT."
        Assert.Same(GM.UI.Pull_BLACK_Sprite("I"), cells[0].sprite);
        Assert.Same(GM.UI.Pull_BLACK_Sprite("!"), cells[10].sprite);
        Assert.Null(cells[11].sprite);
        Assert.Same(GM.UI.Pull_BLACK_Sprite("C"), cells[20].sprite);     // '*' starts the second row
        Until(() => GM.UI.STATUS == UI.UISTATE.READING_LETTER, 60, "letter slid in");
        Assert.Equal(GM.MainCamera.transform.position.x, letter.position.x);   // slid up into the view's middle

        A();
        Assert.Equal("ARE YOU DONE\nREADING?", GM.UI.Text.text);
        Tap(Key.X);                                                        // B: not yet
        Assert.Equal(UI.UISTATE.READING_LETTER, GM.UI.STATUS);
        A();
        A();                                                               // YES
        Until(() => !letter.gameObject.activeSelf, 60, "letter slid out");
        Assert.Equal(GameMaster.STATE.INGAME, GM.GAMESTATE);
        Assert.Equal(PlayerCharacter.STATUS.NORMAL, GM.PC.PSTATUS);
        Assert.False(mailbox.GetComponent<Animator>().GetBool("MAIL"));
        Up();                                                              // the letter is not read twice
        Assert.Equal(new[] { ": NO MAIL TODAY." }, Lines());
        Assert.Equal(SaveSystem.Quest.STAGE5, GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.LOST]);
        Assert.Empty(Debug.Exceptions);
    }

    [Fact]
    public void TheBookFoundInTheHouseIsShelvedReadAndReturnedToTheLibrarian()
    {
        NewAdventure();
        // The library's copy of slot 14 shows only once the book is found.
        var shelf = Boot.Part("SHELF_BOOK", Interactable.Int.LIBRARY_BOOK, new Vector2(-94, -120), new Vector2(16, 32));
        Boot.Add<BOOK>(shelf, b => b.B = BOOK.BOOKS.LIBRARY15);
        shelf.SetActive(true);
        Assert.False(shelf.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(Color.clear, shelf.GetComponent<SpriteRenderer>().color);

        WalkToWall(Key.LeftArrow);                                         // to the book by the west wall
        Up();
        Assert.Equal(SaveSystem.COLLECTABLE.COLLECTED, GM.Save.Data.BOOKS[14]);
        Assert.Equal(new[] { ": FOUND A LOST BOOK!*1 OF 15 RECOVERED." }, Lines());
        Until(() => GM.GAMESTATE == GameMaster.STATE.INGAME && GM.PC.PSTATUS == PlayerCharacter.STATUS.NORMAL, 200, "book got");

        shelf.SetActive(false);
        shelf.SetActive(true);                                             // as the library loads
        Assert.True(shelf.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(Color.white, shelf.GetComponent<SpriteRenderer>().color);
        Up();
        Assert.Equal(new[] { ": THE TITLE READS*'HYRAIN'.*WILL YOU READ IT?" }, Lines());
        Assert.Equal("READ THE BOOK?", GM.UI.Text.text);
        A();                                                               // YES: its three pages
        var pages = Lines();
        Assert.Equal(3, pages.Count);
        Assert.StartsWith(": WHILE MOST FOLLOW OUR LAWS", pages[0]);
        shelf.SetActive(false);

        var jess = Boot.Villager<LIBRARIAN>(NPC.NPCName.LIBRARIAN, new Vector2(-94, -120));
        Until(() => GM.GAMESTATE == GameMaster.STATE.INGAME && GM.PC.PSTATUS == PlayerCharacter.STATUS.NORMAL, 60, "free");
        Up();
        Assert.Contains("BELLE: OH!*NOW THAT YOU MENTION IT I DID*FIND A BOOK IN MY HOUSE.", Lines());
        Assert.Equal(SaveSystem.Quest.STAGE0, GM.Save.Data.Quests[16]);

        for (int i = 0; i < 14; i++) GM.Save.Data.BOOKS[i] = SaveSystem.COLLECTABLE.COLLECTED;   // the others, found in the levels
        Until(() => jess.GetComponent<BoxCollider2D>().enabled, 60, "talk cooldown");
        Up();
        Assert.StartsWith("JESS: FOR REAL?*YOU FOUND THEM ALL?", Lines()[0]);
        Assert.Equal(SaveSystem.Quest.STAGE1, GM.Save.Data.Quests[16]);
        Assert.Equal(SaveSystem.COLLECTABLE.COLLECTED, GM.Save.Data.COLLECTION[27]);
        Assert.Equal(SaveSystem.ACHIEVEMENT.COMPLETED, GM.Save.OverallData.ACHIEVEMENTS[31]);
        Assert.Empty(Debug.Exceptions);
    }

    [Fact]
    public void TheOpenersSlidesFadeTheirCgInAndOutAndCloseIt()
    {
        ToMainMenu();
        A();
        Until(() => GM.UI.ActiveScreen == UI.MenuScreen.SAVES, 120, "save slots");
        A();
        Until(() => GM.UI.ActiveScreen == UI.MenuScreen.MODE, 120, "modes");
        A();
        Until(() => GM.GAMESTATE == GameMaster.STATE.OPENER_CUTSCENE, 200, "opener");
        var art = GM.CG.GetComponent<SpriteRenderer>();
        Assert.True(art.enabled);
        Assert.Same(GM.CG.CG_SPRITES[43], art.sprite);
        Assert.Equal(Color.black, art.color);                              // STAGE4: dark
        Until(() => GM.CG.CG_COLOR_STATUS == COLOR_CONTROL.CHANGING.ON, 60, "fade in");
        Until(() => GM.CG.CG_COLOR_STATUS == COLOR_CONTROL.CHANGING.OFF, 60, "faded in");
        Assert.Equal(COLOR_CONTROL.CG_STATE.STAGE1, GM.CG.STAGE);
        Assert.Equal(Color.white, art.color);

        Assert.StartsWith("? ? ?: IN THE DISTANT REACHES", Lines()[0]);  // the narration over it; then it pans
        Until(() => GM.CG.CG_COLOR_STATUS == COLOR_CONTROL.CHANGING.ON, 1200, "fade out");
        Assert.Equal(COLOR_CONTROL.CHANGING.OFF, GM.CG.MOVING_STATUS);
        Assert.Equal(new Vector3(-56, 24), GM.CG.transform.localPosition);
        Until(() => art.sprite == GM.CG.CG_SPRITES[44], 60, "second slide");
        Until(() => GM.CG.CG_COLOR_STATUS == COLOR_CONTROL.CHANGING.OFF, 60, "second faded in");
        Assert.Equal(Color.white, art.color);

        Tap(Key.Enter);                                                    // skip? no: the opener goes on
        Until(() => GM.GAMESTATE == GameMaster.STATE.OPENER_UI, 60, "skip question");
        Tap(Key.V); A();
        Assert.Equal(GameMaster.STATE.OPENER_CUTSCENE, GM.GAMESTATE);
        Assert.Equal(1f, Time.timeScale);
        Until(() => { if (GM.UI.Typer != UI.TyperState.IDLE) A(); return GM.CG.CG_COLOR_STATUS == COLOR_CONTROL.CHANGING.ON; }, 1200, "second fade out");
        Tap(Key.Enter);                                                    // skip the rest, asked as it fades
        Until(() => GM.GAMESTATE == GameMaster.STATE.OPENER_UI, 60, "skip question");
        var stage = GM.CG.STAGE;
        Frames(300);                                                       // paused: the art stands still
        Assert.Equal((stage, GameMaster.STATE.OPENER_UI), (GM.CG.STAGE, GM.GAMESTATE));
        A();
        Until(() => !art.enabled, 300, "CG closed");
        Assert.Equal(Boot.HOUSE, SceneManager.GetActiveScene().buildIndex);
        Assert.Empty(Debug.Exceptions);
    }

    [Fact]
    public void NpcRoutesTalkAndAnswersToTheScriptOfItsName()
    {
        ToTown();
        GM.Save.ADDCOINS(60);
        Talk<TEDRA_NPC>(NPC.NPCName.TEDRA, "TEDRA", "TEDRA");            // a name that differs from its script's
        Talk<LOREBRIGHT>(NPC.NPCName.LOREBRIGHT, "LOREBRIGHT", "LOREBRIGHT");
        Talk<NELSON>(NPC.NPCName.NELSON, "NELSON", "NELSON");
        Assert.Equal(10, GM.Save.Data.COINS);                              // his donation, paid on YES
        Assert.Equal(SaveSystem.Quest.STAGE1, GM.Save.Data.Quests[34]);
        Talk<LILITH>(NPC.NPCName.LILITH, "LILITH", null);
        Talk<ZEAL>(NPC.NPCName.ZEAL, "ZEAL", null);
        Talk<GUEST_NPC>(NPC.NPCName.GUEST, "GUEST", null);                // TALK_TO, and no question
        Assert.Empty(Debug.Exceptions);
    }

    [Fact]
    public void AQuestSceneComesWhenItsStageDoesAndIsNotRepeated()
    {
        ToTown();
        var at = Entry + new Vector2(0, -20);
        // MERC met, greeted and chatted with before quest 21 reaches its fourth stage: the shift coverage still comes.
        var merc = Boot.Villager<MERC>(NPC.NPCName.MERC, at);
        for (int talk = 0; talk < 3; talk++) { TalkTo(merc); ReadChat(); }
        GM.Save.Data.Quests[21] = SaveSystem.Quest.STAGE4;
        TalkTo(merc);
        Assert.Contains("HAWK'S SHIFT", string.Concat(Lines()));
        ReadChat();
        Assert.Equal(SaveSystem.Quest.STAGE5, GM.Save.Data.Quests[21]);
        UnityEngine.Object.Destroy(merc.gameObject);
        Frames(1);

        // YANA at her birthday's stage tells of it once; the next talk is small talk.
        GM.Save.Data.Quests[(int)SaveSystem.QUEST.YANA] = SaveSystem.Quest.STAGE8;
        SaysOnce(Boot.Villager<YANA>(NPC.NPCName.YANA, at), "THIRTEEN");

        // BONNIE's jail copy, the only one shown at her quest's sixth stage, plays her arrest.
        GM.Save.Data.Quests[2] = SaveSystem.Quest.STAGE6;
        var jail = Boot.Part("BONNIE", Interactable.Int.NPC, at, new Vector2(16, 32));
        jail.AddComponent<NPC>().Name = NPC.NPCName.NECROBUN;
        Boot.Add<BONNIE>(jail, b => b.POS_STATE = BONNIE.STATUS.JAIL);
        jail.SetActive(true);
        TalkTo(jail.transform);
        Assert.Contains("UNDER ARREST", string.Concat(Lines()));
        ReadChat();
        Assert.Equal(SaveSystem.Quest.STAGE7, GM.Save.Data.Quests[2]);
        UnityEngine.Object.Destroy(jail);
        Frames(1);

        // CAROLINE, never met, asks after EMA once.
        SaysOnce(Boot.Villager<CAROLINE>(NPC.NPCName.CAROLINE, at), "BUNNY EARS");

        // VIVIAN's and URSYLA's dating advice each keep a slot of their own: hearing one leaves the other's.
        GM.Save.Data.Quests[17] = SaveSystem.Quest.STAGE1;
        GM.Save.Data.Quests[3] = GM.Save.Data.Quests[38] = SaveSystem.Quest.STAGE0;   // VIVIAN and URSYLA met
        SaysOnce(Boot.Villager<VIVIAN>(NPC.NPCName.VIVIAN, at), "DATING*ADVICE");
        TalkTo(Boot.Villager<URSYLA>(NPC.NPCName.URSYLA, at));
        Assert.Contains("THANKS FOR NOTHING", string.Concat(Lines()));
        ReadChat();
        Assert.Empty(Debug.Exceptions);
    }

    // Two talks: the first says the words, the next does not; then the villager goes.
    void SaysOnce(Component villager, string words)
    {
        TalkTo(villager);
        Assert.Contains(words, string.Concat(Lines()));
        ReadChat();
        TalkTo(villager);
        Assert.DoesNotContain(words, string.Concat(Lines()));
        ReadChat();
        UnityEngine.Object.Destroy(villager.gameObject);
        Frames(1);
    }

    // A talks to the villager once its talk's cooldown is over.
    void TalkTo(Component villager)
    {
        Until(() => villager.GetComponent<BoxCollider2D>().enabled, 90, "talk cooldown");
        A();
    }

    // The villager stands in the 16x16 box below the player; A talks, a question is answered YES.
    void Talk<T>(NPC.NPCName name, string speaker, string answer) where T : MonoBehaviour
    {
        var villager = Boot.Villager<T>(name, Entry + new Vector2(0, -20));
        A();
        Assert.Equal(speaker, Speaker);
        if (answer != null)
        {
            ReadToQuestion();
            A();
            Assert.Equal(answer, Speaker);
        }
        ReadChat();
        Assert.Equal(GameMaster.STATE.OVERWORLD, GM.GAMESTATE);
        Assert.Equal(PlayerCharacter.STATUS.OVERWORLD, GM.PC.PSTATUS);
        UnityEngine.Object.Destroy(villager.gameObject);
        Frames(1);
    }

    [Fact]
    public void ChatTypingFollowsTheTextSpeedAndStarsAndAShowsALineWhole()
    {
        ToMainMenu();
        GM.UI.InitiateChat(new List<UI.Speech> { UI.CreateSpeech(0, 0, "AB*CD", "ONE", 0), UI.CreateSpeech(0, 0, "", "TWO", 0), UI.CreateSpeech(0, 0, "EFGHIJ", "THREE", 0) });
        Assert.Equal(UI.UISTATE.DIALOGUE, GM.UI.STATUS);
        Frames(5);                                                         // text speed 3: a character every 3 frames
        Assert.Equal("A", Line);
        Frames(1);
        Assert.Equal("AB", Line);
        Frames(3);
        Assert.Equal("AB\n", Line);                                       // '*' starts a new line
        Assert.Equal(UI.TyperState.TYPING, GM.UI.Typer);
        Frames(6);
        Assert.Equal("AB\nCD", Line);
        Assert.Equal(UI.TyperState.WAITING, GM.UI.Typer);
        A();                                                               // an empty line is done at once
        Assert.Equal("TWO", Speaker);
        Assert.Equal(UI.TyperState.WAITING, GM.UI.Typer);
        A();
        Assert.Equal(UI.TyperState.TYPING, GM.UI.Typer);
        A();                                                               // A on a typing line shows it whole
        Assert.Equal("EFGHIJ", Line);
        Assert.Equal(UI.TyperState.WAITING, GM.UI.Typer);
        A();                                                               // past the last line the chat closes
        Assert.Equal(UI.TyperState.IDLE, GM.UI.Typer);
        Assert.False(Box.gameObject.activeSelf);
        Assert.Equal(UI.UISTATE.MAINMENU, GM.UI.STATUS);

        GM.Save.PlayerOptions.TXT = 5;                                     // fastest: a character every frame
        GM.UI.ApplyTextSpeed();
        GM.UI.InitiateChat(new List<UI.Speech> { UI.CreateSpeech(0, 0, "EFGHIJ", "ONE", 0) });
        Frames(4);
        Assert.Equal("EFGH", Line);
        Assert.Empty(Debug.Exceptions);
    }

    [Fact]
    public void MoveCheckIsStoppedByWhatLiesWithinTheDistanceInEachDirection()
    {
        var MB = MotherBrain.MB;
        var at = new Vector3(1000, 1000);
        Boot.Box("WALL", "WALL", at + new Vector3(20, 0), new Vector2(8, 8));           // right, near side at 1016
        Boot.Box("CEILING", "WALL", at + new Vector3(0, 20), new Vector2(8, 8));        // above
        Boot.Box("PLATFORM", "PLATFORM", at + new Vector3(0, -20), new Vector2(8, 8));  // below: only stood on
        Boot.Box("PLAYER_WALL", "PLAYER_WALL", at + new Vector3(-20, 0), new Vector2(8, 8));
        Boot.Box("CORNER", "WALL", at + new Vector3(-14, -14), new Vector2(4, 4));
        Assert.True(MB.MoveCheck(at, MotherBrain.DIRECTION.RIGHT, false, 15));
        Assert.False(MB.MoveCheck(at, MotherBrain.DIRECTION.RIGHT, false, 17));
        Assert.False(MB.MoveCheck(at, MotherBrain.DIRECTION.UP, false, 17));
        Assert.False(MB.MoveCheck(at, MotherBrain.DIRECTION.DOWN, false, 17));
        Assert.True(MB.MoveCheck(at + new Vector3(0, -40), MotherBrain.DIRECTION.UP, false, 17));  // a platform from below
        Assert.True(MB.MoveCheck(at, MotherBrain.DIRECTION.LEFT, false, 17));            // the player's walls stop only her
        Assert.False(MB.MoveCheck(at, MotherBrain.DIRECTION.LEFT, true, 17));
        Assert.True(MB.MoveCheck(at, MotherBrain.DIRECTION.DOWNLEFT, false, 11));        // a diagonal step moves both axes
        Assert.False(MB.MoveCheck(at, MotherBrain.DIRECTION.DOWNLEFT, false, 13));
        Assert.True(MB.MoveCheck(at, MotherBrain.DIRECTION.UPRIGHT, false, 13));
        Assert.False(MB.MoveCheck(at + new Vector3(20, 0), MotherBrain.DIRECTION.NULL, false, 0));  // NULL: the point itself
        Assert.True(MB.MoveCheck(at, MotherBrain.DIRECTION.NULL, false, 0));
    }

    [Fact]
    public void TheCameraFollowsThePlayerOnTheMapUpToItsBounds()
    {
        ToTown();
        Transform cam = GM.MainCamera.transform;
        Assert.Equal(new Vector3(Entry.x, Entry.y - 23, -1), cam.position);
        Boot.Box("CAMERA_BOUND_W", "CAMERA_BOUNDS", new Vector2(Entry.x - 176, Entry.y), new Vector2(16, 400));  // its edge 168 left of the entry
        Keyboard.current[Key.LeftArrow].Press();
        for (int i = 0; i < 40 && At.x > Entry.x - 40; i++)
        {
            Frames(1);
            Assert.Equal(new Vector3(At.x, At.y - 23, -1), cam.position);
        }
        Keyboard.current[Key.LeftArrow].Release();
        Assert.Equal(new Vector3(-356, 144), WalkToWall(Key.LeftArrow));
        Assert.Equal(new Vector3(Entry.x - 40, Entry.y - 23, -1), cam.position);   // held 128 off the bound
        Assert.Empty(Debug.Exceptions);
    }
}
