using UnityEngine;

/// <summary>
/// Interactable CHEST: the grounded player presses up on it and it opens once. Its CONTENT, a
/// hidden Pickup (usually a child with a DRAW), pops out and is pulled onto the player, who then
/// collects it; without a DRAW it is collected at once. A SAVE_ID of 0 or more keeps the chest
/// open in that COLLECTION slot of the save.
/// </summary>
public class CHEST : MonoBehaviour
{
    public Pickup CONTENT;
    public int SAVE_ID = -1;
    bool OPENED;

    void Awake()
    {
        if (SAVE_ID >= 0 && GameMaster.GM.Save.Data.COLLECTION[SAVE_ID] == SaveSystem.COLLECTABLE.COLLECTED)
        {
            OPENED = true;
            GetComponent<Animator>().SetBool("OPEN", true);
            GetComponent<Collider2D>().enabled = false;
        }
    }

    public void OPEN()
    {
        if (OPENED) { return; }
        OPENED = true;
        GetComponent<Animator>().SetBool("OPEN", true);
        GetComponent<Collider2D>().enabled = false;
        if (SAVE_ID >= 0) { GameMaster.GM.Save.Data.COLLECTION[SAVE_ID] = SaveSystem.COLLECTABLE.COLLECTED; }
        CONTENT.gameObject.SetActive(true);
        CONTENT.transform.position = transform.position;
        DRAW D = CONTENT.GetComponent<DRAW>();
        if (D != null) { D.DRAW_IN(GameMaster.GM.PC.transform); }
        else { CONTENT.Collect(GameMaster.GM.PC); }
    }
}
