using UnityEngine;

/// <summary>
/// Touched through Interactable (type CHECKPOINT, Contact/Climb_Contact call MODSTATE(true)). The
/// newest one touched becomes LEVELCONTROL.CurrentCheckpoint; GameMaster respawns the player 16
/// units above it and calls REZ.
/// </summary>
public class CheckPoint : MonoBehaviour
{
    public bool ACTIVE;
    Animator ANIM;

    void Awake()
    {
        ANIM = GetComponent<Animator>();
    }

    public void MODSTATE(bool ON)
    {
        if (ON)
        {
            // Contact repeats every frame the player stands here; only the first one counts.
            if (ACTIVE && GameMaster.GM.LEVEL.CurrentCheckpoint == this) { return; }
            CheckPoint OLD = GameMaster.GM.LEVEL.CurrentCheckpoint;
            if (OLD != null && OLD != this) { OLD.MODSTATE(false); }
            GameMaster.GM.LEVEL.CurrentCheckpoint = this;
            ACTIVE = true;
            ANIM.SetBool("ACTIVE", true);
        }
        else
        {
            ACTIVE = false;
            ANIM.SetBool("ACTIVE", false);
        }
    }

    /// <summary>
    /// The player is being revived here: this checkpoint is (again) the current one and plays its
    /// revive animation.
    /// </summary>
    public void REZ()
    {
        MODSTATE(true);
        ANIM.SetTrigger("REZ");
    }
}
