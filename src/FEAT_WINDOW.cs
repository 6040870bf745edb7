using UnityEngine;

// The feats screen (UI's MENUS child 4): FB is the feat button last selected; the reward buttons among the
// window's children (REWARD_COLOR, REWARD_MENU) open only while FB's feat is completed.
public class FEAT_WINDOW : MonoBehaviour
{
    public GameObject FB;

    public void SHOW(FEAT_BUTTON F)
    {
        FB = F.gameObject;
        bool DONE = GameMaster.GM.Save.OverallData.ACHIEVEMENTS[F.ID] == SaveSystem.ACHIEVEMENT.COMPLETED;
        foreach (UIButton B in GetComponentsInChildren<UIButton>(true))
        {
            if (B.BT != UIButton.ButtonType.REWARD_COLOR && B.BT != UIButton.ButtonType.REWARD_MENU) continue;
            if (DONE) B.Unlock(); else B.Lock();
        }
    }
}
