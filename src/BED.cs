using UnityEngine;

/// <summary>
/// Interactable BED: after a yes to "TAKE A NAP?" the player lies down here, asleep (SLEEPING) and
/// back at full health, until a jump wakes them.
/// </summary>
public class BED : MonoBehaviour
{
    public void SLEEPY_TIME()
    {
        PlayerCharacter PC = GameMaster.GM.PC;
        PC.HALT_SPEED();
        PC.transform.position = transform.position;
        PC.PSTATUS = PlayerCharacter.STATUS.SLEEPING;
        PC.HEAL(3);
        PC.AnimTrigger("SLEEP");
    }
}
