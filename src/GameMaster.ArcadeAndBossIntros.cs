/*
 * Coroutines on the game controller script the arcade mode's opening cutscene, its restart after a
 * game over, its ending, and the spoken intros that come before several boss fights. Most of them
 * follow one pattern: enter cutscene mode, drive screen fades, CG images and batches of dialogue
 * through the shared Chatter list, poll UI.Typer each frame until it reads zero, then hand control
 * back. Arcade start and arcade reset both park the player off-screen, keep it alive across an
 * async load of scene 3 and place it in the first room. The ending waits for the player to land,
 * awards points, records the score and loads scene 82. Each boss intro ends by calling AGRO on the
 * boss passed in, so the fight begins only after the CG closes and cutscene mode is lifted.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class GameMaster : MonoBehaviour
{
    /// <summary>
    /// With ARCADE true, the coroutine first swaps to scene 3 behind a screen transition and then
    /// plays the opening cutscene. With ARCADE false it skips the load and plays the cutscene in
    /// whatever scene is already loaded.
    /// </summary>
    IEnumerator GAME_START(bool ARCADE)
    {
        if (ARCADE)
        {
            GM.GAME_STATE_CHANGE(STATE.CUTSCENE);
            LevelID = 0;
            UI.ScreenTransition(true);
            // The player is moved and the scene replaced only after this half-second wait, which
            // follows the start of the screen transition.
            yield return new WaitForSeconds(.5f);
            PC.transform.position = new Vector3(-200, 200, 0);
            // Detaching from any parent makes the player a root object, which Unity requires
            // before DontDestroyOnLoad can keep it alive through the scene load below.
            PC.transform.parent = null;
            PC.Ball.FORCE_RETURN();
            PC.CutsceneLock(true);
            DontDestroyOnLoad(PC.gameObject);
            MainCamera.BG_PARALAX.CLEAR_BG();
            // CurrentScene is set to the same build index that is passed to LoadSceneAsync. The
            // loop then yields one frame at a time until the async operation reports isDone.
            CurrentScene = 3;
            ALoad = SceneManager.LoadSceneAsync(3);
            while (!ALoad.isDone) { yield return null; }
            // A full garbage collection runs once the load has finished, while the screen
            // transition is still covering the view.
            System.GC.Collect();
            UI.InitiateHUD(true);
            yield return new WaitForSeconds(.5f);
        }
        // For the length of the cutscene the ball is hidden, the player is locked and SPECIALSTATE
        // is set to NO_GRAVITY. All three are undone at the end, where SPECIALSTATE goes back to
        // NULL.
        PC.Ball.Hide(true);
        PC.CutsceneLock(true);
        PC.SPECIALSTATE = PlayerCharacter.SPECIAL.NO_GRAVITY;
        // The prefab loaded as CUTSCENE_BONNIE becomes BEAKSTON and BONNIE_CUT becomes BONNIE.
        // BONNIE starts inactive and is only shown after the puff effect spawns near the same
        // point.
        GameObject BEAK_CUTSCENE = Resources.Load<GameObject>("CUTSCENE/CUTSCENE_BONNIE");
        CUTSCENE_MOVER BEAKSTON = Instantiate(BEAK_CUTSCENE, new Vector3(-1264, -824, 0), transform.rotation).GetComponent<CUTSCENE_MOVER>();
        GameObject BON_CUTSCENE = Resources.Load<GameObject>("CUTSCENE/BONNIE_CUT");
        CUTSCENE_MOVER BONNIE = Instantiate(BON_CUTSCENE, new Vector3(-1336, -848, 0), transform.rotation).GetComponent<CUTSCENE_MOVER>();
        BONNIE.gameObject.SetActive(false);
        PC.transform.position = new Vector3(-1416, -844, 0);
        PC.FORCED_ROOM_CHECK(false);
        // The position is written a second time after FORCED_ROOM_CHECK, so whatever that call
        // does to the transform, the player ends up at this spot.
        PC.transform.position = new Vector3(-1416, -844, 0);
        PC.AnimTrigger("DATE");
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 4, "SO. . .*PRETTY NICE WEATHER, HUH?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(14, 0, "YEAH. . .", "CLYDE", 4));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // UI.Typer stays nonzero while the chat is running. This loop waits frame by frame until
        // it returns to zero, which is the same gate every dialogue batch in this file uses before
        // moving on.
        while (UI.Typer != 0) { yield return null; }
        // The puff lands at (-1336, -840) and BONNIE appears 0.1 seconds later at (-1336, -848),
        // so the effect covers her arrival.
        Instantiate(Resources.Load<GameObject>("BOSSES/BONNIE_PUFF"), new Vector3(-1336, -840, 0), transform.rotation);
        PC.AnimTrigger("NEXT");
        yield return new WaitForSeconds(.1f);
        BONNIE.gameObject.SetActive(true);
        // Chatter is cleared before each batch so that lines from the previous conversation are
        // not shown again.
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 0, "LONG TIME NO SEE, JINGLEBRAINS!*I SEE YOU FOUND YOURSELF A*CUTE BOYFRIEND.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(1, 6, "BONNIE!?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(2, 0, "WHAT A DARLING LITTLE DATE*YOU TWO ARE HAVING.*AWKWARD SILENCES AND ALL!*GUESS YOU CAN'T BE GOOD AT*EVERYTHING, HUH BELLE?", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(2, 0, "COME ON CLYDE,*I'LL SHOW YOU WHAT YOU'RE*MISSING OUT ON DATING A CLOWN!", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(14, 0, "NO. . .*THANK YOU?", "CLYDE", 4));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0) { yield return null; }
        // The point, grab and move steps are spaced by 0.2-second waits. The coroutine then waits
        // for BEAKSTON's STATE to return to IDLE before any flowers are thrown.
        BONNIE.ANIM_TRIGGER("POINT");
        yield return new WaitForSeconds(.2f);
        BEAKSTON.ANIM_TRIGGER("GRAB");
        yield return new WaitForSeconds(.2f);
        BEAKSTON.MOVE_TO(new Vector3(-1408, -832, 0), 3);
        MotherBrain.MB.PLAY_ENEMY_SFX(85);
        while (BEAKSTON.STATE != CUTSCENE_MOVER.STATUS.IDLE) { yield return null; }
        // The flowers spawn next to the player's spot and are fired LEFT through CUSTOM_FIRE, at
        // the moment BEAKSTON plays its catch animation.
        Instantiate(Resources.Load<GameObject>("CUTSCENE/FLOWERS"), new Vector3(-1410, -840, 0), transform.rotation).GetComponent<Projectile>().CUSTOM_FIRE(MotherBrain.DIRECTION.LEFT, 3, 3);
        BEAKSTON.ANIM_TRIGGER("CATCH");
        MotherBrain.MB.PLAY_ENEMY_SFX(97);
        PC.AnimTrigger("NEXT");
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(14, 1, "HEY!", "CLYDE", 4));
        Chatter.Add(UI.CreateSpeech(2, 1, "IT WASN'T A REQUEST, TIN CAN!", "BONNIE", 6));
        // The chat and BEAKSTON's move start on the same frame. The two wait loops below let the
        // cutscene continue only once both have finished, whichever one ends first.
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        BEAKSTON.MOVE_TO(new Vector3(-1328, -816, 0), 1);      
        while (UI.Typer != 0) { yield return null; }
        while (BEAKSTON.STATE != CUTSCENE_MOVER.STATUS.IDLE) { yield return null; }
        BONNIE.ANIM_TRIGGER("JUMP");
        yield return new WaitForSeconds(.2f);
        // BONNIE jumps to (-1336, -800), just above where BEAKSTON stopped at (-1328, -816). She
        // is hidden as soon as the jump reaches IDLE, and BEAKSTON switches to its BONNIE
        // animation.
        BONNIE.CUTSCENE_JUMP(new Vector3(-1336, -800, 0), 4.5f, 0);
        while (BONNIE.STATE != CUTSCENE_MOVER.STATUS.IDLE) { yield return null; }
        BEAKSTON.ANIM_TRIGGER("BONNIE");
        BONNIE.gameObject.SetActive(false);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 6, "WHAT ARE YOU DOING?!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(2, 0, "STEALING YOUR BOYFRIEND.*I'M GOING TO TAKE HIM ON A*REAL DATE!", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(1, 2, "BONNIE, YOU CAN'T JUST -", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(2, 1, "DON'T LIKE IT? JUST TRY AND STOP ME.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(14, 1, "WAIT,*HOLD ON.*CAN'T WE TALK ABOUT THIS!?", "CLYDE", 4));
        Chatter.Add(UI.CreateSpeech(2, 0, "SEE YA LATER, JINGLEBRAINS!", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0) { yield return null; }
        // BEAKSTON flies back to (-1264, -824), the point where it was instantiated, and is
        // destroyed once its STATE returns to IDLE.
        BEAKSTON.MOVE_TO(new Vector3(-1264, -824, 0), 1);
        while (BEAKSTON.STATE != CUTSCENE_MOVER.STATUS.IDLE) { yield return null; }
        // Control is restored in this order: the ball is shown and returned, the gravity state is
        // cleared, the cutscene lock is released, the HP display is refreshed and the REVIVE
        // animation plays. Only then are the room check and CUTSCENE(false) run.
        PC.Ball.Hide(false);
        PC.Ball.Return_Ball();
        PC.SPECIALSTATE = PlayerCharacter.SPECIAL.NULL;
        PC.CutsceneLock(false);
        Destroy(BEAKSTON.gameObject);
        GM.UI.Update_HP();
        PC.AnimTrigger("REVIVE");
        PC.FORCED_ROOM_CHECK(false);
        CUTSCENE(false);
    }
    /// <summary>
    /// This repeats the scene-3 load sequence of the arcade branch of GAME_START. It also closes
    /// the game-over display, refreshes lives, sets the time to 0 and turns on the arcade display,
    /// then drops the player straight into play with no cutscene.
    /// </summary>
    IEnumerator ARCADE_RESET_TIME()
    {
        GM.GAME_STATE_CHANGE(STATE.CUTSCENE);
        LevelID = 0;
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(.5f);
        UI.GAME_OVER(false);
        UI.Update_LIVES();
        UI.UPDATE_TIME(0);
        UI.DISPLAY_ARCADE(true);
        PC.transform.position = new Vector3(-200, 200, 0);
        PC.transform.parent = null;
        PC.Ball.FORCE_RETURN();
        PC.CutsceneLock(true);
        DontDestroyOnLoad(PC.gameObject);
        MainCamera.BG_PARALAX.CLEAR_BG();
        CurrentScene = 3;
        ALoad = SceneManager.LoadSceneAsync(3);
        while (!ALoad.isDone) { yield return null; }
        System.GC.Collect();
        UI.InitiateHUD(true);
        yield return new WaitForSeconds(.5f);
        PC.Ball.Hide(true);
        PC.transform.position = new Vector3(-1416, -845, 0);
        PC.Ball.Hide(false);
        PC.Ball.Return_Ball();
        PC.CutsceneLock(false);
        GM.UI.Update_HP();
        // The DEAD animator bool is cleared before REVIVE fires, so the player leaves any death
        // pose it was left in.
        PC.AnimBool("DEAD", false);
        PC.AnimTrigger("REVIVE");
        PC.SPECIALSTATE = PlayerCharacter.SPECIAL.NULL;
        PC.FORCED_ROOM_CHECK(false);
        // The camera is set to FULLROOM and cutscene mode is ended before the screen transition is
        // lifted, so the room is already in play when it becomes visible.
        MainCamera.STATESWAP(CameraControl.CAMERASTATE.FULLROOM);
        CUTSCENE(false);
        UI.ScreenTransition(false);
    }
    /// <summary>
    /// This is a public entry point that starts the private ending coroutine.
    /// </summary>
    public void ARCADE_FINALE()
    {
        StartCoroutine(ARCADE_COMPLETE());
    }
    IEnumerator ARCADE_COMPLETE()
    {
        // The UI is locked at once, before the coroutine starts waiting for the player to land.
        UI.STATUS = UI.UISTATE.LOCKED;
        while (!GM.PC.Grounded)
        {
            // Once the player is dead the ending must not play; the ending stops here while
            // waiting for a landing and checked again below in case the landing frame is also the
            // death frame.
            if (GM.PC.PSTATUS == PlayerCharacter.STATUS.DEAD) { yield break; }
            yield return null;
        }
        if (GM.PC.PSTATUS == PlayerCharacter.STATUS.DEAD) { yield break; }
        CUTSCENE(true);
        PC.CutsceneLock(true);
        yield return new WaitForSeconds(2.0f);
        GM.PC.AnimBool("LOOKUP", false);
        LEVEL.MEDAL_CHECK();
        BGM.PlayJingle(2);
        // Any pending CROUCH trigger is reset here. Animator triggers stay set until they are
        // consumed, so a leftover crouch could otherwise fire after REVIVE and DANCE.
        GM.PC.ANIM.ResetTrigger("CROUCH");
        GM.PC.AnimTrigger("REVIVE");
        GM.PC.AnimTrigger("DANCE");
        yield return new WaitForSeconds(1.5f);
        GameObject MRING = Resources.Load<GameObject>("LEVELOBJECTS/MEDAL_RING");
        Instantiate(MRING, PC.transform.position, transform.rotation);
        // Each true entry in BANNERS adds 5000 points. For example, three set banners add 15000,
        // which counts toward the score that is recorded to the leaderboard further down.
        foreach (bool b in GM.Save.ARCADE.BANNERS) { if (b) { GM.Save.ADDPOINTS(5000); } }
        yield return new WaitForSeconds(1.7f);
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.INITIATE(66, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1f);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(49, 0, "AT LONG LAST,*BONNIE WAS DEFEATED AND*ORDER WAS RESTORED.", "MAGGIE", 5));
        Chatter.Add(UI.CreateSpeech(49, 0, "SHE WAS SENT TO HYRAIN TO*ROT WHERE SHE BELONGED.", "MAGGIE", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0) { yield return null; }
        CG.INITIATE(67, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(49, 0, "AND SO THE LOVE BETWEEN*BELLE AND CLYDE BLOSSOMED.", "MAGGIE", 5));
        Chatter.Add(UI.CreateSpeech(49, 0, "EVERYONE LIVED HAPPILY EVER*AFTER.", "MAGGIE", 5));
        Chatter.Add(UI.CreateSpeech(49, 0, "AT LEAST UNTIL. . .", "MAGGIE", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0) { yield return null; }
        CG.INITIATE(68, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(49, 0, "A GIANT METEOR CAME DOWN AND*ANNIHILATED THE PLANET KILLING*EVERYONE.", "MAGGIE", 5));
        Chatter.Add(UI.CreateSpeech(49, 0, "OK!*STORY TIME IS OVER GO TO*SLEEP.", "MAGGIE", 5));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0) { yield return null; }
        // The score goes on the leaderboard before the threshold test. The test is strictly
        // greater than 700000, so a score of exactly 700000 gets neither the achievement nor the
        // extra CG.
        Save.ADD_BELLE_LEADERBOARD(Save.ARCADE.SCORE);
        if (Save.ARCADE.SCORE > 700000)
        {
            // Achievement 13 is granted only if it is not already COMPLETED. CG 89 is shown for
            // four seconds over the music transition whether or not the achievement was newly
            // granted.
            if (GM.Save.OverallData.ACHIEVEMENTS[13] != SaveSystem.ACHIEVEMENT.COMPLETED)
            {
                GM.GrantAchievement(13);
            }
            UI.ScreenTransition(true);
            yield return new WaitForSeconds(1);
            BGM.Transition(13, false);
            CG.INITIATE(89, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
            UI.ScreenTransition(false);
            yield return new WaitForSeconds(4);
        }
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.CLOSE_CG();
        // The arcade LEVEL_ID is advanced by 20 before the coroutine leaves, and the game state is
        // set to LOCKED for the duration of the scene 82 load.
        Save.ARCADE.LEVEL_ID += 20;
        GM.GAME_STATE_CHANGE(STATE.LOCKED);
        CurrentScene = 1;
        ALoad = SceneManager.LoadSceneAsync(82);
        while (!ALoad.isDone) { yield return null; }
        // After the load, the player is placed at (-184, -240), the ball is revived, and cutscene
        // mode and the player lock are released. The screen transition is lifted last.
        UI.CLEAR_ROSE();
        PC.transform.position = new Vector3(-184, -240, 0);
        PC.Ball.Ball_Revive();
        CUTSCENE(false);
        PC.CutsceneLock(false);
        PC.FORCED_ROOM_CHECK(false);
        UI.ScreenTransition(false);
    }

    //CUTSCENE BATTLE INTROS
    IEnumerator SKATER_INTRO(SKATER C)
    {
        // The intro begins by fading in onto a CG that is already set. All the battle intros share
        // one shape: a sequence of CGs with dialogue, a fade to cover the view, CLOSE_CG, then
        // AGRO on the boss.
        CUTSCENE(true);
        CG.INITIATE(0, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 0, "OH NICE YOU FINALLY CAUGHT*UP.*IF YOU WERE A LITTLE FASTER,*WE'D ALL BE BACK TOGETHER*AGAIN.*LIKE OLD TIMES.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(1, 2, "WHERE IS CLYDE, BONNIE!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(2, 0, "IF YOU WANTED TO SEE HIM YOU*SHOULD HAVE BEEN FASTER.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHY ARE YOU DOING THIS?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(2, 1, "YOUR JINGLE BRAIN'S DENSER*THAN I THOUGHT!*I'VE GOT A BONE TO PICK*WITH YOU.*THAT'S WHY.", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0) { yield return null; }
        // CG 1 starts 48 units up and moves with START_MOVEMENT toward Vector3.zero. ROCKER_INTRO
        // and TIKI_INTRO repeat this exact call pair.
        CG.INITIATE(1, Vector2.up*48, COLOR_CONTROL.CG_STATE.STAGE1);
        CG.START_MOVEMENT(1, Vector3.zero, 0);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 0, "BUT I'M GONNA BE LATE FOR THE*CONCERT IF I DON'T GET MOVING.*SO I'LL LEAVE ONE OF MY*FRIENDS TO KEEP YOU COMPANY.", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0) { yield return null; }
        CG.INITIATE(2, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(28, 0, "YO YO YO!*I'M GOING TO BRING YOUR*PROGRESS GRINDING TO A HALT!", "SKATER", 2));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0) { yield return null; }
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.CLOSE_CG();
        UI.ScreenTransition(false);
        CUTSCENE(false);
        // This is the only intro here that calls AGRO right after leaving cutscene mode; the
        // others wait an extra second first.
        C.AGRO();
    }
    /// <summary>
    /// The rocker fight starts with AGRO one second after the CG closes and the screen fades back
    /// in.
    /// </summary>
    IEnumerator ROCKER_INTRO(ROCKER C)
    {
        CUTSCENE(true);
        CG.INITIATE(21, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT IN THE WORLD?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(2, 0, "OH, HEY JINGLE BRAIN.*NICE TIMING.*YOU GOT HERE JUST IN TIME FOR*THE MAIN ACT.", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0) { yield return null; }
        CG.INITIATE(1, Vector2.up * 48, COLOR_CONTROL.CG_STATE.STAGE1);
        CG.START_MOVEMENT(1, Vector3.zero, 0);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 0, "THINK YOU CAN TAKE ON MY*LEAD GUITARIST?", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0) { yield return null; }
        CG.INITIATE(20, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 5, "BONNIE, WAIT!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(30, 0, "SH!*NO WORDS.*LET OUR GUITARS SPEAK FOR US!", "RIFF", 4));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0) { yield return null; }
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.CLOSE_CG();
        UI.ScreenTransition(false);
        CUTSCENE(false);
        yield return new WaitForSeconds(1);
        C.AGRO();
    }
    /// <summary>
    /// Here cutscene mode is ended before the screen transition is lifted, the reverse of the order
    /// used in ROCKER_INTRO.
    /// </summary>
    IEnumerator TIKI_INTRO(TIKI C)
    {
        CUTSCENE(true);
        CG.INITIATE(25, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 2, "REMEMBER THESE OLD RUINS*JINGLE BRAIN?*WE USED TO COME OUT HERE AND*HAVE ALL SORTS OF ADVENTURES.", "BONNIE", 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "YEA.*AND THERE WAS ALWAYS SOME*FEARSOME MONSTER WE IMAGINED*AND BATTLED.", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0) { yield return null; }
        CG.INITIATE(1, Vector2.up * 48, COLOR_CONTROL.CG_STATE.STAGE1);
        CG.START_MOVEMENT(1, Vector3.zero, 0);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(2, 0, "WELL HEY, GOOD NEWS.*WE DON'T HAVE TO IMAGINE*ANYMORE.", "BONNIE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0) { yield return null; }
        CG.INITIATE(24, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(29, 0, "LETH THOW DOWN!", "TIKI", 3));
        Chatter.Add(UI.CreateSpeech(1, 6, "WHAT?*BONNIE WHAT IS THAT?*WAIT BONNIE COME BACK!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(29, 0, "BING IT ON!", "TIKI", 3));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0) { yield return null; }
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.CLOSE_CG();
        CUTSCENE(false);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);
        C.AGRO();
    }
    /// <summary>
    /// The screen is covered first, before CG 13 is set, so the switch from gameplay to the CG is
    /// hidden behind the transition.
    /// </summary>
    IEnumerator GUARDIAN_INTRO(ROCK_HEAD R)
    {
        CUTSCENE(true);
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.INITIATE(13, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 0, "YOU ARE A GRAVEN LIKE THAT*ONE EYED GIRL AREN'T YOU?", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0) { yield return null; }
        CG.INITIATE(4, Vector2.up * 48, COLOR_CONTROL.CG_STATE.STAGE1);
        CG.START_MOVEMENT(1, Vector3.zero, 0);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(4, 0, "KEEN EYE YOU HAVE THERE CLOWN.*I'M JUST HERE FOR AN OLD LOST*KEY.*THANKS FOR DEALING WITH THE*GUARDIAN FOR ME.", "???", 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "THE WHAT?", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0) { yield return null; }
        CG.INITIATE(12, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(15, 0, "ASTRAL KEY REMOVED BY UNKNOWN*ENTITY.*. . .*INITIATING RECLAMATION.", "???", 1));
        Chatter.Add(UI.CreateSpeech(1, 2, "OH COME ON!", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0) { yield return null; }
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        // While the screen is covered, the player is placed 24 units below the guardian, so the
        // fight starts from a fixed spot relative to it.
        PC.transform.position = R.transform.position + new Vector3(0, -24, 0);
        CG.CLOSE_CG();
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);
        // Cutscene mode stays on through the one-second fade-in and is lifted just before AGRO, so
        // the player cannot move until the guardian starts fighting.
        CUTSCENE(false);
        R.AGRO();
    }
    /// <summary>
    /// This intro plays two CGs, 19 then 18, with dialogue, and starts the gardener fight one
    /// second after the CG closes.
    /// </summary>
    IEnumerator MOONSHINE_INTRO(GARDENER C)
    {
        CUTSCENE(true);
        CG.INITIATE(19, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(31, 0, "YOU MUST BE BONNIE'S FRIEND!*HELLO!", "MOONSHINE", 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "IS SHE STILL HERE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(31, 0, "OH!*NO SHE'S ALREADY BACK HOME.*SHE WANTED ME TO STAY BEHIND*AND TAKE CARE OF THINGS HERE.", "MOONSHINE", 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "UGH,*HOW DID SHE GET SO FAR AHEAD?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(1, 4, "THANKS, I NEED TO HURRY AND*CATCH UP.", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0) { yield return null; }
        CG.INITIATE(18, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(31, 0, "WHOOPS,*YOU MISUNDERSTOOD ME.*YOU ARE WHAT I AM TAKING*CARE OF.*TIME TO SEND YOU HOME.", "MOONSHINE", 6));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0) { yield return null; }
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.CLOSE_CG();
        CUTSCENE(false);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);
        C.AGRO();
    }
    /// <summary>
    /// Two CGs, 11 then 10, each carry one dialogue batch, and the knight's AGRO follows one second
    /// after the view returns.
    /// </summary>
    IEnumerator DK_INTRO(DEAD_KNIGHT C)
    {
        CUTSCENE(true);
        CG.INITIATE(11, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(32, 0, "YOU MUST BE THE INTRUDER.*BELLE CORRECT?", "ARDAS", 1));
        Chatter.Add(UI.CreateSpeech(1, 0, "LOOK,*I DON'T WANT TO FIGHT YOU.*I JUST WANT TO TALK TO BONNIE.", "BELLE", 8));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0) { yield return null; }
        CG.INITIATE(10, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(32, 0, "WHAT MANNER OF ENFORCER WOULD*I BE WERE I NOT TO ENFORCE*THE RULES?*NO INTRUDERS.*RULES ARE RULES.", "ARDAS", 1));
        GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (UI.Typer != 0) { yield return null; }
        UI.ScreenTransition(true);
        yield return new WaitForSeconds(1);
        CG.CLOSE_CG();
        CUTSCENE(false);
        UI.ScreenTransition(false);
        yield return new WaitForSeconds(1);
        C.AGRO();
    }
}
