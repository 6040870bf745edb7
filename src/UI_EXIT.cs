/*
 * Shows child 0 and hides child 1 when GMODE is ARCADE or the game was paused from the overworld;
 * in every other case it shows child 1 and hides child 0.
 */
using UnityEngine;

public class UI_EXIT : MonoBehaviour
{
    void OnEnable()
    {
        if(GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
        {
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(false);

        }
        else if (GameMaster.GM.PAUSED_STATE == GameMaster.STATE.OVERWORLD)
        {
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            transform.GetChild(1).gameObject.SetActive(true);
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
