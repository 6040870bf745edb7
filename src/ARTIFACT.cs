/*
 * Controls an item the player can take only after earning it. Awake checks a fixed slot in the
 * save's COLLECTION array for PICKUP. If that slot is COLLECTED, the item turns LIVE and its first
 * child is hidden; otherwise the sprite is removed and STATUS keeps its serialized value. EQUIP
 * then acts on that state: a PETRIFIED item shows a hint, and a LIVE item goes into the player's
 * pocket with its sprite passed to PC.ITEM_GET. On the demo platform every artifact is forced
 * PETRIFIED with no sprite.
 */
using System.Collections.Generic;
using UnityEngine;

public class ARTIFACT : MonoBehaviour
{
    /// <summary>
    /// Which pocket item this object grants; it also selects the COLLECTION slot read in Awake and
    /// the hint text shown in EQUIP.
    /// </summary>
    public PlayerCharacter.POCKET_ITEM PICKUP;
    /// <summary>
    /// Public, so its serialized value is the starting state; Awake writes PETRIFIED only on the
    /// demo platform and LIVE only when the matching slot is collected.
    /// </summary>
    public STATE STATUS;
    void Awake()
    {
        // The demo check runs first and returns, so no COLLECTION slot is read and EQUIP can only
        // show the hint.
        if (GameMaster.GM.DEPLOY_PLATFORM == GameMaster.PLATFORM.DEMO)
        {
            STATUS = STATE.PETRIFIED;
            GetComponent<SpriteRenderer>().sprite = null;
            return;
        }
        // Each pocket item maps to one COLLECTION index: MOURN_SUIT through BONNIE_SCYTHE use 23
        // to 30 in order, then GOLDEN_BANDAGE uses 32. A PICKUP with no case here changes nothing,
        // keeping the scene's sprite and serialized STATUS.
        switch (PICKUP)
        {
            case PlayerCharacter.POCKET_ITEM.MOURN_SUIT:
                // Example: if COLLECTION[23] is COLLECTED, STATUS becomes LIVE, child 0 is
                // deactivated and the sprite stays for EQUIP to pass on; for any other value the
                // sprite is cleared and child 0 stays as placed.
                if (GameMaster.GM.Save.Data.COLLECTION[23] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    STATUS = STATE.LIVE;
                    transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    GetComponent<SpriteRenderer>().sprite = null;
                }
                break;
            case PlayerCharacter.POCKET_ITEM.HEARTH_BOOT:
                if (GameMaster.GM.Save.Data.COLLECTION[24] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    STATUS = STATE.LIVE;
                    transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    GetComponent<SpriteRenderer>().sprite = null;
                }
                break;
            case PlayerCharacter.POCKET_ITEM.FORGE_ARMOR:
                if (GameMaster.GM.Save.Data.COLLECTION[25] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    STATUS = STATE.LIVE;
                    transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    GetComponent<SpriteRenderer>().sprite = null;
                }
                break;
            case PlayerCharacter.POCKET_ITEM.OATH_WRAP:
                if (GameMaster.GM.Save.Data.COLLECTION[26] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    STATUS = STATE.LIVE;
                    transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    GetComponent<SpriteRenderer>().sprite = null;
                }
                break;
            case PlayerCharacter.POCKET_ITEM.LORE_BOOK:
                if (GameMaster.GM.Save.Data.COLLECTION[27] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    STATUS = STATE.LIVE;
                    transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    GetComponent<SpriteRenderer>().sprite = null;
                }
                break;
            case PlayerCharacter.POCKET_ITEM.GRAVE_MASK:
                if (GameMaster.GM.Save.Data.COLLECTION[28] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    STATUS = STATE.LIVE;
                    transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    GetComponent<SpriteRenderer>().sprite = null;
                }
                break;
            case PlayerCharacter.POCKET_ITEM.GAZE_RING:
                if (GameMaster.GM.Save.Data.COLLECTION[29] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    STATUS = STATE.LIVE;
                    transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    GetComponent<SpriteRenderer>().sprite = null;
                }
                break;
            case PlayerCharacter.POCKET_ITEM.BONNIE_SCYTHE:
                if (GameMaster.GM.Save.Data.COLLECTION[30] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    STATUS = STATE.LIVE;
                    transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    GetComponent<SpriteRenderer>().sprite = null;
                }
                break;
            case PlayerCharacter.POCKET_ITEM.GOLDEN_BANDAGE:
                // GOLDEN_BANDAGE reads index 32, not 31, the one gap in the otherwise consecutive
                // run of slots.
                if (GameMaster.GM.Save.Data.COLLECTION[32] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    STATUS = STATE.LIVE;
                    transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    GetComponent<SpriteRenderer>().sprite = null;
                }
                break;
        }

    }
    /// <summary>
    /// Shared hint buffer, cleared before each PETRIFIED message so hints never stack.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();
    /// <summary>
    /// Called when the player interacts; the outcome depends on STATUS as left by Awake and, when
    /// LIVE, on what the player already holds.
    /// </summary>
    public void EQUIP()
    {
        switch (STATUS)
        {
            case STATE.PETRIFIED:
                // The clear happens before the inner switch, but InitiateChat is called inside
                // each case, so a PICKUP without a case shows nothing.
                Chatter.Clear();
                switch (PICKUP)
                {
                    case PlayerCharacter.POCKET_ITEM.MOURN_SUIT:
                        // Hints pass 0, 0 as the numeric arguments and an empty speaker name,
                        // unlike the named NPC lines elsewhere.
                        Chatter.Add(UI.CreateSpeech(0, 0, "AID A CHILD OF MOURNLESS*" +
                            "TO RECEIVE HER GIFT.", "", 0));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        break;
                    case PlayerCharacter.POCKET_ITEM.HEARTH_BOOT:
                        Chatter.Add(UI.CreateSpeech(0, 0, "TRY TO AID A WILD DAUGHTER*" +
                            "OF HEARTHLOVE TO RECEIVE*" +
                            "HER GIFT.", "", 0));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        break;
                    case PlayerCharacter.POCKET_ITEM.FORGE_ARMOR:
                        Chatter.Add(UI.CreateSpeech(0, 0, "ASSIST A SON OF CRADLEFORGE*" +
                            "IN THEIR CRAFT TO RECEIVE*" +
                            "HER GIFT.", "", 0));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        break;
                    case PlayerCharacter.POCKET_ITEM.OATH_WRAP:
                        Chatter.Add(UI.CreateSpeech(0, 0, "EARN THE APPROVAL OF A*" +
                            "DAUGHTER OF OATHBIND TO*" +
                            "RECEIVE HER GIFT.", "", 0));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        break;
                    case PlayerCharacter.POCKET_ITEM.LORE_BOOK:
                        Chatter.Add(UI.CreateSpeech(0, 0, "AID A SON OF LOREBRIGHT TO*" +
                            "EARN HER GIFT.", "", 0));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        break;
                    case PlayerCharacter.POCKET_ITEM.GRAVE_MASK:
                        Chatter.Add(UI.CreateSpeech(0, 0, "AID AN OUTCAST TO RECEIVE*" +
                            "COLORGRAVE'S GIFT.", "", 0));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        break;
                    case PlayerCharacter.POCKET_ITEM.GAZE_RING:
                        Chatter.Add(UI.CreateSpeech(0, 0, "AID A DAUGHTER OF BLINDGAZE*" +
                            "TO SEE THE STARS TO*" +
                            "RECEIVE HER GIFT.", "", 0));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        break;
                    case PlayerCharacter.POCKET_ITEM.BONNIE_SCYTHE:
                        Chatter.Add(UI.CreateSpeech(0, 0, "FOR ME TO BE FOUND WE MUST*" +
                            "BOTH BE LOST.", "", 0));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        break;
                    case PlayerCharacter.POCKET_ITEM.GOLDEN_BANDAGE:
                        Chatter.Add(UI.CreateSpeech(0, 0, "LEARN OF THE ONE WHO SEEKS*" +
                            "BLOOMS TO EARN ARMADEL'S*" +
                            "GIFT.", "", 0));
                        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                        break;
                }

                break;
            case STATE.LIVE:
                // Skips re-equipping the item already in the pocket, so interacting again does
                // nothing and ITEM_GET runs only when the pocket actually changes.
                if (PICKUP != GameMaster.GM.PC.POCKET)
                {
                    // The pocket is set before ITEM_GET; the sprite passed is the one Awake kept
                    // because the item was collected.
                    GameMaster.GM.PC.EQUIP_POCKET(PICKUP);
                    GameMaster.GM.PC.ITEM_GET(GetComponent<SpriteRenderer>().sprite);
                }
                break;
        }
    }
    /// <summary>
    /// PETRIFIED is declared first, so it is the default value of STATUS.
    /// </summary>
    public enum STATE
    {
        PETRIFIED,
        LIVE
    }
}
