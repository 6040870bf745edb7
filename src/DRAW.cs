/*
 * Pulls this object toward a Transform after DRAW_IN, re-reading the target's position every step.
 * SPEED grows by 0.5 each step, so step n moves up to 0.5n units scaled by TimeMulti, snapped by
 * PixelLock. On exact arrival a PICKUP calls its Pickup's DRAW_COLLECT, while ENEMY does nothing.
 * SPEED keeps its value for any later DRAW_IN.
 */
using UnityEngine;

public class DRAW : MonoBehaviour
{
    enum STATE { IDLE, MOVING}
    STATE STATUS;

    Transform TARGET; //Moves this way to pop out of spot
    float SPEED = 0; //SECRET SPEEDY ACCELERATOR
    public enum DRAW_TYPE { PICKUP, ENEMY} //Changes delete or respawn or SHIT
    public DRAW_TYPE TYPE;

    public void DRAW_IN(Transform T)
    {
        TARGET = T;
        STATUS = STATE.MOVING;
    }

    private void FixedUpdate()
    {
        if (STATUS == STATE.MOVING)
        {
            SPEED += 0.5f;
            transform.position = MotherBrain.MB.PixelLock(Vector3.MoveTowards(transform.position, TARGET.position, GameMaster.GM.TimeMulti * SPEED));

            if (transform.position == TARGET.position)
            {
                STATUS = STATE.IDLE;

                switch (TYPE)
                {
                    case DRAW_TYPE.PICKUP: //OPEN THE PACK!
                        GetComponent<Pickup>().DRAW_COLLECT();
                        break;
                    case DRAW_TYPE.ENEMY:

                        break;
                }
            }
        }
    }
}
