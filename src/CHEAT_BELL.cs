using UnityEngine;

/// <summary>
/// Interactable CHEAT_BELL, rung by the ball. When every CHEAT_TURNER in TURNERS shows the face in
/// CODE at the same index, the bell reveals REWARD.
/// </summary>
public class CHEAT_BELL : MonoBehaviour
{
    public CHEAT_TURNER[] TURNERS;
    public int[] CODE;
    public GameObject REWARD;

    public void CHECK_CODE()
    {
        GetComponent<Animator>().SetTrigger("RING");
        for (int i = 0; i < TURNERS.Length; i++)
        {
            if (TURNERS[i].FACE != CODE[i]) { return; }
        }
        REWARD.SetActive(true);
    }
}
