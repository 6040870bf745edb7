/*
 * Fires the Animator trigger named TRIGGER every time this object becomes enabled.
 */
using UnityEngine;

public class ANIM_ENABLE : MonoBehaviour
{
    public string TRIGGER;
    private void OnEnable()
    {
        GetComponent<Animator>().SetTrigger(TRIGGER);
    }
}
