using UnityEngine;

public class BOSS : MonoBehaviour
{
    public enum BTYPE
    {
        ROCKER,
        SWAMP,
        LEER,
        BONNIE
    }

    public void Hit()
    {
    }

    public void BallHit(JesterBall Ball)
    {

    }

    public void HurtPlayer(PlayerCharacter PC)
    {

    }
}
