/*
 * Models a door whose collider blocks the way while it is closed. Awake opens BOSSLOCK doors
 * directly and closes every other type, UNLOCKED included, through LOCKDOWN. HITOPEN uses the
 * player's own key and OPEN uses the key of a JesterBall's owner, and both act only on LOCKED and
 * CRYSTAL doors. A door opens with a held key, or else by spending an ARCANE_KEY pocket item;
 * UNLOCK then drops the collider, calls the player's USE_KEY and plays the open animation.
 */
using UnityEngine;

public class Door : MonoBehaviour
{
    public enum LOCKTYPE { UNLOCKED, LOCKED, BOSSLOCK, CRYSTAL, SWITCH, ARCADE_DOOR, }
    public LOCKTYPE LOCK;
    Animator ANIM;
    Collider2D COLL;

    private void Awake()
    {
        ANIM = GetComponent<Animator>();
        COLL = GetComponent <Collider2D>();

        if (LOCK == LOCKTYPE.BOSSLOCK)
        {
            // Opened directly rather than through UNLOCK, so no key is used at load.
            COLL.enabled = false;
            ANIM.SetBool("OPEN", true);
        }
        else
        {
            LOCKDOWN();
        }
    }

    public void HITOPEN() //DID WE JUST OPEN THIS?
    {
        // Any other lock type returns without effect. LOCKED plays LEVEL_SFX 49 and CRYSTAL plays
        // 48. The arcane-key path clears the pocket item, and UNLOCK still calls USE_KEY.
        switch (LOCK)
        {
            default:
                return;
            case LOCKTYPE.LOCKED:
                if (GameMaster.GM.PC.Key != null)
                {
                    GameMaster.GM.LEVEL.LEVEL_SFX(49);
                    UNLOCK(); //Unlock
                }
                else if (GameMaster.GM.PC.POCKET == PlayerCharacter.POCKET_ITEM.ARCANE_KEY) //Magic Key?
                {
                    GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.NULL);
                    GameMaster.GM.LEVEL.LEVEL_SFX(49);
                    UNLOCK(); //Unlock
                }
                break;
            case LOCKTYPE.CRYSTAL:
                if (GameMaster.GM.PC.Key != null)
                {
                    GameMaster.GM.LEVEL.LEVEL_SFX(48);
                    UNLOCK(); //Unlock
                }
                else if (GameMaster.GM.PC.POCKET == PlayerCharacter.POCKET_ITEM.ARCANE_KEY)
                {
                    GameMaster.GM.LEVEL.LEVEL_SFX(48);
                    UNLOCK();
                    GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.NULL);
                }
                break;
        }
    }

    public void OPEN(JesterBall JB)
    {
        switch (LOCK)
        {
            default:
                return;
            case LOCKTYPE.LOCKED:
                // The key is read from the ball's owner, but the arcane-key fallback and the
                // USE_KEY call in UNLOCK both use GameMaster's PC.
                if (JB.Owner.Key != null)
                {
                    GameMaster.GM.LEVEL.LEVEL_SFX(49);
                    UNLOCK(); //Unlock
                }
                else if (GameMaster.GM.PC.POCKET == PlayerCharacter.POCKET_ITEM.ARCANE_KEY) //Magic Key?
                {
                    GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.NULL);
                    GameMaster.GM.LEVEL.LEVEL_SFX(49);
                    UNLOCK(); //Unlock
                }
                break;
            case LOCKTYPE.CRYSTAL:
                if (JB.Owner.Key != null)
                {
                    GameMaster.GM.LEVEL.LEVEL_SFX(48);
                    UNLOCK(); //Unlock
                }
                else if (GameMaster.GM.PC.POCKET == PlayerCharacter.POCKET_ITEM.ARCANE_KEY)
                {
                    UNLOCK();
                    GameMaster.GM.LEVEL.LEVEL_SFX(48);
                    GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.NULL);
                }
                break;
        }
    }

    /// <summary>
    /// Public, so a door can be closed again. It undoes UNLOCK's collider and animation changes but
    /// gives no key back.
    /// </summary>
    public void LOCKDOWN() //Locked when it shouldn't be?
    {
        COLL.enabled = true;
        ANIM.SetBool("OPEN", false);
    }

    public void UNLOCK()
    {
        COLL.enabled = false; //Nice and simple
        GameMaster.GM.PC.USE_KEY();
        ANIM.SetBool("OPEN", true);
    }
}
