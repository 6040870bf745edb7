/*
 * Controls gate objects at five kinds of location, chosen per instance by ORIGIN. Awake reads
 * quest stages from the save to set each gate's colour, which child objects are shown, and a POWER
 * flag that only the crypt branch of TOUCH reads. TOUCH handles the player's contact and branches
 * on ORIGIN and the same quest slots. Depending on the branch, it shows a line from BELLE,
 * advances a quest stage or sets GameMaster.HOLLOW, or it calls FORCE_MOD_HELD with a fixed
 * position followed by a GameMaster transition such as ReturnOverworld. ACTIVATE powers the crypt
 * gate at runtime and resets quest slot 42 to STAGE0.
 */
using System.Collections.Generic;
using UnityEngine;

public class ASTRAL_GATE : MonoBehaviour
{
    public LOCATION ORIGIN;
    Animator ANIM;
    /// <summary>
    /// Starts as INACTIVE, the zero member; only the CRYPT branch of TOUCH reads it, so for other
    /// origins it has no effect.
    /// </summary>
    STATE POWER;
    void Awake()
    {
        ANIM = GetComponent<Animator>();
        switch (ORIGIN)
        {
            case LOCATION.ASTRAL:
                // The astral gate is shown powered every time, with no quest check.
                ANIM.SetTrigger("PRE_ACTIVE");
                POWER = STATE.ACTIVE;
                break;
            case LOCATION.CRYPT:
                // Example: quest 42 at LOCKED or STAGE0 leaves the crypt gate INACTIVE with no
                // trigger, while STAGE1 or any later value fires PRE_ACTIVE and powers it. Since
                // ACTIVATE writes STAGE0, a scene reload before the gate is touched starts it
                // INACTIVE again.
                switch (GameMaster.GM.Save.Data.Quests[42])
                {
                    case SaveSystem.Quest.STAGE0:
                        POWER = STATE.INACTIVE;
                        break;
                    case SaveSystem.Quest.LOCKED:
                        POWER = STATE.INACTIVE;
                        break;
                    default:
                        ANIM.SetTrigger("PRE_ACTIVE");
                        POWER = STATE.ACTIVE;
                        break;
                }
                break;
            case LOCATION.COLORGRAVE:
                // Child 0 shows only at STAGE9 or completion of quest slot 16, the same stages in
                // which TOUCH calls BONNIE_VANIA.
                switch (GameMaster.GM.Save.Data.Quests[16])
                {
                    case SaveSystem.Quest.STAGE9:
                        transform.GetChild(0).gameObject.SetActive(true);
                        break;
                    case SaveSystem.Quest.QUESTCOMPLETE:
                        transform.GetChild(0).gameObject.SetActive(true);
                        break;
                    default:
                        transform.GetChild(0).gameObject.SetActive(false);
                        break;
                }
                break;
            case LOCATION.VIVIAN:
                // Later stages of quest slot 3 reveal more: STAGE1 only whitens the sprite, STAGE2
                // and STAGE3 add child 0, STAGE4 adds child 1, and STAGE5 onward add child 2.
                // Children are only switched on here, never off, so any child not named keeps its
                // scene state.
                switch (GameMaster.GM.Save.Data.Quests[3])
                {
                    case SaveSystem.Quest.STAGE1:
                        GetComponent<SpriteRenderer>().color = Color.white;
                        break;
                    case SaveSystem.Quest.STAGE2:
                        GetComponent<SpriteRenderer>().color = Color.white;
                        transform.GetChild(0).gameObject.SetActive(true);
                        break;
                    case SaveSystem.Quest.STAGE3:
                        GetComponent<SpriteRenderer>().color = Color.white;
                        transform.GetChild(0).gameObject.SetActive(true);
                        break;
                    case SaveSystem.Quest.STAGE4:
                        GetComponent<SpriteRenderer>().color = Color.white;
                        transform.GetChild(0).gameObject.SetActive(true);
                        transform.GetChild(1).gameObject.SetActive(true);
                        break;
                    case SaveSystem.Quest.STAGE5:
                        GetComponent<SpriteRenderer>().color = Color.white;
                        transform.GetChild(0).gameObject.SetActive(true);
                        transform.GetChild(1).gameObject.SetActive(true);
                        transform.GetChild(2).gameObject.SetActive(true);
                        break;
                    case SaveSystem.Quest.STAGE6:
                        GetComponent<SpriteRenderer>().color = Color.white;
                        transform.GetChild(0).gameObject.SetActive(true);
                        transform.GetChild(1).gameObject.SetActive(true);
                        transform.GetChild(2).gameObject.SetActive(true);
                        break;
                    case SaveSystem.Quest.STAGE7:
                        GetComponent<SpriteRenderer>().color = Color.white;
                        transform.GetChild(0).gameObject.SetActive(true);
                        transform.GetChild(1).gameObject.SetActive(true);
                        transform.GetChild(2).gameObject.SetActive(true);
                        break;
                    case SaveSystem.Quest.QUESTCOMPLETE:
                        GetComponent<SpriteRenderer>().color = Color.white;
                        transform.GetChild(0).gameObject.SetActive(true);
                        transform.GetChild(1).gameObject.SetActive(true);
                        transform.GetChild(2).gameObject.SetActive(true);
                        break;
                    default:
                        // Any stage without a case, such as STAGE0 or LOCKED, disables the
                        // collider and leaves the sprite colour as placed.
                        GetComponent<Collider2D>().enabled = false;
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// BELLE's line for touching the crypt gate while it is INACTIVE.
    /// </summary>
    public void INSPECT()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(0, 0, "IT DOESN'T SEEM TO HAVE ANY*" +
            "POWER LEFT. . .*" +
            "PLEASE,*" +
            "BE OK BONNIE.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Setting quest 42 to STAGE0 is what makes the next TOUCH take the first-crossing branch;
    /// POWER is set here so that touch is not sent to INSPECT, and the Animator's ACTIVATE trigger
    /// is fired.
    /// </summary>
    public void ACTIVATE()
    {
        GameMaster.GM.Save.Data.Quests[42] = SaveSystem.Quest.STAGE0;
        POWER = STATE.ACTIVE;
        ANIM.SetTrigger("ACTIVATE");
    }
    /// <summary>
    /// Shared line buffer for INSPECT and TOUCH; each use clears it before adding.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();
    /// <summary>
    /// The ASTRAL and VIVIAN_RETURN branches ignore quest state; CRYPT also depends on POWER, and
    /// the others switch on a quest slot.
    /// </summary>
    public void TOUCH()
    {
        switch (ORIGIN)
        {
            case LOCATION.CRYPT:
                if (POWER == STATE.ACTIVE)
                {
                    // The crypt gate clears HOLLOW on every crossing and the astral gate sets it,
                    // so the two gates move it in opposite directions.
                    GameMaster.GM.HOLLOW = false;
                    // On the first crossing the stage is advanced to STAGE1 before MOON_CUTSCENE
                    // runs, so every later touch takes the else branch, which passes the same
                    // position to FORCE_MOD_HELD and goes to ReturnOverworld.
                    if (GameMaster.GM.Save.Data.Quests[42] == SaveSystem.Quest.STAGE0)
                    {
                        GameMaster.GM.FORCE_MOD_HELD(new Vector3(680, 248, 0));
                        GameMaster.GM.Save.Data.Quests[42] = SaveSystem.Quest.STAGE1;
                        GameMaster.GM.MOON_CUTSCENE();
                    }
                    else
                    {
                        GameMaster.GM.FORCE_MOD_HELD(new Vector3(680, 248, 0));
                        GameMaster.GM.ReturnOverworld();
                    }
                }
                else
                {
                    INSPECT();
                }
                break;
            case LOCATION.ASTRAL:
                GameMaster.GM.HOLLOW = true;
                GameMaster.GM.FORCE_MOD_HELD(new Vector3(512, 128, 0));
                GameMaster.GM.ReturnOverworld();
                break;
            case LOCATION.VIVIAN:
                switch (GameMaster.GM.Save.Data.Quests[3])
                {
                    // Example: touching at STAGE5 fires RIP_CHIME on the player, moves quest 3 to
                    // STAGE6 and starts LOREBRIGHT_SCENE(true); the next touch, now at STAGE6,
                    // takes the return path with position (-792, 136, 0).
                    case SaveSystem.Quest.STAGE5:
                        GameMaster.GM.PC.AnimTrigger("RIP_CHIME");
                        GameMaster.GM.Save.Data.Quests[3] = SaveSystem.Quest.STAGE6;
                        GameMaster.GM.LOREBRIGHT_SCENE(true);
                        break;
                    case SaveSystem.Quest.STAGE6:
                        GameMaster.GM.PC.AnimTrigger("RIP_CHIME");
                        GameMaster.GM.FORCE_MOD_HELD(new Vector3(-792, 136, 0));
                        GameMaster.GM.ReturnOverworld();
                        break;
                    case SaveSystem.Quest.STAGE7:
                        GameMaster.GM.PC.AnimTrigger("RIP_CHIME");
                        GameMaster.GM.FORCE_MOD_HELD(new Vector3(-792, 136, 0));
                        GameMaster.GM.ReturnOverworld();
                        break;
                    case SaveSystem.Quest.QUESTCOMPLETE:
                        GameMaster.GM.PC.AnimTrigger("RIP_CHIME");
                        GameMaster.GM.FORCE_MOD_HELD(new Vector3(-792, 136, 0));
                        GameMaster.GM.ReturnOverworld();
                        break;
                    // Stages before STAGE5, and any other value without a case, only produce
                    // BELLE's puzzled line.
                    default:
                        Chatter.Clear();
                        Chatter.Add(UI.CreateSpeech(1, 0, "WHAT. . . IS THIS?", "BELLE", 8));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        break;
                }
                break;
            case LOCATION.VIVIAN_RETURN:
                // The player's Ball is revived before FORCE_MOD_HELD and the return to the
                // overworld.
                GameMaster.GM.PC.Ball.REVIVE();
                GameMaster.GM.FORCE_MOD_HELD(new Vector3(288, 80, 0));
                GameMaster.GM.ReturnOverworld();
                break;
            case LOCATION.COLORGRAVE:
                switch (GameMaster.GM.Save.Data.Quests[16])
                {
                    // STAGE8 only gives a warning; the gate acts at STAGE9 or completion, the same
                    // stages that show child 0 in Awake.
                    case SaveSystem.Quest.STAGE8:
                        Chatter.Clear();
                        Chatter.Add(UI.CreateSpeech(1, 0, "I SHOULDN'T TOUCH THIS*" +
                            "WITHOUT TALKING TO ANYONE.", "BELLE", 8));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        break;
                    case SaveSystem.Quest.STAGE9:
                        GameMaster.GM.BONNIE_VANIA();
                        break;
                    case SaveSystem.Quest.QUESTCOMPLETE:
                        GameMaster.GM.BONNIE_VANIA();
                        break;
                    default:
                        Chatter.Clear();
                        Chatter.Add(UI.CreateSpeech(1, 0, "THIS MAKES ME UNEASY. . .*" +
                            "WHY IS IT HERE?", "BELLE", 8));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Declaration order fixes serialized values: CRYPT is 0, so an ORIGIN left unset behaves as
    /// the crypt gate.
    /// </summary>
    public enum LOCATION
    {
        CRYPT,
        ASTRAL,
        COLORGRAVE,
        VIVIAN,
        VIVIAN_RETURN
    }
    public enum STATE
    {
        INACTIVE,
        ACTIVE
    }
}
