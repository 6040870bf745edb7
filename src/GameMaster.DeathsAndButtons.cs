/*
 * Runs what follows a player death, yes/no confirmation prompts, controller button routing and the
 * first-time boss and story cutscenes for the game's central controller. A death enters through
 * PlayerDied, which switches to the CUTSCENE state and starts either the adventure or the arcade
 * death coroutine; each respawns the player at a checkpoint after unloading the active room, and
 * the arcade one shows game over once lives run out. Ask stores the prompt kind in SC and the
 * previously selected button in HELD_BUTTON, and Reply or GAMEMASTER_EXIT read them back, so Ask
 * has to run first. Button methods forward input to the player or the UI depending on GAMESTATE.
 * Cutscene starters treat the Save.Data.CUTSCENE slots as seen-flags, where the default value
 * means the intro has not yet played.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public partial class GameMaster : MonoBehaviour
{
    /// <summary>
    /// Fades the screen out, hides game over, then branches. QUIT true tears down the player and
    /// returns to the main menu. False refills lives and HP to 3, reloads scene 1 and drops the
    /// player back into the overworld at HeldPosition.
    /// </summary>
    IEnumerator Continue_Time(bool QUIT)
    {
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(0.5f);
        UI.GAME_OVER(false);
        if (QUIT)
        {
            //REMOVE PLAYER OBJECTS
            MainCamera.BG_PARALAX.CLEAR_BG();
            // The continue branch keeps using PC after the scene load, so the player object
            // outlives a load. Here it and its ball are destroyed explicitly before the menu scene
            // is loaded.
            Destroy(PC.Ball.gameObject); Destroy(PC.gameObject);
            CurrentScene = 1;
            ALoad = SceneManager.LoadSceneAsync(CurrentScene); //load new scene
            // Polls once per frame until the async load finishes, because every step after this
            // expects the new scene to be present.
            while (!ALoad.isDone) { yield return null; }
            HOLLOW = false; System.GC.Collect();
            UI.StartMainMenu(); BGM.PlayTune(0); UI.InitiateHUD(false); UI.ScreenTransition(false);
            // GAMESTATE changes to UI only after the half-second fade-in. Button methods dispatch
            // on GAMESTATE, so menu input is not routed before this point.
            yield return new WaitForSeconds(0.5f); GM.UI.STATUS = UI.UISTATE.MAINMENU; GM.GAME_STATE_CHANGE(STATE.UI);
        }
        else
        {
            // Refills the saved life counter and the current HP to the same value of 3.
            Save.Data.LIVES = 3;
            PC.HP = 3;
            UI.GAME_OVER(false);
            CurrentScene = 1;
            ALoad = SceneManager.LoadSceneAsync(CurrentScene);
            while (!ALoad.isDone) { yield return null; }
            System.GC.Collect();
            // The player object survived the load and is only repositioned here; HeldPosition must
            // already hold the overworld spot to return to.
            PC.transform.position = HeldPosition; GM.UI.STATUS = UI.UISTATE.INACTIVE;
            MainCamera.STATESWAP(CameraControl.CAMERASTATE.OVERWORLD);
            PC.Revive(); PC.GoOverworld(); UI.ScreenTransition(false);
            yield return new WaitForSeconds(0.5f); GM.GAME_STATE_CHANGE(STATE.OVERWORLD);
        }
    }


    /// <summary>
    /// Locks both the UI status and the game state before the fade, so no button handler acts while
    /// the game is shutting down.
    /// </summary>
    public void ExitGame()
    { UI.STATUS = UI.UISTATE.LOCKED; GM.GAMESTATE = STATE.LOCKED; StartCoroutine(ExitFade()); }
    IEnumerator ExitFade()
    {
        // Reads the current levels of the mixer's exposed "SFX" and "OST" parameters so both can
        // be lowered from where they are now.
        float SHold; Mixer.GetFloat("SFX", out SHold);
        float OHold; Mixer.GetFloat("OST", out OHold);
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(0.5f); 
        // Both levels drop by 3 each frame, and only OST is checked. Starting from 0, the loop
        // runs 24 times and stops at -72, whatever level SFX began at. The fade counts frames, so
        // its length depends on frame rate.
        while (OHold >= -70)
        {
            SHold -= 3; OHold -= 3;
            Mixer.SetFloat("SFX", SHold); Mixer.SetFloat("OST", OHold);
            yield return null;
        }
        System.GC.Collect();
        Application.Quit();
    }
    /// <summary>
    /// Deaths reported while already in CUTSCENE are ignored, so a second report cannot start a
    /// second death sequence. The CUTSCENE state set here lasts until the sequence writes INGAME
    /// back.
    /// </summary>
    public void PlayerDied(PlayerCharacter P)
    {
        if (GAMESTATE != STATE.CUTSCENE)
        {
            UI.STATUS = UI.UISTATE.LOCKED; GM.GAME_STATE_CHANGE(STATE.CUTSCENE); LEVEL.PlayerDied();
            // All three adventure modes share one sequence. Every other mode, arcade included,
            // falls to the default.
            switch (GMODE)
            {
                case GAME_MODE.ADVENTURE: StartCoroutine(ADVENTURE_DeathSequence(P)); break;
                case GAME_MODE.ADVENTURE_MALICE: StartCoroutine(ADVENTURE_DeathSequence(P)); break;
                case GAME_MODE.ADVENTURE_NIGHTMARE: StartCoroutine(ADVENTURE_DeathSequence(P)); break;
                default: StartCoroutine(ARCADE_DeathSequence(P)); break;
            }
        }
    }
    /// <summary>
    /// The adventure death has no life counter or game-over branch. It plays jingle 8, zeroes the
    /// coin display, waits 3 seconds, unloads the current room and respawns the player 16 units
    /// above a checkpoint with 3 HP.
    /// </summary>
    IEnumerator ADVENTURE_DeathSequence(PlayerCharacter P)
    {
        GM.C_CNTRL.SET_PLAYER(Save.PlayerOptions.PLAYER_COLOR);
        BGM.PlayJingle(8);
        UI.Update_COINS(0);
        yield return new WaitForSeconds(3);
        BGM.BOSS_DEATH_CHECK();
        
        // The room is unloaded and the reference cleared before the checkpoint is revived.
        ActiveRoom.UnloadRoom();
        ActiveRoom = null;
        P.Ball.Ball_Revive();
        // With the STOPWATCH pocket item, death sends the player back to the first checkpoint and
        // also resets the level timer and the undamaged flag. Otherwise the player returns to the
        // current checkpoint.
        if (PC.POCKET == PlayerCharacter.POCKET_ITEM.STOPWATCH)
        { LEVEL.UNDAMAGED = true; LEVEL.RESET_TIME(); LEVEL.FIRST_CHECKPOINT.REZ(); GM.PC.transform.position = LEVEL.FIRST_CHECKPOINT.transform.position + Vector3.up * 16; }
        else
        { LEVEL.CurrentCheckpoint.REZ(); GM.PC.transform.position = LEVEL.CurrentCheckpoint.transform.position + Vector3.up * 16; }
        // GAMESTATE is written directly here, not through GAME_STATE_CHANGE as PlayerDied does.
        P.HP = 3; P.Revive(); UI.Update_HP(); GM.GAMESTATE = STATE.INGAME;
        // Unity's object-to-bool test is false for both null and destroyed objects, so this is
        // skipped when no massive enemy is registered.
        if (MASSIVE_ENEMY) { Destroy(MASSIVE_ENEMY.gameObject); }
    }
    /// <summary>
    /// Arcade deaths clear the undamaged flag every time. With LIVES at 1, the first death lowers
    /// it to 0 and respawns the player, and the next death finds 0 and goes to game over.
    /// </summary>
    IEnumerator ARCADE_DeathSequence(PlayerCharacter P)
    {
        BGM.PlayJingle(8);
        UI.Update_COINS(0); 
        LEVEL.UNDAMAGED = false;
        if (Save.ARCADE.LIVES <= 0)
        {
            // In the game-over branch the player is not revived. The state is locked, the
            // game-over screen appears after 4 seconds, and the massive enemy is removed a second
            // later.
            GM.GAME_STATE_CHANGE(STATE.LOCKED);
            yield return new WaitForSeconds(4);
            UI.GAME_OVER(true);
            yield return new WaitForSeconds(1);
            if (MASSIVE_ENEMY) { Destroy(MASSIVE_ENEMY.gameObject); }
        }
        else
        {
            // The life is spent before the 3-second wait, so the lives display updates at once.
            Save.ARCADE.LIVES--;
            UI.Update_LIVES();
            yield return new WaitForSeconds(3);
            BGM.BOSS_DEATH_CHECK();
            ActiveRoom.UnloadRoom();
            ActiveRoom = null;
            LEVEL.CurrentCheckpoint.REZ(); GM.PC.transform.position = LEVEL.CurrentCheckpoint.transform.position + Vector3.up * 16; 
            P.HP = 3; P.Revive(); P.Ball.Ball_Revive();
            UI.Update_HP();  GM.GAMESTATE = STATE.INGAME;
            if (MASSIVE_ENEMY) { Destroy(MASSIVE_ENEMY.gameObject); }
        }
    }

    /// <summary>
    /// The previously selected button is saved in HELD_BUTTON before the prompt, so a "no" answer
    /// can restore it. Only Delete sets UI.Question. Int and any unlisted value show no text but
    /// still open the yes/no panel.
    /// </summary>
    public void Ask(SystemConfirmation Q) 
    {
        SC = Q;
        switch (SC)
        {
            case SystemConfirmation.Delete:
                UI.Question = UI.QuestionType.DELETE;
                GM.UI.DISPLAY_TEXT(GM.UI.Text, 3, 17, "DELETE THIS*SAVE?", GM.UI.transform.position + new Vector3(-66, 11, 0));
                break;
            case SystemConfirmation.EXIT_ARCADE:
                GM.UI.DISPLAY_TEXT(GM.UI.Text, 3, 17, "QUIT TO THE*MAIN MENU?", GM.UI.transform.position + new Vector3(-66, 11, 0));
                break;
            case SystemConfirmation.EXIT_ADVENTURE:
                
                // Only a default case exists, so every platform gets the same text.
                switch(DEPLOY_PLATFORM)
                {
                    default: GM.UI.DISPLAY_TEXT(GM.UI.Text, 3, 17, "RETURN TO THE*WORLD MAP?", GM.UI.transform.position + new Vector3(-66, 11, 0)); break;
                }
                break;
            case SystemConfirmation.EXIT_MAP:
                GM.UI.DISPLAY_TEXT(GM.UI.Text, 3, 17, "RETURN TO THE MAIN MENU?", GM.UI.transform.position + new Vector3(-66, 11, 0));
                break;
        }
        UI.YesNo.SetActive(true);
        HELD_BUTTON = UI.SelectedButton;
        // The first child of the YesNo panel becomes the selected button whenever a prompt opens.
        UI.SelectedButton = UI.YesNo.transform.GetChild(0).GetComponent<UIButton>(); UI.SelectedButton.SelectButton();
        UI.ActiveScreen = UI.MenuScreen.YESNO; UI.STATUS = UI.UISTATE.YESNO;
    }
    /// <summary>
    /// Answers an exit prompt based on the current state and mode, not on SC. In the overworld or
    /// in arcade mode, yes quits to the menu. Otherwise yes locks the player and returns to the
    /// overworld. Every "no" restores the pause menu and the saved button.
    /// </summary>
    public void GAMEMASTER_EXIT(bool YES)
    {
        print("HERE");
        UI.YesNo.SetActive(false);
        if (GAMESTATE == STATE.OVERWORLD)
        {
            // WaitForSeconds runs on scaled time. Restoring Time.timeScale to 1 before leaving
            // lets the waits in the transition coroutines that follow advance.
            if (YES) { PC.Ball.EndClear(); GM.TimeMulti = 1; Time.timeScale = 1f; UI.FORCE_CLOSE_PAUSE(); QuitToMenu(); }
            else
            { UI.SelectedButton = HELD_BUTTON; UI.ActiveScreen = UI.MenuScreen.PAUSEBASE; UI.STATUS = UI.UISTATE.PAUSEMENU; UI.SelectedButton.SelectButton(); }
        }
        else if(GMODE == GAME_MODE.ARCADE)
        {
            if (YES) { PC.Ball.EndClear(); GM.TimeMulti = 1; Time.timeScale = 1f; UI.FORCE_CLOSE_PAUSE(); QuitToMenu(); }
            else
            { UI.SelectedButton = HELD_BUTTON; UI.ActiveScreen = UI.MenuScreen.PAUSEBASE; UI.STATUS = UI.UISTATE.PAUSEMENU; UI.SelectedButton.SelectButton(); }
        }
        else
        {
            if (YES) { PC.Ball.EndClear(); GM.TimeMulti = 1; Time.timeScale = 1f; UI.FORCE_CLOSE_PAUSE(); GM.PC.CutsceneLock(true); GM.ReturnOverworld(); }
            else
            { UI.SelectedButton = HELD_BUTTON; UI.ActiveScreen = UI.MenuScreen.PAUSEBASE; UI.STATUS = UI.UISTATE.PAUSEMENU; UI.SelectedButton.SelectButton(); }
        }
        // Clears the prompt text after every answer, yes or no.
        GM.UI.CLEAR_TEXT();
    }
    /// <summary>
    /// Dispatches on the SC value stored by Ask. Unlike GAMEMASTER_EXIT, none of the exit branches
    /// here call PC.Ball.EndClear.
    /// </summary>
    public void Reply(bool YES)
    {
        UI.YesNo.SetActive(false);
        switch(SC)
        {
            case SystemConfirmation.Delete:
                // Yes deletes save slot PUBLIC_NUM, so PUBLIC_NUM must name the slot the prompt
                // was shown for.
                if(YES)
                { GM.Save.DeleteSave(PUBLIC_NUM); UI.POST_DELETE(PUBLIC_NUM); }
                else
                {
                    // Declining a delete returns to the saves screen in main-menu status, not to
                    // the pause menu.
                    UI.SelectedButton = HELD_BUTTON; UI.ActiveScreen = UI.MenuScreen.SAVES; UI.STATUS = UI.UISTATE.MAINMENU; UI.SelectedButton.SelectButton();
                }
                break;
            case SystemConfirmation.Int:
                // Passes the answer on to HeldInt, which must already be set whenever Ask is
                // called with Int.
                HeldInt.Reply(YES);
                break;
            case SystemConfirmation.EXIT_ARCADE:
                if (YES) { GM.TimeMulti = 1; Time.timeScale = 1f; UI.FORCE_CLOSE_PAUSE(); QuitToMenu(); }
                else
                { UI.SelectedButton = HELD_BUTTON; UI.ActiveScreen = UI.MenuScreen.PAUSEBASE; UI.STATUS = UI.UISTATE.PAUSEMENU; UI.SelectedButton.SelectButton(); }
                break;
            case SystemConfirmation.EXIT_ADVENTURE:
                switch(DEPLOY_PLATFORM)
                {
                    default:
                        if (YES) { GM.TimeMulti = 1; Time.timeScale = 1f; UI.FORCE_CLOSE_PAUSE(); GM.PC.CutsceneLock(true); GM.ReturnOverworld(); }
                        else
                        { UI.SelectedButton = HELD_BUTTON; UI.ActiveScreen = UI.MenuScreen.PAUSEBASE; UI.STATUS = UI.UISTATE.PAUSEMENU; UI.SelectedButton.SelectButton(); }
                        break;
                }
                break;
            case SystemConfirmation.EXIT_MAP:
                if (YES) { GM.TimeMulti = 1; Time.timeScale = 1f; UI.FORCE_CLOSE_PAUSE(); QuitToMenu(); }
                else
                { UI.SelectedButton = HELD_BUTTON; UI.ActiveScreen = UI.MenuScreen.PAUSEBASE; UI.STATUS = UI.UISTATE.PAUSEMENU; UI.SelectedButton.SelectButton(); }
                break;
        }
        GM.UI.CLEAR_TEXT();
    }

    /// <summary>
    /// Up is false on press and true on release. The player receives both, while most UI states
    /// only act on presses. Any face button in RANKED locks the game. States with no case ignore
    /// the button.
    /// </summary>
    public void AButton(bool Up)
    {
        switch (GAMESTATE)
        {
            case STATE.INGAME: PC.AButton(Up); break;
            // A in the overworld goes to the player, while B, X and Y have no overworld case and
            // are dropped there.
            case STATE.OVERWORLD: PC.AButton(Up); break;
            case STATE.DIALOGUE: if(!Up){ UI.AButton(Up); } break;
            case STATE.OPENER_CUTSCENE: if (!Up) { UI.AButton(Up); } break;
            case STATE.OPENER_UI: if (!Up) { UI.AButton(Up); } break;
            case STATE.CUTSCENE: if (!Up) { UI.AButton(Up); } break;
            case STATE.UI: if (!Up) { UI.AButton(Up); } break;
            case STATE.RANKED: GM.GAME_STATE_CHANGE(GameMaster.STATE.LOCKED); break;
        }
    }
    public void BButton(bool Up)
    {
        switch (GAMESTATE)
        {
            case STATE.INGAME: PC.BButton(Up); break;
            case STATE.DIALOGUE: if (!Up) { UI.BButton(Up); } break;
            case STATE.CUTSCENE: if (!Up) { UI.BButton(Up); } break;
            // OPENER_UI falls through to the UI case and shares its handling.
            case STATE.OPENER_UI:
            case STATE.UI: if (!Up) { UI.BButton(Up); } break;
            case STATE.RANKED: GM.GAME_STATE_CHANGE(GameMaster.STATE.LOCKED); break;
        }
    }
    public void XButton(bool Up)
    {
        switch (GAMESTATE)
        {
            case STATE.INGAME: PC.XButton(Up); break;
            // X and Y forward both presses and releases to the UI, unlike A and B.
            case STATE.DIALOGUE: UI.XButton(Up); break;
            case STATE.CUTSCENE: UI.XButton(Up); break;
            case STATE.OPENER_UI:
            case STATE.UI: UI.XButton(Up); break;
            case STATE.RANKED: GM.GAME_STATE_CHANGE(GameMaster.STATE.LOCKED); break;
        }
    }
    public void YButton(bool Up)
    {
        switch (GAMESTATE)
        {
            case STATE.INGAME: PC.YButton(Up); break;
            case STATE.DIALOGUE: UI.YButton(Up); break;
            case STATE.CUTSCENE: UI.YButton(Up); break;
            case STATE.OPENER_UI:
            case STATE.UI: UI.YButton(Up); break;
            case STATE.RANKED: GM.GAME_STATE_CHANGE(GameMaster.STATE.LOCKED); break;
        }
    }
    /// <summary>
    /// Start pauses only on press, and only in level play or the overworld.
    /// </summary>
    public void StartButton(bool Up)
    {
        switch (GAMESTATE)
        {
            case STATE.INGAME:                     
                if (!Up) { Pause(true); }
                break;
            case STATE.OVERWORLD:
                if (!Up) { Pause(true); }
                break;
            case STATE.UI: if (!Up) { UI.StartButton(); } break;
            case STATE.OPENER_CUTSCENE:
                if(!Up)
                { Time.timeScale = 0f; GM.GAME_STATE_CHANGE(STATE.OPENER_UI); GM.UI.QUE_QUESTION_TEXT = true; GM.UI.HELD_QUESTION = "SKIP CUTSCENE?"; UI.ASK(UI.QuestionType.OPENER_CUTSCENE); UI.PAUSE_TYPING(true); }
                break;
            case STATE.RANKED: GM.GAME_STATE_CHANGE(GameMaster.STATE.LOCKED); break;
        }
    }
    /// <summary>
    /// The triggers only reach the player, in level play or the overworld, on both press and
    /// release.
    /// </summary>
    public void LTButton(bool Up)
    {
        switch (GAMESTATE)
        {
            case STATE.INGAME:
                PC.LTButton(Up); break;
            case STATE.OVERWORLD:
                PC.LTButton(Up); break;
        }
    }
    public void RTButton(bool Up)
    {
        switch (GAMESTATE)
        {
            case STATE.INGAME:
                PC.RTButton(Up); break;
            case STATE.OVERWORLD:
                PC.RTButton(Up); break;
        }
    }

    /// <summary>
    /// Shows fullscreen CG 0 for 6 seconds, then follows the same main-menu path as quitting. Here
    /// the camera is set to NULL after scene 1 loads and before the player objects are destroyed.
    /// </summary>
    IEnumerator DEMO_ENDING()
    {
        UI.ScreenTransition(true); PC.Ball.Ball_Revive();
        yield return new WaitForSeconds(1);
        MainCamera.BG_PARALAX.CLEAR_BG();
        CG.FULLSCREEN(0);
        UI.DISPLAY_ARCADE(false); UI.ScreenTransition(false);
        yield return new WaitForSeconds(6);
        UI.ScreenTransition(true); yield return new WaitForSeconds(1);
        CG.CLOSE_CG();
        CurrentScene = 1;
        ALoad = SceneManager.LoadSceneAsync(CurrentScene);
        while (!ALoad.isDone) { yield return null; }
        MainCamera.STATESWAP(CameraControl.CAMERASTATE.NULL);
        Destroy(PC.Ball.gameObject);
        Destroy(PC.gameObject); System.GC.Collect();
        HOLLOW = false;
        UI.StartMainMenu(); BGM.PlayTune(0); UI.InitiateHUD(false); UI.ScreenTransition(false);
        yield return new WaitForSeconds(0.5f); GM.UI.STATUS = UI.UISTATE.MAINMENU; GM.GAME_STATE_CHANGE(STATE.UI);
    }

    public void SKATER_CUTSCENE(bool START, SKATER C) 
    {
        if(START)
        {
            GM.BGM.PlayTune(5);
            if(Save.Data.CUTSCENE[0] == default(SaveSystem.Quest))
            { Save.Data.CUTSCENE[0] = SaveSystem.Quest.QUESTCOMPLETE; StartCoroutine(SKATER_INTRO(C)); }
            else { C.AGRO(); }
        }
    }
    public void ROCKER_CUTSCENE(bool START, ROCKER C)
    {
        if (START)
        {
            GM.BGM.PlayTune(5);
            if (Save.Data.CUTSCENE[1] == default(SaveSystem.Quest))
            { Save.Data.CUTSCENE[1] = SaveSystem.Quest.QUESTCOMPLETE; StartCoroutine(ROCKER_INTRO(C)); }
            else { C.AGRO(); }
        }
    }
    public void TIKI_CUTSCENE(bool START, TIKI C)
    {
        if (START)
        {
            GM.BGM.PlayTune(5);
            if (Save.Data.CUTSCENE[2] == default(SaveSystem.Quest))
            { Save.Data.CUTSCENE[2] = SaveSystem.Quest.QUESTCOMPLETE; StartCoroutine(TIKI_INTRO(C)); }
            else { C.AGRO(); }
        }
    }

    public void GUARDIAN_CUTSCENE(bool START, ROCK_HEAD C)
    {
        // These two lines run even when START is false. They detach the boss from its parent and
        // register it as MASSIVE_ENEMY, which both death sequences later destroy.
        C.gameObject.transform.parent = null;
        GM.MASSIVE_ENEMY = C.GetComponent<Enemy>();
        if (START)
        {
            GM.BGM.PlayTune(5);
            if (Save.Data.CUTSCENE[3] == default(SaveSystem.Quest))
            { Save.Data.CUTSCENE[3] = SaveSystem.Quest.QUESTCOMPLETE; StartCoroutine(GUARDIAN_INTRO(C)); }
            else { PC.transform.position = C.transform.position + new Vector3(0, -40, 0); C.AGRO(); }
        }
    }
    public void MOONSHINE_CUTSCENE(bool START, GARDENER C)
    {
        if (START)
        {
            GM.BGM.PlayTune(5);
            if (Save.Data.CUTSCENE[5] == default(SaveSystem.Quest))
            { Save.Data.CUTSCENE[5] = SaveSystem.Quest.QUESTCOMPLETE; StartCoroutine(MOONSHINE_INTRO(C)); }
            else { C.AGRO(); }
        }
    }
    public void DEATHKNIGHT_CUTSCENE(bool START, DEAD_KNIGHT C)
    {
        if (START)
        {
            GM.BGM.PlayTune(5);
            if (Save.Data.CUTSCENE[6] == default(SaveSystem.Quest))
            { Save.Data.CUTSCENE[6] = SaveSystem.Quest.QUESTCOMPLETE; StartCoroutine(DK_INTRO(C)); }
            else { C.AGRO(); }
        }
    }
    public void BONNIE1_CUTSCENE(bool START, BEAKSTON C)
    {
        if (START)
        {
            GM.BGM.PlayTune(5);
            if (Save.Data.CUTSCENE[7] == default(SaveSystem.Quest))
            { Save.Data.CUTSCENE[7] = SaveSystem.Quest.QUESTCOMPLETE; StartCoroutine(BONNIE1_INTRO(C)); }
            else { C.AGRO(); }
        }
    }
    /// <summary>
    /// Slot 9 moves from default to STAGE1 at the first intro. On defeat, STAGE1 plays the quick
    /// outro and marks the slot complete, while any other value ends the level. Achievement 3 and
    /// both boss checks run on every defeat.
    /// </summary>
    public void BONNIE2_CUTSCENE(bool START, BONNIE_BOSS C)
    {
        if (START)
        {
            GM.BGM.PlayTune(15);
            if(Save.Data.CUTSCENE[9] == default(SaveSystem.Quest))
            {
                Save.Data.CUTSCENE[9] = SaveSystem.Quest.STAGE1;
                StartCoroutine(BONNIE2_INTRO(C));
            }
            else
            { C.AGRO(); }
        }
        else
        {
            GrantAchievement(3);
            LEVEL.BOSS_LONGSHOT_CHECK();
            LEVEL.BOSS_SPEED_CHECK();
            if (Save.Data.CUTSCENE[9] == SaveSystem.Quest.STAGE1)
            { PC.CutsceneLock(true); Save.Data.CUTSCENE[9] = SaveSystem.Quest.QUESTCOMPLETE; StartCoroutine(BONNIE2_END()); } //QUICK OUTRO
            else { LevelComplete(true); } //FINAL OUTRO
        }
    }
    public void TEDRA_CUTSCENE(bool START, TEDRA C)
    {
        if (START)
        {
            GM.BGM.PlayTune(14);
            if(Save.Data.CUTSCENE[10] == default(SaveSystem.Quest))
            {
                // Slot 10 is set to STAGE1, not to complete. The repeat test only compares against
                // the default, so later starts still go straight to AGRO.
                Save.Data.CUTSCENE[10] = SaveSystem.Quest.STAGE1;
                StartCoroutine(TEDRA_INTRO(C));
            }
            else {  C.AGRO(); }
        }
        else
        {
            LEVEL.BOSS_LONGSHOT_CHECK();
            // A defeat runs only the longshot check, not the speed check, before TEDRA_END.
            StartCoroutine(TEDRA_END(C.gameObject));
        }
    }
    public void LEER_CUTSCENE(bool START, LEER C)
    {
        if (START)
        {
            GM.BGM.PlayTune(14);
            if (Save.Data.CUTSCENE[16] == default(SaveSystem.Quest))
            {
                // Follows the same two-step pattern as TEDRA, using slot 16.
                Save.Data.CUTSCENE[16] = SaveSystem.Quest.STAGE1;
                StartCoroutine(LEER_INTRO(C));
            }
            else { C.AGRO(); }
        }
        else
        {
            LEVEL.BOSS_LONGSHOT_CHECK();
            StartCoroutine(LEER_END(C.gameObject));
        }
    }

    /// <summary>
    /// The completion state of level 22 serves as this event's flag. The first call marks it
    /// complete and plays LEADRA_FORM. Later calls complete the level, granting LONGSHOT when the
    /// level was undamaged.
    /// </summary>
    public void RIP_CHIME()
    {
        if (GM.Save.Data.LEVELS[22].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE)
        {
            if (LEVEL.UNDAMAGED) { LEVEL.LONGSHOT = true; }
            LevelComplete(true);
        }
        else
        {
            GM.Save.Data.LEVELS[22].COMPLETIONSTATE = SaveSystem.LEVEL.STATE.COMPLETE;
            StartCoroutine(LEADRA_FORM());
        }
    }


    public void LOREBRIGHT_SCENE(bool START)
    {
        if (START)
        {
            // The quest stage is advanced before the event coroutine starts.
            GM.Save.Data.Quests[3] = SaveSystem.Quest.STAGE6;
            StartCoroutine(LOREBRIGHT_EVENT());
        }
        else
        {
            StartCoroutine(LOREBRIGHT_ENDING());
        }
    }

    /// <summary>
    /// Locks the player and enters cutscene mode, fades out, and places the player facing right. It
    /// unlocks level 61, then plays three dialogue blocks over CG images, each cleared before
    /// reuse. It finishes by closing the CG, unlocking the player and returning to the overworld.
    /// </summary>
    IEnumerator LOREBRIGHT_EVENT()
    {
        PC.CutsceneLock(true);
        CUTSCENE(true);
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);

        GM.PC.transform.position = new Vector3(232, 256, 0);
        GM.PC.ANIM_FACE(MotherBrain.DIRECTION.RIGHT);
        PC.FORCED_ROOM_CHECK(false);
        GM.Save.Data.LEVELS[61].COMPLETIONSTATE = SaveSystem.LEVEL.STATE.UNLOCKED;
        CG.INITIATE(81, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        UI.ScreenTransition(false);
        BGM.PlayTune(31);
        
        yield return new WaitForSeconds(1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 5, "IT'S SO DARK. . .*WHERE ARE WE CHIME?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(27, 0, "ANOTHER INTRUDER?*HOW DARE YOU COME HERE!*WHY CAN'T YOU ALL JUST*LEAVE ME ALONE!", "???", 5));
        Chatter.Add(UI.CreateSpeech(1, 6, "I'M SORRY!*I DIDN'T MEAN TO COME HERE*VIVIAN MADE THIS GATE-", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // Waits until the typer has finished the whole chat block before the scene moves on.
        while (UI.Typer != UI.TyperState.IDLE) { yield return null; }

        // The Chatter list is reused for every block and must be cleared first, or earlier lines
        // would play again.
        Chatter.Clear();
        CG.INITIATE(83, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(UI.CreateSpeech(27, 0, "VIVIAN!?*VIVIAN!*THAT LITTLE PEST!*SO YOU'RE HERE FOR HER ARE YOU?", "???", 5));
        Chatter.Add(UI.CreateSpeech(1, 6, "NO!*I AM-", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) { yield return null; }
        CG.INITIATE(82, Vector2.up * 48, COLOR_CONTROL.CG_STATE.STAGE1);
        CG.START_MOVEMENT(1, Vector3.zero, 2);
        yield return new WaitForSeconds(1);

        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(27, 0, "BEGONE!", "???", 5));
        Chatter.Add(UI.CreateSpeech(1, 6, "WAIT!*WHAT ARE YOU DOING TO ME!?", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE) { yield return null; }
        // Fades out before the CG is closed and cutscene mode ends.
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);

        CG.CLOSE_CG();
        UI.CLEAR_ROSE();
        CUTSCENE(false);
        PC.CutsceneLock(false);
        GM.FORCE_MOD_HELD(new Vector3(-799, 102, 0));
        GM.ReturnOverworld();
    }
}
