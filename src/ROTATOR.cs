using UnityEngine;

/// <summary>
/// Spins its object about z by RotationSpeed degrees per physics step. MALICE1 reverses and
/// doubles RotationSpeed on its chains as it loses HP.
/// </summary>
public class ROTATOR : MonoBehaviour
{
    public float RotationSpeed;

    void FixedUpdate()
    {
        transform.Rotate(0, 0, RotationSpeed * GameMaster.GM.TimeMulti);
    }
}
