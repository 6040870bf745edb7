/*
 * Steps an effect object one unit along x every third physics step. Its direction is taken from
 * the player's facing, captured on enable only while in game.
 */
using UnityEngine;

public class FX_MOVER : MonoBehaviour
{
    MotherBrain.DIRECTION DIR;
    int FRAMEDEL;

    private void OnEnable()
    {
        if (GameMaster.GM.GAMESTATE == GameMaster.STATE.INGAME)
        {
            DIR = GameMaster.GM.PC.FACING;
        }
    }

    private void FixedUpdate()
    {
        // FRAMEDEL starts at 0, so the first step moves at once, then waits two steps (2, 1, 0)
        // before moving again.
        if (FRAMEDEL <= 0)
        {
            FRAMEDEL = 2;
            if (DIR == MotherBrain.DIRECTION.LEFT)
            {
                transform.position += Vector3.right;
            }
            else
            {
                transform.position -= Vector3.right;
            }

        }
        else
        {
            FRAMEDEL--;
        }
    }
}
