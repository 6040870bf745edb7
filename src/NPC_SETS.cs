/*
 * Turns all three sets off, then switches exactly one back on at random.
 */
using UnityEngine;

public class NPC_SETS : MonoBehaviour
{
    public GameObject SetA;
    public GameObject SetB;
    public GameObject SetC;

    int DICE;
    private void Awake()
    {
        SetA.SetActive(false);
        SetB.SetActive(false);
        SetC.SetActive(false);

        DICE = Random.Range(0, 100);

        // A roll of 66 to 99 picks SetA (34 values), 33 to 65 picks SetB, and 0 to 32 picks SetC.
        if (DICE >= 66) SetA.SetActive(true);
        else if (DICE >= 33) SetB.SetActive(true);
        else SetC.SetActive(true);
    }
}
