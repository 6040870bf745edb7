/*
 * Tracks the opposing team in the dodgeball minigame. Each player's BONK calls PLAYER_DIED, which
 * ends the game once every listed enemy has STATUS DEAD; an empty list counts as done. END_GAME
 * moves quest 25 from STAGE1 to STAGE2 on the first win, reports to GameMaster, and deactivates
 * this object, along with the players and balls parented under it.
 */
using System.Collections.Generic;
using UnityEngine;

public class DODGEBALL_GAME : MonoBehaviour
{
    public List<DODGEBALL_PLAYER> ENEMY_TEAM;
    bool ENDING;

    public void PLAYER_DIED()
    {
        print("BONK");
        if (COMPLETE_CHECK()) //All dead?
        { //You win
            print("GAME OVER");
            END_GAME();
        }
    }

    void END_GAME()
    {
        if (GameMaster.GM.Save.Data.Quests[25] == SaveSystem.Quest.STAGE1)
        {
            GameMaster.GM.Save.Data.Quests[25] = SaveSystem.Quest.STAGE2;
            GameMaster.GM.DODGEBALL_COMPLETE(true);
        }
        else
        {
            GameMaster.GM.DODGEBALL_COMPLETE(false);
        }

        gameObject.SetActive(false);
    }

    bool COMPLETE_CHECK()
    {
        ENDING = true; //GG

        foreach (DODGEBALL_PLAYER ENEMY in ENEMY_TEAM)
        {
            if (ENEMY.STATUS != DODGEBALL_PLAYER.PLAYER_STATE.DEAD)
            {
                ENDING = false;
                break;
            }
        }
        return (ENDING);
    }
}
