using System.Collections.Generic;
using UnityEngine;

// Pools of effect objects (DUST, AIR, HEAL, BIG_SPLASH, LAND_PUFF, STAR1-3, FLARE_TRAIL ...) spawned by name.
// A pooled object ends itself with SetActive(false) (see PLAYER_FX) and is reused on a later spawn.
public class OBJ_SPAWNER : MonoBehaviour
{
    [System.Serializable]
    public class Pool
    {
        public string TAG;
        public GameObject PREFAB;
        public int SIZE;
    }

    public static OBJ_SPAWNER MainSpawner;
    public List<Pool> POOLS = new List<Pool>();
    Dictionary<string, Queue<GameObject>> POOL_DICT = new Dictionary<string, Queue<GameObject>>();

    void Awake()
    {
        MainSpawner = this;
        // The copies sit under this object, so they live as long as the spawner does.
        foreach (Pool P in POOLS)
        {
            Queue<GameObject> Q = new Queue<GameObject>();
            for (int i = 0; i < P.SIZE; i++)
            {
                GameObject O = Instantiate(P.PREFAB, transform);
                O.SetActive(false);
                Q.Enqueue(O);
            }
            POOL_DICT.Add(P.TAG, Q);
        }
    }

    /// <summary>
    /// Takes the oldest object of the pool, so when every copy is in use the longest-running one is
    /// restarted at the new spot.
    /// </summary>
    public GameObject SpawnFromPool(string TAG, Vector3 POSITION)
    {
        Queue<GameObject> Q = POOL_DICT[TAG];
        GameObject O = Q.Dequeue();
        O.SetActive(false);
        O.transform.position = POSITION;
        O.SetActive(true);
        Q.Enqueue(O);
        return O;
    }
}
