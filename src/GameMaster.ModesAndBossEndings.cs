/*
 * Holds the game-mode and platform enums, a game-mode test, a sound-clip lookup and the coroutines
 * that run boss intros and endings. Each coroutine wraps its scene in CUTSCENE(true) and
 * CUTSCENE(false). It builds dialogue in the shared Chatter list: clear the list, add speeches,
 * pass it to UI.InitiateChat, then yield one frame at a time until UI.Typer is IDLE. Intros end by
 * calling the boss's AGRO and the TEDRA and LEER endings by LevelComplete(true), while LEADRA_END
 * writes save flags, saves, loads scene 1 and returns to the main menu. The TEDRA and LEER endings
 * play their dialogue only while a CUTSCENE save slot is STAGE1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using System;
using UnityEngine.Video;

public partial class GameMaster : MonoBehaviour
{
    //Steam, Switch, PC, PS4, XBOX, PS5, DEMO
    public enum PLATFORM {STEAM, SWITCH, PC, PS4, XBOX, PS5, DEMO}
    /// <summary>
    /// NULL is a member like the others, and ARCADE_CHECK counts it as arcade because it falls
    /// through to the default branch.
    /// </summary>
    public enum GAME_MODE {ADVENTURE, ADVENTURE_MALICE, ADVENTURE_NIGHTMARE, ARCADE, ARCADE_MALICE, ARCADE_NIGHTMARE, NULL}

    /// <summary>
    /// Returns false only for the three ADVENTURE modes. Every other value, the three ARCADE modes
    /// and NULL included, reaches default and returns true. An adventure mode added to the enum
    /// without a case here would therefore count as arcade.
    /// </summary>
    public bool ARCADE_CHECK()
    {
        switch (GM.GMODE)
        {
            case GAME_MODE.ADVENTURE:
                return false;
            case GAME_MODE.ADVENTURE_MALICE:
                return false;
            case GAME_MODE.ADVENTURE_NIGHTMARE:
                return false;
            default:
                return true;
        }
    }

    public float TimeMulti = 1f;

    /// <summary>
    /// Public, so Unity serializes it and it can be filled in the inspector. PullSFX reads it by
    /// position, so reordering the entries changes which clip every caller gets.
    /// </summary>
    public List<AudioClip> SFXDatabase = new List<AudioClip>();
    /// <summary>
    /// One list reused by every coroutine below. Each block clears it before adding speeches,
    /// because otherwise the previous block's lines would still be in it when it is passed to
    /// InitiateChat again. Two of these coroutines running at once would share and clear the same
    /// list.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();
    public enum STATE {
        LOCKED,
        INGAME, DIALOGUE, CUTSCENE,
        UI, LOADING, OVERWORLD,
        RANKED, OPENER_CUTSCENE, OPENER_UI
    }
    public enum SystemConfirmation {NULL, Save, Delete, NameConfirm, Int, EXIT_ARCADE, EXIT_ADVENTURE, EXIT_MAP}
    public enum TALKER { Masc = 2, Femme = 8 } // voice numbers: LYLE's 2 and BELLE's 8 as the other callers pass them

    /// <summary>
    /// Plain index into SFXDatabase with no range check: an ID below 0, or equal to or above the
    /// list count, throws ArgumentOutOfRangeException.
    /// </summary>
    public AudioClip PullSFX(int ID)
    {
        return SFXDatabase[ID];
    }

    /// <summary>
    /// Nothing runs unless this is started with StartCoroutine. Each yield hands control back for
    /// the stated number of seconds or for one frame, so the whole ending spreads over many frames.
    /// </summary>
    IEnumerator LEADRA_END()
    {
        CUTSCENE(true);
        yield return new WaitForSeconds(1.4f);
        UI.FLARE_ON(true);
        yield return new WaitForSeconds(1.0f);
        // The achievement is granted before any save change is made, and the save itself is
        // written only later by Save.Save().
        GrantAchievement(4);

        // Level 24's state and quest 42 are set with no check, so running this ending again writes
        // the same values again.
        GM.Save.Data.LEVELS[24].COMPLETIONSTATE = SaveSystem.LEVEL.STATE.COMPLETE;
        GM.Save.Data.Quests[42] = SaveSystem.Quest.QUESTCOMPLETE;
        // Quest 2 moves to INACTIVE only while it is still LOCKED, so a player who has already
        // started or finished it keeps that state.
        if (GM.Save.Data.Quests[2] == SaveSystem.Quest.LOCKED)
        {
            GM.Save.Data.Quests[2] = SaveSystem.Quest.INACTIVE;
        }

        // INITIATE is called before FLARE_ON(false), so the new CG index is set while the flare is
        // still on.
        CG.INITIATE(31, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        UI.FLARE_ON(false);
        yield return new WaitForSeconds(1.0f);

        //LEADRA
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(66, 1, "GREAT JOB HUMAN.*YOU BEAT US.*SO WHAT?", "LEADRA", 9));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // Polls once per frame until UI.Typer reports IDLE. The next CG.INITIATE waits behind this
        // loop, so the indices change only after the current speeches end. If the typer never
        // returns to IDLE, the coroutine stays here.
        while (UI.Typer != UI.TyperState.IDLE)
        {
            yield return null;
        }

        CG.INITIATE(108, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);

        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(66, 1, "THIS METEOR IS GOING TO HIT*THAT STUPID MOON AND SEND*ITS FRAGMENTS CRASHING DOWN*ON THE WORLD BELOW!*IT'LL BE A CATACLYSM!", "LEADRA", 9));
        Chatter.Add(UI.CreateSpeech(66, 1, "STRIKE ME AGAIN IF YOU WANT.*BUT YOU CAN'T STOP THIS.*LIKE I SAID.*YOU LOSE CLOWN.", "LEADRA", 9));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE)
        {
            yield return null;
        }

        Chatter.Clear();
        CG.INITIATE(32, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(UI.CreateSpeech(2, 1, "HEY BELLE DO YOU SEE THAT?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(1, 6, "CHIME?", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE)
        {
            yield return null;
        }

        Chatter.Clear();
        CG.INITIATE(33, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(UI.CreateSpeech(1, 4, "CHIME!", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE)
        {
            yield return null;
        }

        CG.INITIATE(34, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 0, "HOLD ON!*I'VE GOT YOU BONNIE.", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE)
        {
            yield return null;
        }

        // Cleared here but filled only after the timed INITIATE calls for 35 to 38, which run one
        // second apart with no speech between them.
        Chatter.Clear();
        CG.INITIATE(35, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        
        yield return new WaitForSeconds(1.0f);
        CG.INITIATE(36, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        yield return new WaitForSeconds(1.0f);
        CG.INITIATE(37, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        yield return new WaitForSeconds(1.0f);
        CG.INITIATE(38, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(UI.CreateSpeech(1, 0, "BONNIE YOU OK?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(2, 0, "ASK ME WHEN WE'VE LANDED!", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE)
        {
            yield return null;
        }

        Chatter.Clear();
        yield return new WaitForSeconds(1.0f);
        CG.INITIATE(39, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        yield return new WaitForSeconds(1.0f);
        CG.INITIATE(40, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(UI.CreateSpeech(4, 1, "THIS IS RIDICULOUS!*YOUR FRIEND WAS SUPPOSED TO*BE DEAD!*HOW COULD IT DO THAT?*THIS IS INSANE!", "LEER", 6));
        Chatter.Add(UI.CreateSpeech(2, 0, "GUESS WHO LOOKS LIKE A*CLOWN NOW?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(4, 1, "THIS ISN'T OVER!*WE'LL BE BACK.", "LEER", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE)
        {
            yield return null;
        }

        Chatter.Clear();
        CG.INITIATE(59, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        yield return new WaitForSeconds(1.0f);
        Chatter.Add(UI.CreateSpeech(65, 0, "WELL, WELL, WELL.*LOOK WHO I FOUND.*TWO WOUNDED LITTLE*TROUBLEMAKERS.", "WREN", 6));
        Chatter.Add(UI.CreateSpeech(4, 1, "WREN!*PERFECT!*QUICKLY TOGETHER WE CAN*FINISH THEM OFF!", "LEER", 6));
        Chatter.Add(UI.CreateSpeech(65, 0, "THE ONLY THING I'M HERE TO*FINISH IS YOUR TWO'S LITTLE*EXCURSION.*MOTHER HAS QUITE THE PUNISHMENT*WAITING FOR YOU.*UP WE GO!", "WREN", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE)
        {
            yield return null;
        }

        Chatter.Clear();
        CG.INITIATE(41, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        yield return new WaitForSeconds(1.0f);
        Chatter.Add(UI.CreateSpeech(4, 0, "WREN WAIT!*CLOWN!!!", "LEER", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE)
        {
            yield return null;
        }

        // The music is switched with BGM.Transition(13, false) before the '. . .' line, and
        // BGM.PlayTune(64) is called only after that line is done.
        BGM.Transition(13, false);
        Chatter.Clear();
        CG.INITIATE(60, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        yield return new WaitForSeconds(1.0f);
        Chatter.Add(UI.CreateSpeech(1, 5, ". . .", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE)
        {
            yield return null;
        }

        BGM.PlayTune(64);
        Chatter.Clear();
        CG.INITIATE(61, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(UI.CreateSpeech(2, 1, "I'M NEVER KIDNAPPING ANYONE*FOR YOU EVER AGAIN.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "LETS GO HOME.*I COULD GO FOR SOME DINNER.", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE)
        {
            yield return null;
        }

        Chatter.Clear();
        CG.INITIATE(62, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Add(UI.CreateSpeech(2, 0, ". . .*YEAH.*DINNER SOUNDS NICE.", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE)
        {
            yield return null;
        }


        yield return new WaitForSeconds(3.0f);
        Chatter.Clear();

        // Four identical steps follow: ScreenTransition(true), one second, a FULLSCREEN index,
        // ScreenTransition(false), then five seconds. The indices run 2, 1, 20, 3. Each step takes
        // 6 seconds, 24 seconds in all.
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1f);
        CG.FULLSCREEN(2);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(5f);

        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1f);
        CG.FULLSCREEN(1);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(5f);

        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1f);
        CG.FULLSCREEN(20);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(5f);

        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1f);
        CG.FULLSCREEN(3);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(5f);

        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1f);
        // Save.Save() is called only here, after the level and quest changes above have been made
        // in Save.Data. Leaving the game before this point skips the call.
        Save.Save();

        CG.FULLSCREEN(4);
        UI.ScreenTransition(false);
        BGM.PlayTune(53);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 5, "WAIT,*KIDNAPPING?!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(2, 4, "YEAH CL-*WE FORGOT ABOUT CLYDE!", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE)
        {
            yield return null;
        }

        // CLOSE_CG runs before the next INITIATE, so index 42 starts after the previous CG is
        // closed.
        CG.CLOSE_CG();
        CG.INITIATE(42, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        yield return new WaitForSeconds(1f);

        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(14, 0, "HELLO?*. . .*ANYONE?*BONNIE?*BELLE?*SOMEONE SAVE ME PLEASE. . .", "CLYDE", 4));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE)
        {
            yield return null;
        }

        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1f);
        CG.CLOSE_CG();

        // CurrentScene is set before the load starts. LoadSceneAsync returns an AsyncOperation
        // that is polled each frame until isDone, so the cleanup below runs only after scene 1 has
        // finished loading.
        CurrentScene = 1;
        ALoad = SceneManager.LoadSceneAsync(1);
        while (!ALoad.isDone)
        {
            yield return null;
        }

        MainCamera.BG_PARALAX.CLEAR_BG();
        MainCamera.STATESWAP(CameraControl.CAMERASTATE.NULL);
        // PC.Ball is reached through PC, so it is destroyed in the same step just before PC. Unity
        // applies Destroy at the end of the frame. GC.Collect then forces a managed collection.
        Destroy(PC.Ball.gameObject);
        Destroy(PC.gameObject);
        System.GC.Collect();

        // HOLLOW is reset before the main menu is started.
        HOLLOW = false;
        UI.StartMainMenu();
        BGM.PlayTune(0);
        UI.InitiateHUD(false);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(0.5f);

        // CUTSCENE(false) comes after the half-second wait. The UI status and the game state are
        // set last, to MAINMENU and STATE.UI.
        CUTSCENE(false);
        GM.UI.STATUS = UI.UISTATE.MAINMENU;
        GM.GAME_STATE_CHANGE(GameMaster.STATE.UI);
    }

    /// <summary>
    /// C is used only at the end: AGRO is called one second after CUTSCENE(false), so the fight
    /// begins only once the cutscene flag is off.
    /// </summary>
    IEnumerator TEDRA_INTRO(TEDRA C)
    {
        CUTSCENE(true);
        CG.INITIATE(23, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1f);

        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(24, 1, "FINALLY DECIDED TO SHOW UP*HUH?!*BEAT YOU TO THE EYE HUMAN.*I THOUGHT YOU WERE FASTER TO*BE HONEST.", "TEDRA", 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "EYE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(24, 2, "HUH?*WAIT,*WHY ARE YOU HERE?", "TEDRA", 7));
        Chatter.Add(UI.CreateSpeech(1, 7, "YOU ALL TOOK BONNIE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(24, 0, "THE MAGE?", "TEDRA", 7));
        Chatter.Add(UI.CreateSpeech(1, 2, "QUIT PLAYING GAMES.*WHERE IS SHE?!", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE)
        {
            yield return null;
        }

        // The offset Vector2.up * 48 is (0, 48). START_MOVEMENT with PLAYER_DETECT is set on index
        // 1 before the next speeches are queued.
        CG.INITIATE(5, Vector2.up * 48, COLOR_CONTROL.CG_STATE.STAGE1);
        CG.START_MOVEMENT(1, Vector3.zero, CG_CONTROLLER.MOVEMENT_TYPE.PLAYER_DETECT);

        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(24, 1, "GUESS WE MADE HER DISSAPEAR.", "TEDRA", 7));
        Chatter.Add(UI.CreateSpeech(1, 2, "THIS ISN'T A GAME!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(24, 1, "MAYBE NOT BUT YOU'RE ABOUT*TO LOSE REGARDLESS.", "TEDRA", 7));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE)
        {
            yield return null;
        }

        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1f);
        CG.CLOSE_CG();
        UI.ScreenTransition(false);
        CUTSCENE(false);
        yield return new WaitForSeconds(1f);
        C.AGRO();
    }

    /// <summary>
    /// The dialogue branch runs only while CUTSCENE[10] is STAGE1. It sets the slot to
    /// QUESTCOMPLETE before any speech, so a later run, or a run after an interrupted one, goes
    /// straight to LevelComplete. Nothing in this method calls Save.Save.
    /// </summary>
    IEnumerator TEDRA_END(GameObject TEDRA)
    {
        if (Save.Data.CUTSCENE[10] == SaveSystem.Quest.STAGE1)
        {
            CUTSCENE(true);
            yield return new WaitForSeconds(1.6f);
            UI.ScreenTransition(true);
            yield return new WaitForSeconds(1.0f);
            Save.Data.CUTSCENE[10] = SaveSystem.Quest.QUESTCOMPLETE;

            CG.INITIATE(22, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
            UI.ScreenTransition(false);
            yield return new WaitForSeconds(1f);

            Chatter.Clear();
            Chatter.Add(UI.CreateSpeech(24, 3, "WHAT'S WITH YOU AND JUMPING*ON PEOPLES HEADS?", "TEDRA", 7));
            Chatter.Add(UI.CreateSpeech(1, 2, "GIVE UP AND GIVE BACK BONNIE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(24, 3, "IF YOU WANT HER BACK SO BAD*YOU'LL HAVE TO FIND LEER.", "TEDRA", 7));
            Chatter.Add(UI.CreateSpeech(24, 1, "BUT THIS ISN'T OVER HUMAN!*NEXT TIME I'LL WEAR A HELMET!", "TEDRA", 7));
            GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            while (UI.Typer != UI.TyperState.IDLE)
            {
                yield return null;
            }

            CG.INITIATE(88, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
            Chatter.Clear();
            Chatter.Add(UI.CreateSpeech(1, 5, "SO THIS IS WHAT THEY ARE*AFTER HUH?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(1, 0, "I GUESS I SHOULD TAKE IT*JUST IN CASE.", "BELLE", 8));
            GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            while (UI.Typer != UI.TyperState.IDLE)
            {
                yield return null;
            }

            UI.ScreenTransition(true);
            yield return new WaitForSeconds(1f);
            CG.CLOSE_CG();
            // TEDRA is deactivated between the two screen transitions, and only on the dialogue
            // path; on the other path it stays active.
            TEDRA.SetActive(false);
            UI.ScreenTransition(false);
            yield return new WaitForSeconds(1f);
            
            CUTSCENE(false);
        }
        
        // LevelComplete runs on both paths. The DEAD_BOSS animator bool is set one second after
        // it.
        LevelComplete(true);
        yield return new WaitForSeconds(1f);
        TEDRA.GetComponent<Animator>().SetBool("DEAD_BOSS", true);
    }

    /// <summary>
    /// Follows the same steps as TEDRA_INTRO with CG indices 17 and 4, and likewise calls AGRO on C
    /// one second after CUTSCENE(false).
    /// </summary>
    IEnumerator LEER_INTRO(LEER C)
    {
        CUTSCENE(true);
        CG.INITIATE(17, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1f);

        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(4, 0, "HOW DARE YOU STAND SO TALL*AFTER HURTING TEDRA LIKE*THAT.*YOU PEOPLE DISGUST ME.", "LEER", 6));
        Chatter.Add(UI.CreateSpeech(1, 2, "YOU TWO STARTED THIS!*GIVE BACK BONNIE!", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE)
        {
            yield return null;
        }

        CG.INITIATE(4, Vector2.up * 48, COLOR_CONTROL.CG_STATE.STAGE1);
        CG.START_MOVEMENT(1, Vector3.zero, CG_CONTROLLER.MOVEMENT_TYPE.PLAYER_DETECT);

        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(4, 0, "YOU'RE GONNA DIE CLOWN.", "LEER", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != UI.TyperState.IDLE)
        {
            yield return null;
        }

        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1f);
        CG.CLOSE_CG();
        UI.ScreenTransition(false);
        CUTSCENE(false);
        yield return new WaitForSeconds(1f);
        C.AGRO();
    }

    /// <summary>
    /// Unlike TEDRA_END, this method runs CUTSCENE(true) and the one-second wait on both paths, and
    /// it calls CUTSCENE(false) before LevelComplete whether or not the dialogue played.
    /// </summary>
    IEnumerator LEER_END(GameObject C)
    {
        CUTSCENE(true);
        yield return new WaitForSeconds(1f);

        if (Save.Data.CUTSCENE[16] == SaveSystem.Quest.STAGE1)
        {
            UI.ScreenTransition(true);
            yield return new WaitForSeconds(1f);
            // Set to QUESTCOMPLETE before the dialogue, so this branch runs at most once for a
            // given save state.
            Save.Data.CUTSCENE[16] = SaveSystem.Quest.QUESTCOMPLETE;

            CG.INITIATE(16, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
            // C is deactivated here, between ScreenTransition(true) and ScreenTransition(false),
            // and only on this path.
            C.SetActive(false);

            UI.ScreenTransition(false);
            yield return new WaitForSeconds(1f);

            Chatter.Clear();
            Chatter.Add(UI.CreateSpeech(4, 1, "CURSE YOU.*CURSE ALL OF YOU.*YOU ALL THINK YOU'RE SO*INNOCENT.*LIKE WE'RE THE BAD ONES!", "LEER", 6));
            Chatter.Add(UI.CreateSpeech(1, 2, "WHAT DID ANY OF US DO TO YOU?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(4, 1, "NONE OF YOU ARE INNOCENT!*YOU MAGES.*YOUR SCALES.", "LEER", 6));
            Chatter.Add(UI.CreateSpeech(4, 1, "I WON'T STOP.*NO MATTER WHAT.*AND I'M JUST GETTING STARTED.*TAKE THE STUPID EYE.*EVEN SHE WON'T BE ABLE TO STOP*IT.", "LEER", 6));
            GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            while (UI.Typer != UI.TyperState.IDLE)
            {
                yield return null;
            }
            
            CG.INITIATE(88, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
            Chatter.Clear();
            Chatter.Add(UI.CreateSpeech(1, 5, "THE OTHER EYE. . .", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(1, 0, "I SHOULD RETURN THEM TO THE*TEMPLE.", "BELLE", 8));
            GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            while (UI.Typer != UI.TyperState.IDLE)
            {
                yield return null;
            }

            // CLOSE_CG has no screen transition around it here, unlike the close in TEDRA_END.
            CG.CLOSE_CG();
        }

        CUTSCENE(false);

        LevelComplete(true);
    }
}
