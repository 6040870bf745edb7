/*
 * Drives one sprite-based menu button whose behaviour is chosen by its ButtonType: being
 * highlighted swaps sprites or drives an Animator, and a press plays a short timed flash before it
 * runs that type's action. EnterButton is where a press comes in; it sets Locked so repeat presses
 * are ignored until the chosen coroutine (Flash, SimpleHit, CARD_FLASH or SPLASH_Flash) clears it
 * again. Each of those coroutines sets the shared GameMaster.GM.UI.STATUS to LOCKED while it runs,
 * and SimpleHit can put the earlier status back afterwards. Many types hand the work to a sibling
 * component on the same object, such as MENU_NAV, FEAT_BUTTON, OPTION_BUTTON or TOOLTIP_BUTTON,
 * which must be present for those types.
 */
using System.Collections;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public enum ButtonType
    {
        NULL,
        EXIT, DELETE, LOAD, OPTIONS, FEATTOOLTIP, FEAT, SPLASH, OPTIONBUTTON, YES, NO, REWARD_MENU, OPTIONS_UP, OPTIONS_DOWN, MENU_NAV, GO_QUIT, GO_CONT, SAVE, POCKET_TOOLTIP, ITEM_TOOLTIP, ARCADE, RETURN, MODE_SELECT, CARD, REWARD_COLOR
    }
    /// <summary>
    /// Picks the branch taken in OnEnable, SelectButton, EnterButton, Lock and the press
    /// coroutines; NULL falls to the default branches, which swap to SelectedSprite and run
    /// SimpleHit with no action.
    /// </summary>
    public ButtonType BT;
    SpriteRenderer SpriteRen;
    /// <summary>
    /// Locked blocks EnterButton. It is set for the length of a press and by Lock, and it is
    /// cleared by Unlock, by OnEnable and at the end of each press coroutine.
    /// </summary>
    bool Selected, Locked;
    /// <summary>
    /// Taken from the renderer's starting sprite in Awake. It is shown again on deselect, on enable
    /// and between the hit frames of a flash.
    /// </summary>
    Sprite NormalSprite;
    /// <summary>
    /// SelectedSprite is shown while highlighted and also as the last frame of each flash, so a
    /// pressed button keeps looking selected; HitSprite is the flash frame.
    /// </summary>
    public Sprite SelectedSprite, HitSprite;
    Collider2D Coll;
    SpriteRenderer Icon;
    /// <summary>
    /// Chooses the variant within a type: the save slot for LOAD, the mode for MODE_SELECT (0, 1,
    /// anything else) and the number passed on through PUBLIC_NUM for DELETE.
    /// </summary>
    public int ID;

    /// <summary>
    /// Fetched only for CARD buttons, and only the CARD branches read it.
    /// </summary>
    Animator ANIM;

    /// <summary>
    /// DeselectButton runs last so the button starts unhighlighted. It needs ANIM for CARD and
    /// NormalSprite for every other type, and both are set just above.
    /// </summary>
    void Awake()
    {
        SpriteRen = GetComponent<SpriteRenderer>();
        Coll = GetComponent<Collider2D>();
        if (BT == ButtonType.CARD)
        {
            ANIM = GetComponent<Animator>();
        }

        NormalSprite = SpriteRen.sprite;
        DeselectButton();
    }

    /// <summary>
    /// Each activation starts clean: any Locked left over from an earlier press or from Lock is
    /// cleared and the normal sprite is shown, and after that the ARCADE branch may lock the button
    /// again.
    /// </summary>
    void OnEnable()
    {
        if (Locked == true)
        {
            Locked = false;
        }
        SpriteRen.sprite = NormalSprite;

        switch(BT)
        {
            case ButtonType.SPLASH:
                GetComponent<Animator>().enabled = true;
                break;
            // Child 0 is shown together with a lock in the DEMO build. On other platforms the same
            // happens until entry 3 of the overall achievements is COMPLETED, and then child 0 is
            // hidden and the button is unlocked.
            case ButtonType.ARCADE:
                if(GameMaster.GM.DEPLOY_PLATFORM == GameMaster.PLATFORM.DEMO)
                {
                    transform.GetChild(0).gameObject.SetActive(true);
                    Lock();
                }
                else
                {
                    if(GameMaster.GM.Save.OverallData.ACHIEVEMENTS[3] == SaveSystem.ACHIEVEMENT.COMPLETED)
                    {
                        transform.GetChild(0).gameObject.SetActive(false);
                        Unlock();
                    }
                    else
                    {
                        transform.GetChild(0).gameObject.SetActive(true);
                        Lock();
                    }
                }
                break;
            // Only a MENU_NAV whose destination is FEATS is handled here; its child 0 is hidden
            // and it is unlocked on every platform.
            case ButtonType.MENU_NAV:
                if(GetComponent<MENU_NAV>().DESTINATION == MENU_NAV.MENU.FEATS)
                {
                    if(GameMaster.GM.DEPLOY_PLATFORM == GameMaster.PLATFORM.DEMO)
                    {
                        transform.GetChild(0).gameObject.SetActive(false);
                        Unlock();
                    }
                    else
                    {
                        transform.GetChild(0).gameObject.SetActive(false);
                        Unlock();
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Most types just swap to SelectedSprite. Some also notify a sibling component or GO_SCREEN,
    /// while CARD only sets the Animator's SELECTED flag and keeps its sprite.
    /// </summary>
    public void SelectButton()
    {
        switch(BT)
        {
            case ButtonType.MENU_NAV:
                SpriteRen.sprite = SelectedSprite;
                GetComponent<MENU_NAV>().SELECTED();
                break;

            case ButtonType.GO_QUIT:
                SpriteRen.sprite = SelectedSprite;
                // Fires LEFT on GO_SCREEN's BG animator while GO_QUIT is highlighted; GO_CONT
                // below fires RIGHT.
                GameMaster.GM.UI.GO_SCREEN.BG.SetTrigger("LEFT");
                break;

            case ButtonType.GO_CONT:
                SpriteRen.sprite = SelectedSprite;
                GameMaster.GM.UI.GO_SCREEN.BG.SetTrigger("RIGHT");
                break;
            case ButtonType.CARD:
                ANIM.SetBool("SELECTED", true);
                break;
            case ButtonType.FEATTOOLTIP:
                SpriteRen.sprite = SelectedSprite;
                GetComponent<FEAT_BUTTON>().Select();
                break;
            // The hint depends on both ID and the current GMODE. Any GMODE other than ADVENTURE or
            // ARCADE shows no text. The text is placed at offset (-13, 3, 0) from the UI object.
            case ButtonType.MODE_SELECT:
                SpriteRen.sprite = SelectedSprite;
                if(ID == 0)
                {
                    switch(GameMaster.GM.GMODE)
                    {
                        case GameMaster.GAME_MODE.ADVENTURE:
                            GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 8, 18, "PLAY THROUGH THE*STORY WITHOUT*MODIFIERS.", GameMaster.GM.UI.transform.position + new Vector3(-13,3,0));
                            break;
                        case GameMaster.GAME_MODE.ARCADE:
                            GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 8, 18, "PLAY ARCADE MODE WITHOUT MODIFIERS.", GameMaster.GM.UI.transform.position + new Vector3(-13,3,0));
                            break;
                    }
                }
                else if(ID == 1)
                {
                    switch(GameMaster.GM.GMODE)
                    {
                        case GameMaster.GAME_MODE.ADVENTURE:
                            GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 8, 18, "ADVENTURE MODE BUT WITHOUT CHECKPOINTS AND OTHER ADDED*BRUTALITY.", GameMaster.GM.UI.transform.position + new Vector3(-13,3,0));
                            break;
                        case GameMaster.GAME_MODE.ARCADE:
                            GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 8, 18, "ARCADE MODE BUT WITHOUT CHECKPOINTS AND OTHER ADDED BRUTALITY.", GameMaster.GM.UI.transform.position + new Vector3(-13,3,0));
                            break;
                    }
                }
                else
                {
                    switch(GameMaster.GM.GMODE)
                    {
                        case GameMaster.GAME_MODE.ADVENTURE:
                            GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 8, 18, "PLAY ADVENTURE MODE WITH ANY PREVIOUSLY UNLOCKED ARTIFACTS.", GameMaster.GM.UI.transform.position + new Vector3(-13,3,0));
                            break;
                        case GameMaster.GAME_MODE.ARCADE:
                            GameMaster.GM.UI.DISPLAY_TEXT(GameMaster.GM.UI.Text, 8, 18, "PLAY ARCADE MODE WITH ANY PREVIOUSLY UNLOCKED ARTIFACTS AND ALL FOODS.", GameMaster.GM.UI.transform.position + new Vector3(-13,3,0));
                            break;
                    }
                }
                break;
            default:
                SpriteRen.sprite = SelectedSprite;
                break;
        }
    }

    /// <summary>
    /// Undoes SelectButton: CARD clears its Animator flag, and every other type goes back to
    /// NormalSprite.
    /// </summary>
    public void DeselectButton()
    {
        if(BT == ButtonType.CARD)
        {
            ANIM.SetBool("SELECTED", false);
        }
        else
        {
            SpriteRen.sprite = NormalSprite;
        }
    }

    /// <summary>
    /// A press runs only when the button is neither Locked nor DISABLED, and it locks the button at
    /// once so a second press during the flash is dropped. DELETE, LOAD and EXIT from the main menu
    /// use the longer Flash, while CARD and SPLASH have their own coroutines. EXIT from the
    /// overworld, arcade, adventure or card table, and all remaining types, use SimpleHit.
    /// </summary>
    public void EnterButton()
    {
        if (Locked == false && DISABLED == false)
        {
            Locked = true;
            switch (BT)
            {
                case ButtonType.DELETE:
                    GameMaster.GM.LoadSFX(3);
                    StartCoroutine(Flash());
                    break;

                case ButtonType.EXIT:
                    switch (GameMaster.GM.UI.ACTIVITY)
                    {
                        default:
                            break;
                        case UI.GAME_ACTIVITY.MAINMENU:
                            GameMaster.GM.LoadSFX(3);
                            StartCoroutine(Flash());
                            break;
                        case UI.GAME_ACTIVITY.OVERWORLD:
                            GameMaster.GM.LoadSFX(3);
                            StartCoroutine(SimpleHit());
                            break;
                        case UI.GAME_ACTIVITY.ARCADE:
                            GameMaster.GM.LoadSFX(3);
                            StartCoroutine(SimpleHit());
                            break;
                        case UI.GAME_ACTIVITY.ADVENTURE:
                            GameMaster.GM.LoadSFX(3);
                            StartCoroutine(SimpleHit());
                            break;
                        case UI.GAME_ACTIVITY.CARDS:
                            GameMaster.GM.LoadSFX(3);
                            StartCoroutine(SimpleHit());
                            break;
                    }
                    break;

                // CARD plays no sound here and uses the Animator in place of sprite swaps.
                case ButtonType.CARD:
                    StartCoroutine(CARD_FLASH());
                    break;
                case ButtonType.LOAD:
                    GameMaster.GM.LoadSFX(1);
                    StartCoroutine(Flash());
                    break;
                case ButtonType.SPLASH:
                    GameMaster.GM.LoadSFX(1);
                    StartCoroutine(SPLASH_Flash());
                    break;
                default:
                    StartCoroutine(SimpleHit());
                    break;
            }   
        }
    }
    /// <summary>
    /// Kept apart from Locked: it changes only through DISABLE_BUTTON, so neither OnEnable nor a
    /// finished press clears it.
    /// </summary>
    bool DISABLED;
    public void DISABLE_BUTTON(bool ON)
    {
        DISABLED = ON;
    }

    /// <summary>
    /// Puts the tint back to full white, which undoes the Color.clear that Lock gives reward
    /// buttons. The renderer is looked up here in case Awake has not run yet, since Unity calls
    /// Awake only once an object has been active.
    /// </summary>
    public void Unlock()
    {
        Locked = false;
        if(!SpriteRen)
        {
            SpriteRen = GetComponent<SpriteRenderer>();
        }
        SpriteRen.color = Color.white; 
    }

    /// <summary>
    /// Every type sets Locked. Only REWARD_MENU and REWARD_COLOR are also hidden, with a clear tint
    /// that only Unlock undoes.
    /// </summary>
    public void Lock()
    {
        switch(BT)
        {
            case ButtonType.REWARD_MENU:
                Locked = true;
                if(!SpriteRen)
                {
                    SpriteRen = GetComponent<SpriteRenderer>();
                }
                SpriteRen.color = Color.clear; 
            break;
            case ButtonType.REWARD_COLOR:
                Locked = true;
                if(!SpriteRen)
                {
                    SpriteRen = GetComponent<SpriteRenderer>();
                }
                SpriteRen.color = Color.clear; 
            break;
            default:
                Locked = true;
                if(!SpriteRen)
                {
                    SpriteRen = GetComponent<SpriteRenderer>();
                }
                break;
        }
    }

    /// <summary>
    /// Turns off the collider while Hide is true and turns it back on otherwise.
    /// </summary>
    public void CollHide(bool Hide)
    {
        if(Hide == true)
        {
            Coll.enabled = false;
        }
        else
        {
            Coll.enabled = true;
        }
    }

    /// <summary>
    /// Locks the UI, clears SELECTED and fires HIT on the Animator. After 0.4 s of real time it
    /// passes this object's ELEMENTAL_CARD to the card table's PLAYER_PLAY, so a CARD button needs
    /// that component beside it. The UI status is not restored here.
    /// </summary>
    IEnumerator CARD_FLASH()
    {
        GameMaster.GM.UI.STATUS = UI.UISTATE.LOCKED;

        ANIM.SetBool("SELECTED", false);
        ANIM.SetTrigger("HIT");

        yield return new WaitForSecondsRealtime(.4f);
        GameMaster.GM.UI.CARDS.PLAYER_PLAY(GetComponent<ELEMENTAL_CARD>());
        Locked = false;

    }

    /// <summary>
    /// Fires the FLASH animation and holds the UI locked for 0.5 s of real time. It then clears
    /// Locked and starts MAIN_TRANSITION.
    /// </summary>
    IEnumerator SPLASH_Flash()
    {
        GetComponent<Animator>().SetTrigger("FLASH");

        GameMaster.GM.UI.STATUS = UI.UISTATE.LOCKED;

        yield return new WaitForSecondsRealtime(.5f);
        Locked = false;
        GameMaster.GM.UI.MAIN_TRANSITION();
    }

    /// <summary>
    /// Alternates HitSprite and NormalSprite over five real-time steps of 0.1 s, 0.5 s in all, so
    /// it keeps running even when Time.timeScale is zero; then it runs the type's action. It never
    /// writes STATUS back, so STATUS stays LOCKED unless the action changes it.
    /// </summary>
    IEnumerator Flash()
    {
        GameMaster.GM.UI.STATUS = UI.UISTATE.LOCKED;
        if(!SpriteRen)
        {
            SpriteRen = GetComponent<SpriteRenderer>();
        }
        SpriteRen.sprite = HitSprite;
        yield return new WaitForSecondsRealtime(.1f);
        SpriteRen.sprite = NormalSprite;
        yield return new WaitForSecondsRealtime(.1f);
        SpriteRen.sprite = HitSprite;
        yield return new WaitForSecondsRealtime(.1f);
        SpriteRen.sprite = NormalSprite;
        yield return new WaitForSecondsRealtime(.1f);
        SpriteRen.sprite = HitSprite;
        yield return new WaitForSecondsRealtime(.1f);
        SpriteRen.sprite = SelectedSprite;
        Locked = false;
        switch(BT)
        {
            // EXIT and DELETE both register this button with HOLD_BUTTON before going on.
            case ButtonType.EXIT:
                GameMaster.GM.UI.HOLD_BUTTON(this);
                GameMaster.GM.ExitGame();
                break;
            case ButtonType.SPLASH:
                GameMaster.GM.UI.MAIN_TRANSITION();
                break;
            // ID 1 and ID 2 load their own slots; any other ID, including 0, loads Slot3.
            case ButtonType.LOAD:
                if(ID == 1)
                {
                    GameMaster.GM.Save.Load(SaveSystem.Slot.Slot1);
                }
                else if(ID == 2)
                {
                    GameMaster.GM.Save.Load(SaveSystem.Slot.Slot2);
                }
                else
                {
                    GameMaster.GM.Save.Load(SaveSystem.Slot.Slot3);
                }
                break;
            // Passes the slot number through PUBLIC_NUM and this object's Interactable through
            // HeldInt, then asks for the Delete confirmation.
            case ButtonType.DELETE:
                GameMaster.GM.UI.HOLD_BUTTON(this);
                GameMaster.GM.HeldInt = GetComponent<Interactable>();
                GameMaster.GM.PUBLIC_NUM = ID;
                GameMaster.GM.Ask(GameMaster.SystemConfirmation.Delete);
                break;

        }
    }

    /// <summary>
    /// A short 0.1 s flash that runs the action, then puts back the UI state it found unless the
    /// action set ARCADE_LOCK or closed the menu (RETURN, the card table's EXIT).
    /// </summary>
    IEnumerator SimpleHit()
    {
        // All three branches play the same sound 2.
        switch(BT)
        {
            case ButtonType.GO_QUIT:
                GameMaster.GM.LoadSFX(2);
                break;
            case ButtonType.GO_CONT:
                GameMaster.GM.LoadSFX(2);
                break;
            default:
                GameMaster.GM.LoadSFX(2);
                break;
        }

        UI.UISTATE UN = GameMaster.GM.UI.STATUS;
        GameMaster.GM.UI.STATUS = UI.UISTATE.LOCKED;

        // For GO_QUIT and GO_CONT the status goes straight from LOCKED to ARCADE_LOCK, and that
        // value stops the restore at the end.
        switch(BT)
        {
            case ButtonType.GO_QUIT:
                GameMaster.GM.UI.STATUS = UI.UISTATE.ARCADE_LOCK;
                break;
            case ButtonType.GO_CONT:
                GameMaster.GM.UI.STATUS = UI.UISTATE.ARCADE_LOCK;
                break;
        }
        if(!SpriteRen)
        {
            SpriteRen = GetComponent<SpriteRenderer>();
        }
        // Uses one hit frame and one normal frame of 0.05 s each, then SelectedSprite.
        SpriteRen.sprite = HitSprite;
        yield return new WaitForSecondsRealtime(.05f);
        SpriteRen.sprite = NormalSprite;
        yield return new WaitForSecondsRealtime(.05f);
        SpriteRen.sprite = SelectedSprite;
        Locked = false;
        switch (BT)
        {
            
            case ButtonType.POCKET_TOOLTIP:
                GetComponent<TOOLTIP_BUTTON>().LAUNCH_TOOLTIP();
                break;    
            case ButtonType.ITEM_TOOLTIP:
                GetComponent<TOOLTIP_BUTTON>().LAUNCH_TOOLTIP();
                break;    
            
            case ButtonType.DELETE:
                GameMaster.GM.PUBLIC_NUM = ID;
                GameMaster.GM.Ask(GameMaster.SystemConfirmation.Delete);
                break;
            case ButtonType.YES:
                GameMaster.GM.UI.Reply(true);
                break;
            case ButtonType.NO:
                GameMaster.GM.UI.Reply(false);
                break;
            case ButtonType.FEATTOOLTIP:
                GetComponent<FEAT_BUTTON>().Press();
                break;
            case ButtonType.REWARD_COLOR:
                // Reaches the FEAT_WINDOW through the fixed child path 0, 1, 4 under the UI
                // object, so this lookup depends on that hierarchy order. The window's FB holds
                // the FEAT_BUTTON that applies the reward; REWARD_MENU below uses the same path.
                GameMaster.GM.UI.transform.GetChild(0).GetChild(1).GetChild(4).GetComponent<FEAT_WINDOW>().FB.GetComponent<FEAT_BUTTON>().ACTIVATE_REWARD_COLOR();
                break;
            case ButtonType.REWARD_MENU:
                GameMaster.GM.UI.transform.GetChild(0).GetChild(1).GetChild(4).GetComponent<FEAT_WINDOW>().FB.GetComponent<FEAT_BUTTON>().ACTIVATE_REWARD_MENU();
                break;
            case ButtonType.OPTIONS_UP:
                GetComponent<OPTION_BUTTON>().Adjust(true);
                break;
            case ButtonType.OPTIONS_DOWN:
                GetComponent<OPTION_BUTTON>().Adjust(false);
                break;
            case ButtonType.MENU_NAV:
                GetComponent<MENU_NAV>().GO_TO();
                break;
            case ButtonType.GO_QUIT:
                GameMaster.GM.Save.RESET_ARCADE();
                GameMaster.GM.UI.GO_SCREEN.QUITTER();
                break;
            case ButtonType.GO_CONT:
                GameMaster.GM.UI.GO_SCREEN.GO_ON();
                break;
            case ButtonType.RETURN:
                GameMaster.GM.Pause(false);
                // The pause menu is closed: the status that closing left stays.
                UN = GameMaster.GM.UI.STATUS;
                break;
            case ButtonType.MODE_SELECT:
                GameMaster.GM.UI.CLEAR_TEXT();
                // The picked mode starts its game: the menu takes no more presses.
                UN = UI.UISTATE.LOCKED;
                // ID 0 starts the plain mode, ID 1 the MALICE variant and any other ID NEW_PLUS.
                // Adventure starts set ACTIVE_MODE and save after NEW_ADVENTURE, and only the
                // plain start passes true to it. Arcade starts set GMODE or call START_NEW_PLUS
                // and do not save.
                if(ID == 0)
                {
                    switch(GameMaster.GM.GMODE)
                    {
                        case GameMaster.GAME_MODE.ADVENTURE:
                            GameMaster.GM.Save.Data.ACTIVE_MODE = SaveSystem.MODE.NORMAL;
                            GameMaster.GM.GMODE = GameMaster.GAME_MODE.ADVENTURE;
                            GameMaster.GM.NEW_ADVENTURE(true);
                            GameMaster.GM.Save.Save();
                            break;
                        case GameMaster.GAME_MODE.ARCADE:
                            GameMaster.GM.GMODE = GameMaster.GAME_MODE.ARCADE;
                            GameMaster.GM.START_ARCADE();
                            break;
                    }
                }
                else if(ID == 1)
                {
                    switch(GameMaster.GM.GMODE)
                    {
                        case GameMaster.GAME_MODE.ADVENTURE:
                            GameMaster.GM.Save.Data.ACTIVE_MODE = SaveSystem.MODE.MALICE;
                            GameMaster.GM.GMODE = GameMaster.GAME_MODE.ADVENTURE_MALICE;
                            GameMaster.GM.NEW_ADVENTURE(false);
                            GameMaster.GM.Save.Save();
                            break;
                        case GameMaster.GAME_MODE.ARCADE:
                            GameMaster.GM.GMODE = GameMaster.GAME_MODE.ARCADE_MALICE;
                            GameMaster.GM.START_ARCADE();
                            break;
                    }
                }
                else
                {
                    switch(GameMaster.GM.GMODE)
                    {
                        case GameMaster.GAME_MODE.ADVENTURE:
                            GameMaster.GM.Save.Data.ACTIVE_MODE = SaveSystem.MODE.NEW_PLUS;
                            GameMaster.GM.Save.START_NEW_PLUS();
                            GameMaster.GM.NEW_ADVENTURE(false);
                            GameMaster.GM.Save.Save();
                            break;
                        case GameMaster.GAME_MODE.ARCADE:
                            GameMaster.GM.Save.START_NEW_PLUS();
                            GameMaster.GM.START_ARCADE();
                            break;
                    }
                }
                break;
            case ButtonType.ARCADE:
                GameMaster.GM.GMODE = GameMaster.GAME_MODE.ARCADE;
                GameMaster.GM.START_ARCADE();
                break;
            case ButtonType.EXIT:
                GameMaster.GM.UI.HOLD_BUTTON(this);
                // The Question field is set before Ask in each case. ARCADE and ADVENTURE share
                // QuestionType.EXIT_LEVEL but ask different confirmations.
                switch (GameMaster.GM.UI.ACTIVITY)
                {
                    case UI.GAME_ACTIVITY.OVERWORLD:
                        GameMaster.GM.UI.Question = UI.QuestionType.EXIT_MAP;
                        GameMaster.GM.Ask(GameMaster.SystemConfirmation.EXIT_MAP);
                        break;
                    case UI.GAME_ACTIVITY.ARCADE:
                        GameMaster.GM.UI.Question = UI.QuestionType.EXIT_LEVEL;
                        GameMaster.GM.Ask(GameMaster.SystemConfirmation.EXIT_ARCADE);
                        break;
                    case UI.GAME_ACTIVITY.ADVENTURE:
                        GameMaster.GM.UI.Question = UI.QuestionType.EXIT_LEVEL;
                        GameMaster.GM.Ask(GameMaster.SystemConfirmation.EXIT_ADVENTURE);
                        break;
                    case UI.GAME_ACTIVITY.CARDS:
                        GameMaster.GM.UI.CARDS.QUIT();
                        UN = GameMaster.GM.UI.STATUS;
                        break;
                }
                break;
        }
        if(GameMaster.GM.UI.STATUS != UI.UISTATE.ARCADE_LOCK)
        {
            // In OPENER_CUTSCENE and OPENER_UI the saved status is not written back, so STATUS
            // keeps whatever the action or the LOCKED above left in it.
            switch(GameMaster.GM.GAMESTATE)
            {
                case GameMaster.STATE.OPENER_CUTSCENE:
                    
                    break;
                case GameMaster.STATE.OPENER_UI:
                    
                    break;
                default:
                    GameMaster.GM.UI.STATUS = UN;
                    break;
            }
        }
    }

    /// <summary>
    /// Works on the parent object: it makes the parent's UIButton the selected button and
    /// highlights it, sets the UI to MAINMENU, and calls the parent's SAVE_BUTTON Setup with true
    /// only in the DEMO build.
    /// </summary>
    public void SaveDeleted()
    {
        GameMaster.GM.UI.SelectedButton = transform.parent.GetComponent<UIButton>();
        GameMaster.GM.UI.SelectedButton.SelectButton();
        GameMaster.GM.UI.STATUS = UI.UISTATE.MAINMENU;
        
        if(GameMaster.GM.DEPLOY_PLATFORM == GameMaster.PLATFORM.DEMO)
        {
            transform.parent.GetComponent<SAVE_BUTTON>().Setup(true);
        }
        else
        {
            transform.parent.GetComponent<SAVE_BUTTON>().Setup(false);
        }
        
    }

    IEnumerator ExitFlash()
    {
        if(!SpriteRen)
        {
            SpriteRen = GetComponent<SpriteRenderer>();
        }
        SpriteRen.sprite = HitSprite;
        yield return new WaitForSecondsRealtime(.05f);
        SpriteRen.sprite = NormalSprite;
        yield return new WaitForSecondsRealtime(.05f);
        GameMaster.GM.UI.SelectedButton = this;
        if(GameMaster.GM.UI.SelectedButton)
        {
            SpriteRen.sprite = SelectedSprite;
        }
        else
        {
        SpriteRen.sprite = NormalSprite;
        }
    }
}
