/*
 * Runs another non-player character's conversations in the same pattern, with no position or event
 * branching in the chat path. Chat clears the shared Chatter list and turns the character toward
 * the player. It plays the introduction once while this character's quest entry is NULL, and
 * otherwise plays one of three small-talk exchanges chosen by a roll kept for the life of the
 * component. Each branch fills Chatter and passes it to GameMaster.GM.UI.InitiateChat. Reply and
 * ReactEmote are separate public hooks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class HARKEN : MonoBehaviour
{
    Interactable Int;
    NPC NPCSettings;
    /// <summary>
    /// Used both as this character's index into the save's Quests array and as the speaker id on
    /// his own lines.
    /// </summary>
    int ID = 56;
    string NameString = "HARKEN";
    int QID;
    /// <summary>
    /// Rolled once from 0 to 99 on the first chat after the meeting; Greeted stops it from being
    /// rolled again.
    /// </summary>
    int DICE;
    bool Greeted;

    /// <summary>
    /// Reused for every conversation and cleared at the start of Chat and Reply.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();

    bool GenericSaid;

    bool Evented;

    Animator Anim, EmoteAnim;

    public enum STATUS
    {
        SCHOOL,
        CAMP,
        CRYPT_GATE
    }

    public STATUS POS_STATE;

    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED
    }

    public EVENT_STATUS E_STATE;

    private enum QuestionState
    {
        NULL,
        Marriage,
        MercantileQuest,
        RepItem,
        RepQuestion,
        Minigame,
        Special
    }

    NPC.QuestionState Question;
    bool QYes, QNo;
    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
    }

    //CHAT
    public void Chat()
    {
        Chatter.Clear();
        // The character turns toward the player before any branch, so the meeting and the small
        // talk both start facing the player.
        NPCSettings.FacePlayer();
        // A NULL quest entry means the character has not been met; MEET moves it to STAGE0 so this
        // branch runs only once per save.
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.NULL)
        {
            MEET();
            return;
        }
        // The roll happens only after the meeting, so the introduction never uses DICE.
        if (!Greeted)
        {
            DICE = UnityEngine.Random.Range(0, 100);
            Greeted = true;
        }
        NormalLoop();
    }

    public void MEET()
    {
        // Advancing the quest before the lines are queued means the next Chat goes straight to
        // NormalLoop.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_NEU, "HEY.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, UI.E_EMOTE.B_ANNO, "HEY?*IS THAT HOW YOU INTRODUCE*YOURSELF?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_NEU, "MAYBE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, UI.E_EMOTE.B_CONF, "WELL I'M BELLE WHAT'S YOUR*NAME?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_NEU, "HARKEN.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, UI.E_EMOTE.B_PLAYFUL, "WAIT. . .*AREN'T YOU LYLE'S LITTLE*BROTHER?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_NEU, "YEAH SO?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, UI.E_EMOTE.B_TALK, "IT ALL MAKES SENSE NOW.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_MAD, "HUH?*WHAT DOES THAT MEAN?!*DON'T IGNORE ME!", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    public void NormalLoop()
    {
        // Same three bands as the other characters: 66 to 99, 33 to 65 and 0 to 32; for example,
        // DICE 10 fails both tests and plays the drawing exchange.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_NEU, "SUP.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, UI.E_EMOTE.B_TALK, "TRYING THE COOL ACT*AGAIN?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_NEU, "ACT?*I AM COOL.*JUST ASK EMA.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, UI.E_EMOTE.B_CONF, "HEY EMA, HARK-", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_MAD, "WOAH!*WOAH!*WHAT ARE YOU DOING HOLD ON!*WHAT ARE YOU CRAZY?", NameString, 6));
            // Lines with speaker id 10 belong to another speaker, so this exchange has three
            // speakers.
            Chatter.Add(UI.CreateSpeech(10, UI.E_EMOTE.E_TALK, "WHAT MS. BELLE?", "EMA", 7));
            Chatter.Add(UI.CreateSpeech(1, UI.E_EMOTE.B_TALK, "HARKEN WANTS TO TELL YOU*SOMETHING.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(10, UI.E_EMOTE.E_TALK, "WHAT'S UP HARKEN?", "EMA", 7));
            Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_NEU, "YOU LOOK NICE TODAY. . .", NameString, 6));
            Chatter.Add(UI.CreateSpeech(10, UI.E_EMOTE.E_MAD, "JUST TODAY?", "EMA", 7));
            Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_MAD, "HUH?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(10, UI.E_EMOTE.E_MAD, "GOSH I CAN'T BELIEVE I SPENT*ALL THIS TIME NOT LOOKING*NICE.", "EMA", 7));
            Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_MAD, "WHAT?*NO.*HOLD ON.*I DIDN'T MEAN IT LIKE THAT!", NameString, 6));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, UI.E_EMOTE.B_TALK, "MORE ART HARKEN?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_NEU, "YEA.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, UI.E_EMOTE.B_TALK, "IS THAT ARMADEL?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_NEU, "YEA.*THERE'S A COOL STATUE NEAR*WHERE MY BROTHER LIKES TO*HANG OUT.", NameString, 6));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, UI.E_EMOTE.B_TALK, "WHAT ARE YOU DOING HARKEN?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_NEU, "DRAWING?*ISN'T IT OBVIOUS?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, UI.E_EMOTE.B_TALK, "WELL WHAT ARE YOU DRAWING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_NEU, "ME AS A KNIGHT.*I'M GOING TO GROW UP AND BE*SO COOL JUST LIKE MY BROTHER.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, UI.E_EMOTE.B_CONF, "THIS IS REALLY GOOD HARKEN.*ARE YOU SURE YOU DON'T*WANNA BE AN ARTIST?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, UI.E_EMOTE.G_NEU, "ARE ARTISTS COOL TOO?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, UI.E_EMOTE.B_PLAYFUL, ". . .*THEY CAN BE.", "BELLE", 8));
        }
        // Runs after whichever branch filled Chatter, so exactly one exchange is started per call.
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    //QUESTION REPLY
    public void Reply(bool Yes)
    {
        Chatter.Clear();

        // Records the answer in QYes or QNo without clearing the other, so both can end up true
        // after repeated replies.
        if (Yes)
        {
            QYes = true;
        }
        else
        {
            QNo = true;
        }
    }

    public void ReactEmote()
    {
        // Only faces the player; no emote is played.
        NPCSettings.FacePlayer();
    }
}
