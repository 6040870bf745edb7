using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Dialogue: InitiateChat types its speeches one at a time, A shows a typing line whole or goes to the next,
// and after the last one the chat closes or its question is asked; the answer goes back through Reply.
public partial class UI
{
    public class Speech { public int ID, EMOTE, VOICE; public string TEXT, NAME; public bool ANCIENT; }
    public enum QuestionType { NULL, INTERACT, PURCHASE, DELETE, EXIT_LEVEL, EXIT_MAP, OPENER_CUTSCENE }
    // Portrait expressions, as the speakers' numbers are used (BELLE: 2 angry, 4 smug, 5 confused, 6 shocked ...).
    public enum PortraitSelect { Normal = 0, Anger = 2, Sad = 3, Smug = 4, Confused = 5, Shocked = 6, Neutral = 7, Worried = 9 }
    public enum E_EMOTE { B_TALK = 0, B_MAD = 2, B_PLAYFUL = 4, B_CONF = 5, B_ANNO = 7, G_NEU = 0, G_MAD = 1, G_FRUST = 2, T_TALK = 0, T_CONF = 1, T_ANNO = 2, E_TALK = 0, E_MAD = 2 }
    // The state of the typing; IDLE (0) once the dialogue is done.
    public enum TyperState { IDLE, TYPING, WAITING, ASKING }

    public TyperState Typer;
    public QuestionType Question;
    public bool QUE_QUESTION_TEXT;   // HELD_QUESTION is shown when the question of the chat comes
    public string HELD_QUESTION;
    public AudioClip[] VOICES = new AudioClip[0];   // blip per voice number of a speech

    GameObject DIALOGUE_BOX;
    Text NAME_TEXT, DIALOGUE_TEXT, ANCIENT_TEXT;
    PORTRAIT_CONTROL PORTRAIT;
    List<Speech> SPEECHES = new List<Speech>();
    int LINE, SHOWN, FRAME, SPEED = 3;
    bool PAUSED, OPEN;
    UISTATE HELD_STATUS, ASK_STATUS;
    GameMaster.STATE HELD_STATE;

    public static Speech CreateSpeech(int ID, int EMOTE, string TEXT, string NAME, int VOICE) { return new Speech { ID = ID, EMOTE = EMOTE, TEXT = TEXT, NAME = NAME, VOICE = VOICE }; }
    public static Speech CreateSpeech(int ID, PortraitSelect EMOTE, string TEXT, string NAME, int VOICE) { return CreateSpeech(ID, (int)EMOTE, TEXT, NAME, VOICE); }
    public static Speech CreateSpeech(int ID, E_EMOTE EMOTE, string TEXT, string NAME, int VOICE) { return CreateSpeech(ID, (int)EMOTE, TEXT, NAME, VOICE); }
    public static Speech CreateSpeech(int ID, int EMOTE, string TEXT, string NAME, GameMaster.TALKER VOICE) { return CreateSpeech(ID, EMOTE, TEXT, NAME, (int)VOICE); }
    public static Speech Create_ANCIENT_Speech(int ID, int EMOTE, string TEXT, string NAME, int VOICE)
    {
        Speech S = CreateSpeech(ID, EMOTE, TEXT, NAME, VOICE); S.ANCIENT = true; return S;
    }

    // The saved text speed 0..5 (higher is faster) becomes the frames per typed character.
    public void ApplyTextSpeed() { SPEED = 6 - Mathf.Clamp(GameMaster.GM.Save.PlayerOptions.TXT, 0, 5); }

    // The list is copied: callers clear and refill theirs for the next chat.
    public void InitiateChat(List<Speech> CHAT, QuestionType Q = QuestionType.NULL)
    {
        TAKE_OVER();
        SPEECHES = new List<Speech>(CHAT); LINE = 0; Question = Q; PAUSED = false;
        STATUS = UISTATE.DIALOGUE;
        DIALOGUE_BOX.SetActive(true);
        NEXT_LINE();
    }

    // The first chat or question takes the input: play states become DIALOGUE until ChatOver gives them back.
    void TAKE_OVER()
    {
        if (OPEN) return;
        OPEN = true; HELD_STATUS = STATUS; HELD_STATE = GameMaster.GM.GAMESTATE;
        if (HELD_STATE == GameMaster.STATE.INGAME || HELD_STATE == GameMaster.STATE.OVERWORLD || HELD_STATE == GameMaster.STATE.LOCKED)
            GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.DIALOGUE);
    }

    void NEXT_LINE()
    {
        if (LINE >= SPEECHES.Count)
        {
            if (Question == QuestionType.NULL) { ChatOver(); return; }
            Typer = TyperState.ASKING; ASK(Question); return;
        }
        Speech S = SPEECHES[LINE];
        NAME_TEXT.text = S.NAME; DIALOGUE_TEXT.text = ""; ANCIENT_TEXT.text = "";
        PORTRAIT.LOAD_FACE(S.ID, S.EMOTE);
        SHOWN = 0; FRAME = 0; Typer = TyperState.TYPING;
        if (S.TEXT.Length == 0) LINE_DONE();
    }

    // One more character every SPEED frames, with the mouth and the voice on every other one.
    void TYPE()
    {
        if (Typer != TyperState.TYPING || PAUSED || ++FRAME < SPEED) return;
        FRAME = 0; SHOWN++; Print();
        if (SHOWN % 2 == 0)
        {
            PORTRAIT.MOUTH_TOGGLE();
            if (SPEECHES[LINE].VOICE < VOICES.Length) { SFX.clip = VOICES[SPEECHES[LINE].VOICE]; SFX.Play(); }
        }
        if (SHOWN >= SPEECHES[LINE].TEXT.Length) LINE_DONE();
    }

    // Writes the typed part of the line; a '*' starts a new line of the box.
    void Print()
    {
        Speech S = SPEECHES[LINE];
        (S.ANCIENT ? ANCIENT_TEXT : DIALOGUE_TEXT).text = S.TEXT.Substring(0, SHOWN).Replace('*', '\n');
    }

    void LINE_DONE()
    {
        SHOWN = SPEECHES[LINE].TEXT.Length; Print();
        PORTRAIT.END_TALK();
        Typer = TyperState.WAITING;
        Debug.Log("[UI] " + SPEECHES[LINE].NAME + ": " + SPEECHES[LINE].TEXT);
    }

    // A on a typing line shows it whole; on a finished one it goes to the next.
    void ADVANCE()
    {
        if (Typer == TyperState.TYPING) LINE_DONE();
        else if (Typer == TyperState.WAITING) { LINE++; NEXT_LINE(); }
    }

    public void PAUSE_TYPING(bool ON) { PAUSED = ON; }

    // Closes the box and gives back what the chat took; safe to call when no chat runs.
    public void ChatOver()
    {
        DIALOGUE_BOX.SetActive(false); SPEECHES.Clear();
        Typer = TyperState.IDLE; PAUSED = false;
        if (!OPEN) return;
        OPEN = false; STATUS = HELD_STATUS;
        if (GameMaster.GM.GAMESTATE == GameMaster.STATE.DIALOGUE)
        {
            GameMaster.GM.GAME_STATE_CHANGE(HELD_STATE);
            if (HELD_STATE != GameMaster.STATE.LOCKED) GameMaster.GM.PC.CutsceneLock(false);
        }
    }

    public void ASK(QuestionType Q)
    {
        TAKE_OVER();
        Question = Q; ASK_STATUS = STATUS; STATUS = UISTATE.YESNO;
        if (QUE_QUESTION_TEXT) { QUE_QUESTION_TEXT = false; DISPLAY_TEXT(Text, 3, 17, HELD_QUESTION, transform.position + new Vector3(-66, 11, 0)); }
        YesNo.SetActive(true);
        SELECT(YesNo.transform.GetChild(0).GetComponent<UIButton>());
    }

    // The answer goes to whoever asked: GameMaster for its own confirmations, the opener for its skip,
    // else the Interactable held by GameMaster (a villager's NPC.Reply, a shop item ...) once the chat is closed.
    public void Reply(bool YES)
    {
        QuestionType Q = Question;
        if (Q == QuestionType.DELETE || Q == QuestionType.EXIT_LEVEL || Q == QuestionType.EXIT_MAP)
        { Question = QuestionType.NULL; GameMaster.GM.Reply(YES); return; }
        FORCE_CLOSE_QUESTION();
        STATUS = ASK_STATUS;
        if (Q == QuestionType.OPENER_CUTSCENE)
        {
            if (YES) { GameMaster.GM.SKIP_OPENER(); return; }
            if (Typer == TyperState.IDLE) ChatOver();
            GameMaster.GM.RESUME_OPENER();
            GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.OPENER_CUTSCENE);
            PAUSE_TYPING(false);
            return;
        }
        ChatOver();
        if (Q == QuestionType.PURCHASE) GameMaster.GM.HeldInt.GetComponent<ShopItem>().Reply(YES);
        else GameMaster.GM.HeldInt.Reply(YES);
    }

    public void FORCE_CLOSE_QUESTION()
    {
        YesNo.SetActive(false); CLEAR_TEXT();
        Question = QuestionType.NULL;
        if (Typer == TyperState.ASKING) Typer = TyperState.IDLE;
    }

    // Ends the exchange after an answer that needs nothing more.
    public void QUESTION_CLOSE() { FORCE_CLOSE_QUESTION(); ChatOver(); }

    public void CLEAR_TEXT() { Text.text = ""; }

    // Puts S into T at POS: '*' starts a new row, rows longer than LENGTH wrap at a space, at most LINES rows.
    public void DISPLAY_TEXT(Text T, int LINES, int LENGTH, string S, Vector3 POS)
    {
        T.transform.position = POS;
        List<string> ROWS = new List<string>();
        foreach (string PART in S.Split('*'))
        {
            string ROW = PART;
            while (ROW.Length > LENGTH)
            {
                int CUT = ROW.LastIndexOf(' ', LENGTH);
                if (CUT <= 0) CUT = LENGTH;
                ROWS.Add(ROW.Substring(0, CUT)); ROW = ROW.Substring(CUT).TrimStart();
            }
            ROWS.Add(ROW);
        }
        T.text = string.Join("\n", ROWS.GetRange(0, Mathf.Min(LINES, ROWS.Count)));
    }
}
