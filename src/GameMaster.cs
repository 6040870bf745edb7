/*
 * Runs the game's top-level flow from one persistent GameMaster. It owns the state machine in
 * GAME_STATE_CHANGE and plays timed coroutine sequences for the splash screen, level clears, the
 * dodgeball clear, arcade progression and pausing. Scene changes go through LoadSceneAsync. Most
 * loaders follow one pattern: request LOCKED, fade out, park the player off-screen and keep it
 * with DontDestroyOnLoad, load, place the player, fade in, then set the final state about a second
 * later. Sequence holds the running scripted coroutine so Pause and ReturnOverworld can stop it,
 * and HeldPosition carries the player's pre-load position back to the overworld.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public partial class GameMaster : MonoBehaviour
{
    public PLATFORM DEPLOY_PLATFORM = PLATFORM.STEAM;

    /// <summary>
    /// Singleton assigned once in Awake; this class's own methods also reach shared state through
    /// it.
    /// </summary>
    public static GameMaster GM;
    /// <summary>
    /// Normally changed through GAME_STATE_CHANGE, which can refuse a request; CUTSCENE(false)
    /// assigns it directly.
    /// </summary>
    public STATE GAMESTATE;
    /// <summary>
    /// State saved by Pause(true) and restored by Pause(false).
    /// </summary>
    public STATE PAUSED_STATE;
    public GAME_MODE GMODE = GAME_MODE.NULL;
    public PlayerCharacter PC;
    public UI UI;
    /// <summary>
    /// Most recent scene load; each loading coroutine polls its isDone once per frame until the
    /// scene is ready.
    /// </summary>
    private AsyncOperation ALoad;
    /// <summary>
    /// Build index of the last requested scene; DEMO_NEXT loads the index after it.
    /// </summary>
    private int CurrentScene;

    public AudioMixer Mixer;
    public SaveSystem Save;
    public BGMControl BGM;
    private AudioSource SFX;
    public LEVELCONTROL LEVEL;
    public CameraControl MainCamera;
    public Room ActiveRoom;

    /// <summary>
    /// Where the player stood when ZoneLoad was called, or a value set by FORCE_MOD_HELD;
    /// ReturnOverworld and Adventure_Complete put the player back here.
    /// </summary>
    private Vector2 HeldPosition;
    public int LevelID;
    public Interactable HeldInt;
    public int LIVES;

    private UIButton HELD_BUTTON;

    public CG_CONTROLLER CG;
    /// <summary>
    /// The scripted coroutine currently running (level clear or dodgeball clear), kept so Pause and
    /// ReturnOverworld can stop it.
    /// </summary>
    private IEnumerator Sequence;

    public Texture OW_PAL;
    public Texture NORM_PAL;

    #region SAVE STUFFS
    public SystemConfirmation SC;
    #endregion

    public int PUBLIC_NUM;
    public COLOR_CONTROL C_CNTRL;
    public Enemy MASSIVE_ENEMY;
    public bool HOLLOW = false;

    /// <summary>
    /// The first instance claims GM and survives scene loads, and any later copy is destroyed. An
    /// AudioSource, a COLOR_CONTROL and a Save reference are needed here, because saved overall
    /// data and options must be loaded before SplashDelay reads PlayerOptions.
    /// </summary>
    void Awake()
    {
        if (GM == null)
        {
            GM = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }

        Application.targetFrameRate = 60;

        SFX = GetComponent<AudioSource>();
        C_CNTRL = GetComponent<COLOR_CONTROL>();

        Save.LoadOverall();
        Save.LoadOptions();

        // Fixed child path (child 1, then 0, then 7); reordering those children in the hierarchy
        // breaks this lookup.
        CG = transform.GetChild(1).transform.GetChild(0).GetChild(7).GetComponent<CG_CONTROLLER>();

        StartCoroutine(SplashDelay());
    }

    void FixedUpdate()
    {
    }

    /// <summary>
    /// Plays one clip from SFXDatabase by index on the single AudioSource, so a new sound replaces
    /// whatever that source was playing.
    /// </summary>
    public void LoadSFX(int ID)
    {
        SFX.clip = SFXDatabase[ID];
        SFX.Play();
    }

    /// <summary>
    /// Timeline from Awake: after 2 s the volume and player colour are applied, input is locked and
    /// the screen fades. At 3 s the main menu and tune 0 start and the fade reverses. At 4 s the
    /// state becomes UI.
    /// </summary>
    IEnumerator SplashDelay()
    {
        yield return new WaitForSeconds(2);
        Save.VOL_CHECK();
        GM.C_CNTRL.SET_PLAYER(Save.PlayerOptions.PLAYER_COLOR);
        GM.GAME_STATE_CHANGE(STATE.LOCKED);
        UI.SplashTransition(true);
        yield return new WaitForSeconds(1);
        UI.StartMainMenu();
        BGM.PlayTune(0);
        UI.SplashTransition(false);
        yield return new WaitForSeconds(1);
        GM.GAME_STATE_CHANGE(STATE.UI);
    }

    #region GAMESTATE
    /// <summary>
    /// Applies ST only if the current state allows it; otherwise nothing happens. CUTSCENE can only
    /// move to OPENER_CUTSCENE. OPENER_CUTSCENE accepts UI, CUTSCENE or OPENER_UI, and OPENER_UI
    /// accepts CUTSCENE or OPENER_CUTSCENE. LOCKED, OVERWORLD, INGAME, UI, RANKED, DIALOGUE and
    /// LOADING accept any target, and any other current state ignores every request. Example: while
    /// in CUTSCENE, a request for LOCKED leaves GAMESTATE at CUTSCENE.
    /// </summary>
    public void GAME_STATE_CHANGE(STATE ST)
    {
        switch (GAMESTATE)
        {
            case STATE.CUTSCENE:
                if (ST == STATE.OPENER_CUTSCENE)
                {
                    GAMESTATE = ST;
                }
                break;

            case STATE.OPENER_CUTSCENE:
                switch (ST)
                {
                    case STATE.UI:
                        GAMESTATE = ST;
                        break;
                    case STATE.CUTSCENE:
                        GAMESTATE = ST;
                        break;
                    case STATE.OPENER_UI:
                        GAMESTATE = ST;
                        break;
                    default:
                        break;
                }

                break;

            case STATE.LOCKED:
                GAMESTATE = ST;
                break;

            case STATE.OVERWORLD:
                GAMESTATE = ST;
                break;

            case STATE.INGAME:
                GAMESTATE = ST;
                break;

            case STATE.UI:
                GAMESTATE = ST;
                break;

            case STATE.RANKED:
                GAMESTATE = ST;
                break;

            case STATE.DIALOGUE:
                GAMESTATE = ST;
                break;

            case STATE.LOADING:
                GAMESTATE = ST;
                break;

            case STATE.OPENER_UI:
                if (ST == STATE.CUTSCENE)
                {
                    GAMESTATE = ST;
                }
                else if (ST == STATE.OPENER_CUTSCENE)
                {
                    GAMESTATE = ST;
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Start true hides the HUD, puts the UI into DIALOGUE, requests CUTSCENE and locks the player;
    /// Start false reverses each of these.
    /// </summary>
    public void CUTSCENE(bool Start)
    {
        if (Start == false)
        {
            GM.UI.HIDE_HUD(false);
            UI.STATUS = global::UI.UISTATE.INACTIVE;
            // Assigned directly because GAME_STATE_CHANGE would refuse to leave CUTSCENE for
            // INGAME.
            GM.GAMESTATE = STATE.INGAME;
            PC.CutsceneLock(Start);
        }
        else
        {
            GM.UI.HIDE_HUD(true);
            UI.STATUS = global::UI.UISTATE.DIALOGUE;
            GM.GAME_STATE_CHANGE(STATE.CUTSCENE);
            PC.CutsceneLock(Start);
        }
    }

    /// <summary>
    /// Stops any running scripted sequence first so it can't keep acting on the player during the
    /// load, then saves and reloads scene 2 at HeldPosition using the OVERWORLD setup in LoadFade.
    /// </summary>
    public void ReturnOverworld()
    {
        if (Sequence != null)
        { StopCoroutine(Sequence); }
        Save.Save();
        StartCoroutine(LoadFade(2, HeldPosition, STATE.OVERWORLD));
    }
    #endregion

    #region Dodgeball
    /// <summary>
    /// Stored in Sequence so Pause or ReturnOverworld can cancel it.
    /// </summary>
    public void DODGEBALL_COMPLETE(bool FIRST_TIME)
    {
        Sequence = DODGEBALL_SEQUENCE(FIRST_TIME);
        StartCoroutine(Sequence);
    }

    /// <summary>
    /// Dodgeball victory: waits for the player to land, then plays a jingle and dance and, on a
    /// first clear, a conversation over two CG images. It then moves the player to (-40, -32) in
    /// the BELLE setup and hands control back. Timed steps: 2.4 s of dancing, 0.8 s after the ball
    /// returns, then 1 s per fade.
    /// </summary>
    private IEnumerator DODGEBALL_SEQUENCE(bool FIRST_TIME)
    {
        Debug.Log("GOT HERE");
        UI.STATUS = global::UI.UISTATE.LOCKED;
        while (GM.PC.Grounded == false)
        {
            if (GM.PC.PSTATUS == PlayerCharacter.STATUS.DEAD)
            {
                StopCoroutine(Sequence);
            }
            yield return null;
        }
        // A death on the landing frame ends the sequence before the state lock and the dance.
        if (GM.PC.PSTATUS == PlayerCharacter.STATUS.DEAD)
        {
            StopCoroutine(Sequence);
            yield break;
        }
        GM.GAME_STATE_CHANGE(STATE.LOCKED);
        PC.CutsceneLock(true);
        BGM.PlayJingle(2);
        GM.PC.AnimTrigger("EMA_DANCE");
        yield return new WaitForSeconds(2.4f);
        PC.Ball.FORCE_RETURN();
        yield return new WaitForSeconds(0.80f);

        UI.ScreenTransition(true);

        yield return new WaitForSeconds(1);

        // The conversation only plays on the first completion; repeat clears go straight to the
        // closing fade.
        if (FIRST_TIME)
        {
            CG.INITIATE(55, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
            UI.ScreenTransition(false);
            Chatter.Clear();
            Chatter.Add(global::UI.CreateSpeech(10, 2, "HAD ENOUGH?", "EMA", 7));
            Chatter.Add(global::UI.CreateSpeech(44, 0, "UGH MY BACK. . .", "GUPPIE", 6));
            Chatter.Add(global::UI.CreateSpeech(45, 0, "NOT BAD UNGIFTED.*WHAT WAS YOUR NAME?", "RUBY", 7));
            Chatter.Add(global::UI.CreateSpeech(10, 0, "EMA.*YOU ALL GOING TO BE NICER*TO YANA NOW?", "EMA", 7));
            Chatter.Add(global::UI.CreateSpeech(45, 0, "SURE SURE.*WE SHOULD PLAY AGAIN*SOMETIME.", "RUBY", 7));
            Chatter.Add(global::UI.CreateSpeech(10, 2, "I'LL TAKE YOU THREE ON*ANYDAY.*ANYWHERE.", "EMA", 7));
            Chatter.Add(global::UI.CreateSpeech(46, 0, "UGH QUIT BEING LAME RUBY LET'S*GO.", "YSMERELDA", 7));
            GM.UI.InitiateChat(Chatter, global::UI.QuestionType.NULL);

            // Each block of dialogue holds the sequence until the typer reports IDLE, meaning the
            // chat has been dismissed.
            while (UI.Typer != UI.TyperState.IDLE)
            {
                yield return null;
            }

            Chatter.Clear();
            CG.INITIATE(54, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
            Chatter.Add(global::UI.CreateSpeech(25, 2, "THANKS FOR FIGHTING FOR ME.", "YANA", 7));
            Chatter.Add(global::UI.CreateSpeech(10, 0, "HEY WHAT ARE FRIENDS FOR?*ANYWAYS YOU SAID YOU CAN'T*BREAK THE LAW RIGHT?*YOU NEEDED SOMEONE TO HELP*WHO DOESN'T SWEAT THE SMALL*STUFF.", "EMA", 7));
            Chatter.Add(global::UI.CreateSpeech(25, 0, "SMALL STUFF?*BUT IT'S THE LAW.", "YANA", 7));
            Chatter.Add(global::UI.CreateSpeech(10, 0, "MY MOM SAYS RULES ARE JUST A*GUIDELINE.*SOMETIMES YOU HAVE TO BEND*THEM TO DO WHAT'S RIGHT!", "EMA", 7));
            Chatter.Add(global::UI.CreateSpeech(25, 1, "I HOPE I DON'T HAVE TO ARREST*YOU ONE DAY WHEN I BECOME A*KNIGHT.", "YANA", 7));
            Chatter.Add(global::UI.CreateSpeech(10, 2, "YOU'LL HAVE TO CATCH ME*FIRST.", "EMA", 7));
            GM.UI.InitiateChat(Chatter, global::UI.QuestionType.NULL);
            while (UI.Typer != UI.TyperState.IDLE)
            {
                yield return null;
            }
        }
        
        UI.ScreenTransition(true);

        yield return new WaitForSeconds(1);
        CG.CLOSE_CG();
        if (PC.Key != null)
        {
            Destroy(PC.Key.gameObject);
            PC.Key = null;
        }
        PC.GO_BELLE();
        PC.Ball.Catch();
        DontDestroyOnLoad(PC.gameObject);
        GM.PC.AnimTrigger("REVIVE");
        GM.PC.transform.position = new Vector3(-40, -32, 0);
        UI.ScreenTransition(false);

        yield return new WaitForSeconds(1);
        GM.GAME_STATE_CHANGE(STATE.INGAME);
        PC.CutsceneLock(false);
    }
    #endregion

    #region LEVEL STUFFS
    /// <summary>
    /// Sets HARD_LOCK first, which also makes Pause(true) refuse to open the pause menu during the
    /// clear. Outside the UI state, the player colour is reset and the clear sequence starts. In
    /// the UI state no sequence starts, and only non-boss clears call PUKE_POT.
    /// </summary>
    public void LevelComplete(bool BOSS)
    {
        UI.STATUS = global::UI.UISTATE.HARD_LOCK;
        if (GAMESTATE != STATE.UI)
        {
            Sequence = CompleteSequence(BOSS);
            GM.C_CNTRL.SET_PLAYER(Save.PlayerOptions.PLAYER_COLOR);
            StartCoroutine(Sequence);
        }
        else
        {
            if (BOSS == false)
            {
                PC.Ball.PUKE_POT();
            }
        }
    }

    /// <summary>
    /// Level-clear cutscene, run once the player has landed. It bails out if the player dies or the
    /// game is already in OVERWORLD. Otherwise it plays the medal and dance animations, checks boss
    /// achievements, fades out and branches on GMODE. From the LOCKED request to the load, the
    /// waits add up to 1.5 + 0.9 + 0.8 + 0.8 + 1 = 5 s.
    /// </summary>
    IEnumerator CompleteSequence(bool BOSS)
    {
        while (GM.PC.Grounded == false)
        {
            if (GM.PC.PSTATUS == PlayerCharacter.STATUS.DEAD)
            {
                StopCoroutine(Sequence);
                yield break;
            }
            yield return null;
        }

        if (GM.PC.PSTATUS == PlayerCharacter.STATUS.DEAD)
        {
            StopCoroutine(Sequence);
            yield break;
        }

        if (GAMESTATE == STATE.OVERWORLD)
        {
            StopCoroutine(Sequence);
            yield break;
        }

        // In the UI state this waits one frame, then repeats the OVERWORLD check before locking.
        if (GAMESTATE == STATE.UI)
        {
            yield return null;
        }

        if (GAMESTATE == STATE.OVERWORLD)
        {
            StopCoroutine(Sequence);
            yield break;
        }

        GM.GAME_STATE_CHANGE(STATE.LOCKED);
        PC.CutsceneLock(true);
        GM.PC.AnimBool("LOOKUP", false);
        LEVEL.MEDAL_CHECK();
        BGM.END_LEVEL();
        // Clears a pending CROUCH trigger so it can't fire once the dance animation starts.
        GM.PC.ANIM.ResetTrigger("CROUCH");
        GM.PC.AnimTrigger("REVIVE");
        GM.PC.AnimTrigger("DANCE");
        yield return new WaitForSeconds(1.5f);
        // Medal ring prefab loaded from Resources, spawned at the player with this object's
        // rotation.
        Instantiate(Resources.Load<GameObject>("LEVELOBJECTS/MEDAL_RING"), PC.transform.position, transform.rotation);
        yield return new WaitForSeconds(0.90f);
        if (!BOSS)
        {
            PC.Ball.POT_FINISH();
        }
        yield return new WaitForSeconds(0.80f);

        if (BOSS)
        {
            // Each boss achievement is checked only while not yet completed: 5 needs
            // LEVEL.LONGSHOT, and 12 needs the player to finish on exactly 1 HP.
            if(GM.Save.OverallData.ACHIEVEMENTS[5] != SaveSystem.ACHIEVEMENT.COMPLETED)
            {
                if (LEVEL.LONGSHOT == true)
                {
                    GM.GrantAchievement(5);
                }
            }

            if (GM.Save.OverallData.ACHIEVEMENTS[12] != SaveSystem.ACHIEVEMENT.COMPLETED)
            {
                if(GM.PC.HP == 1)
                {
                    GM.GrantAchievement(12);
                }
            }


            PC.Ball.EndClear();
        }

        yield return new WaitForSeconds(0.80f);

        UI.RankDisp.SetTrigger("HIDE");

        UI.ScreenTransition(true);

        yield return new WaitForSeconds(1);

        if (PC.Key != null)
        {
            Destroy(PC.Key.gameObject);
            PC.Key = null;
        }
        PC.Ball.Catch();
        // LOAD_LOCK together with DontDestroyOnLoad keeps the player object alive and idle through
        // the coming scene load.
        PC.PSTATUS = PlayerCharacter.STATUS.LOAD_LOCK;
        DontDestroyOnLoad(PC.gameObject);
        MainCamera.BG_PARALAX.CLEAR_BG();

        // The three adventure modes do the same thing: mark LEVELS[LEVEL.ID] COMPLETE, save and
        // return to the overworld. Any other mode, arcade included, moves on through Arcade_Next.
        // LEVEL.ID is read here, before a later LoadFade clears LEVEL.
        switch (GMODE)
        {
            case GAME_MODE.ADVENTURE:
                GM.UI.ACTIVITY = global::UI.GAME_ACTIVITY.OVERWORLD;
                MainCamera.STATESWAP(CameraControl.CAMERASTATE.OVERWORLD);
                Save.Data.LEVELS[LEVEL.ID].COMPLETIONSTATE = SaveSystem.LEVEL.STATE.COMPLETE;
                Save.Save();
                StartCoroutine(Adventure_Complete());
                break;

            case GAME_MODE.ADVENTURE_MALICE:
                GM.UI.ACTIVITY = global::UI.GAME_ACTIVITY.OVERWORLD;
                MainCamera.STATESWAP(CameraControl.CAMERASTATE.OVERWORLD);
                Save.Data.LEVELS[LEVEL.ID].COMPLETIONSTATE = SaveSystem.LEVEL.STATE.COMPLETE;
                Save.Save();
                StartCoroutine(Adventure_Complete());
                break;

            case GAME_MODE.ADVENTURE_NIGHTMARE:

                GM.UI.ACTIVITY = global::UI.GAME_ACTIVITY.OVERWORLD;
                MainCamera.STATESWAP(CameraControl.CAMERASTATE.OVERWORLD);
                Save.Data.LEVELS[LEVEL.ID].COMPLETIONSTATE = SaveSystem.LEVEL.STATE.COMPLETE;
                Save.Save();
                StartCoroutine(Adventure_Complete());
                break;

            default:
                StartCoroutine(Arcade_Next());
                break;
        }

        // Runs as soon as the started coroutine reaches its first yield, not after that coroutine
        // finishes.
        UI.STATUS = global::UI.UISTATE.LOCKED;
    }

    /// <summary>
    /// Demo progression: loads the build index after CurrentScene (CurrentScene 5 loads scene 6),
    /// restores the HUD, returns control and ends in INGAME.
    /// </summary>
    IEnumerator DEMO_NEXT()
    {
        UI.ScreenTransition(true);

        yield return new WaitForSeconds(0.5f);

        // (-200, 200) parks the player off-screen while scenes swap; the other loaders use the
        // same spot.
        PC.transform.position = new Vector3(-200, 200, 0);
        PC.transform.parent = null;
        DontDestroyOnLoad(PC.gameObject);
        MainCamera.BG_PARALAX.CLEAR_BG();

        CurrentScene += 1;
        ALoad = SceneManager.LoadSceneAsync(CurrentScene);

        while (!ALoad.isDone)
        {
            yield return null;
        }
        // Runs a full garbage collection after the load, while the screen is still covered by the
        // transition.
        GC.Collect();

        UI.InitiateHUD(true);

        yield return new WaitForSeconds(0.5f);

        PC.GO_LEVEL();
        PC.CutsceneLock(false);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);
        GM.GAME_STATE_CHANGE(STATE.INGAME);
    }

    /// <summary>
    /// Clears the five banner flags, time and coins. LEVEL_ID advances by 3 here and by 1 more in
    /// Arcade_SKIP_SEQ, 4 in all, so LEVEL_ID 2 becomes 6.
    /// </summary>
    public void ARACADE_SKIP()
    {
        GM.Save.ARCADE.BANNERS[0] = false;
        GM.Save.ARCADE.BANNERS[1] = false;
        GM.Save.ARCADE.BANNERS[2] = false;
        GM.Save.ARCADE.BANNERS[3] = false;
        GM.Save.ARCADE.BANNERS[4] = false;
        GM.Save.ARCADE.TIME = 0;
        GM.Save.ARCADE.COINS = 0;
        Save.ARCADE.LEVEL_ID += 3;

        StartCoroutine(Arcade_SKIP_SEQ());
    }

    /// <summary>
    /// Reloads scene 82, places the player at (-7, -16) with the ball revived, and unlocks with
    /// INGAME after the 0.75 s fade-in.
    /// </summary>
    IEnumerator Arcade_SKIP_SEQ()
    {
        Save.ARCADE.LEVEL_ID += 1;

        GM.GAME_STATE_CHANGE(STATE.LOCKED);
        UI.ScreenTransition(true);
        if (PC.Key != null)
        {
            Destroy(PC.Key.gameObject);
            PC.Key = null;
        }
        PC.Ball.Catch();
        DontDestroyOnLoad(PC.gameObject);

        yield return new WaitForSeconds(0.75f);

        MainCamera.BG_PARALAX.CLEAR_BG();
        CurrentScene = 82;

        ALoad = SceneManager.LoadSceneAsync(82);

        while (!ALoad.isDone)
        {
            yield return null;
        }

        PC.transform.position = new Vector3(-7, -16, 0);
        PC.Ball.Ball_Revive();
        UI.CLEAR_ROSE();
        PC.FORCED_ROOM_CHECK(false);
        GM.PC.Hide(false);
        UI.ScreenTransition(false);

        yield return new WaitForSeconds(0.75f);
        GM.GAME_STATE_CHANGE(STATE.INGAME);
    }

    /// <summary>
    /// Arcade advance after a clear: LEVEL_ID goes up by 1 and scene 82 is reloaded with the player
    /// at (-7, -16). It relies on the fade begun in CompleteSequence and does not change GAMESTATE
    /// after the load.
    /// </summary>
    IEnumerator Arcade_Next()
    {
        Save.ARCADE.LEVEL_ID += 1;

        GM.GAME_STATE_CHANGE(STATE.LOCKED);
        PC.transform.position = new Vector3(-200, 200, 0);
        PC.transform.parent = null;
        DontDestroyOnLoad(PC.gameObject);
        CurrentScene = 1;
        ALoad = SceneManager.LoadSceneAsync(82);

        while (!ALoad.isDone)
        {
            yield return null;
        }
        UI.CLEAR_ROSE();

        PC.transform.position = new Vector3(-7, -16, 0);
        PC.Ball.Ball_Revive();
        PC.FORCED_ROOM_CHECK(false);
        UI.ScreenTransition(false);
    }

    /// <summary>
    /// Return to the overworld after an adventure clear. The player is placed at HeldPosition, the
    /// spot ZoneLoad saved when the level was entered, before scene 2 loads. The state becomes
    /// OVERWORLD 1 s after the fade-in.
    /// </summary>
    IEnumerator Adventure_Complete()
    {
        GM.GAME_STATE_CHANGE(STATE.LOCKED);
        PC.transform.position = new Vector3(-200, 200, 0);
        PC.transform.parent = null;
        DontDestroyOnLoad(PC.gameObject);
        PC.transform.position = HeldPosition;

        CurrentScene = 1;
        // Scene 2 is also the index that ReturnOverworld and LoadIntoGame load with an OVERWORLD
        // target.
        ALoad = SceneManager.LoadSceneAsync(2);

        while (!ALoad.isDone)
        {
            yield return null;
        }
        GC.Collect();
        Save.Save();
        PC.GoOverworld();
        UI.CLEAR_ROSE();
        MainCamera.STATE = CameraControl.CAMERASTATE.OVERWORLD;
        MainCamera.SNAP_TO_PLAYER();
        UI.ScreenTransition(false);

        yield return new WaitForSeconds(1);
        GM.GAME_STATE_CHANGE(STATE.OVERWORLD);

    }
    #endregion

    #region MENUFUNCTIONS

    #region ARCADE STUFFS
    /// <summary>
    /// Replaces the return point used by ReturnOverworld and Adventure_Complete; converting to
    /// Vector2 drops the z of REPLACEMENT.
    /// </summary>
    public void FORCE_MOD_HELD(Vector3 REPLACEMENT)
    {
        HeldPosition = REPLACEMENT;
    }
    /// <summary>
    /// Starts a fresh arcade run. It resets the arcade save data, requests CUTSCENE from the menu
    /// state and spawns the player prefab from Resources. It then shows 3 lives and time 0 on the
    /// HUD and hands off to GAME_START(true).
    /// </summary>
    public void START_ARCADE()
    {
        Save.RESET_ARCADE();
        GM.GAME_STATE_CHANGE(STATE.CUTSCENE);
        UI.STATUS = global::UI.UISTATE.ARCADE_LOCK;
        // Child path 0/1/6 of the UI object is switched off; LoadIntoGame hides the same child.
        UI.transform.GetChild(0).GetChild(1).GetChild(6).gameObject.SetActive(false);
        CurrentScene = 2;
        PC = Instantiate(Resources.Load<GameObject>("PLAYER/JESTER"),
        transform.position, transform.rotation).GetComponent<PlayerCharacter>();
        DontDestroyOnLoad(PC.gameObject);
        PC.CutsceneLock(true);
        Save.CREATE_ARCADE_DATA();
        Save.ARCADE.LIVES = 3;
        UI.Update_LIVES();
        UI.UPDATE_TIME(0);
        UI.DISPLAY_ARCADE(true);
        GM.UI.ACTIVITY = global::UI.GAME_ACTIVITY.ARCADE;
        StartCoroutine(GAME_START(true));
    }

    /// <summary>
    /// Restores 3 lives and 3 HP on new arcade data and points CurrentScene back to 2 before
    /// ARCADE_RESET_TIME runs.
    /// </summary>
    public void ARCADE_RESET()
    {
        CurrentScene = 2;
        Save.CREATE_ARCADE_DATA();
        Save.ARCADE.LIVES = 3;
        GM.PC.HP = 3;
        StartCoroutine(ARCADE_RESET_TIME());
    }
    #endregion

    /// <summary>
    /// Starts adventure mode from the menu: spawns the player, equips the saved pocket item and
    /// loads scene 2 with the player at (-272, 144) in the overworld setup.
    /// </summary>
    public void LoadIntoGame()
    {
        GM.GMODE = GAME_MODE.ADVENTURE;
        GM.UI.transform.GetChild(0).GetChild(1).GetChild(6).gameObject.SetActive(false);
        PC = Instantiate(Resources.Load<GameObject>("PLAYER/JESTER"),
            transform.position, transform.rotation).GetComponent<PlayerCharacter>();
        DontDestroyOnLoad(PC.gameObject);
        PC.CutsceneLock(true);
        PC.POCKET = GM.Save.Data.EQUIPPED_POCKET;
        GM.UI.ACTIVITY = global::UI.GAME_ACTIVITY.OVERWORLD;
        StartCoroutine(LoadFade(2, new Vector2(-272, 144), STATE.OVERWORLD));
    }
    #endregion

    #region ACHIEVEMENTS
    /// <summary>
    /// In the STEAM build with Steam initialised, the achievement is posted to Steam; it is then
    /// marked completed in the overall save. The Steam call runs even when the save already has the
    /// achievement, but the popup, sound and save write happen only the first time. ID must be a
    /// valid index into ACHIEVEMENTS.
    /// </summary>
    public void GrantAchievement(int ID)
    {
        PLATFORM CD = DEPLOY_PLATFORM;
        switch (CD)
        {
            case PLATFORM.STEAM:
                        
                // Achievement 0 is posted to Steam under the name "40", and any other ID under its
                // own number. This only happens in the STEAM build and only when Steam initialized.
                // The local save is updated in every build.
                if(SteamManager.Initialized)
                {
                    if(ID == 0)
                    {
                        Steamworks.SteamUserStats.SetAchievement(40.ToString());
                    }
                    else
                    {
                        Steamworks.SteamUserStats.SetAchievement(ID.ToString());
                    }                   
                    Steamworks.SteamUserStats.StoreStats();                   
                }
                
                break;

            default:
                break;
        }
        

        if (Save.OverallData.ACHIEVEMENTS[ID] != SaveSystem.ACHIEVEMENT.COMPLETED)
        {
            UI.HUD_ANIMATORS[2].SetTrigger("UNLOCK");
            UI.HUD_ANIMATORS[2].GetComponent<AudioSource>().Play();
            Save.OverallData.ACHIEVEMENTS[ID] = SaveSystem.ACHIEVEMENT.COMPLETED;
            Save.OverallSave();
        }        
    }
    #endregion

    #region Loading

    /// <summary>
    /// Ignored while already LOADING, so a second trigger during a transition can't start another
    /// load. Saves the player's position as the overworld return point and sets LevelID to LID - 3,
    /// so LID 5 gives LevelID 2. In the DEMO build in ARCADE mode, any LID above 7 runs DEMO_ENDING
    /// instead of loading.
    /// </summary>
    public void ZoneLoad(int LID, Vector2 LoadPosition, STATE T)
    {
        if (GAMESTATE != STATE.LOADING)
        {
            HeldPosition = PC.transform.position;
            GM.GAME_STATE_CHANGE(STATE.LOADING);
            LevelID = LID - 3;
            PLATFORM PL = DEPLOY_PLATFORM;
            switch (PL)
            {
                case PLATFORM.DEMO:
                    if (GMODE == GAME_MODE.ARCADE)
                    {
                        if (LID > 7)
                        {
                            StartCoroutine(DEMO_ENDING());
                        }
                        else
                        {
                            StartCoroutine(LoadFade(LID, LoadPosition, T));
                        }
                    }
                    else
                    {
                        StartCoroutine(LoadFade(LID, LoadPosition, T));
                    }
                    break;
  
                default:
                    StartCoroutine(LoadFade(LID, LoadPosition, T));
                    break;
            }
        }        
    }

    /// <summary>
    /// Shared loader: fades out, parks the player, loads scene Level (0 keeps the current scene),
    /// places the player according to T, fades in and applies T 1 s later. Placement and the final
    /// state are skipped if GAMESTATE is CUTSCENE at that point. This happens when the LOCKED
    /// request below is refused because the game was already in CUTSCENE.
    /// </summary>
    IEnumerator LoadFade(int Level, Vector2 Pos, STATE T)
    {
        // Cleared so the INGAME branch can wait until the new scene supplies a LEVELCONTROL.
        LEVEL = null;
        GM.GAME_STATE_CHANGE(STATE.LOCKED);
        UI.ScreenTransition(true);
        // Ends the ghosting effect and restores the saved player colour before the scene changes.
        if (PC.SPECIALSTATE == PlayerCharacter.SPECIAL.GHOSTING)
        {
            GM.C_CNTRL.SET_PLAYER(GM.Save.PlayerOptions.PLAYER_COLOR);
            PC.SPECIALSTATE = PlayerCharacter.SPECIAL.NULL;
        }

        yield return new WaitForSeconds(0.5f);

        PC.transform.position = new Vector3(-200, 200, 0);
        // Unparented because Unity's DontDestroyOnLoad only keeps root objects across loads.
        PC.transform.parent = null;
        PC.Ball.FORCE_RETURN();
        // Camera target set 23 units below the parked player.
        PC.CAM_TAR.position = PC.transform.position - Vector3.up * 23;

        DontDestroyOnLoad(PC.gameObject);
        MainCamera.BG_PARALAX.CLEAR_BG();

        if (Level != 0)
        {
            CurrentScene = Level;

            ALoad = SceneManager.LoadSceneAsync(Level);
            while (!ALoad.isDone)
            {
                yield return null;
            }
        }
        
        GC.Collect();
        UI.InitiateHUD(true);

        yield return new WaitForSeconds(0.5f);

        if (GAMESTATE != STATE.CUTSCENE)
        {
            PC.transform.position = Pos;
            PC.Hide(false);
            switch (T)
            {
                case STATE.INGAME:

                    // Waits for the new scene to assign LEVEL; if it never does, this coroutine
                    // never finishes and the fade-in never happens.
                    while (LEVEL == null)
                    {
                        yield return null;
                    }
                    PC.transform.position = LEVEL.START.position;
                    PC.Ball.FORCE_RETURN();
                    PC.FORCED_ROOM_CHECK(false);
                    PC.GO_LEVEL();
                    if (!ARCADE_CHECK()) { UI.ACTIVITY = global::UI.GAME_ACTIVITY.ADVENTURE; }
                    MainCamera.FORCE_BOUNDS(GM.PC.CAM_TAR);
                    PC.CutsceneLock(false);
                    GM.LoadSFX(20);
                    
                    break;

                case STATE.OVERWORLD:
                    PC.GO_BELLE();
                    UI.DISPLAY_ARCADE(false);
                    GM.PC.Ball.DEATH_CLEAR();
                    PC.Ball.FORCE_RETURN();
                    PC.FORCED_ROOM_CHECK(true);
                    // A FREE_SAMPLE pocket item is removed on return to the overworld.
                    if (GM.PC.POCKET == PlayerCharacter.POCKET_ITEM.FREE_SAMPLE)
                    {
                        PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.NULL);
                    }
                    UI.ACTIVITY = global::UI.GAME_ACTIVITY.OVERWORLD;
                    MainCamera.STATESWAP(CameraControl.CAMERASTATE.OVERWORLD);
                    MainCamera.transform.position = PC.transform.position;
                    UI.CLEAR_ROSE();
                    PC.GoOverworld();
                    MainCamera.FORCE_BOUNDS(GM.PC.CAM_TAR);
                    break;

                default:
                    PC.FORCED_ROOM_CHECK(false);
                    PC.CutsceneLock(false);
                    break;
            }
            UI.ScreenTransition(false);

            yield return new WaitForSeconds(1);
            GM.GAME_STATE_CHANGE(T);
        }
    }
    #endregion

    /// <summary>
    /// Pausing is refused under HARD_LOCK, which LevelComplete sets. Pausing stops the current
    /// Sequence, and no code here restarts it on unpause. Setting Time.timeScale to 0 also freezes
    /// every WaitForSeconds in running coroutines.
    /// </summary>
    public void Pause(bool ON)
    {
        if (ON)
        {
            if (GM.UI.STATUS != global::UI.UISTATE.HARD_LOCK)
            {
                BGM.GAME_PAUSED(true);
                if (Sequence != null)
                { StopCoroutine(Sequence); }
                GM.LoadSFX(32);
                GM.TimeMulti = 0;
                Time.timeScale = 0;
                // Saved before switching to UI so Pause(false) can restore it; UI accepts any
                // target in GAME_STATE_CHANGE.
                PAUSED_STATE = GAMESTATE;
                GM.GAME_STATE_CHANGE(STATE.UI);
                UI.OpenMenu(global::UI.MenuScreen.PAUSEBASE);
            }
        }
        else
        {
            Debug.Log("UNPAUSE");
            BGM.GAME_PAUSED(false);
            GM.LoadSFX(33);
            GM.TimeMulti = 1;
            Time.timeScale = 1;
            GM.GAME_STATE_CHANGE(PAUSED_STATE);
            UI.CLEAR_TEXT();
            UI.OpenMenu(global::UI.MenuScreen.CLOSE);
        }        
    }

    /// <summary>
    /// QuitToMenu and Continue both lock the state and leave through Continue_Time. QuitToMenu
    /// passes true and first resets the camera, the activity and the arcade HUD.
    /// </summary>
    public void QuitToMenu()
    {
        MainCamera.STATESWAP(CameraControl.CAMERASTATE.NULL);
        GM.UI.ACTIVITY = global::UI.GAME_ACTIVITY.MAINMENU;

        GM.GAME_STATE_CHANGE(STATE.LOCKED);
        UI.DISPLAY_ARCADE(false);
        StartCoroutine(Continue_Time(true));
    }

    public void Continue()
    {
        GM.GAME_STATE_CHANGE(STATE.LOCKED);
        StartCoroutine(Continue_Time(false));
    }
}
