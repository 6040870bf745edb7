/*
 * Chooses the sprite once, on wake, from the stage of quest 7 in the save data, so a stage change
 * shows only after this object is created again.
 */
using System.Collections.Generic;
using UnityEngine;

public class OBSERVATOR : MonoBehaviour
{
    public List<Sprite> SPRITES;
    SpriteRenderer SpriteRen;

    void Awake()
    {
        SpriteRen = GetComponent<SpriteRenderer>();
        // Stages pair up: INACTIVE to STAGE1 use sprite 0, STAGE2 and STAGE3 use sprite 1, STAGE4
        // and STAGE5 use 2, STAGE6 and STAGE7 use 3, and STAGE8 and QUESTCOMPLETE use 4. SPRITES
        // therefore needs five entries, and LOCKED keeps the renderer's current sprite.
        switch (GameMaster.GM.Save.Data.Quests[7])
        {
            case SaveSystem.Quest.INACTIVE: SpriteRen.sprite = SPRITES[0]; break;
            case SaveSystem.Quest.STAGE0: SpriteRen.sprite = SPRITES[0]; break;
            case SaveSystem.Quest.STAGE1: SpriteRen.sprite = SPRITES[0]; break;
            case SaveSystem.Quest.STAGE2: SpriteRen.sprite = SPRITES[1]; break;
            case SaveSystem.Quest.STAGE3: SpriteRen.sprite = SPRITES[1]; break;
            case SaveSystem.Quest.STAGE4: SpriteRen.sprite = SPRITES[2]; break;
            case SaveSystem.Quest.STAGE5: SpriteRen.sprite = SPRITES[2]; break;
            case SaveSystem.Quest.STAGE6: SpriteRen.sprite = SPRITES[3]; break;
            case SaveSystem.Quest.STAGE7: SpriteRen.sprite = SPRITES[3]; break;
            case SaveSystem.Quest.STAGE8: SpriteRen.sprite = SPRITES[4]; break;
            case SaveSystem.Quest.QUESTCOMPLETE: SpriteRen.sprite = SPRITES[4]; break;
            case SaveSystem.Quest.LOCKED: break;
        }
    }
}
