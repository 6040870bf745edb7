/*
 * Gives a villager object two idle animation timers and routes conversation to a per-character
 * component. FixedUpdate counts down a blink timer and a special-animation timer and fires the
 * matching Animator trigger when each runs out. Talk and Reply choose a component by the Name
 * field and pass the call on, so the object must carry the component matching its name. FacePlayer
 * turns the sprite toward the player object held by GameMaster.GM.
 */
using System.Collections.Generic;
using UnityEngine;

public class NPC : MonoBehaviour
{
    /// <summary>
    /// Unity saves enum fields as their integer value, so inserting a name anywhere but the end
    /// would shift the Name of every NPC after it in saved scenes and prefabs.
    /// </summary>
    public enum NPCName
    {
        NECROBUN,
        MERCHANT,
        VIVIAN,
        WATER,
        ASTRAL,
        COAL,
        CLAIRE,
        EMA,
        CAROLINE,
        ARMADEL,
        LOREBRIGHT,
        CLYDE,
        LILITH,
        LIBRARIAN,
        BARAX,
        TRENTON,
        LYLE,
        OATHBIND,
        GUEST,
        YANA,
        PARSLEY,
        SARIAH,
        WILLOW,
        GENEVIVE,
        HAWK,
        RILEY,
        MERC,
        NELSON,
        NULL,
        URSYLA,
        ZEAL,
        FIONE,
        PRIZEMASTER,
        BLINDGAZE,
        ACOLYTE,
        MAGGIE,
        GERARD,
        FANG,
        EMBER,
        KATY,
        FALCON,
        LANCEL,
        HARKEN,
        MISSY,
        MAKANO,
        GWENVERE,
        JITA,
        QUILL,
        TOAN,
        VERTH,
        JACKY,
        RUBY,
        YSMERELDA,
        GUPPIE,
        TEDRA,
        BELLE,
        BETH
    }

    public enum QuestionState
    {
        NULL,
        QUEST,
        LEVEL,
        MINIGAME,
        DODGEBALL,
        NORMAL, Marriage, Special
    }
    
    /// <summary>
    /// Selects the branch taken in both Talk and Reply; it must match a component present on this
    /// same object.
    /// </summary>
    public NPCName Name;
    /// <summary>
    /// Fetched in Awake from this object; FacePlayer changes only its flipX.
    /// </summary>
    SpriteRenderer SpriteRen;
    /// <summary>
    /// Receives the BLINK and SPECIAL triggers set in FixedUpdate.
    /// </summary>
    Animator ANIM;
    /// <summary>
    /// Not used in this class.
    /// </summary>
    List<UI.Speech> CHAT = new List<UI.Speech>();

    /// <summary>
    /// Both counters start at 0, so BLINK and SPECIAL both fire on the first fixed step, and after
    /// that at random intervals.
    /// </summary>
    int BLINK_COUNTER;
    int SPECIAL_COUNTER;

    void Awake()
    {
        ANIM = GetComponent<Animator>();
        SpriteRen = GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// Runs once per fixed step, so the intervals below are counts of fixed steps, not seconds.
    /// </summary>
    private void FixedUpdate()
    {
        // Counts down while positive. On reaching 0, the trigger fires and a new wait is drawn in
        // the same step.
        if (BLINK_COUNTER > 0)
        {
            BLINK_COUNTER--;
        }
        else
        {
            // Random.Range with int arguments excludes the upper bound, so the next blink comes
            // after 200 to 299 steps.
            BLINK_COUNTER = Random.Range(200, 300);
            ANIM.SetTrigger("BLINK");
        }

        if (SPECIAL_COUNTER > 0)
        {
            SPECIAL_COUNTER--;
        }
        else
        {
            // Likewise, SPECIAL fires every 600 to 999 steps, drawn independently of the blink
            // timer.
            SPECIAL_COUNTER = Random.Range(600, 1000);
            ANIM.SetTrigger("SPECIAL");
        }
    }

    /// <summary>
    /// Each named villager forwards to its own script; MERCHANT, NECROBUN, TEDRA, GUEST and NULL
    /// use scripts whose names differ from the enum.
    /// </summary>
    public void Talk()
    {
        // Every NPCName value has a case here, so Talk always reaches some component. If that
        // component is missing, GetComponent yields nothing and the call throws.
        switch (Name)
        {
            // The component is looked up on every call and never stored, so a component added or
            // removed at runtime is picked up on the next call.
            case NPCName.BETH: GetComponent<BETH>().Chat(); break;
            case NPCName.BELLE: GetComponent<BELLE>().Chat(); break;
            case NPCName.TEDRA: GetComponent<TEDRA_NPC>().Chat(); break;
            case NPCName.MAGGIE: GetComponent<MAGGIE>().Chat(); break;
            case NPCName.ACOLYTE: GetComponent<ACOLYTE>().Chat(); break;
            case NPCName.NECROBUN: GetComponent<BONNIE>().Chat(); break;
            case NPCName.MERCHANT: GetComponent<ELINORE>().Chat(); break;
            case NPCName.VIVIAN: GetComponent<VIVIAN>().Chat(); break;
            case NPCName.WATER: GetComponent<WATER>().Chat(); break;
            case NPCName.ASTRAL: GetComponent<ASTRAL>().Chat(); break;
            case NPCName.COAL: GetComponent<COAL>().Chat(); break;
            case NPCName.CLAIRE: GetComponent<CLAIRE>().Chat(); break;
            case NPCName.EMA: GetComponent<EMA>().Chat(); break;
            case NPCName.CAROLINE: GetComponent<CAROLINE>().Chat(); break;
            case NPCName.ARMADEL: GetComponent<ARMADEL>().Chat(); break;
            case NPCName.LOREBRIGHT: GetComponent<LOREBRIGHT>().Chat(); break;
            case NPCName.CLYDE: GetComponent<CLYDE>().Chat(); break;
            case NPCName.LILITH: GetComponent<LILITH>().Chat(); break;
            case NPCName.LIBRARIAN: GetComponent<LIBRARIAN>().Chat(); break;
            case NPCName.BARAX: GetComponent<BARAX>().Chat(); break;
            case NPCName.TRENTON: GetComponent<TRENTON>().Chat(); break;
            case NPCName.LYLE: GetComponent<LYLE>().Chat(); break;
            case NPCName.OATHBIND: GetComponent<OATHBIND>().Chat(); break;
            // GUEST is the only case that calls TALK_TO instead of Chat.
            case NPCName.GUEST: GetComponent<GUEST_NPC>().TALK_TO(); break;
            case NPCName.YANA: GetComponent<YANA>().Chat(); break;
            case NPCName.PARSLEY: GetComponent<PARSLEY>().Chat(); break;
            case NPCName.SARIAH: GetComponent<SARIAH>().Chat(); break;
            case NPCName.WILLOW: GetComponent<WILLOW>().Chat(); break;
            case NPCName.GENEVIVE: GetComponent<GENEVIVE>().Chat(); break;
            case NPCName.HAWK: GetComponent<HAWK>().Chat(); break;
            case NPCName.RILEY: GetComponent<RILEY>().Chat(); break;
            case NPCName.MERC: GetComponent<MERC>().Chat(); break;
            case NPCName.NELSON: GetComponent<NELSON>().Chat(); break;
            // NULL borrows LYLE's component, so an NPC set to NULL talks as LYLE and needs a LYLE
            // component on the object.
            case NPCName.NULL: GetComponent<LYLE>().Chat(); break;
            case NPCName.URSYLA: GetComponent<URSYLA>().Chat(); break;
            case NPCName.ZEAL: GetComponent<ZEAL>().Chat(); break;
            case NPCName.FIONE: GetComponent<FIONE>().Chat(); break;
            case NPCName.PRIZEMASTER: GetComponent<PRIZEMASTER>().Chat(); break;
            case NPCName.BLINDGAZE: GetComponent<BLINDGAZE>().Chat(); break;
            case NPCName.QUILL: GetComponent<QUILL>().Chat(); break;
            case NPCName.TOAN: GetComponent<TOAN>().Chat(); break;
            case NPCName.VERTH: GetComponent<VERTH>().Chat(); break;
            case NPCName.JACKY: GetComponent<JACKY>().Chat(); break;
            case NPCName.RUBY: GetComponent<RUBY>().Chat(); break;
            case NPCName.JITA: GetComponent<JITA>().Chat(); break;
            case NPCName.GWENVERE: GetComponent<GWENVERE>().Chat(); break;
            case NPCName.MISSY: GetComponent<MISSY>().Chat(); break;
            case NPCName.MAKANO: GetComponent<MAKANO>().Chat(); break;
            case NPCName.HARKEN: GetComponent<HARKEN>().Chat(); break;
            case NPCName.LANCEL: GetComponent<LANCEL>().Chat(); break;
            case NPCName.FALCON: GetComponent<FALCON>().Chat(); break;
            case NPCName.KATY: GetComponent<KATY>().Chat(); break;
            case NPCName.EMBER: GetComponent<EMBER>().Chat(); break;
            case NPCName.FANG: GetComponent<FANG>().Chat(); break;
            case NPCName.GERARD: GetComponent<GERARD>().Chat(); break;
            case NPCName.GUPPIE: GetComponent<GUPPIE>().Chat(); break;
            case NPCName.YSMERELDA: GetComponent<YSMERELDA>().Chat(); break;
        }
    }

    /// <summary>
    /// Passes YES on to the same component Talk would use for this Name. ACOLYTE and GUEST have no
    /// case here, so for them Reply does nothing.
    /// </summary>
    public void Reply(bool YES)
    {
        // Mirrors the switch in Talk, so a new name has to be added to both methods, and its
        // component must offer both Chat and Reply.
        switch (Name)
        {
            case NPCName.BETH: GetComponent<BETH>().Reply(YES); break;
            case NPCName.BELLE: GetComponent<BELLE>().Reply(YES); break;
            case NPCName.TEDRA: GetComponent<TEDRA_NPC>().Reply(YES); break;
            case NPCName.BLINDGAZE: GetComponent<BLINDGAZE>().Reply(YES); break;
            case NPCName.MAGGIE: GetComponent<MAGGIE>().Reply(YES); break;
            case NPCName.NECROBUN: GetComponent<BONNIE>().Reply(YES); break;
            case NPCName.MERCHANT: GetComponent<ELINORE>().Reply(YES); break;
            case NPCName.VIVIAN: GetComponent<VIVIAN>().Reply(YES); break;
            case NPCName.WATER: GetComponent<WATER>().Reply(YES); break;
            case NPCName.ASTRAL: GetComponent<ASTRAL>().Reply(YES); break;
            case NPCName.COAL: GetComponent<COAL>().Reply(YES); break;
            case NPCName.CLAIRE: GetComponent<CLAIRE>().Reply(YES); break;
            case NPCName.EMA: GetComponent<EMA>().Reply(YES); break;
            case NPCName.CAROLINE: GetComponent<CAROLINE>().Reply(YES); break;
            case NPCName.ARMADEL: GetComponent<ARMADEL>().Reply(YES); break;
            case NPCName.LOREBRIGHT: GetComponent<LOREBRIGHT>().Reply(YES); break;
            case NPCName.CLYDE: GetComponent<CLYDE>().Reply(YES); break;
            case NPCName.LILITH: GetComponent<LILITH>().Reply(YES); break;
            case NPCName.LIBRARIAN: GetComponent<LIBRARIAN>().Reply(YES); break;
            case NPCName.BARAX: GetComponent<BARAX>().Reply(YES); break;
            case NPCName.TRENTON: GetComponent<TRENTON>().Reply(YES); break;
            case NPCName.LYLE: GetComponent<LYLE>().Reply(YES); break;
            case NPCName.OATHBIND: GetComponent<OATHBIND>().Reply(YES); break;
            case NPCName.YANA: GetComponent<YANA>().Reply(YES); break;
            case NPCName.PARSLEY: GetComponent<PARSLEY>().Reply(YES); break;
            case NPCName.SARIAH: GetComponent<SARIAH>().Reply(YES); break;
            case NPCName.WILLOW: GetComponent<WILLOW>().Reply(YES); break;
            case NPCName.GENEVIVE: GetComponent<GENEVIVE>().Reply(YES); break;
            case NPCName.HAWK: GetComponent<HAWK>().Reply(YES); break;
            case NPCName.RILEY: GetComponent<RILEY>().Reply(YES); break;
            case NPCName.MERC: GetComponent<MERC>().Reply(YES); break;
            case NPCName.NELSON: GetComponent<NELSON>().Reply(YES); break;
            // As in Talk, NULL answers through LYLE.
            case NPCName.NULL: GetComponent<LYLE>().Reply(YES); break;
            case NPCName.URSYLA: GetComponent<URSYLA>().Reply(YES); break;
            case NPCName.ZEAL: GetComponent<ZEAL>().Reply(YES); break;
            case NPCName.FIONE: GetComponent<FIONE>().Reply(YES); break;
            case NPCName.PRIZEMASTER: GetComponent<PRIZEMASTER>().Reply(YES); break;
            case NPCName.QUILL: GetComponent<QUILL>().Reply(YES); break;
            case NPCName.TOAN: GetComponent<TOAN>().Reply(YES); break;
            case NPCName.VERTH: GetComponent<VERTH>().Reply(YES); break;
            case NPCName.JACKY: GetComponent<JACKY>().Reply(YES); break;
            case NPCName.RUBY: GetComponent<RUBY>().Reply(YES); break;
            case NPCName.JITA: GetComponent<JITA>().Reply(YES); break;
            case NPCName.GWENVERE: GetComponent<GWENVERE>().Reply(YES); break;
            case NPCName.MISSY: GetComponent<MISSY>().Reply(YES); break;
            case NPCName.MAKANO: GetComponent<MAKANO>().Reply(YES); break;
            case NPCName.HARKEN: GetComponent<HARKEN>().Reply(YES); break;
            case NPCName.LANCEL: GetComponent<LANCEL>().Reply(YES); break;
            case NPCName.FALCON: GetComponent<FALCON>().Reply(YES); break;
            case NPCName.KATY: GetComponent<KATY>().Reply(YES); break;
            case NPCName.EMBER: GetComponent<EMBER>().Reply(YES); break;
            case NPCName.FANG: GetComponent<FANG>().Reply(YES); break;
            case NPCName.GERARD: GetComponent<GERARD>().Reply(YES); break;
            case NPCName.GUPPIE: GetComponent<GUPPIE>().Reply(YES); break;
            case NPCName.YSMERELDA: GetComponent<YSMERELDA>().Reply(YES); break;
        }
    }

    /// <summary>
    /// Compares x positions only. When the NPC is to the right of the player the sprite is flipped,
    /// and at equal x it is not.
    /// </summary>
    public void FacePlayer()
    {
        // Reads GameMaster.GM.PC directly, so the player object must exist whenever this is
        // called.
        if (transform.position.x > GameMaster.GM.PC.transform.position.x)
        {
            SpriteRen.flipX = true;
        }
        else
        {
            SpriteRen.flipX = false;
        }
    }
}
