/*
 * WarpBall moves a ball to the partner hole after calling CD on the partner's Interactable.
 */
using UnityEngine;

public class WarpHole : MonoBehaviour
{
    public WarpHole Partner;
    public void WarpBall(JesterBall Ball)
    {
        Partner.GetComponent<Interactable>().CD();
        Ball.transform.position = Partner.transform.position;
    }
    public void WarpPlayer(PlayerCharacter PC)
    {

    }
}
