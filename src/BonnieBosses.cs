using System.Collections.Generic;
using UnityEngine;


//==================BONNIE 1 CLASS======================
public partial class BEAKSTON: Enemy
{

}


//==================BONNIE 2 CLASS======================
public partial class BONNIE_BOSS: Enemy
{
    public List<Interactable> SHIELD;
    public DK_AXE SCYTHE;

    /// <summary>
    /// This is the only place that clears the DORMANT set in Awake.
    /// </summary>
    public void AGRO()
    {
        DORMANT = false;

    }

    /// <summary>
    /// With an empty SHIELD, nothing is raised.
    /// </summary>
    private void RECOVER()
    {
        foreach (Interactable barrier in SHIELD)
        {
            barrier.REVIVE_BARRIER();
        }
    }

    public void VAULT_HIT()
    {
        TAKE_DAMAGE();
        
    }
}
