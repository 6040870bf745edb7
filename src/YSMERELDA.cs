using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Second child NPC. It has no introduction, no events and no SpawnCheck, and only the SCHOOL
/// position has dialogue.
/// </summary>
public class YSMERELDA : MonoBehaviour
{
    //DEFAULTS
    private Interactable Int; //So we can start Dialogue
    private NPC NPCSettings; //Anchored objects, shop item
    /// <summary>
    /// GREVENFEL has no case in Chat. An instance placed there rolls DICE but never starts a
    /// conversation.
    /// </summary>
    public enum STATUS {SCHOOL, GREVENFEL}; //Possible Positions NPC may have
    //Saveing and Identification
    private int ID = 46; //ID of the NPC to identify them later in teh quest giving
    private string NameString = "YSMERELDA"; //Name of NPC
    private int QID; //Incase of many quests, identifies the ID of the quest in the NPCs quest log
    private int DICE;
    private bool Greeted; //Prevent "Greeting" on every subsequent visit
    private bool GenericSaid; //Prevent "Generic" conversations from repeating
    private bool Evented; //Prevent Events from happening multiple times
    public enum EVENT_STATUS {OPEN, EVENTED}; //So the NPC knows if they've fired their event yet
    /// <summary>
    /// Separate from NPC.QuestionState, which is the type the Question field actually uses.
    /// </summary>
    private enum QuestionState {NULL, Marriage, MercantileQuest, RepItem, RepQuestion, Minigame, Special};

    //UI
    private Animator Anim; //Animation to swap between portraits
    private Animator EmoteAnim; //Animation for Emotes
    private NPC.QuestionState Question;
    private List<UI.Speech> Chatter = new List<UI.Speech>();
    private bool QYes; //When player says yes
    private bool QNo; //When player says no
    #region EDITABLE
    public STATUS POS_STATE; //NPC position state, update this in the inspecter for their spawned position
    public EVENT_STATUS E_STATE; //Event status reset in event function, set status here to open up this so the they conversate your events again 
    #endregion
    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
    }
    public void Chat()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();
                // Rolled before the position switch, on the first Chat whatever the position, and
                // kept for the component's lifetime because Greeted is never reset.
                if (Greeted == false)
                {
                    // Gives 0 to 99, because the int overload of Random.Range excludes the
                    // maximum.
                    DICE = Random.Range(0, 100);
                    Greeted = true;
                }
        switch (POS_STATE)
        {
            case STATUS.SCHOOL:
            SCHOOL_LOOP();
            return;
        }
    }
    /// <summary>
    /// Three DICE bands: 66-99 (34 values), 33-65 and 0-32 (33 each). Public, but it relies on Chat
    /// having cleared Chatter and rolled DICE. Called on its own it appends to the old lines and
    /// uses DICE 0 on a fresh instance.
    /// </summary>
    public void SCHOOL_LOOP()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "I'M FAR TOO ADVANCED TO BE*HERE.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "I'M SURE MAGGIE HAS SOMETHING*TO TEACH YOU.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "DON'T YOU KNOW WHO I AM?*I COME FROM A LONG LINE OF*DECORATED MEMBERS FROM THE*ORDER OF THE LIBRAM.*I'M A GENIUS.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "SO I'M GUESSING YOU ARE GOING*TO THE KNIGHT ACADEMY THEN?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "IS THAT A JOKE?", NameString, 7));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "GOOD DAY.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "PAYING ATTENTION TO YOUR*LESSONS?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NO.*I'M STUDYING FOR THE ENTRANCE*EXAMS FOR THE MAGE ACADEMIES.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "AREN'T YOU A LITTLE YOUNG?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "AREN'T YOU A LITTLE OLD FOR*HAVING NO REAL CAREER?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 7, "YOU SURE ARE SOMETHING AREN'T*YOU?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "I WAS MORE THAN YOU FROM BIRTH*UNGIFTED.", NameString, 7));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "I CAN'T STAND THIS WOMAN.*I'M ABOUT TO SEND MOTHER A*LETTER ABOUT THE STATE OF*THIS. . .*EDUCATION FACILITY.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "WHAT'S WRONG?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SHE INSISTS ON WASTING OUR TIME*WITH THINGS LIKE CAMPING.*GOING OUTSIDE.*THEY ARE EXPERIENCES SHE SAYS.*TRYING TO MAKE US MORE*'WELL ROUNDED PEOPLE'.*WHAT A TREMENDOUS WASTE OF OUR*TIME AND TALENTS.*I SHOULD HAVE MOTHER REMOVE HER*FROM THE ORDER.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "IS YOUR MOTHER REALLY THAT HIGH*UP?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "HIGHER THAN A TEACHER.", NameString, 7));
        }
        GameMaster.GM.UI.InitiateChat(Chatter,UI.QuestionType.NULL);
    }
    /// <summary>
    /// The switch on Question has no cases, so only QYes/QNo are recorded and Chatter is left
    /// empty.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        switch (Question)
        {

        }
        if (Yes){QYes = true;}
        else{QNo = true;}
    }
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
}
