/*
 * Runs the dialogue for an NPC whose quest slot is 13 and who spawns at a random point in one of
 * two x ranges. Chat turns the NPC toward the player and then takes one of three paths. A first
 * meeting moves slot 13 to STAGE0. A one-time dating-advice exchange runs while quest 17 is at
 * STAGE1 and entry 7 of DATING_ADVICE is still NULL. Otherwise idle lines are picked by a roll
 * made once per lifetime. The idle lines change once quest slot 41 leaves NULL. Three markers stop
 * the advice from repeating: Evented, E_STATE and the collected save entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class PARSLEY : MonoBehaviour
{
    //Var Declaration
    Interactable Int;
    NPC NPCSettings;
    int ID = 13;
    int QID;
    /// <summary>
    /// Holds a roll in 0..99 that is set on the first Chat after meeting. NormalLoop compares it
    /// with 66 and 33, or with 50, depending on quest 41.
    /// </summary>
    int DICE;
    bool Greeted;
    bool GenericSaid;
    /// <summary>
    /// Once set, this stays true for the object's lifetime, so the advice event can fire at most
    /// once per instance.
    /// </summary>
    bool Evented;
    string NameString = "PARSLEY";

    Animator Anim;
    Animator EmoteAnim;

    NPC.QuestionState Question;

    bool QYes;
    bool QNo;

    /// <summary>
    /// This public field starts as OPEN, its first member, unless it is set in the Inspector.
    /// FireEvent moves it to EVENTED, after which EventCheck returns false.
    /// </summary>
    public EVENT_STATUS E_STATE;

    //Collection
    List<UI.Speech> Chatter = new List<UI.Speech>();

    //Enum
    public enum EVENT_STATUS { OPEN, EVENTED }
    //Functions
    //Const Functions
    private void Awake()
    {
        
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();

        // Placement is chosen in Awake, so each newly created instance lands at a fresh random x.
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
        Chatter.Clear();
        // The NPC turns toward the player before the branch, so this happens on the meeting path
        // as well as on later chats.
        NPCSettings.FacePlayer();

        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.NULL)
        {
            Meet();
        }
        else
        {
            if (Greeted == false)
            {
                DICE = Random.Range(0, 100);

                Greeted = true;
            }

            // Both guards must pass. EventCheck reads E_STATE and the save, while Evented blocks a
            // second firing for this instance.
            if (EventCheck() == true && Evented == false)
            {
                Evented = true;
                FireEvent();
            }
            else
            {           
                NormalLoop();
            }
        }
    }
    public void NormalLoop()
    {
        // Slot 41 is the one OATHBIND's SpawnCheck and Meet use. While it is NULL, one of three
        // greetings is chosen. After that, one of two lines about OATHBIND is chosen.
        if (GameMaster.GM.Save.Data.Quests[41] == SaveSystem.Quest.NULL)
        {
            // The bands are 66..99, 33..65 and 0..32, so a roll of 70 gives the question about
            // paying tribute.
            if (DICE >= 66)
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "HELLO, YOUNG ONE.*HAVE YOU COME TO PAY TRIBUTE*TO OATHBIND?", NameString, 5));
            }
            else if (DICE >= 33)
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT A LOVELY DAY TO BE ALIVE.*DID YOU TAKE A MOMENT TO*APPRECIATE THE SUNRISE?*IT WAS BREATHTAKING.", NameString, 5));
            }
            else
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "GOOD DAY.*I PRAY THINGS ARE GOING WELL*FOR YOU.", NameString, 5));
            }
        }
        else
        {
            // Here the split is even: 50..99 gives the cooking line and 0..49 the line about the
            // returned blades.
            if (DICE >= 50)
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE BEEN COOKING FOR OATHBIND.*DO YOU HAVE ANY IDEA HOW*MUCH SHE EATS?*PROTEIN THIS PROTEIN THAT.*AT THIS RATE I'LL NEED TO*GET ACOLYTES TO HELP.", NameString, 5));
            }
            else
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "YOU DID A WONDERFUL THING*RETURNING THE LAST OF THE*OATHBLADES.*MOST ASSUREDLY OUR FUTURE*IS BRIGHTENED WITH A SCALE*AT OUR SIDE ONCE MORE.", NameString, 5));
            }
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    public void Meet()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;

        Chatter.Add(UI.CreateSpeech(ID, 0, "WELCOME TO OATH'S REST,*YOUNG ONE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT IS THIS PLACE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IT IS SAID THAT THE SCALE*OATHBIND SACRIFICED HERSELF*HERE.*FRAGMENTED HERSELF INTO*COUNTLESS BLADES TO BE*WIELDED AGAINST THE GRAVEN*AND THEIR HATEFUL MASTER.*I COME AND TAKE CARE OF THIS*PLACE.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHILE THE OATHEN REVERE IT AND*MAKE PILGRIMAGES HERE,*THEY DON'T THINK TO KEEP THE*PLACE TIDY, YOU SEE.*IF THIS WERE THE PLACE I WAS*TO REST FOREVER, I WOULDN'T*WANT IT TO BECOME A MESS.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 4, "THAT'S THOUGHTFUL OF YOU.*I'M BELLE BY THE WAY.*NICE TO MEET YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "PARSLEY.*PLEASE DO TREAD RESPECTFULLY*IN THIS PLACE.", NameString, 5));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    public void ReactEmote() { NPCSettings.FacePlayer(); }
    bool EventCheck() //If event returns true, event not yet triggered.
    {
        // EVENTED returns false at once, before the save is read.
        if (E_STATE == EVENT_STATUS.EVENTED)
        {
            return false;
        }
        else if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && 
            GameMaster.GM.Save.Data.DATING_ADVICE[7] == SaveSystem.COLLECTABLE.NULL)
        {
            // True only while quest 17 is at STAGE1 and this NPC's entry 7 in DATING_ADVICE has
            // not been collected.
            return true;
        }
        else
        {
            return false;
        }
    }
    void FireEvent()
    {
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1)
            {
                if (GameMaster.GM.Save.Data.DATING_ADVICE[7] == SaveSystem.COLLECTABLE.NULL)
                {
                    // Both markers are set before the lines are queued. E_STATE guards this
                    // instance, and the COLLECTED entry lives in the save, so EventCheck keeps
                    // returning false for entry 7 afterwards.
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.DATING_ADVICE[7] = SaveSystem.COLLECTABLE.COLLECTED;

                    DATING_ADVICE();
                }
            }
        }
    }
    void DATING_ADVICE()
    {
        // Chat cleared Chatter before this runs, so the list holds only this exchange.
        Chatter.Add(UI.CreateSpeech(1, 4, "HELLO PARSLEY.*HOW ARE YOU DOING?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "JUST ANOTHER DAY IN PARADISE.*WHAT IS IT YOU ARE WANTING TO*ASK?", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 0, "WELL. . .*A FRIEND OF MINE IS WANTING TO*TRY AND PUT HIMSELF OUT THERE*AGAIN.*HE'S SCARED THOUGH I THINK, AND*WANTS ADVICE SO I'M GOING AROUND*ASKING.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SUCH A KIND HEART.*HE SHOULD NOT WORRY.*BE HIMSELF AND ENJOY FULLY THE*MOMENTS OF HIS LIFE, BE THEY*ALONE OR WITH OTHERS.*SO LONG AS YOU ARE YOUR TRUE*SELF YOU HAVE NOTHING LEFT TO*DOUBT.", NameString, 5));
        Chatter.Add(UI.CreateSpeech(1, 5, "THAT MAY BE TOO COMPLICATED*FOR HIM.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "JUST TELL HIM TO SHUT IT AND*ASK HER OUT ALREADY THEN.*MY BEST WISHES TO YOUR FRIEND.", NameString, 5));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    public void Reply(bool Yes) //Quest Script
    {
        // Only the answer is recorded, and no branch reacts to it here.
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
        // This is a 50/50 choice. A roll of 50..99 places the NPC at x 512..711, and a roll of
        // 0..49 places it at x -64..127, because the integer maximum is excluded. The y value is
        // fixed at -32 and z at 0.
        if (Random.Range(0, 100) >= 50)
        {
            this.transform.position = new Vector3(Random.Range(512, 712), -32, 0);
        }
        else
        {
            this.transform.position = new Vector3(Random.Range(-64, 128), -32, 0);
        }
    }
}
