using UnityEngine;

/// <summary>
/// Interactable CANNON. Touching it (Contact) loads the player: SHOOT hides the player inside and
/// sets the CANNON status, in which the player is pinned here and the camera looks along DIR.
/// Pressing A (PlayerCharacter.AButton, CurInt.COMMAND) fires the player along DIR. A ball that
/// flies in is shot out along DIR straight away.
/// </summary>
public class BoostCannon : MonoBehaviour
{
    public MotherBrain.DIRECTION DIR = MotherBrain.DIRECTION.UP;

    public void SHOOT(PlayerCharacter PC)
    {
        PC.HALT_SPEED();
        PC.transform.parent = null;
        PC.transform.position = transform.position;
        PC.SLOT_INT(GetComponent<Interactable>());
        PC.PSTATUS = PlayerCharacter.STATUS.CANNON;
        PC.Grounded = false;
        PC.Hide(true);
        GetComponent<Animator>().SetTrigger("LOAD");
    }

    public void FIRECOMMAND()
    {
        PlayerCharacter PC = GameMaster.GM.PC;
        PC.Hide(false);
        PC.CannonBoost(DIR);
        GetComponent<Animator>().SetTrigger("FIRE");
        // The collider, switched off when the player got in, comes back after the cooldown.
        GetComponent<Interactable>().CD();
    }

    public void ShootBall(JesterBall Ball)
    {
        Ball.transform.position = transform.position;
        Ball.ForceBounce(DIR);
        GetComponent<Animator>().SetTrigger("FIRE");
    }
}
