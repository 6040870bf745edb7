/*
 * Wraps the player and the ball sideways between paired zones. Something moving toward this zone's
 * side has its x set to the PARTNER's x, while its y is kept and its z is set to 0.
 */
using UnityEngine;

public class WARP_ZONE : MonoBehaviour
{
    public enum SIDE
    {
        LEFT, RIGHT
    }

    public SIDE WARP_SIDE;
    public Transform PARTNER;

    public void TOUCH()
    {
        switch(WARP_SIDE)
        {
            case SIDE.LEFT:
                // The player warps only when facing out through this zone's side, so standing in
                // the zone while facing back does nothing.
                if(GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.LEFT)
                {
                    GameMaster.GM.PC.transform.position = new Vector3(PARTNER.transform.position.x, GameMaster.GM.PC.transform.position.y,0f);
                }
                break;
            case SIDE.RIGHT:
                if(GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.RIGHT)
                {
                    GameMaster.GM.PC.transform.position = new Vector3(PARTNER.transform.position.x, GameMaster.GM.PC.transform.position.y,0f);
                }
                break;
        }
        // An IDLE ball is moved onto the player after every touch, whether a warp happened or not,
        // so it stays with the player.
        if(GameMaster.GM.PC.Ball.STATUS == JesterBall.STATE.IDLE)
        {
            GameMaster.GM.PC.Ball.transform.position = GameMaster.GM.PC.transform.position;
        }
    }

    /// <summary>
    /// The ball warps when its DIR points toward this side: LEFT, UPLEFT or DOWNLEFT for a left
    /// zone, and the three rightward directions for a right zone. Straight up or down never warps.
    /// </summary>
    public void BALL_TOUCH(JesterBall JB)
    {
        switch(WARP_SIDE)
        {
            case SIDE.LEFT:
                switch(JB.DIR)
                {
                    case MotherBrain.DIRECTION.LEFT:
                        JB.transform.position = new Vector3(PARTNER.transform.position.x, JB.transform.position.y,0f);
                        break;
                    case MotherBrain.DIRECTION.UPLEFT:
                        JB.transform.position = new Vector3(PARTNER.transform.position.x, JB.transform.position.y,0f);
                        break;
                    case MotherBrain.DIRECTION.DOWNLEFT:
                        JB.transform.position = new Vector3(PARTNER.transform.position.x, JB.transform.position.y,0f);
                        break;
                }
                break;
            case SIDE.RIGHT:
                switch(JB.DIR)
                {
                    case MotherBrain.DIRECTION.RIGHT:
                        JB.transform.position = new Vector3(PARTNER.transform.position.x, JB.transform.position.y,0f);
                        break;
                    case MotherBrain.DIRECTION.DOWNRIGHT:
                        JB.transform.position = new Vector3(PARTNER.transform.position.x, JB.transform.position.y,0f);
                        break;
                    case MotherBrain.DIRECTION.UPRIGHT:
                        JB.transform.position = new Vector3(PARTNER.transform.position.x, JB.transform.position.y,0f);
                        break;
                }
                break;
        }
    }
}
