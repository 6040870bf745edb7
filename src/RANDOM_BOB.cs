/*
 * Bobs the object one unit per step, taking a step every FRAME_DELAY physics ticks and reversing
 * after MAX_MOVE steps. The first step goes up and reverses at once, so with MAX_MOVE 4 it swings
 * between start+1 and start-3.
 */
using UnityEngine;

public class RANDOM_BOB : MonoBehaviour
{
    private int FRAMES;
    public int FRAME_DELAY;
    bool POSITIVE = true;
    private int TO_MOVE;
    public int MAX_MOVE;

    private void FixedUpdate() {
        FRAMES--;
        if(FRAMES <= 0) {
            FRAMES = FRAME_DELAY;
            TO_MOVE--;
            if (POSITIVE) {
                transform.position += Vector3.up;
            } else {
                transform.position -= Vector3.up;
            }
            if(TO_MOVE <= 0) {
                NEW_MOVE();
            }
        }
    }

    private void NEW_MOVE() {
        FRAMES = FRAME_DELAY;
        POSITIVE = !POSITIVE;
        TO_MOVE = MAX_MOVE;
    }
}
