/*
 * Pushes the player by FORCE each time Apply is called.
 */
using UnityEngine;

public class WIND_ZONE : MonoBehaviour
{
    public Vector3 FORCE;

    public void Apply()
    {
        GameMaster.GM.PC.transform.position += FORCE;
    }
}
