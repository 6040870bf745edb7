/*
 * Moves a dog-and-cart pair in one direction. GO starts it only from IDLE, FixedUpdate slides it
 * to DEST at 2 units a step scaled by TimeMulti, and ARRIVED stops both animators and flips the
 * dog. Once ARRIVED, GO does nothing, so the trip runs once unless STATUS is set back.
 */
using UnityEngine;

public class DOG_CART : MonoBehaviour
{
    public Animator DOG;
    public Animator CART;

    public Vector3 DEST;

    public enum STATE { IDLE, MOVING, ARRIVED }
    public STATE STATUS;

    private void FixedUpdate()
    {
        if (STATUS == STATE.MOVING) //Move towards destination
        {
            transform.position = Vector3.MoveTowards(transform.position, DEST, GameMaster.GM.TimeMulti * 2);

            if (transform.position == DEST)
            {
                ARRIVED();
            }
        }
    }

    public void GO()
    {
        if (STATUS == STATE.IDLE)
        {
            STATUS = STATE.MOVING;
            DOG.GetComponent<SpriteRenderer>().flipX = false; //Move right!

            DOG.SetBool("MOVING", true);
            CART.SetBool("MOVING", true);
        }
    }

    private void ARRIVED()
    {
        DOG.GetComponent<SpriteRenderer>().flipX = true; //Move back to idle
        STATUS = STATE.ARRIVED;
        DOG.SetBool("MOVING", false);
        CART.SetBool("MOVING", false);
    }
}
