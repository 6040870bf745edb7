/*
 * Story cutscenes for the partial GameMaster class, each written as a coroutine that public
 * wrappers or other code start with StartCoroutine. Most of them set the cutscene flag and often
 * the player's cutscene lock, then swap numbered CG artwork behind screen transitions. They fill
 * the shared Chatter list with CreateSpeech lines, pass it to GM.UI.InitiateChat, and poll
 * UI.Typer each frame until it reports IDLE before the next step. Some also write quest or
 * cutscene progress into the save data or finish by loading another scene asynchronously through
 * ALoad, switching to the main menu or to the Bonnie character.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using static AudioManager;
using static ConduitDATABASE;
using static EntityDATABASE;
using static SaveSystem;
using static UI;
using static WorldDATABASE;

public partial class GameMaster : MonoBehaviour
{
    #region CUTSCENES
    /// <summary>
    /// Runs under both the player's cutscene lock and the cutscene flag. It fades to black, shows
    /// artwork 84, plays three dialogue batches with artwork 85 and then 87 swapped in between, and
    /// finally revives the player's ball, closes the artwork and clears the rose before releasing
    /// both locks.
    /// </summary>
    IEnumerator LOREBRIGHT_ENDING()
    {
        PC.CutsceneLock(true);
        CUTSCENE(true);

        // Each fade pairs ScreenTransition(true) with a one-second wait, and the artwork is set up
        // during that wait before ScreenTransition(false) reveals it.
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1f);
        CG.INITIATE(84, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        UI.ScreenTransition(false);

        yield return new WaitForSeconds(1f);

        // Chatter is shared by every cutscene here and Add only appends, so each batch starts with
        // Clear; without it the previous batch's lines would be shown again.
        Chatter.Clear();
        BGM.PlayTune(31);
        Chatter.Add(CreateSpeech(1, 7, "GEEZE.*WHAT WAS THAT THING?*WHATEVER,*I NEED TO KEEP MOVING TO FIND*A WAY OUT.", "BELLE", 8));
        // InitiateChat only starts the dialogue, and the while loop after it holds the coroutine
        // one frame at a time until the typer returns to IDLE, so the next tune, artwork or batch
        // waits for the player to finish reading.
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) yield return null;

        BGM.PlayTune(53);
        Chatter.Clear();
        Chatter.Add(CreateSpeech(27, 0, "FINE!*STOP IT!*WILL YOU QUIT!?", "???", 5));
        Chatter.Add(CreateSpeech(1, 8, "WHAT'S HAPPENING?", "BELLE", 8));
        Chatter.Add(CreateSpeech(27, 0, "I'M DOING IT!", "???", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) yield return null;

        // Artwork 85 replaces 84 with no screen transition, so the change happens in plain view
        // between two dialogue batches.
        CG.INITIATE(85, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(CreateSpeech(1, 4, "I'M FREE?*CHIME!", "BELLE", 8));
        Chatter.Add(CreateSpeech(27, 0, "BOTH OF YOU!*OUT!", "???", 5));
        Chatter.Add(CreateSpeech(1, 6, "WAIT HOLD ON I'M-", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) yield return null;

        CG.INITIATE(87, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        yield return new WaitForSeconds(3f);
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1f);
        // The ball is revived and the artwork closed while the screen is still black from the
        // transition two steps earlier.
        PC.Ball.REVIVE();
        CG.CLOSE_CG();
        UI.CLEAR_ROSE();
        CUTSCENE(false);
        PC.CutsceneLock(false);
        // The position and the return to the overworld happen after the cutscene lock is released,
        // still under the black screen opened after the last artwork, which this method never fades
        // back in.
        GM.FORCE_MOD_HELD(new Vector3(424f, 184f, 0f));
        GM.ReturnOverworld();
    }
    /// <summary>
    /// HOST must have at least two children: child 0 is switched on and child 1 switched off during
    /// the revival, and the camera is later aimed at child 0.
    /// </summary>
    public void OATHBIND_IGNITE(Transform HOST) { StartCoroutine(OATHBIND_REVIVAL(HOST)); }
    IEnumerator OATHBIND_REVIVAL(Transform HOST)
    {
        // Unlike LOREBRIGHT_ENDING, only the cutscene flag is set here; the player's cutscene lock
        // is never touched.
        CUTSCENE(true);
        yield return new WaitForSeconds(1f);
        UI.FLARE_ON(true);
        yield return new WaitForSeconds(1f);

        BGM.PlayTune(65);

        // The OATHBIND_VI quest entry is set to STAGE0 and the HOST children are swapped while the
        // flare is on, one second after it starts.
        GM.Save.Data.Quests[(int)QUEST.OATHBIND_VI] = Quest.STAGE0;
        HOST.GetChild(0).gameObject.SetActive(true);
        HOST.GetChild(1).gameObject.SetActive(false);

        UI.FLARE_ON(false);
        ActiveRoom.OATH_LOAD();

        yield return new WaitForSeconds(1f);

        Chatter.Clear();
        Chatter.Add(CreateSpeech(41, 0, "I'M BACK?*HA!*NICE WORK.*FINALLY!", "OATHBIND", 4));
        Chatter.Add(CreateSpeech(1, 5, "WHO ARE YOU?", "BELLE", 8));
        Chatter.Add(CreateSpeech(41, 0, "WHO AM I?*WHO AM I?!*DO YOU MEAN YOU GATHERED UP*ALL THOSE BLADES AND DIDN'T*HAVE A CLUE?", "OATHBIND", 4));
        Chatter.Add(CreateSpeech(1, 7, "ARE YOU REALLY OATHBIND?", "BELLE", 8));
        Chatter.Add(CreateSpeech(41, 0, "NO,*I'M LOREBRIGHT.", "OATHBIND", 4));
        Chatter.Add(CreateSpeech(1, 5, "OH.*THAT'S SUPRISING.*WHY DIDN'T YOU TURN INTO*BOOKS OR SOMETHING?", "BELLE", 8));
        Chatter.Add(CreateSpeech(41, 0, "A LITTLE THICK,*HUH?*I AM OATHBIND YOU GOON.", "OATHBIND", 4));
        Chatter.Add(CreateSpeech(41, 0, "WOO! LITTLE WOOZY.*WHO'D HAVE THOUGHT BEING*SEVENTY SEVEN SWORDS FOR A*COUPLE CENTURIES WOULD BE SO*TIRING.", "OATHBIND", 4));
        Chatter.Add(CreateSpeech(1, 4, "WELCOME BACK OATHBIND.", "BELLE", 8));
        Chatter.Add(CreateSpeech(41, 0, "THANKS.*I'LL BE UP AND ABOUT IN NO*TIME.*THEN I'LL GO KICK MY*SISTER'S DOOR IN.", "OATHBIND", 4));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);

        // These two camera changes run after InitiateChat has started the dialogue but before the
        // wait loop, so the camera moves to the revived child at the same moment the first line
        // appears.
        GM.PC.CAM_TAR.position = HOST.GetChild(0).position;
        GM.MainCamera.STATE = CameraControl.CAMERASTATE.OATHBIND;
        while (UI.Typer != UI.TyperState.IDLE) yield return null;
        // The achievement is granted only after every dialogue line has been typed out and the typer is IDLE.
        GM.GrantAchievement(Ached.OATHBIND);
        CUTSCENE(false);
    }
    /// <summary>
    /// No cutscene flag, lock or artwork is used here; the four lines play over the current scene
    /// and LevelComplete(true) runs only once the typer is IDLE.
    /// </summary>
    public void CLYDE_RESCUED() { StartCoroutine(RESCUE_MISSION()); }
    IEnumerator RESCUE_MISSION()
    {
        Chatter.Clear();
        Chatter.Add(CreateSpeech(1, 4, "CLYDE!*THANK GOODNESS YOU ARE OK.*I'LL GET YOU OUT OF THERE IN*JUST A SECOND.", "BELLE", 8));
        Chatter.Add(CreateSpeech(14, 0, ". . .", "CLYDE", 4));
        Chatter.Add(CreateSpeech(1, 4, "THERE WE ARE.*COME ON.*LET'S GET YOU HOME.", "BELLE", 8));
        Chatter.Add(CreateSpeech(14, 0, "YEAH.", "CLYDE", 4));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) yield return null;
        LevelComplete(true);
    }

    /// <summary>
    /// StartCoroutine runs BIRTHDAY_TIME up to its first yield, which sets the cutscene flag, and
    /// only then does the YANA quest get set to STAGE9. So the quest stage changes before the
    /// 1.6-second wait ends and before any artwork or dialogue appears.
    /// </summary>
    public void BIRTHDAY() { StartCoroutine(BIRTHDAY_TIME()); GM.Save.Data.Quests[(int)QUEST.YANA] = Quest.STAGE9; }
    IEnumerator BIRTHDAY_TIME()
    {
        CUTSCENE(true);
        yield return new WaitForSeconds(1.6f);
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1f);
        // Cutscene slot 10 is marked QUESTCOMPLETE while the screen is black, before artwork 56
        // and any of the dialogue.
        Save.Data.CUTSCENE[10] = Quest.QUESTCOMPLETE;
        CG.INITIATE(56, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        UI.ScreenTransition(false);

        yield return new WaitForSeconds(1f);
        Chatter.Clear();
        Chatter.Add(CreateSpeech(0, 0, "HAPPY BIRTHDAY YANA!", "EVERYONE", 0));
        Chatter.Add(CreateSpeech(25, 0, "EVERYONE CAME!?*EVEN YOU GUYS?", "YANA", 7));
        Chatter.Add(CreateSpeech(45, 0, "HAPPY BITHDAY WEIRDO.*HERE,*I GOT YOU A GIFT.", "RUBY", 7));
        Chatter.Add(CreateSpeech(44, 0, "HAPPY BIRTHDAY YANA.", "GUPPIE", 6));
        Chatter.Add(CreateSpeech(46, 0, "YEAH.*WHATEVER,*HAPPY BIRTHDAY.*WHY DID YOU EVEN INVITE US?", "YSMERELDA", 7));
        Chatter.Add(CreateSpeech(25, 2, "CAUSE.*IF I DON'T FORGIVE YOU FOR*BEING MEAN AND TRY TO BE*NICE WE WILL NEVER GET ALONG.", "YANA", 7));
        Chatter.Add(CreateSpeech(46, 0, ". . .*SORRY.*I SAID SOME TERRIBLE THINGS.*YOU DIDN'T DESERVE THAT.", "YSMERELDA", 7));
        Chatter.Add(CreateSpeech(25, 2, "IT'S OK!*LET'S GET SOME CAKE.*IT LOOKS AMAZING.", "YANA", 7));
        Chatter.Add(CreateSpeech(17, 0, "THANKS FOR ALL YOUR HELP*WITH THIS BELLE.*I COULDN'T HAVE MANAGED IT*WITHOUT YOU.", "BARAX", 1));
        Chatter.Add(CreateSpeech(1, 4, "ALWAYS HAPPY TO PITCH IN*BARAX.*NOW IF YOU DON'T MIND CHIME*AND I NEED TO TRY THIS*'PERFECT' BIRTHDAY CAKE.", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) yield return null;

        // The closing fade mirrors the opening one: the artwork is closed under black, the screen
        // is revealed, and the flag is cleared 0.75 seconds later.
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1f);
        CG.CLOSE_CG();
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(0.75f);
        CUTSCENE(false);
    }

    /// <summary>
    /// The stage check on the BONNIEVANIA quest runs before the coroutine starts, so the cutscene
    /// does not play when the quest is at stage 4 or 5.
    /// </summary>
    public void BONNIE_VANIA() { Quest Q = GM.Save.Data.Quests[(int)QUEST.BONNIEVANIA]; if (Q == Quest.STAGE4 || Q == Quest.STAGE5) return; StartCoroutine(BONIE_VANIA_TEMP()); }
    /// <summary>
    /// Plays the gate scene as Jess, then Bonnie's arrival, and ends by unloading play: it loads
    /// scene 1, destroys the player, and returns to the main menu instead of giving control back in
    /// the world.
    /// </summary>
    IEnumerator BONIE_VANIA_TEMP()
    {
        PC.CutsceneLock(true);
        CUTSCENE(true);

        CG.INITIATE(103, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(CreateSpeech(16, 2, "BELLE!*NO, WAIT!", "JESS", 4));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) yield return null;

        BGM.Pause();
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1f);
        // Music is paused before the fade, so the full-screen art appears in silence until the
        // tune starts after the next artwork.
        CG.FULLSCREEN(4);
        UI.ScreenTransition(false);

        // The full-screen art is held for four seconds with no dialogue before the narration, and
        // the narration line has an empty speaker name.
        yield return new WaitForSeconds(4f);
        Chatter.Clear();
        Chatter.Add(CreateSpeech(0, 0, "IN AN INSTANT SHE WAS*GONE.*NOTHING WAS SEEN OR HEARD*FROM HER FOR HOURS,*THEN DAYS,*AND THEN WEEKS.", "", 5));
        Chatter.Add(CreateSpeech(16, 1, "COME ON BELLE.*I KNOW YOU ARE STILL OUT*THERE.*. . .*YOU HAVE TO BE.*IT'S BEEN WEEKS. . .*PLEASE.*I DON'T KNOW WHAT TO DO*ANYMORE. . .*THE KNIGHTS ARE COMING*TO DISMANTLE THE GATE.*YOU HAVE TO COME HOME NOW.", "JESS", 4));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) yield return null;

        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1f);
        // Artwork 104 replaces the full-screen art under black, and tune 56 starts one second
        // after the screen is revealed.
        CG.CLOSE_CG();
        CG.INITIATE(104, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1f);
        BGM.PlayTune(56);

        Chatter.Clear();
        Chatter.Add(CreateSpeech(2, 1, "THIS WHERE SHE WENT NERD?", "BONNIE", 6));
        Chatter.Add(CreateSpeech(16, 2, "BONNIE!?", "JESS", 4));
        Chatter.Add(CreateSpeech(2, 1, "ANSWER THE QUESTION.", "BONNIE", 6));
        Chatter.Add(CreateSpeech(16, 1, "YEAH.*BUT THE KNIGHTS SAID NOT TO*LET ANYONE ELSE THROUGH. . .*A UNIT IS ON ITS WAY TO*DISMANTLE THE GATE.", "JESS", 4));
        Chatter.Add(CreateSpeech(2, 0, "THEN I'LL JUST BE IN AND OUT*AHEAD OF THEM.", "BONNIE", 6));
        Chatter.Add(CreateSpeech(16, 0, "HERE.*WITH THIS YOU CAN RECALL BACK*THROUGH THE PORTAL AT A MOMENTS*NOTICE.", "JESS", 4));
        Chatter.Add(CreateSpeech(2, 1, "GIMME TWO.", "BONNIE", 6));
        Chatter.Add(CreateSpeech(16, 1, "IT'S BEEN OVER A WEEK.*I'M WORRIED SHE-", "JESS", 4));
        Chatter.Add(CreateSpeech(2, 1, "SHUT IT.*SHE'S FINE.*THE ONLY PERSON WHO'S ALLOWED*TO MESS WITH BELLE IS ME.", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) yield return null;

        // Artwork 109 swaps in without a transition for Bonnie's final line, and a four-second
        // pause follows before the screen fades.
        CG.INITIATE(109, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(CreateSpeech(2, 3, "I'LL BRING HER BACK AFTER I*SHRED EVERY IDIOT THAT MESSED*WITH HER ON THE OTHER SIDE.", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) yield return null;

        yield return new WaitForSeconds(4f);
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1f);
        CG.CLOSE_CG();
        // CurrentScene is set to 1 before the asynchronous load starts, and the loop waits on
        // ALoad.isDone every frame until the scene has finished loading.
        CurrentScene = 1;
        ALoad = SceneManager.LoadSceneAsync(1);
        while (!ALoad.isDone) yield return null;

        // After the load, the parallax background is cleared, the camera state is set to NULL, the
        // player's ball and the player object are both destroyed, a garbage collection is forced,
        // and HOLLOW is reset to false.
        MainCamera.BG_PARALAX.CLEAR_BG();
        MainCamera.STATESWAP(CameraControl.CAMERASTATE.NULL);
        Destroy(PC.Ball.gameObject);
        Destroy(PC.gameObject);
        System.GC.Collect();
        HOLLOW = false;

        // The main menu and tune 0 start and the HUD is hidden before the screen is revealed. The
        // UI status and game state only switch to the menu after the half-second wait, when the
        // cutscene flag has been cleared.
        UI.StartMainMenu();
        BGM.PlayTune(0);
        UI.InitiateHUD(false);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(.5f);

        CUTSCENE(false);
        GM.UI.STATUS = UISTATE.MAINMENU;
        GM.GAME_STATE_CHANGE(STATE.UI);
    }

    /// <summary>
    /// Skips all dialogue. Under black it loads scene 54, clears the rose, switches the player to
    /// Bonnie at (-1216, -800) and runs the room check with false, then reveals the screen and
    /// releases both locks half a second later.
    /// </summary>
    IEnumerator BONNIE_VANIA_LOAD()
    {
        PC.CutsceneLock(true);
        CUTSCENE(true);
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1f);

        // Each setup step below runs only after the load loop reports isDone, so they act on scene
        // 54 rather than the scene being left.
        ALoad = SceneManager.LoadSceneAsync(54);
        while (!ALoad.isDone) yield return null;
        UI.CLEAR_ROSE();
        PC.GO_BONNIE();
        PC.transform.position = new Vector3(-1216f, -800f, 0f);
        PC.FORCED_ROOM_CHECK(false);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(0.5f);
        CUTSCENE(false);
        PC.CutsceneLock(false);
    }

    /// <summary>
    /// Plays the same intro dialogue as BONIE_VANIA_TEMP without the full-screen narration or the
    /// silent pause. It joins Bonnie's last two lines into one and ends with the scene 54 setup
    /// also used by BONNIE_VANIA_LOAD, followed by three more artwork and dialogue steps.
    /// </summary>
    IEnumerator BONNIE_VANIA_CUTSCENE()
    {
        PC.CutsceneLock(true);
        CUTSCENE(true);

        CG.INITIATE(103, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(CreateSpeech(16, 2, "BELLE!*NO, WAIT!", "JESS", 4));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) yield return null;

        Chatter.Clear();
        // Here tune 56 starts together with artwork 104, right after Jess's first line, with no
        // screen transition between artwork 103 and 104.
        BGM.PlayTune(56);
        CG.INITIATE(104, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(CreateSpeech(2, 1, "THIS WHERE SHE WENT NERD?", "BONNIE", 6));
        Chatter.Add(CreateSpeech(16, 2, "BONNIE!?", "JESS", 4));
        Chatter.Add(CreateSpeech(2, 1, "ANSWER THE QUESTION.", "BONNIE", 6));
        Chatter.Add(CreateSpeech(16, 1, "YEAH.*BUT THE KNIGHTS SAID NOT TO*LET ANYONE ELSE THROUGH. . .*A UNIT IS ON ITS WAY TO*DISMANTLE THE GATE.", "JESS", 4));
        Chatter.Add(CreateSpeech(2, 0, "THEN I'LL JUST BE IN AND OUT*AHEAD OF THEM.", "BONNIE", 6));
        Chatter.Add(CreateSpeech(16, 0, "HERE.*WITH THIS YOU CAN RECALL BACK*THROUGH THE PORTAL AT A MOMENTS*NOTICE.", "JESS", 4));
        Chatter.Add(CreateSpeech(2, 1, "GIMME TWO.", "BONNIE", 6));
        Chatter.Add(CreateSpeech(16, 1, "IT'S BEEN OVER A WEEK.*I'M WORRIED SHE-", "JESS", 4));
        Chatter.Add(CreateSpeech(2, 3, "SHUT IT.*SHE'S FINE.*THE ONLY PERSON WHO'S ALLOWED*TO MESS WITH BELLE IS ME.*I'LL BRING HER BACK AFTER I*SHRED EVERY IDIOT THAT MESSED*WITH HER ON THE OTHER SIDE.", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) yield return null;

        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1f);

        ALoad = SceneManager.LoadSceneAsync(54);
        while (!ALoad.isDone) yield return null;

        // Each placement step matches BONNIE_VANIA_LOAD, with artwork 1 also initiated at
        // Vector2.up * 48, which is (0, 48), before the screen is revealed.
        UI.CLEAR_ROSE();
        PC.GO_BONNIE();
        PC.transform.position = new Vector3(-1216f, -800f, 0f);
        PC.FORCED_ROOM_CHECK(false);
        CG.INITIATE(1, Vector2.up * 48f, COLOR_CONTROL.CG_STATE.STAGE1);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(0.5f);
        // START_MOVEMENT is called on artwork 1 with Vector3.zero half a second after the reveal,
        // and Bonnie's line starts right after it without waiting for any movement to finish.
        CG.START_MOVEMENT(1, Vector3.zero);

        Chatter.Clear();
        Chatter.Add(CreateSpeech(2, 1, "ALRIGHT CREW.*SPREAD OUT AND FIND HER.*. . .*HEY WHAT'S WITH YOUR COLORS?", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) yield return null;

        // Artworks 105 and 106 each replace the previous one directly between single-line dialogue
        // batches, with no screen transition.
        CG.INITIATE(105, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(CreateSpeech(2, 0, "WATCH IT!*SOME DISSENTION IN THE RANKS*HUH?*PERFECT.*SOMETHINGS OFF ABOUT THIS PLACE.*MY CREW ISN'T LISTENING AND I*CAN'T THINK STRAIGHT.*EVEN MY SCYTHE ISN'T*RESPONDING. . .", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) yield return null;

        CG.INITIATE(106, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(CreateSpeech(2, 1, "WHATEVER.*SIT TIGHT BELLE.*I'M ON MY WAY.", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) yield return null;

        // Both locks are released right after the last line; no CG.CLOSE_CG or screen transition
        // runs in this method.
        CUTSCENE(false);
        PC.CutsceneLock(false);
    }

    /// <summary>
    /// START true plays the confrontation before the fight, and false plays the dialogue after Lord
    /// Crelon is beaten; each call starts a new coroutine.
    /// </summary>
    public void CRELON(bool START)
    {
        if(START) StartCoroutine(CRELON_AGRO());
        else StartCoroutine(CRELON_BEATEN());
    }
    IEnumerator CRELON_AGRO()
    {
        // Only the cutscene flag is set, and the method opens with ScreenTransition(false) without
        // a ScreenTransition(true) of its own.
        CUTSCENE(true);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1f);
        Chatter.Clear();

        CG.INITIATE(91, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(CreateSpeech(2, 1, "BELLE YOU GOOD?", "BONNIE", 6));
        Chatter.Add(CreateSpeech(67, 0, "A MAGE!?*STAY BACK!*I DON'T WANT TO FIGHT.", "LORD CRELON", 6));
        Chatter.Add(CreateSpeech(1, 9, "BONNIE?*I'M OK. . .*THEY HAVE CHIME SOMEWHERE*ELSE.", "BELLE", 8));
        Chatter.Add(CreateSpeech(2, 1, "MOVE IT FREAK.", "BONNIE", 6));
        Chatter.Add(CreateSpeech(67, 0, "NO.*WREN ASKED ME TO WATCH HER*WHILE SHE HUNTED DOWN THE*INTRUDER.*I CAN'T JUST LET HER DOWN.*I WILL DEFEND THIS CELL IF I*HAVE TO!*. . .*OR AT LEAST HOLD YOU OFF UNTIL*SHE RETURNS.", "LORD CRELON", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) yield return null;

        Chatter.Clear();
        // Tune 15 and artwork 8 come in together for Bonnie's single line, just before the artwork
        // is closed under black and control is handed back.
        GM.BGM.PlayTune(15);
        CG.INITIATE(8, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(CreateSpeech(2, 3, "YOUR FUNERAL.", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) yield return null;

        // The artwork is closed under black, the screen is revealed, and the cutscene flag is
        // cleared half a second later.
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1f);
        CG.CLOSE_CG();

        UI.ScreenTransition(false);
        yield return new WaitForSeconds(.5f);
        CUTSCENE(false);
    }
    /// <summary>
    /// Artwork 92 and eight dialogue lines are shown with no cutscene flag, lock, screen transition
    /// or closing of the artwork in this method; it ends as soon as the typer is IDLE.
    /// </summary>
    IEnumerator CRELON_BEATEN()
    {
        Chatter.Clear();

        CG.INITIATE(92, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(CreateSpeech(1, 9, "IS HE OK?", "BELLE", 8));
        Chatter.Add(CreateSpeech(2, 1, "WHY ARE YOU WORRIED ABOUT*HIM?*WHAT HAPPENED?*YOU DON'T LOOK RIGHT.", "BONNIE", 6));
        Chatter.Add(CreateSpeech(1, 9, "I. . .*I DON'T KNOW.*COLORGRAVE DID SOMETHING TO ME*BEFORE I WAS PUT IN HERE.", "BELLE", 8));
        Chatter.Add(CreateSpeech(2, 0, "HERE TAKE THIS.*THE NERD SAID IT WILL GET YOU*OUT OF HERE.", "BONNIE", 6));
        Chatter.Add(CreateSpeech(1, 9, "I CAN'T LEAVE.*NOT WITHOUT CHIME.", "BELLE", 8));
        Chatter.Add(CreateSpeech(2, 0, "WHAT,*YOU DON'T THINK I CAN GET HIM?*GO.*I'LL GET HIM AND LET HER KNOW*I'M THE ONLY ONE ALLOWED TO*MESS WITH YOU.", "BONNIE", 6));
        Chatter.Add(CreateSpeech(1, 9, "BE CAREFUL BONNIE. . .*IT'S COLORGRAVE.", "BELLE", 6));
        Chatter.Add(CreateSpeech(2, 1, "I DON'T CARE IF IT'S ARMADEL.*I'LL BE RIGHT BEHIND YOU WITH*CHIME.", "BONNIE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) yield return null;
    }
    #endregion
}
