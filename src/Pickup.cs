using UnityEngine;

/// <summary>
/// A collectable driven by an Interactable of type PICKUP (touched by the player, or by the ball
/// when ChimeCheck allows) or BAKING_STALL (interacted with). Collect gives what Type says: coins,
/// a heart, a key that follows the player, a saved book, oathblade, lost soul or level rose, or
/// food that the player eats. Food comes back after the Interactable's cooldown, which ends in
/// OFF_CD; a saved collectable already in the save does not appear.
/// </summary>
public class Pickup : MonoBehaviour
{
    public enum PType { COIN, HEART, KEY, CRYSTALKEY, BOOK, OATHBLADE, SOUL, ROSE, COOKIE, CUPCAKE, PANCAKE, PHANTOM_FLAN, STAR_ESPRESSO }
    public PType Type;
    // Coins given by a COIN; the save slot of a BOOK, OATHBLADE or SOUL; 1 to 3 for a level's ROSE.
    public int VALUE = 1;

    enum STATE { READY, COOLDOWN, HELD, TAKEN }
    STATE STATUS;
    Vector3 ORIGIN;
    Transform HOME;
    SpriteRenderer SPR;
    Collider2D COLL;

    void Awake()
    {
        ORIGIN = transform.position;
        HOME = transform.parent;
        SPR = GetComponent<SpriteRenderer>();
        COLL = GetComponent<Collider2D>();
    }

    // In Start, so that the level has registered itself with GameMaster (ROSE reads LEVEL.ID).
    void Start()
    {
        if (SAVED()) { TAKE(); }
    }

    bool SAVED()
    {
        SaveSystem.PlayerSave D = GameMaster.GM.Save.Data;
        switch (Type)
        {
            case PType.BOOK: return D.BOOKS[VALUE] == SaveSystem.COLLECTABLE.COLLECTED;
            case PType.OATHBLADE: return D.SWORDS[VALUE];
            case PType.SOUL: return D.SOULS[VALUE] == SaveSystem.COLLECTABLE.COLLECTED;
            case PType.ROSE: return ROSE() == SaveSystem.COLLECTABLE.COLLECTED;
        }
        return false;
    }

    SaveSystem.COLLECTABLE ROSE()
    {
        SaveSystem.LEVEL L = GameMaster.GM.Save.Data.LEVELS[GameMaster.GM.LEVEL.ID];
        return VALUE == 1 ? L.FIRSTROSE : VALUE == 2 ? L.SECONDROSE : L.THIRDROSE;
    }

    bool FOOD()
    {
        switch (Type)
        {
            case PType.COOKIE: case PType.CUPCAKE: case PType.PANCAKE: case PType.PHANTOM_FLAN: case PType.STAR_ESPRESSO: return true;
        }
        return false;
    }

    /// <summary>
    /// The ball may take anything but food, which has to be eaten by the player.
    /// </summary>
    public bool ChimeCheck()
    {
        return STATUS == STATE.READY && !FOOD();
    }

    public void Collect(PlayerCharacter PC)
    {
        if (STATUS != STATE.READY) { return; }
        switch (Type)
        {
            case PType.COIN:
                GameMaster.GM.Save.ADDCOINS(VALUE);
                TAKE();
                break;
            case PType.HEART:
                PC.Heal(1);
                TAKE();
                break;
            case PType.KEY:
            case PType.CRYSTALKEY:
                // The key rides above the player's head until a door uses it or KEY_RESET sends
                // it home.
                STATUS = STATE.HELD;
                COLL.enabled = false;
                PC.GetKey(this);
                transform.position = PC.transform.position + Vector3.up * 16;
                break;
            case PType.BOOK:
                GameMaster.GM.Save.Data.BOOKS[VALUE] = SaveSystem.COLLECTABLE.COLLECTED;
                PC.ITEM_GET(SPR.sprite);
                TAKE();
                break;
            case PType.OATHBLADE:
                GameMaster.GM.Save.Data.SWORDS[VALUE] = true;
                PC.ITEM_GET(SPR.sprite);
                TAKE();
                break;
            case PType.SOUL:
                GameMaster.GM.Save.Data.SOULS[VALUE] = SaveSystem.COLLECTABLE.COLLECTED;
                TAKE();
                break;
            case PType.ROSE:
                SaveSystem.LEVEL L = GameMaster.GM.Save.Data.LEVELS[GameMaster.GM.LEVEL.ID];
                if (VALUE == 1) { L.FIRSTROSE = SaveSystem.COLLECTABLE.COLLECTED; }
                else if (VALUE == 2) { L.SECONDROSE = SaveSystem.COLLECTABLE.COLLECTED; }
                else { L.THIRDROSE = SaveSystem.COLLECTABLE.COLLECTED; }
                TAKE();
                break;
            default:
                PC.Eat(Type);
                // Stall food grows back after the Interactable's cooldown; a drawn prize is gone.
                Interactable I = GetComponent<Interactable>();
                if (I == null) { TAKE(); break; }
                STATUS = STATE.COOLDOWN;
                SPR.enabled = false;
                I.CD();
                break;
        }
    }

    void TAKE()
    {
        STATUS = STATE.TAKEN;
        gameObject.SetActive(false);
    }

    public void OFF_CD()
    {
        if (STATUS == STATE.COOLDOWN)
        {
            STATUS = STATE.READY;
            SPR.enabled = true;
        }
    }

    /// <summary>
    /// Claire's stall food, switched on after her ingredient turn-in.
    /// </summary>
    public void Enable_Food()
    {
        STATUS = STATE.READY;
        SPR.enabled = true;
        COLL.enabled = true;
    }

    /// <summary>
    /// DRAW has pulled this prize onto the player.
    /// </summary>
    public void DRAW_COLLECT()
    {
        Collect(GameMaster.GM.PC);
    }

    /// <summary>
    /// A carried key goes back where it was found and can be picked up again.
    /// </summary>
    public void KEY_RESET()
    {
        transform.parent = HOME;
        transform.position = ORIGIN;
        STATUS = STATE.READY;
        SPR.enabled = true;
        COLL.enabled = true;
    }
}
