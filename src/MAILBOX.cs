/*
 * Runs a mailbox that picks a letter sender from the save's quest stages when the scene loads.
 * When the mail is checked, it slides a typed letter onto the screen and moves the matching quest
 * forward. Awake calls GET_STORY_SENDER once. CHECK_MAIL then either shows a no-mail chat or runs
 * LOAD_TEXT, LOAD_LETTER and TYPE_LETTER, after which FixedUpdate moves the letter through the
 * LETTER_STATE machine. GET_INPUT, RESUME_READING and CLOSE_LETTER switch between asking, reading
 * and sliding out, and the slide-out ends by clearing SENDER and giving control back to the
 * player.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Expects an Animator and an Interactable on this object, the letter as child 0 and the bird as
/// child 1. Awake, LOAD_LETTER and GET_INPUT fetch these by those positions and types.
/// </summary>
public class MAILBOX : MonoBehaviour
{
    private Animator ANIM;
    /// <summary>
    /// Grid of glyph cells that TYPE_LETTER fills row by row, where row r starts at index r *
    /// Length.
    /// </summary>
    public SpriteRenderer[] Text;
    private GameObject LETTER;
    /// <summary>
    /// Drives FixedUpdate. IDLE and ASKING have no per-step work, so the letter stays still while a
    /// question is open.
    /// </summary>
    private LETTER_STATE STATE;
    private Vector3 TARGET;
    /// <summary>
    /// Current line, counted from 1, so row index 0 has CUR_LINE 1.
    /// </summary>
    private int CUR_LINE;
    /// <summary>
    /// TSlot is the next index to write in Text. Slot counts the characters placed on the current
    /// line.
    /// </summary>
    private int TSlot, Slot;
    /// <summary>
    /// Letter body set by LOAD_TEXT. TYPE_LETTER reads each '*' as a line break.
    /// </summary>
    private string INFO;
    public enum EVENT_STATUS 
    {
        OPEN,
        EVENTED
    }
    public enum LETTER_STATE
    {
        IDLE,
        LETTER_IN,
        LETTER_OUT,
        READING,
        ASKING
    }
    public EVENT_STATUS E_STATE;

    /// <summary>
    /// NULL means no mail. It is set once in Awake and reset to NULL when the letter finishes
    /// sliding out.
    /// </summary>
    private NPC.NPCName SENDER = NPC.NPCName.NULL;
    private GameObject BIRD;

    /// <summary>
    /// Each letter row holds Length cells, and TYPE_LETTER stops after Lines rows.
    /// </summary>
    private int Length = 20, Lines=11;
    /// <summary>
    /// Reused for the no-mail chat and cleared before each use.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();

    /// <summary>
    /// The sender is decided only here. Once a letter is read, later checks in the same scene
    /// report no mail even if another quest stage would now match.
    /// </summary>
    private void Awake() {
        LETTER = transform.GetChild(0).gameObject;
        BIRD = transform.GetChild(1).gameObject;

        SENDER = GET_STORY_SENDER();
        ANIM = GetComponent<Animator>();
        // The bird is shown and the MAIL animator bool is raised only when a sender was found.
        // CLOSE_LETTER clears the bool again.
        if (SENDER == NPC.NPCName.NULL) {
            BIRD.SetActive(false);
        } else {
            ANIM.SetBool("MAIL", true);
        }
    }
    /// <summary>
    /// Checks run top to bottom and the first match wins, so their order sets the priority. Each
    /// condition matches a stage that LOAD_TEXT advances, so after a letter is read the same line
    /// no longer matches on the next Awake. For example, JESS at STAGE8 is checked before the
    /// NELSON line, which needs JESS to be QUESTCOMPLETE.
    /// </summary>
    private NPC.NPCName GET_STORY_SENDER() {
        // The BELLE STAGE2 letter also needs LEVELS[14] to be complete and Quests[8] to be
        // anything but LOCKED.
        if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.BELLE] == SaveSystem.Quest.STAGE2 && GameMaster.GM.Save.Data.LEVELS[14].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE && GameMaster.GM.Save.Data.Quests[8] != SaveSystem.Quest.LOCKED) return NPC.NPCName.YANA;
        if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.BELLE] == SaveSystem.Quest.STAGE7) return NPC.NPCName.YANA;
        if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.BELLE] == SaveSystem.Quest.STAGE9) return NPC.NPCName.YANA;
        if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.KRISS] == SaveSystem.Quest.STAGE6) return NPC.NPCName.RILEY;

        if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.WILLOW] == SaveSystem.Quest.STAGE5) return NPC.NPCName.GENEVIVE;
        if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.WILLOW] == SaveSystem.Quest.STAGE3) return NPC.NPCName.GENEVIVE;
        if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.ZIRA] == SaveSystem.Quest.STAGE6)return NPC.NPCName.WILLOW;
        if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.RALLY] == SaveSystem.Quest.STAGE3) return NPC.NPCName.SARIAH;
        if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.MERCHANT] == SaveSystem.Quest.STAGE1) return NPC.NPCName.WATER;
        if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.XAVIER] == SaveSystem.Quest.STAGE2) return NPC.NPCName.MERCHANT;
        if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.JESS] == SaveSystem.Quest.STAGE8) return NPC.NPCName.ASTRAL;
        if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.NELSON] == SaveSystem.Quest.STAGE8 && 
            GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.JESS] == SaveSystem.Quest.QUESTCOMPLETE) {
                return NPC.NPCName.ASTRAL;
        }

        if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.PARSLEY] == SaveSystem.Quest.STAGE2) return NPC.NPCName.BARAX;
        if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.PARSLEY] == SaveSystem.Quest.STAGE4) return NPC.NPCName.BARAX;
        if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.LOST] == SaveSystem.Quest.STAGE4) return NPC.NPCName.VIVIAN;
        // A BONBON quest that is still INACTIVE produces a letter. Reading that letter moves the
        // quest to STAGE1, which starts it.
        if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.BONBON] == SaveSystem.Quest.INACTIVE) return NPC.NPCName.NECROBUN;
        if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.BONBON] == SaveSystem.Quest.STAGE5) return NPC.NPCName.NECROBUN;
        if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.BONBON] == SaveSystem.Quest.STAGE7) return NPC.NPCName.NECROBUN;

        return GET_SENDER();
    }
    /// <summary>
    /// Returns NULL in every case, so when no story condition matches the mailbox stays empty.
    /// </summary>
    private NPC.NPCName GET_SENDER() {
        int rnd = UnityEngine.Random.Range(0, 100);
        return NPC.NPCName.NULL;
    }
    /// <summary>
    /// Switches to ASKING, which FixedUpdate leaves alone, and shows the question with an interact
    /// prompt. RESUME_READING or CLOSE_LETTER takes the mailbox out of this state.
    /// </summary>
    public void GET_INPUT() {
        STATE = LETTER_STATE.ASKING;
        // Stores the same Interactable reference that LOAD_LETTER stores.
        GameMaster.GM.HeldInt = GetComponent<Interactable>();
        GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 3, 17, "ARE YOU DONE*READING?", GameMaster.GM.UI.transform.position + new Vector3(-66, 11, 0));
        GameMaster.GM.UI.ASK(UI.QuestionType.INTERACT);
    }
    /// <summary>
    /// Letter moves cover 6 * TimeMulti units per fixed step.
    /// </summary>
    private void FixedUpdate() {
        switch (STATE) {
            case LETTER_STATE.IDLE:
            break;
            case LETTER_STATE.READING:
                // While reading, a UI switch to YESNO is pushed straight back to READING_LETTER.
                if (GameMaster.GM.UI.STATUS == UI.UISTATE.YESNO) {
                    GameMaster.GM.UI.STATUS = UI.UISTATE.READING_LETTER;
                }
            break;
            case LETTER_STATE.LETTER_IN:
                // MoveTowards returns TARGET exactly once it is within one step, so the equality
                // test below ends the slide. The slide covers 144 units at 6 per step, so with
                // TimeMulti 1 it takes 24 steps.
                LETTER.transform.position = Vector3.MoveTowards(LETTER.transform.position, TARGET,6 * GameMaster.GM.TimeMulti);
                if (LETTER.transform.position == TARGET) {
                    STATE = LETTER_STATE.READING;
                    // The UI stays LOCKED from LOAD_LETTER until the letter is fully in place.
                    GameMaster.GM.UI.STATUS = UI.UISTATE.READING_LETTER;
                }
            break;
            case LETTER_STATE.LETTER_OUT:
                LETTER.transform.position = Vector3.MoveTowards(LETTER.transform.position, TARGET,6 * GameMaster.GM.TimeMulti);
                if (LETTER.transform.position == TARGET) {
                    // Clearing SENDER makes any later CHECK_MAIL in this scene show the no-mail
                    // chat.
                    SENDER = NPC.NPCName.NULL;
                    LETTER.SetActive(false);
                    STATE = LETTER_STATE.IDLE;
                    FREE_PLAYER();
                }
            break;
        }
    }
    /// <summary>
    /// Closes the open question and returns to the READING state that GET_INPUT left.
    /// </summary>
    public void RESUME_READING() {
        GameMaster.GM.UI.FORCE_CLOSE_QUESTION();
        STATE = LETTER_STATE.READING;
        GameMaster.GM.UI.STATUS = UI.UISTATE.READING_LETTER;
    }
    /// <summary>
    /// Locks the game and the player before the letter appears. TYPE_LETTER relies on INFO, which
    /// LOAD_TEXT sets before calling this method.
    /// </summary>
    private void LOAD_LETTER() {
        GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.UI);
        GameMaster.GM.PC.CutsceneLock(true);
        GameMaster.GM.UI.STATUS = UI.UISTATE.LOCKED;
        GameMaster.GM.HeldInt = GetComponent<Interactable>();
        // Centres the letter on the camera's x and y, with z forced to 0.
        TARGET = new Vector3(GameMaster.GM.MainCamera.transform.position.x ,GameMaster.GM.MainCamera.transform.position.y,0);
        // Starts 144 units below the target, so LETTER_IN slides it upward into view.
        LETTER.transform.position = TARGET - (Vector3.up * 144);
        LETTER.SetActive(true);
        TYPE_LETTER();
        STATE = LETTER_STATE.LETTER_IN;
    }
    public void CLOSE_LETTER() {
        ANIM.SetBool("MAIL", false);
        // The exit target is taken from the letter's current position, so it leaves 144 units
        // upward.
        TARGET = LETTER.transform.position + (Vector3.up * 144);
        STATE = LETTER_STATE.LETTER_OUT;
    }
    private void FREE_PLAYER() {
        GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.INGAME);
        GameMaster.GM.PC.CutsceneLock(false);
        GameMaster.GM.UI.STATUS = UI.UISTATE.INACTIVE;
    }
    /// <summary>
    /// NULL shows a one-line chat. Each sender listed with LOAD_TEXT opens a letter.
    /// </summary>
    public void CHECK_MAIL() {
        switch (SENDER) {
            case NPC.NPCName.NULL: // NO NAME
                Chatter.Clear();
                Chatter.Add(UI.CreateSpeech(0,0, "NO MAIL TODAY.", "",0));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            break;
            case NPC.NPCName.WATER:
                LOAD_TEXT();
            break;
            case NPC.NPCName.BLINDGAZE:
                LOAD_TEXT();
            break;
            case NPC.NPCName.MERCHANT:
                LOAD_TEXT();
            break;
            case NPC.NPCName.ASTRAL:
                LOAD_TEXT();
            break;
            case NPC.NPCName.BARAX:
                LOAD_TEXT();
            break;
            case NPC.NPCName.VIVIAN:
                LOAD_TEXT();
            break;
            case NPC.NPCName.NECROBUN:
                LOAD_TEXT();
            break;
            case NPC.NPCName.YANA:
                LOAD_TEXT();
            break;
            case NPC.NPCName.RILEY:
                LOAD_TEXT();
            break;
            case NPC.NPCName.GENEVIVE:
                LOAD_TEXT();
            break;
            case NPC.NPCName.SARIAH:
                LOAD_TEXT();
            break;
            case NPC.NPCName.WILLOW:
                LOAD_TEXT();
            break;
            // These senders fall through to a bare break, so nothing is shown and no letter opens.
            case NPC.NPCName.PARSLEY:
            case NPC.NPCName.HAWK:
            case NPC.NPCName.MERC:
            case NPC.NPCName.NELSON:
            break;
        }
    }
    /// <summary>
    /// Sets a per-sender base sprite, then the branch that matches the quest stage may swap the
    /// sprite, advance the quest, grant achievements or collectables, and set INFO. All save
    /// changes happen when the letter opens, before it is read or closed.
    /// </summary>
    private void LOAD_TEXT() {
        switch (SENDER) {
            case NPC.NPCName.NECROBUN:
                LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[11];
                // Sprite 11 is the default, and the INACTIVE and STAGE7 branches replace it with
                // sprite 4.
                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.BONBON] == SaveSystem.Quest.INACTIVE) {
                    LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[4];
                    GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.BONBON] = SaveSystem.Quest.STAGE1;
                    INFO = "YOUR FRIEND IS HERE*AT THE HEARTHINN.*SHE NEEDS YOU.";
                } else if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.BONBON] == SaveSystem.Quest.STAGE5) {
                    GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.BONBON] = SaveSystem.Quest.STAGE6;
                    INFO = "THE OLD LADY IS*SUCH A NAG.*SHE WANTS US TO*FORGIVE EACH*OTHER.*SO PRETEND I DID*IN THIS LETTER.";
                } else if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.BONBON] == SaveSystem.Quest.STAGE7) {
                    LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[4];
                    GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.BONBON] = SaveSystem.Quest.QUESTCOMPLETE;
                    INFO = "SOME KNIGHTS CAME*AND ARRESTED*BONNIE.*THEY TOOK HER TO*GREVENFEL.";
                }
            break;
            case NPC.NPCName.VIVIAN:
                LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[2];
                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.LOST] == SaveSystem.Quest.STAGE4) {
                    GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.LOST] = SaveSystem.Quest.STAGE5;
                    INFO = "IT'S READY!*COME CHECK IT OUT.";
                }
            break;
            case NPC.NPCName.BARAX:
                LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[12];
                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.PARSLEY] == SaveSystem.Quest.STAGE2) {
                    GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.PARSLEY] = SaveSystem.Quest.STAGE3;
                    INFO = "HEY BELLE,*I'VE BEEN THINKING*ABOUT ALL THE*ADVICE YOU*BROUGHT.*COME SEE ME AS SOON*AS YOU CAN.";
                } else if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.PARSLEY] == SaveSystem.Quest.STAGE4) {
                    GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.PARSLEY] = SaveSystem.Quest.QUESTCOMPLETE;
                    GameMaster.GM.GrantAchievement(26);
                    INFO = "I CAN'T BELIEVE IT*WORKED OUT.*I COULDN'T HAVE DONE*IT WITHOUT YOU.*THANKS BELLE.";
                }
            break;
            case NPC.NPCName.ASTRAL:
                LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[13];
                // If JESS is at STAGE8, this branch runs and the NELSON branch is not reached on
                // this read.
                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.JESS] == SaveSystem.Quest.STAGE8) {
                    GameMaster.GM.Save.Data.COLLECTION[29] = SaveSystem.COLLECTABLE.COLLECTED;
                    GameMaster.GM.GrantAchievement(28);
                    GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.JESS] = SaveSystem.Quest.QUESTCOMPLETE;
                    INFO = "AT LONG LAST I CAN*BEGIN MY STUDIES.*THANK YOU FOR YOUR*DONATIONS.";
                } else if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.NELSON] == SaveSystem.Quest.STAGE8) {
                    GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.NELSON] = SaveSystem.Quest.STAGE9;
                    INFO = "JESS REQUESTED*THAT I,*HIS NEW ASSISTANT.*REACH OUT TO*INVITE YOU TO OUR*EXPERIMENT.*COME TO THE LIBRARY*ASAP.";
                }
            break;
            case NPC.NPCName.MERCHANT:
                LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[9];
                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.XAVIER] == SaveSystem.Quest.STAGE2) {
                    LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[3];
                    GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.XAVIER] = SaveSystem.Quest.STAGE3;
                    INFO = "THE SWORD IS*COMPLETE.*PLEASE,*COME COLLECT IT AT*YOUR EARLIEST*CONVENIENCE.";
                }
            break;
            case NPC.NPCName.WATER:
                LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[7];
                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.MERCHANT] == SaveSystem.Quest.STAGE1) {
                    GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.MERCHANT] = SaveSystem.Quest.STAGE2;
                    INFO = "YO BELLE,*BEST IDEA.*SEE ME AS SOON*AS YOU CAN.";
                }
            break;
            case NPC.NPCName.YANA:
                LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[0];
                // Both the STAGE2 and STAGE7 branches replace the base sprite 0 with sprite 12.
                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.BELLE] == SaveSystem.Quest.STAGE2) {
                    LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[12];
                    GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.BELLE] = SaveSystem.Quest.STAGE3;
                    INFO = "HEY BELLE,*ARE YOU FRIENDS WITH*CLAIRE?*COULD YOU ASK HER TO*MAKE A BIRTHDAY*CAKE FOR YANA FOR*ME?";
                } else if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.BELLE] == SaveSystem.Quest.STAGE7) {
                    LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[12];
                    GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.BELLE] = SaveSystem.Quest.STAGE8;
                    INFO = "DEAR BELLE,*YOU ARE INVITED TO*YANA'S SURPRISE*BIRTHDAY AT*THE HEARTHINN!*DON'T TELL HER.";
                } else if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.BELLE] == SaveSystem.Quest.STAGE9) {
                    GameMaster.GM.GrantAchievement(23);
                    GameMaster.GM.Save.Data.COLLECTION[28] = SaveSystem.COLLECTABLE.COLLECTED;
                    GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.BELLE] = SaveSystem.Quest.QUESTCOMPLETE;
                    INFO = "DEAR MS. BELLE,*THANKS FOR COMING*TO MY PARTY!*HOPE YOU HAD FUN.*YOU MADE IT VERY*SPECIAL.";
                }
            break;
            case NPC.NPCName.RILEY:
                LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[5];
                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.KRISS] == SaveSystem.Quest.STAGE6) {
                    GameMaster.GM.GrantAchievement(34);
                    GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.KRISS] = SaveSystem.Quest.QUESTCOMPLETE;
                    INFO = "HOWDY.*IT'S RILEY.*JUST GOT BACK TO*THE GRAVE.*I'LL BE IN TOUCH.*THANKS AGAIN.";
                }
            break;
            case NPC.NPCName.GENEVIVE:
                LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[8];
                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.WILLOW] == SaveSystem.Quest.STAGE3) {
                    GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.WILLOW] = SaveSystem.Quest.STAGE4;
                    INFO = "I'M GOING TO TRY*AND PROVE MYSELF*TO COAL.*SEE YOU SOON.";
                } else if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.WILLOW] == SaveSystem.Quest.STAGE5) {
                    GameMaster.GM.Save.Data.COLLECTION[24] = SaveSystem.COLLECTABLE.COLLECTED;
                    GameMaster.GM.GrantAchievement(20);
                    GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.WILLOW] = SaveSystem.Quest.QUESTCOMPLETE;
                    INFO = "COAL SAID WHAT I*DID WAS STUPID.*BUT!*WAS IMPRESSED WITH*MY RESULTS.*NOTHING ELSE*THOUGH.";
                }
            break;
            case NPC.NPCName.SARIAH:
                LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[4];
                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.RALLY] == SaveSystem.Quest.STAGE3) {
                    GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.RALLY] = SaveSystem.Quest.STAGE4;
                    INFO = "HEY BELLE,*CLAIRE HAS FINISHED*SETTING UP AT*HEARTHINN.*SHE IS EAGER FOR*YOU TO COME SEE.";
                }
            break;
            case NPC.NPCName.WILLOW:
                LETTER.GetComponent<SpriteRenderer>().sprite = GameMaster.GM.CG.LETTER_SPRITES[1];
                if (GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.ZIRA] == SaveSystem.Quest.STAGE6) {
                    GameMaster.GM.Save.Data.Quests[(int)SaveSystem.CHAPTER.ZIRA] = SaveSystem.Quest.STAGE7;
                    INFO = "TODAY IS THE DAY!*WISH ME LUCK.*COME SEE ME AFTER*AND I'LL TELL YOU*EVERYTHING.";
                }
            break;
        }
        // Runs after INFO and the sprite are set, because LOAD_LETTER types INFO straight away.
        LOAD_LETTER();
    }
    /// <summary>
    /// Lays INFO into the Text grid. For "HEY BELLE,*I'VE", the ten characters of "HEY BELLE," fill
    /// Text[0..9]. The '*' then moves TSlot to 1 * 20 = 20, and "I'VE" fills Text[20..23].
    /// </summary>
    private void TYPE_LETTER() { CUR_LINE = 1;
        TSlot = 0; Slot = 0;
        // Clears every cell so text from an earlier letter does not remain.
        foreach (SpriteRenderer txt in Text) txt.sprite = null;
        foreach (char x in INFO) {
            // Wrapping on length only resets the counters. TSlot does not move, so characters keep
            // filling the cells right after the last one written.
            if (Slot > Length) {
                Slot = 0; CUR_LINE ++;
            } if (x.ToString() == "*") {
                Slot = 0;
                // CUR_LINE is one more than the current row index, so this jumps to the start of
                // the next row.
                TSlot = CUR_LINE * Length;
                CUR_LINE ++;
                // After Lines breaks the rest of INFO is dropped.
                if (CUR_LINE > Lines) { return; }
            } else { Slot ++;
                if (x.ToString() == " ") {
                    // A space at the start of a line is skipped and does not use up a cell.
                    if (Slot == 1) {
                        Slot-- ;
                    } else {
                        Text[TSlot].sprite = GameMaster.GM.UI.Pull_BLACK_Sprite(x.ToString());
                        TSlot ++;
                    }
                } else {
                    Text[TSlot].sprite = GameMaster.GM.UI.Pull_BLACK_Sprite(x.ToString());
                    TSlot ++;
                }
            }
        }
    }
}
