using UnityEngine;

/// <summary>
/// Interactable SKIP_CANNON (arcade): the grounded player climbs in and is fired past the next
/// stretch of levels by GameMaster.ARACADE_SKIP, whose sequence shows the player again.
/// </summary>
public class SKIP_CANNON : MonoBehaviour
{
    public void TOUCH()
    {
        PlayerCharacter PC = GameMaster.GM.PC;
        PC.HALT_SPEED();
        PC.transform.position = transform.position;
        PC.Hide(true);
        GetComponent<Animator>().SetTrigger("FIRE");
        GameMaster.GM.ARACADE_SKIP();
    }
}
