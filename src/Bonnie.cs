using System.Collections.Generic;
using UnityEngine;


//==================BONNIE 1 CLASS======================
public class BONNIE1: MonoBehaviour
{

}


//==================BONNIE 2 CLASS======================
public class BONNIE2: MonoBehaviour
{
    public List<Interactable> SHIELD;
    public DK_AXE SCYTHE;

    public void AGRO()
    {

    }

    private void RECOVER()
    {
        foreach (Interactable barrier in SHIELD)
        {
            barrier.REVIVE_BARRIER();
        }
    }

    public void VAULT_HIT()
    {
        
    }
}
