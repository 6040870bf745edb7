/*
 * Leaves this wall's 2D collider on only in the malice, nightmare and arcade game modes, and
 * switches it off in any other mode during Awake.
 */
using UnityEngine;

public class ARCADE_WALL : MonoBehaviour
{
    void Awake()
    {
        switch (GameMaster.GM.GMODE)
        {
            case GameMaster.GAME_MODE.ADVENTURE_MALICE:
                break;
            case GameMaster.GAME_MODE.ADVENTURE_NIGHTMARE:
                break;
            case GameMaster.GAME_MODE.ARCADE:
                break;
            default:
                GetComponent<Collider2D>().enabled = false;
                break;
        }
    }
}
