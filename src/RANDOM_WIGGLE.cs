/*
 * Every FRAME_DELAY physics ticks, picks an axis at even odds and steps one unit toward the
 * position saved in Awake, or one unit up or right when level with it, so the object jitters
 * within one unit of that point.
 */
using UnityEngine;

public class RANDOM_WIGGLE : MonoBehaviour
{
    private int FRAMES;
    public int FRAME_DELAY;
    int DICE;
    Vector3 HOME;
    bool POSITIVE = true;

    private void Awake() {
        HOME = transform.position;
    }

    private void FixedUpdate() {
        FRAMES--;
        if(FRAMES <= 0) {
            FRAMES = FRAME_DELAY;
            DICE = Random.Range(0, 100);
            if(DICE >= 50) {
                if (transform.position.y > HOME.y) {
                    transform.position -= Vector3.up;
                }else {
                    transform.position += Vector3.up;
                }
            }else {
                if (transform.position.x > HOME.x) {
                    transform.position -= Vector3.right;
                } else {
                    transform.position += Vector3.right;
                }
            }
        }
    }
}
