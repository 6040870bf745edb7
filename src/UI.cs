using UnityEngine;
using UnityEngine.UI;

// UI finds its parts by child index; the scene (or a start program) must build exactly this:
// UI                          UI, AudioSource (voice blips while typing)
// └ 0 CANVAS
//   ├ 0 HUD                   shown in play: InitiateHUD(true), hidden by InitiateHUD(false) / HIDE_HUD(true)
//   │  ├ 0 HP Text   1 COINS Text   2 LIVES Text   3 TIME Text (2 and 3 shown only by DISPLAY_ARCADE(true))
//   │  ├ 4 POCKET Text   5 CHARACTER Text
//   │  └ 6 ROSES                the collected roses of the level: SpriteRenderers among its children, any number
//   ├ 1 MENUS                 one child per MenuScreen, child index = its value; a screen holds its UIButtons
//   │  ├ 0 SPLASH  1 MAIN  2 SAVES  3 MODE  4 FEATS (+FEAT_WINDOW)  5 OPTIONS
//   │  ├ 6 BACKDROP             main-menu backdrop, SpriteRenderer; GameMaster hides it when a game starts
//   │  └ 7 PAUSEBASE  8 YESNO (child 0 the YES, child 1 the NO UIButton)  9 GAMEOVER (+GAMEOVER_SCREEN, Animator)
//   │    10 CARDS (+CARD_TABLE)
//   ├ 2 DIALOGUE              the chat box, shown while a chat runs
//   │  └ 0 NAME Text   1 TEXT Text   2 ANCIENT Text (ancient script)   3 PORTRAIT SpriteRenderer + PORTRAIT_CONTROL
//   ├ 3 TEXT Text             free text: questions, tooltips (UI.Text, DISPLAY_TEXT)
//   ├ 4 ANIMATORS             children 0..2 with an Animator each = HUD_ANIMATORS:
//   │                         0 rank display (RankDisp), 1 arcade panel, 2 feat popup (+AudioSource)
//   ├ 5 COVER SpriteRenderer  black cover of the screen transitions
//   ├ 6 FLARE SpriteRenderer  white flare
//   └ 7 CG_CONTROLLER         (GameMaster's, found there when UI is GameMaster's child 1)
// Menus: X selects the previous UIButton of the open screen, Y the next, A presses it, B goes back.
public partial class UI : MonoBehaviour
{
    public enum UISTATE { INACTIVE, DIALOGUE, YESNO, LOCKED, HARD_LOCK, ARCADE_LOCK, MAINMENU, PAUSEMENU, READING_LETTER }
    public enum GAME_ACTIVITY { MAINMENU, OVERWORLD, ADVENTURE, ARCADE, CARDS }
    public UISTATE STATUS;
    public GAME_ACTIVITY ACTIVITY;

    public Sprite[] HudSprites;   // 0-100 save percentages, 101 empty slot, 102-104 mode icons (SAVE_BUTTON)
    public Sprite[] ITEMS;        // item sprites
    public Sprite[] BLACK_FONT;   // one per character of FONT (letters)
    const string FONT = " ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789.,!?'-:;()/\"";

    public Text Text;
    public Animator RankDisp;
    public Animator[] HUD_ANIMATORS;
    Text HP_TEXT, COIN_TEXT, LIVES_TEXT, TIME_TEXT, POCKET_TEXT, CHARACTER_TEXT;
    GameObject HUD; Transform ROSES;
    SpriteRenderer COVER, FLARE;
    float COVER_ALPHA, COVER_STEP, FLARE_ALPHA, FLARE_STEP;
    bool HUD_ON, HUD_HIDDEN;
    AudioSource SFX;

    void Awake()
    {
        Transform C = transform.GetChild(0), H = C.GetChild(0), D = C.GetChild(2), A = C.GetChild(4);
        HUD = H.gameObject;
        HP_TEXT = H.GetChild(0).GetComponent<Text>(); COIN_TEXT = H.GetChild(1).GetComponent<Text>();
        LIVES_TEXT = H.GetChild(2).GetComponent<Text>(); TIME_TEXT = H.GetChild(3).GetComponent<Text>();
        POCKET_TEXT = H.GetChild(4).GetComponent<Text>(); CHARACTER_TEXT = H.GetChild(5).GetComponent<Text>();
        ROSES = H.GetChild(6);
        MENUS = C.GetChild(1);
        YesNo = SCREEN(MenuScreen.YESNO);
        GO_SCREEN = SCREEN(MenuScreen.GAMEOVER).GetComponent<GAMEOVER_SCREEN>();
        CARDS = SCREEN(MenuScreen.CARDS).GetComponent<CARD_TABLE>();
        DIALOGUE_BOX = D.gameObject;
        NAME_TEXT = D.GetChild(0).GetComponent<Text>(); DIALOGUE_TEXT = D.GetChild(1).GetComponent<Text>();
        ANCIENT_TEXT = D.GetChild(2).GetComponent<Text>(); PORTRAIT = D.GetChild(3).GetComponent<PORTRAIT_CONTROL>();
        Text = C.GetChild(3).GetComponent<Text>();
        HUD_ANIMATORS = new Animator[A.childCount];
        for (int i = 0; i < A.childCount; i++) HUD_ANIMATORS[i] = A.GetChild(i).GetComponent<Animator>();
        RankDisp = HUD_ANIMATORS[0];
        COVER = C.GetChild(5).GetComponent<SpriteRenderer>(); FLARE = C.GetChild(6).GetComponent<SpriteRenderer>();
        SFX = GetComponent<AudioSource>();

        // Everything starts closed; StartMainMenu and InitiateHUD open what is needed.
        foreach (MenuScreen M in System.Enum.GetValues(typeof(MenuScreen))) if (M != MenuScreen.CLOSE) SCREEN(M).SetActive(false);
        DIALOGUE_BOX.SetActive(false); HUD.SetActive(false);
        COVER.color = Color.clear; FLARE.color = new Color(1, 1, 1, 0);
        DISPLAY_ARCADE(false);
    }

    void Start()
    {
        ApplyTextSpeed();
    }

    void Update()
    {
        // Fades run on frames, so they keep going while the game is paused (timeScale 0).
        COVER.color = new Color(0, 0, 0, Mathf.MoveTowards(COVER.color.a, COVER_ALPHA, COVER_STEP));
        FLARE.color = new Color(1, 1, 1, Mathf.MoveTowards(FLARE.color.a, FLARE_ALPHA, FLARE_STEP));
        TYPE();
    }

    #region TRANSITIONS
    // Callers wait 0.5 s after a screen transition and 1 s after the others before they act under the cover.
    public void ScreenTransition(bool IN) { COVER_ALPHA = IN ? 1 : 0; COVER_STEP = 1f / 30; }
    public void SplashTransition(bool IN) { COVER_ALPHA = IN ? 1 : 0; COVER_STEP = 1f / 60; }
    public void DOOR_TRANSITION(bool IN) { COVER_ALPHA = IN ? 1 : 0; COVER_STEP = 1f / 60; }
    public void FLARE_ON(bool ON) { FLARE_ALPHA = ON ? 1 : 0; FLARE_STEP = 1f / 60; }
    #endregion

    #region HUD
    public void InitiateHUD(bool ON)
    {
        HUD_ON = ON; HUD_HIDDEN = false;
        HUD.SetActive(ON);
        if (!ON) return;
        // A game starting from the menus closes them.
        if (ActiveScreen != MenuScreen.CLOSE) OpenMenu(MenuScreen.CLOSE);
        Update_HP(); Update_COINS(0); Update_POCKET(GameMaster.GM.PC.POCKET);
    }

    public void HIDE_HUD(bool HIDE) { HUD_HIDDEN = HIDE; HUD.SetActive(HUD_ON && !HIDE); }

    public void Update_HP() { HP_TEXT.text = GameMaster.GM.PC.HP.ToString(); }
    // The coins picked up in this level: a death drops them (0) until they are recovered.
    public void Update_COINS(int COINS) { COIN_TEXT.text = COINS.ToString(); }
    public void Update_LIVES() { LIVES_TEXT.text = GameMaster.GM.Save.ARCADE.LIVES.ToString(); }
    public void Update_POCKET(PlayerCharacter.POCKET_ITEM PI) { POCKET_TEXT.text = PI.ToString().Replace('_', ' '); }
    public void UPDATE_TIME(float SECONDS) { TIME_TEXT.text = ((int)SECONDS / 60) + ":" + ((int)SECONDS % 60).ToString("00"); }

    public void DISPLAY_ARCADE(bool ON)
    {
        LIVES_TEXT.gameObject.SetActive(ON); TIME_TEXT.gameObject.SetActive(ON);
        HUD_ANIMATORS[1].SetBool("ARCADE", ON);
    }

    public void CLEAR_ROSE() { foreach (SpriteRenderer R in ROSES.GetComponentsInChildren<SpriteRenderer>()) R.sprite = null; }

    public void GO_BELLE() { CHARACTER_TEXT.text = "BELLE"; Update_HP(); }
    public void GO_BONNIE() { CHARACTER_TEXT.text = "BONNIE"; Update_HP(); }
    public void GO_EMA() { CHARACTER_TEXT.text = "EMA"; Update_HP(); }

    // The letter sprite of the black font (MAILBOX); a character outside FONT stays blank.
    public Sprite Pull_BLACK_Sprite(string C) { int i = FONT.IndexOf(C); return i < 0 ? null : BLACK_FONT[i]; }
    #endregion
}
