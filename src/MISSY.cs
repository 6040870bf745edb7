/*
 * Runs one NPC's dialogue as a Unity component. Chat chooses a conversation from POS_STATE and
 * this character's entry in the save's Quests array: a first meeting moves that entry from LOCKED
 * to STAGE0, and later talks use a random roll to pick one of three scripted exchanges. In the
 * city, a save-driven check can instead start a one-time dating-advice exchange. Each conversation
 * method adds lines to the shared Chatter list and hands it to GameMaster.GM.UI.InitiateChat.
 * Awake must run before Chat, because Chat relies on the cached NPC component.
 */
using System.Collections.Generic;
using UnityEngine;

public class MISSY : MonoBehaviour
{
    //NPC
    int ID = 57;
    string NameString = "MISSY";
    /// <summary>
    /// One list is reused for every conversation. Chat and Reply clear it, and the dialogue methods
    /// only append to it.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech> ( );

    //Internal
    private Interactable Int;
    private NPC NPCSettings;

    //QUEST
    private int QID;

    //BOOLS
    private int DICE;
    /// <summary>
    /// Holds a roll from 0 to 99, since Random.Range with int arguments excludes the upper bound.
    /// The 66 and 33 thresholds split this into three bands of 34, 33 and 33 values.
    /// </summary>
    private bool Greeted;
    private bool GenericSaid;
    private bool Evented;

    //ANIMATIONS
    private Animator Anim;
    private Animator EmoteAnim;

    //QUESTION
    NPC.QuestionState Question;
    bool QYes;
    bool QNo;

    enum QuestionState { NULL, Marriage, MercantileQuest, RepItem, RepQuestion, Minigame, Special }

    //STATUS
    public enum STATUS { GREVENFEL, HEARTHINN }
    /// <summary>
    /// A public enum field on a MonoBehaviour is serialized by Unity, so each placed instance can
    /// be set to the city or inn branch of Chat.
    /// </summary>
    public STATUS POS_STATE;

    //CITY LOOPS
    public enum EVENT_STATUS { OPEN, EVENTED }
    /// <summary>
    /// Lives only in memory and starts at OPEN. The lasting record of the event is the save's
    /// DATING_ADVICE entry, which FireEvent sets.
    /// </summary>
    public EVENT_STATUS E_STATE;


    /// <summary>
    /// Caches sibling components on the same GameObject. NPCSettings is dereferenced in Chat and
    /// ReactEmote, so an NPC component must be present.
    /// </summary>
    void Awake ( )
    {
        Int = GetComponent<Interactable> ( );
        Anim = GetComponent<Animator> ( );
        NPCSettings = GetComponent<NPC> ( );
    }

    //Opens up the chat dialog
    public void Chat ( )
    {
        // Every branch below appends to Chatter, so clearing it first keeps lines from the
        // previous talk out of the new one.
        Chatter.Clear ( );
        //Makes sure NPC is facing Player
        NPCSettings.FacePlayer ( );

        switch ( POS_STATE )
        {
            case STATUS.GREVENFEL:
                // LOCKED means the player has not met this character yet. MEET sets the entry to
                // STAGE0, so the next Chat falls through to the else branch.
                if ( GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED)
                {
                    MEET ( );
                }
                else
                {
                    // The roll happens only on the first talk after meeting. Later talks reuse the
                    // same DICE value and repeat the same conversation; for example, a roll of 70
                    // replays the first HEARTH_LOOP or CITY_LOOP script every time.
                    if ( !Greeted )
                    {
                        DICE = Random.Range ( 0, 100 );
                        Greeted = true;
                    }

                    // The event takes priority over the regular city talk. DICE is rolled again
                    // here, so after the event the regular conversation may differ from the one
                    // before it.
                    if ( EventCheck ( ) )
                    {
                        DICE = Random.Range ( 0, 100 );
                        Greeted = true;
                        FireEvent ( );
                    }

                    else
                    {
                        CITY_LOOP ( );
                    }

                }
                break;//State

            // The inn branch mirrors the city branch, but it never checks for the dating-advice
            // event.
            case STATUS.HEARTHINN:
                if ( GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED )
                {
                    MEET();
                }
                else
                {
                    if ( !Greeted )
                    {
                        DICE = Random.Range(0, 100);
                        Greeted = true;
                    }
                    HEARTH_LOOP();
                }

                break;
        }
    }

    /// <summary>
    /// Advances the save entry before building the introduction. Speaker 1 named BELLE is the other
    /// side of every exchange in this class.
    /// </summary>
    public void MEET ( )
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;

        Chatter.Add ( UI.CreateSpeech ( 1, 4, "I DON'T THINK WE'VE MET*BEFORE, I'M BELLE.", "BELLE", 8));
        Chatter.Add (UI.CreateSpeech (ID, 0, "MISSY.*PLEASURE.", NameString, 6));
        GameMaster.GM.UI.InitiateChat (Chatter, UI.QuestionType.NULL);
    }
    public void HEARTH_LOOP ( )
    {
        // Rolls from 66 to 99 pick the first script, 33 to 65 the second, and 0 to 32 the last.
        if ( DICE >= 66 )
        {
            Chatter.Add ( UI.CreateSpeech ( ID, 1, "WHAT A HORRIBLE PLACE FOR A*DATE.", NameString, 6 ) );
            Chatter.Add ( UI.CreateSpeech ( 1, 5, "WHY?*DO YOU NOT LIKE THE FOOD?", "BELLE", 8 ) );
            Chatter.Add ( UI.CreateSpeech ( ID, 0, "GOT ALL THESE CUTE LIL*HEARTHEN BOUNCIN' AROUND.*BEEN THROWIN'EM DEATH GLARES*TO MAKE SURE THE ONLY ONE WE*GET SERVED BY IS HAWK.", NameString, 6 ) );
            Chatter.Add ( UI.CreateSpeech ( 1, 0, "OH GEEZE.", "BELLE", 8 ) );
            Chatter.Add ( UI.CreateSpeech ( ID, 1, "MAKANO'S A REAL SWEET HEART*BUT HE GETS A BIT TOO*FRIENDLY AROUND CUTE GIRLS.", NameString, 6 ) );
            Chatter.Add ( UI.CreateSpeech ( 1, 0, "GOOD LUCK.", "BELLE", 8 ) );
        }
        else if ( DICE >= 33)
        {
            Chatter.Add ( UI.CreateSpeech ( ID, 0, "EVER BEEN TO ONE OF THE RESORTS?", NameString, 6));
            Chatter.Add ( UI.CreateSpeech ( 1, 0, "NO I HAVEN'T.", "BELLE", 8 ) );
            Chatter.Add ( UI.CreateSpeech ( ID, 0, "AH HECK.*I'LL SEE IF I CAN GET YOU A*VIP PACKAGE WHEN THESE STORMS*SIMMER DOWN.", NameString, 6 ) );
            Chatter.Add ( UI.CreateSpeech ( 1, 4, "THAT WOULD BE SO NICE*THANK YOU!", "BELLE", 8 ) );
            Chatter.Add ( UI.CreateSpeech ( ID, 1, "I HAVE A FEELIN' OLE MAKANO*WILL OWE ME A FAVOR AFTER*THIS VACATION ANYWAYS.", NameString, 6 ) );
            Chatter.Add ( UI.CreateSpeech ( 58, 1, "WHAT'D I DO!?", "MAKANO", 3 ) );
        }
        else
        {
            Chatter.Add ( UI.CreateSpeech ( 1, 5, "YOU ARE FROM THE GRAVE RIGHT?", "BELLE", 8 ) );
            Chatter.Add ( UI.CreateSpeech ( ID, 0, "MHM.*BIG OLE BEAUTIFUL OPEN*SKIES.*SUNSETS THAT'LL LEAVE YA*BREATHLESS.*EVER BEEN DOWN THERE?", NameString, 6 ) );
            Chatter.Add ( UI.CreateSpeech ( 1, 0, "NO.*I'VE NEVER BEEN.", "BELLE", 8 ) );
            Chatter.Add ( UI.CreateSpeech ( ID, 0, "HECK,*YOU AREN'T DOIN' ANYTHIN'*ELSE RIGHT?*WHEN THE SEAS ARE OPEN*AGAIN, LET'S GET YOU TRAINED*TO BE A REAPER.", NameString, 6 ) );
            Chatter.Add ( UI.CreateSpeech ( 1, 8, "OH GEEZE.*I DON'T KNOW.", "BELLE", 8 ) );
            Chatter.Add ( UI.CreateSpeech ( ID, 0, "IT'S FUN!*SPECIALLY WHEN YA FIND FOLKS*TRYIN' TO HARVEST OR USE*SOULS.*I AIN'T A SUBTITLED OR*NOTHIN' SO IT'S THE ONLY TIME*I GET TO CUT LOOSE.", NameString, 6 ) );
        }

        // QuestionType.NULL starts the chat without a yes/no question, so Reply is not expected to
        // follow.
        GameMaster.GM.UI.InitiateChat ( Chatter, UI.QuestionType.NULL );
    }

    
    
    /// <summary>
    /// The save's Quests[6] chooses between two sets of three conversations. While it is still
    /// LOCKED, the first set is used; any other stage switches to the second set, in which KAILANI
    /// (speaker 6) joins in. DICE then picks within the chosen set.
    /// </summary>
    public void CITY_LOOP ( )
    {
        // For example, with Quests[6] at a stage other than LOCKED and DICE 40, the middle script
        // of the second set plays.
        if ( GameMaster.GM.Save.Data.Quests[6] == SaveSystem.Quest.LOCKED)
        {
            if ( DICE >= 66 )
            {

                Chatter.Add ( UI.CreateSpeech ( 1, 7, "YOU'RE A REAPER RIGHT?", "BELLE", 8 ) );
                Chatter.Add ( UI.CreateSpeech ( ID, 1, "MHM.*WHY?*GOT A SOUL FOR ME TO COLLECT?", NameString, 6 ) );
                Chatter.Add ( UI.CreateSpeech ( 1, 0, "OH, NO.*I JUST HAVEN'T SEEN ONE FOR A*WHILE WITH THE WAY THE SEAS*HAVE BEEN.", "BELLE", 8 ) );
                Chatter.Add ( UI.CreateSpeech ( ID, 1, "YOU HAVEN'T SEEN ONE?*RILEY'S SUPPOSED TO BE ROUND*HERE SOMEWHERE.*WELL HECK NOW I'M WORRIED SHE'S*UP TO SOMETHIN' AGAIN RATHER*THAN WORKIN'.", NameString, 6 ) );

            }
            else if ( DICE >= 33 )
            {

                Chatter.Add ( UI.CreateSpeech ( ID, 0, "HOWDY.", NameString, 6 ) );
                Chatter.Add ( UI.CreateSpeech ( 1, 4, "HEY MISSY. ", "BELLE", 8 ) );
                Chatter.Add ( UI.CreateSpeech ( ID, 0, "THINGS ROUND HERE SURE LOOKIN'*LIKE A MESS.*A MISCREANT CREATING,'SKELETONS', KIDNAPPED KNIGHTS,*A NEW*TITLED.*WHOLE MESS'A CHAOS ROUND HERE.", NameString, 6 ) );
                Chatter.Add ( UI.CreateSpeech ( 1, 0, "YEA.*IT'S NOT NORMALLY LIKE THIS.*WHY DID YOU TWO COME HERE?", "BELLE", 8 ) );
                Chatter.Add ( UI.CreateSpeech ( ID, 0, "VACATION.*I THINK MAKANO JUST WANTED TO*SEE HIS LITTLE SISTER.*DRAGGED ME ALONG.", NameString, 6 ) );
                Chatter.Add ( UI.CreateSpeech ( 1, 7, "HOW DID YOU GET HERE?*AREN'T THE SEAS CLOSED?", "BELLE", 8 ) );
                Chatter.Add ( UI.CreateSpeech ( ID, 0, "MAKANO CALLED IN A FAVOR AND*WE GOT DROPPED FROM HYRAIN.", NameString, 6 ) );
                Chatter.Add ( UI.CreateSpeech ( 1, 6, "FROM HYRAIN!?", "BELLE", 8 ) );
            }
            else
            {

                Chatter.Add ( UI.CreateSpeech ( ID, 1, "THAT SUBTITLED REALLY RUBS ME*THE WRONG WAY.", NameString, 6 ) );
                Chatter.Add ( UI.CreateSpeech ( 1, 5, "URSYLA?", "BELLE", 8 ) );
                Chatter.Add ( UI.CreateSpeech ( ID, 0, "MHM.*STARTIN' TO THINK MAYBE IT'S*TIME I BECOME A SUBTITLED.", NameString, 6 ) );
                Chatter.Add ( UI.CreateSpeech ( 1, 4, "DO YOU WANT TO EVEN BE ONE OR*JUST WANT TO KNOCK HER DOWN*A PEG?", "BELLE", 8 ) );
                Chatter.Add ( UI.CreateSpeech ( ID, 0, "HECK,*WHO WOULDN'T WANNA BE A*SUBTITTLED?*I COULD BECOME A TITLED AND*KNOW SIGRID PERSONALLY.*I'D KNOW ALL THE SECRETS OF*THE WORLD.*NOT MANY FOLKS GET TO SEE THE*BIG PICTURE THESE DAYS.", NameString, 6 ) );
                Chatter.Add ( UI.CreateSpeech ( 1, 5, "AREN'T YOU WORRIED ABOUT ALL THE*FIGHTING?", "BELLE", 8 ) );
                Chatter.Add ( UI.CreateSpeech ( ID, 0, "WORRIED?*HECK,*THE PROSPECTS EXCITIN'.", NameString, 6 ) );
            }
        }
        else
        {
            // Uses the same DICE bands as the first set, so a player sees the matching position in
            // the new set once Quests[6] moves past LOCKED.
            if ( DICE >= 66 )
            {

                 Chatter.Add ( UI.CreateSpeech ( 6, 0, "HONESTLY?*THE ONLY THING THAT SOUNDS FUN*ABOUT BEING A REAPER IS THE*HARVESTERS.", "KAILANI", 6 ) );
                Chatter.Add ( UI.CreateSpeech ( ID, 1, "AIN'T NOTHIN' FUN ABOUT*HARVESTERS KAI.*THAT'S HOW MOST REAPERS DIE.*HELL,*ONE OF THEM KILLED MY MENTOR.", NameString, 6 ) );
                Chatter.Add ( UI.CreateSpeech ( 1, 5, "HARVESTERS?", "BELLE", 8 ) );
                Chatter.Add ( UI.CreateSpeech ( ID, 1, "IT'S HOW WE CLASSIFY ILLEGAL*SOUL COLLECTORS.*THEY GATHER UP SOULS FOR ALL*SORTS'A MADNESS.*IT'S ON US REAPERS TO PUT A STOP*TO 'EM.", NameString, 6 ) );

            }
            else if ( DICE >= 33 )
            {

                Chatter.Add ( UI.CreateSpeech ( ID, 0, "THANKS FOR FINDIN' KAI.*MAKANO WAS A REAL MESS.*CAN'T IMAGINE WHAT WOULDA*HAPPENED IF-", NameString, 6 ) );
                Chatter.Add ( UI.CreateSpeech ( 6, 0, "I'M RIGHT HERE.*DEFINTELY ALIVE AND WELL.*ONE HUNDRED PERCENT THOUGHT*I WAS DEAD WHEN THAT ARROW*WENT THROUGH MY CHEST THOUGH.", "KAILANI", 6 ) );
                Chatter.Add ( UI.CreateSpeech ( 58, 1, "A WHAT!?", "MAKANO", 3 ) );
                Chatter.Add ( UI.CreateSpeech ( 6, 0, "OH,*RIGHT!*I DIDN'T TELL YOU.*YEAH,*SOMEONE SHOT ME WITH AN ARROW.*THAT'S WHAT TURNED ME TO*STONE.*PRETTY WILD, HUH?", "KAILANI", 6 ) );
                Chatter.Add ( UI.CreateSpeech ( ID, 0, "PETRIFICATION?*THAT'S REAL OLD MAGIC.*LIKE ONLY REALLY LOREN WOULD*KNOW ABOUT IT OLD.", NameString, 6 ) );
                Chatter.Add ( UI.CreateSpeech ( 6, 0, "SO WHY DO YOU KNOW ABOUT IT*FORGEN?", "KAILANI", 6 ) );
                Chatter.Add ( UI.CreateSpeech ( ID, 0, "MENTOR WAS AN OLD LOREN.*THAT OLD BIRD WAS MEAN AS*COULD BE AND SHARP A WIT AS*ANYTHIN'.*TOLD ME 'BOUT ALL SORTS OF WILD*STUFF.", NameString, 6 ) );
            }
            else
            {
     

                Chatter.Add ( UI.CreateSpeech ( ID, 0, "YOU STILL NOT TALKIN' TO*YOUR MOTHER?", NameString, 6 ) );
                Chatter.Add ( UI.CreateSpeech ( 6, 0, "NOT A CHANCE.*SHE WOULDN'T TALK TO ME EITHER*ANYWAY SO IT'S WHATEVER.", "KAILANI", 6 ) );
                Chatter.Add ( UI.CreateSpeech ( 1, 0, "WHAT HAPPENED?", "BELLE", 8 ) );
                Chatter.Add ( UI.CreateSpeech ( ID, 0, "KAI WAS SUPPOSED TO TAKE OVER*HER MOTHER'S RESORT.*THOSE TWO GET ALONG LIKE OIL*AND WATER.*KAI RAN AWAY AND JOINED A KNIGHT*ACADEMY.", NameString, 6 ) );
                Chatter.Add ( UI.CreateSpeech ( ID, 0, "HOW ABOUT YOUR MOM?*YOU AND HER GET ALONG?", NameString, 6 ) );
                Chatter.Add ( UI.CreateSpeech ( 1, 2, "I DON'T THINK THAT'S ANY OF*YOUR BUSINESS.", "BELLE", 8 ) );
                Chatter.Add ( UI.CreateSpeech ( ID, 0, "YALL TWO ARE JUST PEAS IN A*POD, HUH?", NameString, 6 ) );
            }
        }
        
        
        
        // All six scripts share this single call, so Chatter holds exactly one script's lines when
        // the chat starts.
        GameMaster.GM.UI.InitiateChat ( Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Called only after EventCheck returns true, yet it repeats the same save test and also
    /// requires E_STATE to be OPEN. When E_STATE is EVENTED, it adds no lines and starts no chat.
    /// </summary>
    void FireEvent ( )
    {

        switch ( E_STATE )
        {
            case EVENT_STATUS.OPEN:

                // The condition is the same one EventCheck tests: quest 17 exactly at STAGE1, and
                // collectable 22 still MISSING.
                if ( GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[22] == SaveSystem.COLLECTABLE.MISSING)
                {
                    // Both flags are set before the dialogue is built. Writing COLLECTED makes the
                    // next EventCheck return false, so the event can play only once per save.
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.DATING_ADVICE[22] = SaveSystem.COLLECTABLE.COLLECTED;
                    DATING_ADVICE ( );

                }

                break;
        }
    }

    /// <summary>
    /// Returns true only at exactly STAGE1 of quest 17. An earlier or later stage, or an already
    /// collected entry, sends Chat to CITY_LOOP instead.
    /// </summary>
    bool EventCheck ( )
    {
        if ( GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[22] == SaveSystem.COLLECTABLE.MISSING )
        {
           return true;
        }

        return false;
    }

    /// <summary>
    /// Appends to the Chatter list that Chat has already cleared, then starts the chat with no
    /// question.
    /// </summary>
    void DATING_ADVICE ( )
    {
       Chatter.Add (UI.CreateSpeech (1, 0, "MISSY DO YOU HAVE ANY*DATING ADVICE?", "BELLE", 8 ) );
       Chatter.Add ( UI.CreateSpeech ( ID, 0, "OH NEED ME TO HELP YOU SNAG*A GUY?*I HAVEN'T GOTTEN TO HUNT IN*A WHILE.", NameString, 6 ) );
       Chatter.Add (UI.CreateSpeech (58, 0, "I ALWAYS HATED THAT YOU*CALLED IT HUNTING.", "MAKANO", 3 ) );
       Chatter.Add (UI.CreateSpeech (ID, 0, "AW HUN BUT YOU LOVE BEING*MY FAVORITE PREY.", NameString, 6));
       Chatter.Add (UI.CreateSpeech (58, 1, "MISSY!", "MAKANO", 3 ) );
       Chatter.Add (UI.CreateSpeech (ID, 0, "ANYWAYS!*WHAT KINDA GUY WE HUNTING?", NameString, 6));
       Chatter.Add (UI.CreateSpeech (1, 0, "NO SORRY THIS ISN'T FOR ME.*A FRIEND'S GOING TO START*DATING AND WANTED SOME ADVICE*BEFOREHAND.", "BELLE", 8 ) );
       Chatter.Add (UI.CreateSpeech (ID, 1, "THAT'S DOWNRIGHT TRAGIC.*WHERE'S HIS DAMN SPINE?*FOLKS PARALYZE THEMSELVES*WITH WORRY AND EXCUSES LIKE*GATHERIN' INFORMATION MAKE*ME SICK.", NameString, 6 ) );
       Chatter.Add (UI.CreateSpeech (1, 6, "HE HASN'T DATED IN YEARS!", "BELLE", 8 ) );
       Chatter.Add (UI.CreateSpeech (ID, 1, "SO A SHUT IN LOSER HUH?", NameString, 6));
       Chatter.Add (UI.CreateSpeech (1, 2, "HE LOST HIS WIFE!", "BELLE", 8 ) );
       Chatter.Add (UI.CreateSpeech (ID, 1, "OH.*WELL HECK NOW I FEEL*TERRIBLE.*. . .", NameString, 6));
       Chatter.Add (UI.CreateSpeech (ID, 0, "TELL HIM IT'S OK.*LOVING SOMEONE NEW AIN'T*TARNISHING OR RUINING THE*LOVE YOU HAD.", NameString, 6));
        GameMaster.GM.UI.InitiateChat (Chatter, UI.QuestionType.NULL);
    }
    //Runs the replies from the player for Questions
    public void Reply ( bool Yes )
    {
        // Clears any lines left from the conversation that asked the question.
        Chatter.Clear ( );

        switch ( Question )
        {
            //NO QUESTION GIVEN
            case NPC.QuestionState.NULL:
                break;
            
        }

        // Nothing in this class resets QYes or QNo, so once set, each flag stays true for the
        // component's lifetime.
        if ( Yes )
        {
            QYes = true;
        }
        else
        {
            QNo = true;
        }
    }

    /// <summary>
    /// Turns the NPC toward the player and does nothing else; this class starts no emote animation
    /// here.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
}
