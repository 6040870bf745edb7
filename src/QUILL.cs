/*
 * Runs the dialogue for an NPC with quest slot 61 that has no event path. Chat turns toward the
 * player and then plays either the first meeting or one of three idle conversations. MEET marks
 * slot 61 as STAGE0 and also presets the roll and the greeting flag. As a result, the very next
 * Chat for this instance plays a fixed follow-up conversation instead of a random one.
 */
using System.Collections.Generic;
using UnityEngine;

public class QUILL : MonoBehaviour
{
    /// <summary>
    /// This enum has a single member, and Chat switches on it with only a default label, so every
    /// value reaches the same branch.
    /// </summary>
    public enum STATUS { GREVENFEL }

    //Var Declaration
    Interactable Int;
    NPC NPCSettings;
    int ID = 61;
    int QID;
    /// <summary>
    /// Set either by the roll in Chat or forced to 67 by MEET.
    /// </summary>
    int DICE;
    bool Greeted;
    bool GenericSaid;
    bool Evented;
    string NameString = "QUILL";

    Animator Anim;
    Animator EmoteAnim;

    NPC.QuestionState Question;

    bool QYes;
    bool QNo;

    public STATUS POS_STATE;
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
        // Awake calls no SpawnCheck, so this NPC stays where the scene places it.
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
    }


    //User Functions
    public void Chat()
    {
        Chatter.Clear();
        // The default label catches every POS_STATE value, GREVENFEL included.
        switch (POS_STATE)
        {
            default:
                {
                    NPCSettings.FacePlayer();

                    if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.NULL)
                    {
                        MEET();
                    }
                    else
                    {
                        // This is skipped right after MEET, because MEET has already set Greeted.
                        if (Greeted == false)
                        {
                            DICE = Random.Range(0, 100);
                            Greeted = true;
                        }

                        NormalLoop();
                    }
                }
                break;
        }
    }
    void MEET()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;

        Chatter.Add(UI.CreateSpeech(1, 5, "ARE THOSE THE ROBES OF THE*CHURCH OF ARMADEL?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THAT THEY ARE.*THE ANCIENT STYLE OF THOSE*SWORN TO ARMADEL AND HER*SCALES.", NameString, 2));
        Chatter.Add(UI.CreateSpeech(1, 5, "SO ARE YOU HERE TO PREACH?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH NO THAT IS NOT MY TALENT*LET US SAY.*I SERVE THE CHURCH IN MY*OWN WAY.", NameString, 2));
        Chatter.Add(UI.CreateSpeech(1, 4, "WELL I'M BELLE,*NICE TO MEET YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "WONDERFUL MEETING YOU.", NameString, 2));
        // With Greeted true and DICE at 67, the next Chat skips the roll and NormalLoop takes the
        // DICE >= 66 branch, continuing the talk about why the NPC is here. A newly created
        // instance starts with Greeted false and rolls again.
        Greeted = true;
        DICE = 67;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    public void NormalLoop()
    {
        // The bands are 66..99 for the talk about duties, 33..65 for the facial markings, and
        // 0..32 for age and the library.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "SO IF YOU AREN'T PREACHING*WHAT ARE YOU DOING HERE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THE CHURCH SENDS ME OUT TO*DO ASSESSMENTS ON SHRINES,*STATUES AND SANCTUARIES.*THEY ENTRUST ME TO LOOK FOR*DAMAGE OR WEAR THAT NEEDS TO*BE REPAIRED AND SEE THAT*IT IS DONE.", NameString, 2));
            Chatter.Add(UI.CreateSpeech(1, 5, "THAT SOUNDS. . .*INTERESTING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "HA!*I DIDN'T JOIN THE CHURCH FOR*AN EXCITING LIFE.*WE ALL HAVE OUR ROLES TO PLAY IN*THE GRAND TAPESTRY OF LIFE.", NameString, 2));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "WHAT ARE THE MARKINGS ON YOUR*FACE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU NEVER MET A REFORMED? ", NameString, 2));
            Chatter.Add(UI.CreateSpeech(1, 5, "NO?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHEN I WAS YOUNG,*I WAS A BIT MORE WILD*LET US SAY.*FOUND MYSELF IN HYRAIN.*THESE MARKS ARE REMINDERS AND A*WARNING TO KNIGHTS OF ONES PAST.*THE MARKS OF THE REFORMED ARE*MADE ON THOSE SENT TO LAYER TWO OR*BELOW.", NameString, 2));
            Chatter.Add(UI.CreateSpeech(1, 3, "THAT'S HORRIBLE!*YOU HAVE TO LIVE WITH THAT*FOREVER!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "I'D HAVE TO LIVE WITH MY CHOICES*WERE THEY BRANDED ON MY FACE*OR NOT.*IT DOESN'T TROUBLE ME TOO*MUCH.*DO NOT WORRY.", NameString, 2));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 4, "HOW ARE YOU DOING TODAY QUILL?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SPLENDIDLY.*SPENT SOME TIME IN THE LIBRARY*READING.*I HAVE LIVED SO LONG BUT*THERE IS ALWAYS SOMEHOW*MORE TO LEARN AND DISCOVER.", NameString, 2));
            Chatter.Add(UI.CreateSpeech(1, 7, "HOW OLD ARE YOU?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HA.*HOW OLD DO YOU THINK?", NameString, 2));
            Chatter.Add(UI.CreateSpeech(1, 5, "YOU LOOK MY AGE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "REMARKABLE ISN'T IT?*I'M CLOSING IN ON 200 YEARS OLD.", NameString, 2));
            Chatter.Add(UI.CreateSpeech(1, 6, "IT'S REALLY HARD TO BELIEVE*SOMETIMES.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "AND THERE ARE MANY OLDER THAN*ME!*LIKE SIR TOAN FOR INSTANCE.*HE'S OLD ENOUGH TO HAVE HELPED*SIGRID FIGHT RADIS AND HER*ILK.", NameString, 2));
            Chatter.Add(UI.CreateSpeech(1, 7, "YEAH I HAVE NO IDEA WHO THAT*IS.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "PERHAPS YOU TOO SHOULD VISIT THE*LIBRARY SOMETIME.", NameString, 2));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    public void Reply(bool Yes) //Quest Script
    {
        // Reply clears Chatter and stores the answer in QYes or QNo, and nothing is shown.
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
    public void ReactEmote() { NPCSettings.FacePlayer(); }
}
