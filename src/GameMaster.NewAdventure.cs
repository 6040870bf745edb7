/*
 * Plays scripted story sequences as coroutines on the GameMaster: an ending that returns to the
 * main menu, a first-time gate for a boss intro, a jump to another scene, and the new-adventure
 * opener with a skip path. Every sequence fills the shared Chatter list, passes it to
 * UI.InitiateChat, then polls UI.Typer each frame until IDLE before moving to the next image or
 * step. CG colour fades and pans are awaited the same way, by polling their status enums until
 * OFF. Scene changes fade out with ScreenTransition(true), load through LoadSceneAsync into ALoad,
 * wait for isDone, then place PC and the camera and fade back in. The opener forces the text speed
 * option to 3, keeps the player's value in LIVES and writes it back at the end, while SKIP_OPENER
 * stops the opener held in Sequence and runs a shortened version.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class GameMaster : MonoBehaviour {
    // BONNIE VANIA END
    IEnumerator BONNIE_VANIA_END() {
        // Chatter is one list used by every sequence in this class, so each block clears it first,
        // or lines from the last chat would play again.
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 0, "YOU SHOULDN'T BE RUNNING OFF ON*YOUR OWN LITTLE DUDE.*BELLE'S WORRIED ABOUT YOU.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(2, 0, "WHAT?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(2, 0, "WHY ARE YOU ALL PANICED I'M*HERE TO DRAG YOU HOME.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(68, 0, "I'M AFRAID THAT WON'T BE*HAPPENING. THIS LITTLE ONE AND*I HAVE TOO MUCH TO DISCUSS.", "COLORGRAVE", 5));
        Chatter.Add(UI.CreateSpeech(2, 1, "YOU MUST BE COLORGRAVE.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(68, 0, "OH?*SO YOU MAGES REMEMBER US?", "COLORGRAVE", 5));
        Chatter.Add(UI.CreateSpeech(2, 1, "LISTEN UP BLACK AND WHITE,*THE ONLY PERSON THAT GETS TO*MESS WITH BELLE AND CHIME IS*ME,*SO NEXT TIME YOU THINK ABOUT*TRYING. . .", "BONNIE", 6));
        // Both this INITIATE and the INITIATE(96) below run while the list is still being filled,
        // before the chat starts. Image 96 is therefore the one on screen when the conversation
        // opens.
        CG.INITIATE(95, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(UI.CreateSpeech(2, 3, "YOU GOTTA GO THROUGH ME*FIRST.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(68, 0, "IT SEEMS YOU MY DEAR NEED*TO LEARN YOUR PLACE!", "COLORGRAVE", 5));
        CG.INITIATE(96, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(UI.CreateSpeech(2, 0, "HOLD ON CHIME.*SEE YA LATER COLORLESS.", "BONNIE", 6));
        // The whole list is handed over at once; the chat then runs on its own while this
        // coroutine only watches UI.Typer.
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // Yielding one frame at a time until the typer is idle keeps the CG swap below from
        // changing the image while these lines are still showing.
        while (UI.Typer != UI.TyperState.IDLE) {
            yield return null;
        }
        // From here each block swaps the CG image first, then builds and plays a fresh chat, and
        // waits for it to finish before the next block.
        CG.INITIATE(97, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 9, "BONNIE!*CHIME!*YOU'RE BACK!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(2, 0, "OH GEEZE,*DON'T HUG ME!", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(1, 9, "WAIT,*WHERE'S YOUR SCYTHE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(2, 0, "TOOK A SWING AT THE BIG LADY*AND HAD TO BAIL.*THAT WASN'T WINNABLE.", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) {
            yield return null;
        }
        CG.INITIATE(98, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 9, "WELL. . .*THINGS AREN'T MUCH BETTER*HERE. . .", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(62, 0, "WELCOME BACK,*BONNIE PHEL,*WE'VE BEEN WAITING FOR YOU.*YOU'LL BE COMING WITH US TO*HYRAIN.", "SIR TOAN", 2));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) {
            yield return null;
        }
        CG.INITIATE(99, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 0, "OH YEAH,*SCARFACE?*I CAN TAKE ALL YOU TIN CANS*ON.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(62, 0, "YOU COULD MANAGE TO ESCAPE,*BUT WHAT ABOUT YOUR FRIENDS?*I'M NOT RETURNING TO HYRAIN*EMPTY HANDED.*PERHAPS I WILL HAVE TO*INVESTIGATE THEM PROPERLY.", "SIR TOAN", 2));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) {
            yield return null;
        }
        CG.INITIATE(107, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 1, "YOU'LL LET BELLE AND THE*REST OF THEM GO?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(62, 0, "YOU HAVE MY WORD.", "SIR TOAN", 2));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) {
            yield return null;
        }
        CG.INITIATE(100, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 9, "WAIT,*STOP!*I WON'T LET YOU TAKE HER.", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) {
            yield return null;
        }
        CG.INITIATE(101, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(62, 0, "DON'T MAKE THE SAME MISTAKE*AS YOUR MOTHER,*BELLE.", "SIR TOAN", 2));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) {
            yield return null;
        }
        // The last image stays up for a fixed 4 seconds with no chat, then the screen fades out;
        // the 1 second wait lets the fade cover the screen before the CG is closed and the scene
        // changes.
        CG.INITIATE(102, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        yield return new WaitForSeconds(4f);
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1f);
        CG.CLOSE_CG();
        // CurrentScene is set to the same build index passed to LoadSceneAsync on the next line,
        // so the two values have to be changed together.
        CurrentScene = 1;
        ALoad = SceneManager.LoadSceneAsync(1);
        // Code after this loop runs only once scene 1 has fully loaded.
        while (ALoad.isDone == false) {
            yield return null;
        }
        // Background and camera state are reset for the menu scene before the player objects are
        // removed.
        MainCamera.BG_PARALAX.CLEAR_BG();
        MainCamera.STATESWAP(CameraControl.CAMERASTATE.NULL);
        // The player object is kept across loads with DontDestroyOnLoad in NEW_ADVENTURE and
        // ADVENTURE_OPENING, so loading scene 1 alone does not remove it. The Ball is reached
        // through PC, so it is destroyed using that reference before PC itself.
        Destroy(PC.Ball.gameObject);
        Destroy(PC.gameObject);
        // Forces a full managed collection while the screen is still faded out, so the stall
        // happens under the transition.
        System.GC.Collect();
        HOLLOW = false;
        // Menu, music and HUD are set up while the screen is still covered; the fade-in comes only
        // after they are in place.
        UI.StartMainMenu();
        BGM.PlayTune(0);
        UI.InitiateHUD(false);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(0.5f);
        // The cutscene flag is cleared after the half-second fade-in, and only then are the UI
        // status and game state switched to the main menu.
        CUTSCENE(false);
        GM.UI.STATUS = UI.UISTATE.MAINMENU;
        GM.GAME_STATE_CHANGE(STATE.UI);
    }

    /// <summary>
    /// With START true, the intro runs only while CUTSCENE slot 15 is NULL; on every later call the
    /// intro is skipped, tune 1 plays and C.AGRO() is called directly. With START false, the two
    /// LEVEL checks run before LEADRA_END starts.
    /// </summary>
    public void LEADRA_CUTSCENE(bool START, LEADRA C) {
        if (START) {
            if (Save.Data.CUTSCENE[15] == SaveSystem.Quest.NULL) {
                // The flag is written before the intro coroutine starts, so the intro plays once
                // per save data even if it is left partway through.
                Save.Data.CUTSCENE[15] = SaveSystem.Quest.QUESTCOMPLETE;
                StartCoroutine(LEADRA_INTRO(C));
            }
            else {
                GM.BGM.PlayTune(1);
                C.AGRO();
            }
        }
        else {
            LEVEL.BOSS_LONGSHOT_CHECK();
            LEVEL.BOSS_SPEED_CHECK();
            StartCoroutine(LEADRA_END());
        }
    }
    // MOON CUTSCENE
    public void MOON_CUTSCENE() {
        // Wrapper so callers can start the move without handling a coroutine themselves.
        StartCoroutine(MOON_EVENT());
    }
    IEnumerator MOON_EVENT() {
        // The player is locked and the cutscene flag set before the fade, and both are released
        // only at the end, after the new scene is in place and the fade-in has run.
        PC.CutsceneLock(true);
        CUTSCENE(true);
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1f);
        // Scene build index 51 is loaded with no matching CurrentScene update in this method.
        ALoad = SceneManager.LoadSceneAsync(51);
        while (ALoad.isDone == false) {
            yield return null;
        }
        UI.CLEAR_ROSE();
        // The position is set after the load completes, and FORCED_ROOM_CHECK runs after the move,
        // so it works from the new position in the new scene.
        PC.transform.position = new Vector3(-152, -32f, 0f);
        PC.FORCED_ROOM_CHECK(false);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(0.5f);
        CUTSCENE(false);
        PC.CutsceneLock(false);
    }
    // NEW ADVENTURE
    public void NEW_ADVENTURE(bool BASIC) {
        // Hides one UI object reached by a fixed child path (0, 1, 6); if the UI hierarchy
        // changes, these indices must change too, or GetChild throws for an index out of range.
        GM.UI.transform.GetChild(0).GetChild(1).GetChild(6).gameObject.SetActive(false);
        HeldPosition = new Vector2(-256, 168);
        GM.UI.ACTIVITY = UI.GAME_ACTIVITY.ADVENTURE;
        // BASIC true plays the full opener and keeps its enumerator in Sequence so SKIP_OPENER can
        // stop it; BASIC false spawns the player here and goes straight to GAME_START(true),
        // leaving Sequence unset.
        if (BASIC) {
            Sequence = ADVENTURE_OPENING();
            StartCoroutine(Sequence);
        }
        else {
            // The player prefab is loaded from Resources and spawned at the GameMaster's own
            // position; DontDestroyOnLoad keeps it alive through later scene loads.
            PC = Instantiate(Resources.Load<GameObject>("PLAYER/JESTER"), transform.position, transform.rotation).GetComponent<PlayerCharacter>();
            DontDestroyOnLoad(PC.gameObject);
            PC.CutsceneLock(true);
            StartCoroutine(GAME_START(true));
        }
    }

    // SKIP NEW ADVENTURE SKIP
    public void SKIP_OPENER() {
        // WaitForSeconds uses scaled time, so if the opener was paused with a time scale of 0, the
        // skip's waits would never finish; setting the scale back to 1 first avoids that.
        Time.timeScale = 1f;
        // Sequence must hold the ADVENTURE_OPENING enumerator started by NEW_ADVENTURE(true) for
        // this call to stop it.
        StopCoroutine(Sequence);
        // Closes any chat the stopped opener left open before the skipped version takes over.
        UI.ChatOver();
        StartCoroutine(SKIPPED_ADVENTURE_OPENING());
    }
    public void RESUME_OPENER() {
        Time.timeScale = 1f;
    }
    /// <summary>
    /// Repeats the end of ADVENTURE_OPENING from the scene 49 load onward, with setup in front of
    /// it because the opener may have been stopped at any point: HUD, player position, chat closure
    /// and a wait for any CG fade to settle.
    /// </summary>
    IEnumerator SKIPPED_ADVENTURE_OPENING() {
        UI.ScreenTransition(true);
        GM.GAME_STATE_CHANGE(STATE.CUTSCENE);
        yield return new WaitForSeconds(0.5f);
        System.GC.Collect();
        UI.InitiateHUD(true);
        // Same starting spot the opener uses before its first panel.
        PC.transform.position = new Vector2(-272f, 144f);
        UI.ChatOver();

        // Waits for any CG colour transition the stopped opener had already begun, so the CG is
        // not closed while it is still fading.
        while (CG.CG_COLOR_STATUS != COLOR_CONTROL.CHANGING.OFF) {
            yield return null;
        }
        // Writes the stashed text speed back, clamped to 0..5: a stored 7 becomes 5 and -1 becomes
        // 0. If the opener was stopped before it saved the value into LIVES, whatever LIVES
        // already held is used.
        GM.Save.PlayerOptions.TXT = Mathf.Clamp(LIVES, 0, 5);
        GM.UI.ApplyTextSpeed();

        // A second fade-out call; the screen was already covered at the start of this coroutine.
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1f);
        CurrentScene = 49;
        ALoad = SceneManager.LoadSceneAsync(49);
        while (ALoad.isDone == false) {
            yield return null;
        }
        // The CG is closed and the game saved only after scene 49 has loaded.
        CG.CLOSE_CG();
        Save.Save();
        // The player is first placed at (-24, -120) for the room check and interaction touch, then
        // moved with its Ball and the camera to (-64, -32); the camera keeps z = -1 so it stays in
        // front of the scene plane.
        PC.transform.position = new Vector3(-24f, -120f, 0f);
        PC.FORCED_ROOM_CHECK(false);
        PC.FORCED_INT_TOUCH();
        // NO_GRAVITY holds the sleeping player in place through the 5 second hold and the wake-up
        // chat; it is cleared just before CUTSCENE_JUMP.
        GM.PC.SPECIALSTATE = PlayerCharacter.SPECIAL.NO_GRAVITY;
        PC.Ball.transform.position = new Vector3(-64f, -32f, 0f);
        PC.transform.position = new Vector3(-64f, -32f, 0f);
        MainCamera.transform.position = new Vector3(-64f, -32f, -1f);
        PC.AnimTrigger("SLEEP");

        UI.ScreenTransition(false);
        yield return new WaitForSeconds(5f);

        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(49, 1, "BELLE!", "MAGGIE", 5));
        Chatter.Add(UI.CreateSpeech(49, 1, "ARE YOU STILL ASLEEP!?*CLYDE IS WAITING FOR YOU!*GET DOWNSTAIRS AND GET OUT*HERE!", "MAGGIE", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) yield return null;

        GM.PC.SPECIALSTATE = PlayerCharacter.SPECIAL.NULL;
        PC.CUTSCENE_JUMP();
        yield return new WaitForSeconds(1f);

        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 6, "CHIME!*WE OVERSLEPT!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(1, 3, "OH NO. . .*WE'RE GOING TO BE LATE FOR*OUR DATE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(1, 0, "WE BETTER GET MOVING!", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) yield return null;

        // Under a fade, the player is moved to (-18, -112) for an interaction touch, then after
        // half a second moved with the Ball to (16, -112), written as 18 - 2, with the camera 32
        // units higher at y = -80.
        UI.ChatOver();
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(0.5f);
        PC.transform.position = new Vector3(-18, -112, 0);
        PC.FORCED_INT_TOUCH();
        yield return new WaitForSeconds(0.5f);
        PC.Ball.transform.position = new Vector3(18 - 2, -112, 0);
        PC.transform.position = new Vector3(18 - 2, -112, 0);
        MainCamera.transform.position = new Vector3(18 - 2, -80f, -1f);

        UI.ScreenTransition(false);
        yield return new WaitForSeconds(0.5f);
        // Gives the player back to adventure play: ACTIVITY returns to ADVENTURE and the cutscene
        // flag is cleared.
        UI.ACTIVITY = UI.GAME_ACTIVITY.ADVENTURE;
        GM.CUTSCENE(false);
    }

    // OPENING SEQUENCE
    IEnumerator ADVENTURE_OPENING() {
        // LIVES is used here to hold the player's text speed option while the narration forces it
        // to 3; ApplyTextSpeed makes the change take effect. It is written back near the end, or
        // by the skip path.
        LIVES = GM.Save.PlayerOptions.TXT;
        GM.Save.PlayerOptions.TXT = 3;
        GM.UI.ApplyTextSpeed();

        GM.BGM.PlayTune(31);
        LevelID = 0;
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(.5f);
        // Hides the same UI object as NEW_ADVENTURE, again after the screen has faded out.
        GM.UI.transform.GetChild(0).GetChild(1).GetChild(6).gameObject.SetActive(false);

        PC = Instantiate(Resources.Load<GameObject>("PLAYER/JESTER"), transform.position, transform.rotation).GetComponent<PlayerCharacter>();
        DontDestroyOnLoad(PC.gameObject);
        PC.CutsceneLock(true);
        GM.UI.ACTIVITY = UI.GAME_ACTIVITY.OVERWORLD;
        PC.transform.position = new Vector3(-200, 200, 0);
        // The player is unparented before the second DontDestroyOnLoad call; that call works only
        // on root objects.
        PC.transform.parent = null;
        PC.Ball.FORCE_RETURN();
        PC.CutsceneLock(true);
        DontDestroyOnLoad(PC.gameObject);
        MainCamera.BG_PARALAX.CLEAR_BG();
        System.GC.Collect();

        // HUD and player position are set while the screen is still covered, and the first panel
        // is loaded before the fade-in.
        UI.InitiateHUD(true);
        PC.transform.position = new Vector2(-272f, 144f);

        // Each narration panel starts the same way: INITIATE with an image id, an offset and
        // STAGE4, then a colour transition. Panels either pan (START_MOVEMENT two seconds into the
        // chat) or stay still.
        CG.INITIATE(43, new Vector2(56f, 24f), COLOR_CONTROL.CG_STATE.STAGE4);
        // OPENER_CUTSCENE is used only while the narration plays; after the scene 49 load, and on
        // the skip path, the state becomes CUTSCENE.
        GM.GAME_STATE_CHANGE(STATE.OPENER_CUTSCENE);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(0.5f);

        // The first panel's colour fade-in and its chat start together, so the text types while
        // the image fades in.
        CG.TRANSITION_COLOR(true);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0, 0, "IN THE DISTANT REACHES OF THE*PRIMORDIAL SKY,*A masked dragon APPEARED,*SHIELDING A SEA OF light IN*HER WINGS.*SHE GATHERED THE light INTO A*TIGHT EMBRACE AND FORMED*ledamra,*THE WORLD UPON WHICH WE WALK.", "? ? ?", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (CG.CG_COLOR_STATUS != COLOR_CONTROL.CHANGING.OFF) {
            yield return null;
        }
        yield return new WaitForSeconds(2f);

        // The wait for the pan to finish comes before the wait for the typer, so the panel only
        // moves on once both the pan and the text are done, whichever takes longer.
        CG.START_MOVEMENT(1, new Vector3(-56, 24, 0), 3);
        while (CG.MOVING_STATUS != COLOR_CONTROL.CHANGING.OFF) {
            yield return null;
        }
        while (UI.Typer != UI.TyperState.IDLE) {
            yield return null;
        }
        // Each panel closes the same way: colour fades out, the chat is closed, and the loop waits
        // for the fade to end before the next INITIATE replaces the image.
        CG.TRANSITION_COLOR(false);
        UI.ChatOver();
        while (CG.CG_COLOR_STATUS != COLOR_CONTROL.CHANGING.OFF) {
            yield return null;
        }
        // Still panels wait for the colour fade-in to finish before their chat starts, unlike the
        // first panel.
        CG.INITIATE(44, new Vector2(0, 24f), COLOR_CONTROL.CG_STATE.STAGE4);
        CG.TRANSITION_COLOR(true);
        while (CG.CG_COLOR_STATUS != COLOR_CONTROL.CHANGING.OFF) {
            yield return null;
        }
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0, 0, "SHE TOOK SEVEN OF HER SCALES*AND CREATED FROM THEM SEVEN*DAUGHTERS.", "? ? ?", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        CG.TRANSITION_COLOR(true);

        while (UI.Typer != UI.TyperState.IDLE) {
            yield return null;
        }
        CG.TRANSITION_COLOR(false);
        UI.ChatOver();
        while (CG.CG_COLOR_STATUS != COLOR_CONTROL.CHANGING.OFF) {
            yield return null;
        }
        CG.INITIATE(45, new Vector2(0, -15f), COLOR_CONTROL.CG_STATE.STAGE4);
        CG.TRANSITION_COLOR(true);
        while (CG.CG_COLOR_STATUS != COLOR_CONTROL.CHANGING.OFF) {
            yield return null;
        }
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0, 0, "THE dragon CHARGED THEM WITH*THE PROTECTION AND CARE OF*THIS NEW WORLD AND WITHDREW,*FALLING INTO A DEEP SLUMBER.", "? ? ?", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // The pan starts 2 seconds after the chat begins, so the text has started before the image
        // moves.
        yield return new WaitForSeconds(2f);

        CG.START_MOVEMENT(1, new Vector3(0, 63, 0), 1);
        while (CG.MOVING_STATUS != COLOR_CONTROL.CHANGING.OFF) {
            yield return null;
        }
        while (UI.Typer != UI.TyperState.IDLE) {
            yield return null;
        }

        CG.TRANSITION_COLOR(false);
        UI.ChatOver();
        while (CG.CG_COLOR_STATUS != COLOR_CONTROL.CHANGING.OFF) {
            yield return null;
        }
        // Panned panel: same fade-in, chat, 2 second delay, pan, then wait for both the pan and
        // the text.
        CG.INITIATE(46, new Vector2(75, 24f), COLOR_CONTROL.CG_STATE.STAGE4);
        CG.TRANSITION_COLOR(true);
        while (CG.CG_COLOR_STATUS != COLOR_CONTROL.CHANGING.OFF) {
            yield return null;
        }
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0, 0, "USING THE LAST OF THEIR*MOTHER'S light, THE scales*CREATED THEIR OWN CHILDREN,*IMPARTING IN THEM A PIECE OF*THEMSELVES.*THEY WATCHED OVER ledamra AND*THEIR CHILDREN FOR MANY YEARS.", "? ? ?", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        yield return new WaitForSeconds(2f);

        CG.START_MOVEMENT(1, new Vector3(-75, 24f, 0), 1);
        while (CG.MOVING_STATUS != COLOR_CONTROL.CHANGING.OFF) {
            yield return null;
        }
        while (UI.Typer != UI.TyperState.IDLE) {
            yield return null;
        }

        CG.TRANSITION_COLOR(false);
        UI.ChatOver();
        while (CG.CG_COLOR_STATUS != COLOR_CONTROL.CHANGING.OFF) {
            yield return null;
        }
        // Still panel: the chat is the only thing waited on before the fade-out.
        CG.INITIATE(47, new Vector2(0, 24), COLOR_CONTROL.CG_STATE.STAGE4);
        CG.TRANSITION_COLOR(true);
        while (CG.CG_COLOR_STATUS != COLOR_CONTROL.CHANGING.OFF) {
            yield return null;
        }
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0, 0, "THIS HARMONY WAS NOT TO LAST,*HOWEVER.*THE scales FELL INTO BICKERING*AND JEALOUSY, AND THE WORLD*SHOOK WITH THEIR PETTY*SQUABBLES.", "? ? ?", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        CG.TRANSITION_COLOR(true);

        while (UI.Typer != UI.TyperState.IDLE) {
            yield return null;
        }
        CG.TRANSITION_COLOR(false);
        UI.ChatOver();
        while (CG.CG_COLOR_STATUS != COLOR_CONTROL.CHANGING.OFF) {
            yield return null;
        }
        CG.INITIATE(48, new Vector2(0, 24f), COLOR_CONTROL.CG_STATE.STAGE4);
        CG.TRANSITION_COLOR(true);
        while (CG.CG_COLOR_STATUS != COLOR_CONTROL.CHANGING.OFF) {
            yield return null;
        }
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0, 0, "one scale NO LONGER WISHED*TO SHARE THEIR MOTHER'S*CREATION AND SET HER CHILDREN*AGAINST THOSE OF HER SISTERS.", "? ? ?", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        CG.TRANSITION_COLOR(true);

        while (UI.Typer != UI.TyperState.IDLE) {
            yield return null;
        }
        CG.TRANSITION_COLOR(false);
        UI.ChatOver();
        while (CG.CG_COLOR_STATUS != COLOR_CONTROL.CHANGING.OFF) {
            yield return null;
        }
        // Panned panel with its own offset and movement arguments, following the same wait order
        // as the other panned panels.
        CG.INITIATE(49, new Vector2(-87, 24f), COLOR_CONTROL.CG_STATE.STAGE4);
        CG.TRANSITION_COLOR(true);
        while (CG.CG_COLOR_STATUS != COLOR_CONTROL.CHANGING.OFF) {
            yield return null;
        }
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0, 0, "WAR TORE ACROSS THE LAND.*THE WORLD SUFFERED AND MANY*OF THE scales WERE DESTROYED.*IT LOOKED AS THOUGH THE*rebelling scale WOULD BE*VICTORIOUS. ", "? ? ?", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        yield return new WaitForSeconds(2f);

        CG.START_MOVEMENT(1, new Vector3(87, 24f, 0), 1);
        while (CG.MOVING_STATUS != COLOR_CONTROL.CHANGING.OFF) {
            yield return null;
        }
        while (UI.Typer != UI.TyperState.IDLE) {
            yield return null;
        }
        CG.TRANSITION_COLOR(false);

        UI.ChatOver();
        while (CG.CG_COLOR_STATUS != COLOR_CONTROL.CHANGING.OFF) {
            yield return null;
        }
        CG.INITIATE(50, new Vector2(0, 24f), COLOR_CONTROL.CG_STATE.STAGE4);
        CG.TRANSITION_COLOR(true);
        while (CG.CG_COLOR_STATUS != COLOR_CONTROL.CHANGING.OFF) {
            yield return null;
        }
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0, 0, "WITH A DEAFENING CRASH,*THE masked dragon REAPPEARED!*SHE LOOKED UPON WHAT HER*DAUGHTERS HAD DONE WITH*HORROR.*HEARTBROKEN, SHE ERASED THE*rebelling scale AND HER*PEOPLE FROM THIS WORLD.", "? ? ?", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        CG.TRANSITION_COLOR(true);

        while (UI.Typer != UI.TyperState.IDLE) {
            yield return null;
        }
        CG.TRANSITION_COLOR(false);
        UI.ChatOver();
        while (CG.CG_COLOR_STATUS != COLOR_CONTROL.CHANGING.OFF) {
            yield return null;
        }
        CG.INITIATE(51, new Vector2(0, 24f), COLOR_CONTROL.CG_STATE.STAGE4);
        CG.TRANSITION_COLOR(true);
        while (CG.CG_COLOR_STATUS != COLOR_CONTROL.CHANGING.OFF) {
            yield return null;
        }
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0, 0, "THE dragon's TEARS FELL ACROSS*THE BROKEN LAND AS SHE WITHDREW*ONCE MORE,*NEVER TO BE SEEN AGAIN.", "? ? ?", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        CG.TRANSITION_COLOR(true);

        while (UI.Typer != UI.TyperState.IDLE) {
            yield return null;
        }
        CG.TRANSITION_COLOR(false);
        UI.ChatOver();
        while (CG.CG_COLOR_STATUS != COLOR_CONTROL.CHANGING.OFF) {
            yield return null;
        }
        // Final panel: the fade-in and chat run together, and the pan starts after 2 seconds with
        // a third movement argument of 2.
        CG.INITIATE(52, new Vector2(0, 112), COLOR_CONTROL.CG_STATE.STAGE4);
        CG.TRANSITION_COLOR(true);
        while (CG.CG_COLOR_STATUS != COLOR_CONTROL.CHANGING.OFF) {
            yield return null;
        }
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0, 0, "THE CHILDREN OF THE scales*REBUILT THEIR WORLD,*THIS TIME WITHOUT THEIR*scales BESIDE THEM.*AS A NEW DAY DAWNS,*FEW KNOW ANYTHING BUT THE*PEACE THAT HAS BEEN MAINTAINED*FOR CENTURIES. . .*HISTORY, HOWEVER, IS NOT SO*EASILY LEFT BEHIND. . .", "? ? ?", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        CG.TRANSITION_COLOR(true);
        yield return new WaitForSeconds(2f);
        CG.START_MOVEMENT(1, new Vector3(0, -64, 0), 2);
        while (CG.MOVING_STATUS != COLOR_CONTROL.CHANGING.OFF) {
            yield return null;
        }
        while (UI.Typer != UI.TyperState.IDLE) {
            yield return null;
        }

        // END SEQUENCE
        CG.TRANSITION_COLOR(false);
        UI.ChatOver();
        while (CG.CG_COLOR_STATUS != COLOR_CONTROL.CHANGING.OFF) {
            yield return null;
        }
        // Restores the text speed saved at the start of this coroutine, with no clamp, unlike the
        // skip path.
        GM.Save.PlayerOptions.TXT = LIVES;
        GM.UI.ApplyTextSpeed();

        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1f);
        // CurrentScene and the load index both use 49, matching the skip path.
        CurrentScene = 49;
        ALoad = SceneManager.LoadSceneAsync(49);
        while (ALoad.isDone == false) {
            yield return null;
        }
        // The CG is closed, the game saved and the state switched to CUTSCENE only after the load
        // completes.
        CG.CLOSE_CG();
        Save.Save();
        GM.GAME_STATE_CHANGE(STATE.CUTSCENE);

        // Same placement as the skip path: a room check and interaction touch at (-24, -120), then
        // the player, Ball and camera move to (-64, -32) with the camera at z = -1.
        PC.transform.position = new Vector3(-24f, -120f, 0f);
        PC.FORCED_ROOM_CHECK(false);
        PC.FORCED_INT_TOUCH();
        // Gravity is off for the sleep pose until it is cleared right before CUTSCENE_JUMP.
        GM.PC.SPECIALSTATE = PlayerCharacter.SPECIAL.NO_GRAVITY;
        PC.Ball.transform.position = new Vector3(-64f, -32f, 0f);
        PC.transform.position = new Vector3(-64f, -32f, 0f);
        MainCamera.transform.position = new Vector3(-64f, -32f, -1f);
        PC.AnimTrigger("SLEEP");

        UI.ScreenTransition(false);
        // A 5 second hold on the sleeping player after the fade-in before the wake-up call.
        yield return new WaitForSeconds(5f);

        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(49, 1, "BELLE!", "MAGGIE", 5));
        Chatter.Add(UI.CreateSpeech(49, 1, "ARE YOU STILL ASLEEP!?*CLYDE IS WAITING FOR YOU!*GET DOWNSTAIRS AND GET OUT*HERE!", "MAGGIE", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) yield return null;

        GM.PC.SPECIALSTATE = PlayerCharacter.SPECIAL.NULL;
        PC.CUTSCENE_JUMP();
        yield return new WaitForSeconds(1f);

        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 6, "CHIME!*WE OVERSLEPT!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(1, 3, "OH NO. . .*WE'RE GOING TO BE LATE FOR*OUR DATE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(1, 0, "WE BETTER GET MOVING!", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) yield return null;

        // Under a fade, the player is moved to the interaction spot and then to (16, -112), with
        // the camera 32 units above, before the fade-in.
        UI.ChatOver();
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(0.5f);
        PC.transform.position = new Vector3(-18, -112, 0);
        PC.FORCED_INT_TOUCH();
        yield return new WaitForSeconds(0.5f);
        PC.Ball.transform.position = new Vector3(18 - 2, -112, 0);
        PC.transform.position = new Vector3(18 - 2, -112, 0);
        MainCamera.transform.position = new Vector3(18 - 2, -80f, -1f);

        UI.ScreenTransition(false);
        yield return new WaitForSeconds(0.5f);
        // Play returns to ADVENTURE; ACTIVITY was set to OVERWORLD while the narration ran.
        UI.ACTIVITY = UI.GAME_ACTIVITY.ADVENTURE;
        GM.CUTSCENE(false);
    }
}
