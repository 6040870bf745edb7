using System.Collections.Generic;
using UnityEngine;

// The level backgrounds, on a child of the camera: each child of this object is a layer, and layer i keeps
// RATES[i] of the world's motion (0 stays fixed on the camera, 1 stays fixed in the world).
public class BG_PARALAX : MonoBehaviour
{
    public List<float> RATES = new List<float>();

    // Called by the camera after it moves.
    public void SCROLL(Vector3 CAMERA)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            float R = i < RATES.Count ? RATES[i] : 0f;
            Transform L = transform.GetChild(i);
            L.localPosition = new Vector3(-CAMERA.x * R, -CAMERA.y * R, L.localPosition.z);
        }
    }

    // Removes the current level's layers before another scene loads.
    public void CLEAR_BG()
    {
        foreach (Transform L in transform) { Destroy(L.gameObject); }
        RATES.Clear();
    }
}
