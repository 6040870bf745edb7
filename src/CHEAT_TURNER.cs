using UnityEngine;

/// <summary>
/// On a Floor of type CHEAT_BLOCK: each bonk from the ball or a landing player turns it to its next
/// face. A CHEAT_BELL reads FACE to check its code.
/// </summary>
public class CHEAT_TURNER : MonoBehaviour
{
    public int FACES = 4;
    public int FACE;

    public void BONK()
    {
        FACE = (FACE + 1) % FACES;
        Animator ANIM = GetComponent<Animator>();
        ANIM.SetInteger("FACE", FACE);
        ANIM.SetTrigger("BONK");
    }
}
