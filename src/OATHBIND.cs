/*
 * Drives the dialogue for one NPC whose quest slot is 41 in the shared save data. Awake caches
 * components and hides the object while that slot is still NULL. Chat takes one of three paths. A
 * first meeting moves slot 41 to STAGE0. A one-time event runs while quest slot 16 sits at STAGE6
 * and moves it to STAGE7. Otherwise an idle conversation is picked by a roll made once per object
 * lifetime. Each path fills the shared Chatter list and hands it to the UI, and both branches of
 * Chat then move the camera target onto this object and switch the camera state.
 */
using System.Collections.Generic;
using UnityEngine;

public class OATHBIND : MonoBehaviour
{
    //Var Declaration
    Interactable Int;
    NPC NPCSettings;
    /// <summary>
    /// Chat and Meet use this value to index the save's Quests array. SpawnCheck reads slot 41
    /// literally, and Meet and BLESSING pass 41 as the speaker, so those places match this value
    /// only while it stays 41.
    /// </summary>
    int ID = 41;
    int QID;
    /// <summary>
    /// Holds a roll in 0..99 that NormalLoop uses to pick a conversation. It is set only on the
    /// first Chat after meeting, so the same conversation repeats for the rest of this object's
    /// lifetime.
    /// </summary>
    int DICE;
    bool Greeted;
    bool GenericSaid;
    bool Evented;
    string NameString = "OATHBIND";

    Animator Anim;
    Animator EmoteAnim;

    NPC.QuestionState Question;

    /// <summary>
    /// Reply records the latest answer in these two flags, and QuestionReset clears both.
    /// </summary>
    bool QYes;
    bool QNo;

    public EVENT_STATUS E_STATE;

    //Collection
    List<UI.Speech> Chatter = new List<UI.Speech>();

    //Enum
    public enum EVENT_STATUS { OPEN, EVENTED }
    enum QuestionState { NULL, Marriage, MercantileQuest, RepItem, RepQuestion, Minigame, Special }
    //Functions
    //Const Functions
    private void Awake()
    {
        
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();

        // SpawnCheck runs inside Awake, so the object is deactivated before it can be talked to if
        // slot 41 is still NULL.
        SpawnCheck();
    }
    void QuestionReset()
    {

        QYes = false;
        QNo = false;
    }


    //User Functions
    public void Chat()
    {
        // The list is cleared here because Meet, BLESSING and NormalLoop only append to Chatter
        // and never clear it themselves.
        Chatter.Clear();

        // NULL means this NPC has not been met yet. Meet sets the slot to STAGE0, so every later
        // Chat takes the else branch.
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.NULL)
        {
            Meet();
            GameMaster.GM.PC.CAM_TAR.position = this.transform.position;
            GameMaster.GM.MainCamera.STATE = CameraControl.CAMERASTATE.OATHBIND;
        }
        else
        {
            if (Greeted == false)
            {
                // The integer overload of Random.Range excludes its upper bound, so the roll is
                // 0..99.
                DICE = Random.Range(0, 100);

                Greeted = true;
            }

            // EventCheck and FireEvent test the same save value. Once BLESSING moves slot 16 to
            // STAGE7, the check fails and later chats fall back to NormalLoop.
            if (EventCheck() == true)
            {
                FireEvent();
            }
            else
            {
                NormalLoop();
            }

            GameMaster.GM.PC.CAM_TAR.position = this.transform.position;
            GameMaster.GM.MainCamera.STATE = CameraControl.CAMERASTATE.OATHBIND;
        }
    }
    public void NormalLoop()
    {
        // The thresholds split 0..99 into three bands. 66..99 (34 values) gives the talk about the
        // war, 33..65 the question about health, and 0..32 the question about telling others. For
        // example, DICE 40 picks the middle conversation.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "SO I GUESS IT'S JUST THE THREE*OF US NOW.*I CAN'T BELIEVE SO MANY OF THE*OTHERS DIDN'T MAKE IT.", NameString, 4));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT DO YOU MEAN?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I DROPPED OUT PRETTY EARLY*DURING THE WAR.*HOPED THOSE SWORDS WOULD TURN*THE TIDE AND SAVE MY*SISTERS. . .*LOOKS LIKE IT DIDN'T DO FOR*MUCH.", NameString, 4));
            Chatter.Add(UI.CreateSpeech(1, 4, "THE WORLD SURVIVED COLORGRAVE.*YOUR SACRIFICE WASN'T USELESS.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HA!*THANKS FOR THE PAT ON THE*BACK.", NameString, 4));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "HOW ARE YOU FEELING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "STILL A BIT WOOZY.*I'M SURE A FEW DAYS IN THE*SUN AND I'LL BE BACK TO*NORMAL IN NO TIME.", NameString, 4));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "SHOULD I UH. . .*TELL SOMEONE THAT YOU ARE*HERE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HECK NO.*I DON'T WANT THE PEOPLE TO SEE*ME LIKE THIS.*GOTTA COLLECT MYSELF FIRST.*I GOT A REPUTATION TO WORRY*ABOUT.", NameString, 4));
            Chatter.Add(UI.CreateSpeech(1, 0, "OH RIGHT.", "BELLE", 8));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    public void Meet()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;

        // The speaker here is the literal 41 rather than ID.
        Chatter.Add(UI.CreateSpeech(41, 0, "I'M BACK?*HA!*NICE WORK.*FINALLY!", "OATHBIND", 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHO ARE YOU?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(41, 0, "WHO AM I?*WHO AM I?!*DO YOU MEAN YOU GATHERED UP*ALL THOSE BLADES AND DIDN'T*HAVE A CLUE?", "OATHBIND", 4));
        Chatter.Add(UI.CreateSpeech(1, 7, "ARE YOU REALLY OATHBIND?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(41, 0, "NO,*I'M LOREBRIGHT.", "OATHBIND", 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "OH.*THAT'S SUPRISING.*WHY DIDN'T YOU TURN INTO*BOOKS OR SOMETHING.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(41, 0, "A LITTLE THICK,*HUH?*I AM OATHBIND YOU GOON.", "OATHBIND", 4));
        Chatter.Add(UI.CreateSpeech(41, 0, "WOO LITTLE WOOZY.*WHO'D HAVE THOUGHT BEING*SEVENTY SEVEN SWORDS FOR A*COUPLE CENTURIES WOULD BE SO*TIRING.", "OATHBIND", 4));
        Chatter.Add(UI.CreateSpeech(1, 4, "WELCOME BACK OATHBIND.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(41, 0, "THANKS.*I'LL BE UP AND ABOUT IN NO*TIME.*THEN I'LL GO KICK MY*SISTER'S DOOR IN.", "OATHBIND", 4));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// True here means only that quest slot 16 is exactly STAGE6. There is no separate flag, so the
    /// save value itself records whether the blessing has already happened.
    /// </summary>
    bool EventCheck() //If event returns true, event not yet triggered.
    {
        if (GameMaster.GM.Save.Data.Quests[16] == SaveSystem.Quest.STAGE6)
        {
            return true;
        }
        return false;
    }
    void FireEvent()
    {
        if (GameMaster.GM.Save.Data.Quests[16] == SaveSystem.Quest.STAGE6)
        {
            BLESSING();
        }
    }
    public void BLESSING()
    {
        // Quest 16 moves on to STAGE7 before the lines are queued, which makes the blessing
        // one-time: the next EventCheck sees STAGE7 and returns false.
        GameMaster.GM.Save.Data.Quests[16] = SaveSystem.Quest.STAGE7;

        Chatter.Add(UI.CreateSpeech(41, 0, "HEY!*BELLE RIGHT?*HOW'S IT GOIN'?", "OATHBIND", 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "I NEED TO ASK A FAVOR.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(41, 0, "HIT ME.", "OATHBIND", 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "SOME FRIENDS AND I ARE WORKING*ON SOME-", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(41, 0, "HOLD UP.*TOO MUCH INFORMATION.*WHAT DO YOU NEED?", "OATHBIND", 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "YOUR BLESSING FOR-", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(41, 0, "YEAH SURE.", "OATHBIND", 4));
        Chatter.Add(UI.CreateSpeech(1, 6, "BUT I DIDN'T EVEN EXPLAIN-", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(41, 0, "DON'T CARE.*I OWE YOU ONE RIGHT?*WE'LL JUST CALL IT EVEN.", "OATHBIND", 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "ARE YOU SURE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(41, 0, "ACTUALLY YOU'RE RIGHT.*I'VE CHANGED MY MIND.", "OATHBIND", 4));
        Chatter.Add(UI.CreateSpeech(1, 7, "WAIT WHY?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(41, 0, "I'M JUST MESSING WITH YOU.*HERE.*GOOD LUCK.", "OATHBIND", 4));
        Chatter.Add(UI.CreateSpeech(1, 4, "THANK YOU SO MUCH!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(41, 0, "YEAH FOR SURE.*NOW WE'RE SQUARE.", "OATHBIND", 4));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    public void ReactEmote() { NPCSettings.FacePlayer(); }
    /// <summary>
    /// Every Question value falls into the default case, which only records the answer in QYes or
    /// QNo. Chatter is cleared, but nothing new is queued or shown.
    /// </summary>
    public void Reply(bool Yes) //Quest Script
    {
        Chatter.Clear();

        switch (Question)
        {
            default:
                {
                    if (Yes == true)
                    {
                        QYes = true;
                    }
                    else
                    {
                        QNo = true;
                    }
                }
                break;
        }
    }
    public void SpawnCheck()
    {
        // Slot 41 is the same value as ID. Nothing in this class reactivates the object after it
        // has been hidden.
        if (GameMaster.GM.Save.Data.Quests[41] == SaveSystem.Quest.NULL)
        {
            this.gameObject.SetActive(false);
        }
    }
}
