using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public class SAVE_BUTTON : MonoBehaviour
{
    public SaveSystem.Slot SaveSlot;
    public List<SpriteRenderer> Icons;
    string ID;
    bool Empty;
    int TSlot;
    float PERCENT;

    void OnEnable()
    {
        if(GameMaster.GM.DEPLOY_PLATFORM == GameMaster.PLATFORM.DEMO)
        {
            Setup(true);
            return;
        }
        Setup(false);
    }

    public void DELETED()
    {
        if (GameMaster.GM.DEPLOY_PLATFORM == GameMaster.PLATFORM.DEMO)
        {
            Setup(true);
            return;
        }
        Setup(false);
    }

    public void Setup(bool DEMO)
    {
        // Undo any earlier demo lock first, since Setup runs again on every enable and after a
        // deletion.
        GetComponent<UIButton>().DISABLE_BUTTON(false);
        Icons[2].gameObject.SetActive(false);
        switch (SaveSlot)
        {
            case SaveSystem.Slot.Slot1:
                ID = "1";
                break;
            case SaveSystem.Slot.Slot2:
                ID = "2";
                break;
            case SaveSystem.Slot.Slot3:
                ID = "3";
                break;
        }

        // Slot 2 reads "PS2.syr" under persistentDataPath. With no file the slot is shown as
        // empty.
        if (File.Exists(Application.persistentDataPath + "/PS" + ID + ".syr"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/PS" + ID + ".syr", FileMode.Open);
            PlayerData data = (PlayerData)bf.Deserialize(file);
            file.Close();

            if(data.PlayerStats.COMPLETE)
            {
                Icons[1].gameObject.SetActive(true);
            }
            else
            {
                Icons[1].gameObject.SetActive(false);
            }

            switch (data.PlayerStats.ACTIVE_MODE)
            {
                case SaveSystem.MODE.MALICE:
                    Icons[0].sprite = GameMaster.GM.UI.HudSprites[102];
                    break;
                case SaveSystem.MODE.NEW_PLUS:
                    Icons[0].sprite = GameMaster.GM.UI.HudSprites[103];
                    break;
                case SaveSystem.MODE.NORMAL:
                    Icons[0].sprite = GameMaster.GM.UI.HudSprites[104];
                    break;
            }

            // The rounded percentage is used directly as a sprite index, so HudSprites 0 to 100
            // are the percentage images. 101 to 104 serve the empty slot and the three modes.
            Icons[3].sprite = GameMaster.GM.UI.HudSprites[Mathf.RoundToInt(GetPercent(data))];

            if(DEMO)
            {
                // LEVELS needs at least seven entries here. A demo save whose level at index 6 is
                // complete gets locked.
                if(data.PlayerStats.LEVELS[6].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE)
                {
                    DEMO_LOCK();
                }
            }

            transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            Icons[1].gameObject.SetActive(false);
            Icons[0].sprite = null;
            Icons[3].sprite = GameMaster.GM.UI.HudSprites[101];
            transform.GetChild(0).gameObject.SetActive(false);
        }

    }


    void DEMO_LOCK()
    {
        GetComponent<UIButton>().DISABLE_BUTTON(true);
        Icons[2].gameObject.SetActive(true);
    }

    float GetPercent(PlayerData data)
    {
        // PERCENT is a field, so it must be reset on each call.
        PERCENT = 0;

        foreach (SaveSystem.LEVEL level in data.PlayerStats.LEVELS)
        {

            // A level counts as finished for any state other than the default and INCOMPLETE,
            // worth 0.5. Each collected item is worth 0.208. A finished level with all six level
            // items gives 0.5 + 6 × 0.208 = 1.748.
            if (level.COMPLETIONSTATE != default(SaveSystem.LEVEL.STATE) && level.COMPLETIONSTATE != SaveSystem.LEVEL.STATE.INCOMPLETE)
            {
                PERCENT += .5f;
            }
            
            if (level.SPEED_MEDAL == SaveSystem.COLLECTABLE.COLLECTED)
            {
                PERCENT += .208f;
            }
            if(level.TARGET_MEDAL == SaveSystem.COLLECTABLE.COLLECTED)
            {
                PERCENT += .208f;
            }
            if(level.LONGSHOT_MEDAL == SaveSystem.COLLECTABLE.COLLECTED)
            {
                PERCENT += .208f;
            }
            if (level.SECONDROSE == SaveSystem.COLLECTABLE.COLLECTED)
            {
                PERCENT += .208f;
            }
            if(level.FIRSTROSE == SaveSystem.COLLECTABLE.COLLECTED)
            {
                PERCENT += .208f;
            }
            if(level.THIRDROSE == SaveSystem.COLLECTABLE.COLLECTED)
            {
                PERCENT += .208f;
            }
        }

        foreach (SaveSystem.COLLECTABLE book in data.PlayerStats.BOOKS)
        {
            if(book == SaveSystem.COLLECTABLE.COLLECTED)
            {
                PERCENT += .208f;
            }
        }

        foreach (bool sword in data.PlayerStats.SWORDS)
        {
            if (sword)
            {
                PERCENT += .208f;
            }
        }

        foreach (SaveSystem.COLLECTABLE soul in data.PlayerStats.SOULS)
        {
            if (soul == SaveSystem.COLLECTABLE.COLLECTED)
            {
                PERCENT += .208f;
            }
        }

        if(PERCENT >= 100)
        {
            return 100f;
        }

        // Caps 99.x at 99 so RoundToInt never shows 100 before the total actually reaches 100.
        if(PERCENT >= 99)
        {
            return 99;
        }

        return Mathf.Clamp(PERCENT, 0f, 100f);
    }
}
