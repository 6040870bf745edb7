/*
 * Coroutines on the partial GameMaster that script cutscenes around the Graven boss fights: two
 * Bonnie intros, the ending after the second Bonnie fight, a Leadra transformation scene, and
 * Leadra's intro. They all repeat one loop: show a CG with CG.INITIATE, clear the shared Chatter
 * list, add speech lines, pass the list to UI.InitiateChat, then yield frame by frame until
 * UI.Typer reports IDLE before the next step. Each coroutine opens with CUTSCENE(true) and later
 * calls CUTSCENE(false). The intros finish by calling AGRO on the boss passed in, which starts the
 * fight. BONNIE2_END and LEADRA_FORM finish with ReturnOverworld instead.
 */
using System.Collections;
using UnityEngine;

public partial class GameMaster : MonoBehaviour
{
  // Boss Intros
  IEnumerator BONNIE1_INTRO(BEAKSTON C)
  {
    // Cutscene mode is switched on before any CG or chat appears. After the opening
    // ScreenTransition(false), the one-second wait gives the transition time to run before the
    // first speech is queued.
    CUTSCENE(true);
    CG.INITIATE(7, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
    UI.ScreenTransition(false);
    yield return new WaitForSeconds(1f);
    // Chatter is a list shared by every coroutine here, so it is cleared before each new batch.
    // Without the Clear, lines from an earlier scene would be sent again with the new ones.
    Chatter.Clear();
    Chatter.Add(UI.CreateSpeech(1, 2, "BONNIE!*THAT'S ENOUGH!", "BELLE", 8));
    Chatter.Add(UI.CreateSpeech(2, 0, "WOAH BELLE!*FINALLY LETTING THOSE EMOTIONS*OUT HUH?", "BONNIE", 6));
    Chatter.Add(UI.CreateSpeech(1, 0, "YOU KNOW WHAT?*YEAH!*I AM ANGRY!*THIS IS OVER BONNIE.", "BELLE", 8));
    Chatter.Add(UI.CreateSpeech(2, 1, "I THINK I STILL GOT SOME*FIGHT IN ME*JINGLE BRAINS.", "BONNIE", 6));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    // The poll yields one frame at a time until the typer is IDLE again. This holds back the next
    // CG change and Chatter.Clear until the conversation is over. Without it, those steps would
    // run in the same frame the chat starts.
    while (UI.Typer != UI.TyperState.IDLE) { yield return null; }
    // CG 6 replaces CG 7 only after the first conversation ends, so each image stays paired with
    // its own batch of lines.
    CG.INITIATE(6, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
    Chatter.Clear();
    Chatter.Add(UI.CreateSpeech(2, 1, "GET'ER BEAKSTON.", "BONNIE", 6));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    while (UI.Typer != UI.TyperState.IDLE) { yield return null; }
    // The CG is closed and cutscene mode is ended between ScreenTransition(true) and
    // ScreenTransition(false). Each transition gets a one-second wait.
    UI.ScreenTransition(true);
    yield return new WaitForSeconds(1f);
    CG.CLOSE_CG();
    CUTSCENE(false);
    UI.ScreenTransition(false);
    yield return new WaitForSeconds(1f);
    // AGRO is the last call, made after CUTSCENE(false) and the final transition wait, so the boss
    // C only becomes active once the scene has fully handed back control.
    C.AGRO();
  }
  /// <summary>
  /// Unlike BONNIE1_INTRO, this intro opens with no CG and no screen transition, so the first line
  /// plays straight away. Later it moves both the player and the boss C to fixed offsets from the
  /// active room's position.
  /// </summary>
  IEnumerator BONNIE2_INTRO(BONNIE_BOSS C)
  {
    CUTSCENE(true);
    Chatter.Clear();
    Chatter.Add(UI.CreateSpeech(1, 2, "IT DOESN'T MATTER WHAT YOU*THROW AT ME BONNIE,*IT'S THE SAME AS BEFORE,*YOU CAN'T BEAT ME.", "BELLE", 8));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    while (UI.Typer != UI.TyperState.IDLE) { yield return null; }
    CG.INITIATE(9, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
    // The player is placed 104 units left and 32 down from the room's position. With the room at
    // (0,0,0) that is (-104,-32,0). The move is made while CG 9 is shown.
    GM.PC.transform.position = GM.ActiveRoom.transform.position + 104f * Vector3.left + 32f * Vector3.down;
    Chatter.Clear();
    Chatter.Add(UI.CreateSpeech(2, 1, "IF YOU THINK I SPENT ALL*THOSE YEARS FEELING SORRY FOR*MYSELF,*YOU'RE IN FOR A REAL NASTY*SURPRISE.", "BONNIE", 6));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    while (UI.Typer != UI.TyperState.IDLE) { yield return null; }
    CG.INITIATE(8, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
    Chatter.Clear();
    Chatter.Add(UI.CreateSpeech(2, 3, "THIS WON'T BE LIKE WHEN WE*WERE KIDS!*SHOW ME WHAT YOU GOT*JINGLE BRAINS. ", "BONNIE", 6));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    while (UI.Typer != UI.TyperState.IDLE) { yield return null; }
    // These are the final start positions: the player at 88 left and 40 down, the boss 104 right
    // and 24 down. With the room at (0,0,0) that gives (-88,-40,0) and (104,-24,0). Both are set
    // before the closing transition, so they are in place when AGRO runs.
    GM.PC.transform.position = GM.ActiveRoom.transform.position + 88f * Vector3.left + 40f * Vector3.down;
    C.transform.position = GM.ActiveRoom.transform.position + 104f * Vector3.right + 24f * Vector3.down;
    UI.ScreenTransition(true);
    yield return new WaitForSeconds(1f);
    CG.CLOSE_CG();
    CUTSCENE(false);
    UI.ScreenTransition(false);
    yield return new WaitForSeconds(1f);
    C.AGRO();
  }
  /// <summary>
  /// Plays the story ending after the second Bonnie fight. It runs a fixed chain of CGs (70, 71,
  /// 30, 72) with music changes, then one of two gate scenes chosen by quest state, then returns to
  /// the overworld.
  /// </summary>
  IEnumerator BONNIE2_END()
  {
    // Level 19 is marked COMPLETE as the first statement, before any yield, so the save data
    // already shows it complete while the ending plays.
    GM.Save.Data.LEVELS[19].COMPLETIONSTATE = SaveSystem.LEVEL.STATE.COMPLETE;
    CG.INITIATE(70, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
    UI.ScreenTransition(false);
    // Tune 42 starts here. It is swapped for tune 36 at CG 71 and paused at CG 73 in either
    // branch.
    BGM.PlayTune(42);
    yield return new WaitForSeconds(1f);
    // The player is moved to the same room offset that BONNIE2_INTRO uses at the start: 104 left
    // and 32 down.
    GM.PC.transform.position = GM.ActiveRoom.transform.position + 104f * Vector3.left + 32f * Vector3.down;

    Chatter.Clear();
    Chatter.Add(UI.CreateSpeech(1, 3, "BONNIE!*ARE YOU ALRIGHT?", "BELLE", 8));
    Chatter.Add(UI.CreateSpeech(2, 5, "ASK ME IN A FEW DAYS. . .*GEEZE MY HEAD.*MAYBE I GOT YOU TOO FIRED*UP.", "BONNIE", 6));
    Chatter.Add(UI.CreateSpeech(1, 5, "WHAT ARE YOU TALKING ABOUT?", "BELLE", 8));
    Chatter.Add(UI.CreateSpeech(2, 5, "I WANTED TO SEE IF I COULD*FINALLY BEAT YOU AFTER ALL*THESE YEARS.*BUT WHEN I SHOWED UP,*YOUR EMOTIONS. . .*YOU WERE. . .*YOU WEREN'T HOW I REMEMBERED.*FIGURED I COULD TRY TO*REIGNITE YOU.", "BONNIE", 6));
    Chatter.Add(UI.CreateSpeech(1, 7, "WAIT,*ARE YOU SAYING YOU DID ALL*THIS FOR ME?", "BELLE", 8));
    Chatter.Add(UI.CreateSpeech(2, 0, "YEAH RIGHT.*YOU J-", "BONNIE", 6));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    while (UI.Typer != UI.TyperState.IDLE) { yield return null; }
    CG.INITIATE(71, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
    BGM.PlayTune(36);
    Chatter.Clear();
    Chatter.Add(UI.CreateSpeech(1, 6, "BONNIE!", "BELLE", 8));
    Chatter.Add(UI.CreateSpeech(2, 0, "HEY TALONS OFF, CHICKEN WING!", "BONNIE", 6));
    Chatter.Add(UI.CreateSpeech(4, 0, "SILENCE,*MAGE.*WE'VE GOT PLANS FOR YOU.", "LEER", 6));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    while (UI.Typer != UI.TyperState.IDLE) { yield return null; }
    CG.INITIATE(30, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
    Chatter.Clear();
    Chatter.Add(UI.CreateSpeech(24, 1, "HEY,*HUMAN.*THANKS FOR CLEARING THE PATH*TO THIS PORTAL FOR US!*HOPE YOU DON'T MIND IF WE*BORROW YOUR FRIEND.", "TEDRA", 7));
    Chatter.Add(UI.CreateSpeech(1, 2, "GIVE HER BACK!", "BELLE", 8));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    while (UI.Typer != UI.TyperState.IDLE) { yield return null; }
    CG.INITIATE(72, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
    Chatter.Clear();
    Chatter.Add(UI.CreateSpeech(24, 1, "A POWERFUL MAGE LIKE HER IS*JUST WHAT WE GRAVEN HAVE*BEEN LOOKING FOR!*WE LOVE colorful*PERSONALITIES LIKE HERS.*SEE YA,*HUMAN!", "TEDRA", 7));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    while (UI.Typer != UI.TyperState.IDLE) { yield return null; }

    // Only the LOCKED branch writes quest state. It also plays Belle's longer line pointing to
    // Jess and the "WHO ARE YOU?!" greeting. The else branch plays the same CGs 73 to 75 and the
    // same music, but with shorter lines, and leaves the quests unchanged.
    if (GM.Save.Data.Quests[3] == SaveSystem.Quest.LOCKED)
    {
      BGM.Pause();
      CG.INITIATE(73, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
      // Quests[3] and NON_NPC_QUESTS[29] both move to STAGE0 here. After that, Quests[3] is no
      // longer LOCKED, so a later run of this coroutine takes the else branch unless other code
      // sets it back.
      GM.Save.Data.Quests[3] = SaveSystem.Quest.STAGE0;
      GM.Save.Data.NON_NPC_QUESTS[29] = SaveSystem.Quest.STAGE0;
      Chatter.Clear();
      Chatter.Add(UI.CreateSpeech(1, 3, "OH NO. . .*IT'S DISABLED.*I SHOULD TRY TO FIND SOMEONE*WHO WOULD KNOW SOMETHING*ABOUT THIS. . .*JESS MAYBE?", "BELLE", 8));
      GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
      while (UI.Typer != UI.TyperState.IDLE) { yield return null; }
      // Music stays paused through Belle's line over CG 73. Tune 27 starts as CG 74 appears.
      BGM.PlayTune(27);
      CG.INITIATE(74, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
      Chatter.Clear();
      Chatter.Add(UI.CreateSpeech(3, 5, "GET BACK HERE GRAVEN!", "VIVIAN", 7));
      Chatter.Add(UI.CreateSpeech(1, 6, "WHO ARE YOU?!", "BELLE", 8));
      Chatter.Add(UI.CreateSpeech(3, 3, "WHAT ARE YOU DOING HERE?", "VIVIAN", 7));
      Chatter.Add(UI.CreateSpeech(1, 6, "ME?*WHAT ARE YOU DOING HERE?!", "BELLE", 8));
      Chatter.Add(UI.CreateSpeech(3, 3, "TRYING TO GET EVEN WITH THOSE*GRAVEN FOR SHOOTING ME.", "VIVIAN", 7));
      Chatter.Add(UI.CreateSpeech(1, 7, "YOU ARE JUST A KID.*YOU SHOULDN'T BE HERE.", "BELLE", 8));
      Chatter.Add(UI.CreateSpeech(3, 2, "WE GOT BIGGER PROBLEMS TO*UNPACK HERE. . .*SO THIS IS AN OLD FORGOTTEN*GATE HUH?*ANCIENT LEDAMRAN TEXT*SAYS. . .", "VIVIAN", 7));
      // This one line, the gate inscription, is built with Create_ANCIENT_Speech. The lines around
      // it use CreateSpeech.
      Chatter.Add(UI.Create_ANCIENT_Speech(3, 0, "PASSAGE TO THE TEMPLE OF*BLINDGAZE?", "VIVIAN", 7));
      Chatter.Add(UI.CreateSpeech(1, 5, "EXCUSE ME?", "BELLE", 8));
      Chatter.Add(UI.CreateSpeech(3, 5, "SHUT UP!*WILL YOU LET ME THINK FOR A*MINUTE.", "VIVIAN", 7));
      Chatter.Add(UI.CreateSpeech(1, 2, "YOUNG LADY THAT IS NO WAY TO*SPEAK TO-", "BELLE", 8));
      GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
      while (UI.Typer != UI.TyperState.IDLE) { yield return null; }
      CG.INITIATE(75, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
      Chatter.Clear();
      Chatter.Add(UI.CreateSpeech(3, 0, "THAT'S IT!*HEY YOU GOT ANY ARDEL ROSES?", "VIVIAN", 7));
      Chatter.Add(UI.CreateSpeech(1, 5, "WHAT?", "BELLE", 8));
      Chatter.Add(UI.CreateSpeech(3, 2, "YA KNOW RED MAGIC ABSORBING*ROSES.*WITH EH. . .*THIRTY?*I THINK I COULD REPOWER THIS*THING AND THEN YOU COULD CHASE*AFTER THEM.", "VIVIAN", 7));
      Chatter.Add(UI.CreateSpeech(1, 0, "THIRTY ROSES?*I'LL BE RIGHT BACK.", "BELLE", 8));
      Chatter.Add(UI.CreateSpeech(3, 0, "ARDEL ROSES!*NOT NORMAL ONES.", "VIVIAN", 7));
      GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
      while (UI.Typer != UI.TyperState.IDLE) { yield return null; }
    }
    else
    {
      // Same order as the LOCKED branch (pause, CG 73, line, tune 27, CG 74, conversation, CG 75),
      // but with no save-data writes.
      BGM.Pause();
      CG.INITIATE(73, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
      Chatter.Clear();
      Chatter.Add(UI.CreateSpeech(1, 3, "OH NO. . .*IT'S DISABLED.", "BELLE", 8));
      GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
      while (UI.Typer != UI.TyperState.IDLE) { yield return null; }
      BGM.PlayTune(27);
      CG.INITIATE(74, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
      Chatter.Clear();
      Chatter.Add(UI.CreateSpeech(3, 5, "GET BACK HERE GRAVEN!", "VIVIAN", 7));
      Chatter.Add(UI.CreateSpeech(1, 6, "YOU?!", "BELLE", 8));
      Chatter.Add(UI.CreateSpeech(3, 3, "WHAT ARE YOU DOING HERE?", "VIVIAN", 7));
      Chatter.Add(UI.CreateSpeech(1, 6, "ME?*WHAT ARE YOU DOING HERE?!", "BELLE", 8));
      Chatter.Add(UI.CreateSpeech(3, 3, "TRYING TO GET EVEN WITH THOSE*GRAVEN FOR SHOOTING ME.", "VIVIAN", 7));
      Chatter.Add(UI.CreateSpeech(1, 7, "YOU ARE JUST A KID.*YOU SHOULDN'T BE HERE.", "BELLE", 8));
      Chatter.Add(UI.CreateSpeech(3, 2, "WE GOT BIGGER PROBLEMS TO*UNPACK HERE. . .*SO THIS IS AN OLD FORGOTTEN*GATE HUH?*ANCIENT LEDAMRAN TEXT*SAYS. . .", "VIVIAN", 7));
      Chatter.Add(UI.Create_ANCIENT_Speech(3, 0, "PASSAGE TO THE TEMPLE OF*BLINDGAZE?", "VIVIAN", 7));
      Chatter.Add(UI.CreateSpeech(1, 5, "EXCUSE ME?", "BELLE", 8));
      Chatter.Add(UI.CreateSpeech(3, 5, "SHUT UP!*WILL YOU LET ME THINK FOR A*MINUTE.", "VIVIAN", 7));
      Chatter.Add(UI.CreateSpeech(1, 2, "YOUNG LADY THAT IS NO WAY TO*SPEAK TO-", "BELLE", 8));
      GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
      while (UI.Typer != UI.TyperState.IDLE) { yield return null; }
      CG.INITIATE(75, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
      Chatter.Clear();
      Chatter.Add(UI.CreateSpeech(3, 0, "THAT'S IT!*HEY YOU GOT ANY ARDEL ROSES?", "VIVIAN", 7));
      Chatter.Add(UI.CreateSpeech(1, 5, "WHAT?", "BELLE", 8));
      Chatter.Add(UI.CreateSpeech(3, 2, "YA KNOW RED MAGIC ABSORBING*ROSES.*WITH EH. . .*THIRTY?*I THINK I COULD REPOWER THIS*THING AND THEN YOU COULD CHASE*AFTER THEM.", "VIVIAN", 7));
      Chatter.Add(UI.CreateSpeech(1, 0, "THIRTY ROSES?*I'LL BE RIGHT BACK.", "BELLE", 8));
      Chatter.Add(UI.CreateSpeech(3, 0, "ARDEL ROSES!*NOT NORMAL ONES.", "VIVIAN", 7));
      GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
      while (UI.Typer != UI.TyperState.IDLE) { yield return null; }
    }


    // The ending closes with ScreenTransition(true) and a one-second wait, then CUTSCENE(false)
    // and CLOSE_CG, then ReturnOverworld. No ScreenTransition(false) follows here, and no boss is
    // activated.
    UI.ScreenTransition(true);
    yield return new WaitForSeconds(1f);
    CUTSCENE(false);
    CG.CLOSE_CG();
    ReturnOverworld();
  }

  // LEADRA

  IEnumerator LEADRA_FORM()
  {
    // LEADRA_FORM is a linear chain of CGs (15, 3, 14, 26, 27, 28, 29, 69) with Leadra's lines. It
    // ends with PC.Ball.DIE and a return to the overworld.
    CUTSCENE(true);
    UI.ScreenTransition(false);
    yield return new WaitForSeconds(1f);
    Chatter.Clear();
    Chatter.Add(UI.CreateSpeech(1, 2, "ARE YOU TWO INSANE?!*THIS THING WILL DESTROY THE*MOON!", "BELLE", 8));
    Chatter.Add(UI.CreateSpeech(4, 0, "THAT'S THE WHOLE POINT.*WE ARE GOING TO KILL ALL OF YOU*MAGES AND YOUR ACCURSED*SCALES.", "LEER", 6));
    Chatter.Add(UI.CreateSpeech(1, 2, "NOT IF I CAN HELP IT.", "BELLE", 8));
    Chatter.Add(UI.CreateSpeech(24, 1, "OH YEAH?", "TEDRA", 7));
    Chatter.Add(UI.CreateSpeech(4, 0, "THEN TRY THIS, CLOWN.", "LEER", 6));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    while (UI.Typer != UI.TyperState.IDLE) { yield return null; }
    Chatter.Clear();
    // Chatter is cleared before CG 15 is shown. The new line is added only after the image change.
    CG.INITIATE(15, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
    Chatter.Add(UI.CreateSpeech(1, 6, "WHAT?", "BELLE", 8));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    // The one-second wait sits between InitiateChat and the typer poll. So CG 15 stays on screen
    // for at least one second, even if the line finishes typing sooner.
    yield return new WaitForSeconds(1f);
    while (UI.Typer != UI.TyperState.IDLE) { yield return null; }
    // CG 3 starts 48 units up and START_MOVEMENT is called on it. Unlike LEADRA_INTRO, nothing
    // waits for MOVING_STATUS here, so Leadra's line can begin while the movement is still
    // running.
    CG.INITIATE(3, Vector2.up * 48f, COLOR_CONTROL.CG_STATE.STAGE1);
    CG.START_MOVEMENT(1, Vector3.zero, 0);
    Chatter.Clear();
    Chatter.Add(UI.CreateSpeech(66, 0, "WE GRAVEN ARE THE CURSE OF WAR*THAT WILL HAUNT YOU TO THE*BITTER END.*WE ARE TAKING BACK OUR HOME.", "LEADRA", 9));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    while (UI.Typer != UI.TyperState.IDLE) { yield return null; }
    Chatter.Clear();
    CG.INITIATE(14, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
    Chatter.Add(UI.CreateSpeech(66, 0, "SHOW'S OVER CLOWN.*CATCH.", "LEADRA", 9));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    while (UI.Typer != UI.TyperState.IDLE) { yield return null; }
    Chatter.Clear();
    CG.INITIATE(26, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
    Chatter.Add(UI.CreateSpeech(1, 6, "CHIME?!", "BELLE", 8));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    while (UI.Typer != UI.TyperState.IDLE) { yield return null; }
    // Music is paused and SFX 60 is loaded before CG 27. The music stays off through CG 28 and its
    // three-second hold.
    BGM.Pause();
    LoadSFX(60);
    Chatter.Clear();
    CG.INITIATE(27, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
    Chatter.Add(UI.CreateSpeech(66, 0, "CURSE YOU ALL!", "LEADRA", 9));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    while (UI.Typer != UI.TyperState.IDLE) { yield return null; }
    Chatter.Clear();
    CG.INITIATE(28, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
    yield return new WaitForSeconds(3f);
    // BGM.Transition(42, true) brings tune 42 in as CG 29 appears. Chatter was already cleared at
    // CG 28, so the three lines below form a single batch.
    BGM.Transition(42, true);
    CG.INITIATE(29, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
    Chatter.Add(UI.CreateSpeech(1, 3, "HOW COULD YOU!?", "BELLE", 8));
    Chatter.Add(UI.CreateSpeech(66, 0, "YOU ALL DESERVE WORSE THAN I*COULD EVER MANAGE.", "LEADRA", 9));
    Chatter.Add(UI.CreateSpeech(66, 0, "BUT I'LL DO MY BEST.*ENJOY WHAT REMAINS OF YOUR*LIFE. . .", "LEADRA", 9));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    while (UI.Typer != UI.TyperState.IDLE) { yield return null; }
    Chatter.Clear();
    CG.INITIATE(69, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
    Chatter.Add(UI.CreateSpeech(66, 0, ". . .ALONE.", "LEADRA", 9));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    while (UI.Typer != UI.TyperState.IDLE) { yield return null; }
    // After the last line there is a two-second hold, then PC.Ball.DIE. Both happen before
    // ScreenTransition(true) and the return to the overworld.
    yield return new WaitForSeconds(2f);
    PC.Ball.DIE();
    UI.ScreenTransition(true);
    yield return new WaitForSeconds(1f);
    CUTSCENE(false);
    CG.CLOSE_CG();
    ReturnOverworld();
  }

  /// <summary>
  /// LEADRA_INTRO runs the pre-fight dialogue, calls PC.Ball.SCYTHE(true) mid-scene, and waits for
  /// a moving CG to finish. It then releases the boss C with AGRO.
  /// </summary>
  IEnumerator LEADRA_INTRO(LEADRA C)
  {
    CUTSCENE(true);
    Chatter.Clear();
    CG.INITIATE(76, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
    Chatter.Add(UI.CreateSpeech(66, 0, "FOR A CLOWN THIS IS A REALLY*BAD JOKE.*I MEAN COME ON!*DON'T YOU GET IT?!*IMPACT IS IMMINENT.*YOUR FRIEND'S DEAD.*YOU'VE ALREADY LOST!*WHY DON'T YOU JUST*GIVE UP!?", "LEADRA", 9));
    Chatter.Add(UI.CreateSpeech(2, 1, "THE ONLY CLOWN HERE IS YOU.*BELLE'S NOT GOING GIVE UP.", "BONNIE", 6));
    Chatter.Add(UI.CreateSpeech(66, 0, "WHY?*IT'S POINTLESS.*YOU CAN'T DO ANYTHING WITHOUT*YOUR STUPID FRIEND.", "LEADRA", 9));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    while (UI.Typer != UI.TyperState.IDLE) { yield return null; }
    CG.INITIATE(77, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
    Chatter.Clear();
    Chatter.Add(UI.CreateSpeech(2, 0, "SHE'S GOT ANOTHER STUPID*FRIEND RIGHT HERE.*HEY BELLE CATCH.", "BONNIE", 6));
    // SCYTHE(true) is called before InitiateChat, so it runs in the same frame that Bonnie's line
    // is queued over CG 77.
    PC.Ball.SCYTHE(true);
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    while (UI.Typer != UI.TyperState.IDLE) { yield return null; }
    // CG 77 is initiated a second time once the chat is idle. A two-second hold follows before CG
    // 78.
    CG.INITIATE(77, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
    yield return new WaitForSeconds(2f);
    CG.INITIATE(78, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
    Chatter.Clear();
    Chatter.Add(UI.CreateSpeech(66, 0, "EVEN IF YOU STOP ME, YOU*CAN'T STOP THIS METEOR!*YOU'RE ALL GOING TO DIE!", "LEADRA", 9));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    while (UI.Typer != UI.TyperState.IDLE) { yield return null; }
    // A quarter-second pause, then the music stops and sound effect 8 plays on PC as CG 79
    // appears. CG 79 is held for two seconds.
    yield return new WaitForSeconds(0.25f);
    BGM.Pause();
    PC.PlaySFX(8);
    CG.INITIATE(79, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);

    yield return new WaitForSeconds(2f);


    // Tune 1 starts through GM.BGM as CG 80 begins 48 units up and starts moving.
    GM.BGM.PlayTune(1);
    CG.INITIATE(80, Vector2.up * 48f, COLOR_CONTROL.CG_STATE.STAGE1);
    CG.START_MOVEMENT(1, Vector3.zero, 1);
    // The loop yields until MOVING_STATUS is OFF, so Belle's line only appears after CG 80 has
    // finished its movement.
    while (CG.MOVING_STATUS != COLOR_CONTROL.CHANGING.OFF) { yield return null; }
    Chatter.Clear();
    Chatter.Add(UI.CreateSpeech(1, 10, "YOU FIRST.", "BELLE", 8));
    GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    while (UI.Typer != UI.TyperState.IDLE) { yield return null; }
    Chatter.Clear();
    // The closing order differs from the Bonnie intros: the CG is closed and
    // ScreenTransition(false) is called with no ScreenTransition(true) before it. CUTSCENE(false)
    // then runs before the one-second wait and AGRO.
    CG.CLOSE_CG();
    UI.ScreenTransition(false);
    CUTSCENE(false);
    yield return new WaitForSeconds(1f);
    C.AGRO();
  }
}
