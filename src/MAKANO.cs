/*
 * Runs the conversations for the character with ID 58, picking lines from where it stands and from
 * the save data. Chat is the entry point. It rolls DICE once per instance. While save quest entry
 * 58 is zero it plays MEET, which writes STAGE0 to that entry so that later calls go to CITY_LOOP
 * or HEARTH_LOOP, chosen by POS_STATE. Each path fills the shared Chatter list and passes it to
 * GameMaster.GM.UI.InitiateChat with no question attached. Reply stores a yes or no answer in QYes
 * or QNo.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MAKANO : MonoBehaviour
{
    private Interactable Int;
    private NPC NPCSettings;

    /// <summary>
    /// ID does two jobs: it indexes this character's entry in GameMaster.GM.Save.Data.Quests, and
    /// it is the speaker ID given to UI.CreateSpeech for this character's own lines. Changing it
    /// changes both.
    /// </summary>
    private int ID = 58;
    private string NameString = "MAKANO"; //Name displayed in Dialogue

    private int QID;
    /// <summary>
    /// DICE holds a roll from 0 to 99. The loops split it into three bands: 66 and up, 33 to 65,
    /// and below 33. It is rolled only once per instance, so repeated chats keep landing in the
    /// same band.
    /// </summary>
    private int DICE;

    /// <summary>
    /// Guards the DICE roll in Chat so the roll happens on the first conversation only.
    /// </summary>
    private bool Greeted;
    private bool GenericSaid;
    private bool Evented;

    /// <summary>
    /// One list is reused for every conversation. Chat and Reply clear it before adding lines.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();

    private Animator Anim;
    private Animator EmoteAnim;

    private NPC.QuestionState Question;
    private bool QYes;
    private bool QNo;

    /// <summary>
    /// Set from outside this class. It chooses both the first-meeting script and the repeating loop
    /// that plays afterwards.
    /// </summary>
    public enum STATUS //Position Status for the NPC
    {
        GREVENFEL,
        HEARTHINN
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

    /// <summary>
    /// GetComponent returns null when the component is missing from the same GameObject. Without an
    /// NPC component, ReactEmote would throw a NullReferenceException when it calls FacePlayer.
    /// </summary>
    private void Awake() //Grabs the world settings NPC component.
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
    }

    public void Chat()
    {
        // Clearing first keeps lines from the previous conversation from being shown again in
        // front of the new ones.
        Chatter.Clear();

        if (!Greeted)
        {
            // The int overload of Random.Range excludes its upper bound, so DICE lands in 0..99.
            DICE = Random.Range(0, 100);
            Greeted = true;
        }

            // Both locations check the same save entry. The meeting therefore plays at whichever
            // location the player reaches first, and the other location's meeting never plays.
            switch(POS_STATE)
            {
                case STATUS.GREVENFEL:

                // A zero entry means the meeting has not happened yet. Any other stage goes to the
                // city loop.
                if(GameMaster.GM.Save.Data.Quests[ID] == 0)
                {
                    MEET();
                }
                else
                CITY_LOOP();
                break;

                case STATUS.HEARTHINN:
                if(GameMaster.GM.Save.Data.Quests[ID] == 0)
                {
                    MEET();
                }
                else
                HEARTH_LOOP();
                break;
            }
    }

    private void MEET()
    {
        switch(POS_STATE)
        {
            case STATUS.GREVENFEL:
            // Save entry 6 decides which introduction plays. While it is LOCKED, the character
            // knows the player from posters. Otherwise he opens by thanking her for finding his
            // sister.
            if(GameMaster.GM.Save.Data.Quests[6] == SaveSystem.Quest.LOCKED)
            {
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU'RE THAT GIRL ON THE" + "*POSTERS.*BELLE RIGHT?", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 0, "OH.*YEAH.*I FORGET THOSE ARE STILL" + "*UP.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "MAKANO.*YOU EVER WANT TO DO" + "*SHOWS AT A RESORT HIT*ME UP.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 6, "A RESORT!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH.*NOT A BAD GIG IF YOU ASK" + "*ME.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I OWN EL RADO,*THE WINTER RESORT.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 0, "I'VE NEVER SEEN SNOW.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL THINK ABOUT IT.*MAYBE WE CAN" + " SHOW YOU SOME" + "*SNOW.", NameString, 3));
            }
            else
            {
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU'RE THE GIRL THAT FOUND*MY SISTER RIGHT?", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 4, "YOU MEAN KAILANI?" + "*I'M BELLE, NICE TO MEET*YOU.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "MAKANO.*YOU EVER WANT TO DO*SHOWS AT A RESORT HIT" + "*ME UP.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 6, "A RESORT!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH.*NOT A BAD GIG IF YOU" + " ASK*ME.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I OWN EL RADO,*THE WINTER RESORT" + ".", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 0, "I'VE NEVER SEEN SNOW.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL THINK ABOUT IT.*MAYBE WE CAN" + " SHOW YOU SOME*SNOW.", NameString, 3));
            }
            break;

            // At the inn the introduction does not depend on entry 6. It starts with the character
            // mistaking the player for staff.
            case STATUS.HEARTHINN:
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEA.*I'LL TAKE THE STEW OF THE" + "*DAY.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 7, "SORRY,*I DON'T WORK HERE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "OH MY BAD DUDE!*WHAT'S UP I" + "'M MAKANO.", NameString, 3));
            Chatter.Add(UI.CreateSpeech(1, 4, "BELLE,*NICE TO MEET YOU.", "BELLE", 8));
            break;
        }
        
        // This write comes after the lines are queued and runs for both locations. It is the only
        // thing here that moves the character out of MEET, so removing it would replay the
        // introduction on every chat.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;

        // QuestionType.NULL starts a plain conversation with no yes/no prompt, so Reply is not
        // reached through this path.
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    //--Generic Loop When Talked to Outside of Scripted Events
    private void CITY_LOOP()
    {
        // Two sets of three conversations, selected by whether save entry 6 is LOCKED. DICE then
        // picks one of the three. For example, with entry 6 LOCKED and DICE 40, the second block,
        // about searching the ruins all night, plays.
        if(GameMaster.GM.Save.Data.Quests[6] == SaveSystem.Quest.LOCKED)
        {
        // 66 and above covers 34 of the 100 possible rolls. The other two bands cover 33 each.
        if(DICE >= 66)
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU SEEN A MOURNLEN*NAMED KAILANI ANYWHERE?", NameString, 3));
                Chatter.Add(UI.CreateSpeech(1, 5, "NO WHO IS SHE?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "MY LITTLE SISTER.*I NEED TO GO" + " SEARCH THE*RUINS AGAIN TOMORROW" + ".", NameString, 3));
                Chatter.Add(UI.CreateSpeech(ID, 2, "LET ME KNOW IF YOU SEE HER" + ".", NameString, 3));
            }
            else if(DICE >= 33)
            {
                Chatter.Add(UI.CreateSpeech(1, 0, "ARE YOU OK?*YOU LOOK EXHAUSTED" + ".", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "SPENT ALL NIGHT IN THE*RUINS LOOKING FOR KAI.*IT WAS THE LAST PLACE*ANYONE SAW HER.", NameString, 3));
                Chatter.Add(UI.CreateSpeech(1, 4, "DON'T WORRY I'M SURE*SOMEONE WILL FIND HER.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 2, "IT'S NOT ACCEPTABLE TO SIT" + "*BACK AND WAIT FOR SOMEONE*ELSE TO SAVE MY LITTLE*SISTER.", NameString, 3));
            }
            else
            {
                Chatter.Add(UI.CreateSpeech(ID, 2, "SHE'S ALWAYS GETTING INTO*TROUBLE.*I'M THE ONLY ONE SHE EVEN" + "*TALKS TO ANYMORE.", NameString, 3));
                Chatter.Add(UI.CreateSpeech(57, 0, "IT'LL BE OK DARLIN'.*WE'LL" + " FIND HER.", "MISSY", 6));
                Chatter.Add(UI.CreateSpeech(ID, 0, "WE'VE BEEN SEARCHING THE*RUINS FOR WEEKS!*WHAT IF SHE-", NameString, 3));
                Chatter.Add(UI.CreateSpeech(57, 1, "MAKANO!", "MISSY", 6));
                Chatter.Add(UI.CreateSpeech(ID, 1, "SORRY.", NameString, 3));
                Chatter.Add(UI.CreateSpeech(ID, 2, "SHE'S OUT THERE SOMEWHERE.*WE" + " WILL FIND HER.", NameString, 3));
            }
        }
        else
        {
         // When entry 6 is not LOCKED, the conversations include the speaker with ID 6. The
         // thresholds are the same: DICE 70 gives the message about their father, and DICE 10
         // gives the talk about warnings.
         if(DICE >= 66)
                {
                    Chatter.Add(UI.CreateSpeech(ID, 0, "OH KAI I FORGOT.*DAD WANTED" + " ME TO TRY AND*CONVINCE YOU TO GO SEE" + " HIM.", NameString, 3));
                    Chatter.Add(UI.CreateSpeech(6, 0, "NAH.*I'M GOOD MAKANO" + ".", "KAILANI", 6));
                    Chatter.Add(UI.CreateSpeech(ID, 2, "HE SEEMS LIKE HE REALLY*MISSES YOU" + ".", NameString, 3));
                    Chatter.Add(UI.CreateSpeech(6, 1, "I'M NOT GOING BACK." +"", "KAILANI", 6));
                    Chatter.Add(UI.CreateSpeech(ID, 1, "LOOK,*JUST PASSING IT ON" + ".*NO PRESSURE FROM ME.", NameString, 3));
                    Chatter.Add(UI.CreateSpeech(6, 0, "YEAH.*THANKS MAKANO.", "KAILANI", 6));
                }
                else if(DICE >= 33)
                {
                    Chatter.Add(UI.CreateSpeech(ID, 0, "YOU KNOW WHAT THIS ISLAND IS" + "*REALLY MISSING?*SOME GREAT MUSIC*BACK AT EL RADO WE HAVE SOME" + "*GREAT BANDS ON STAFF THAT" + "*KEEP FEET TAPPING AND HEADS" + "*NODDING.", NameString, 3));
                    Chatter.Add(UI.CreateSpeech(1, 5, "YOU SAID YOU OWN EL RADO" + "*RIGHT?", "BELLE", 8));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "THAT'S RIGHT.*THE WHOLE FAMILY" + " OWN AND*OPPERATE THE BIG RESORTS" + ".*WELL.*EXCEPT FOR KAI.", NameString, 3));
                    Chatter.Add(UI.CreateSpeech(6, 0, "YO." +"", "KAILANI", 6));
                    Chatter.Add(UI.CreateSpeech(1, 5, "WHY AREN'T YOU AT ANY OF THE" + "*RESORTS?*THAT SOUNDS LIKE IT WOULD" + "*BE FUN.", "BELLE", 8));
                    Chatter.Add(UI.CreateSpeech(6, 1, "MANAGING ALL THOSE PEOPLE?" + "*LISTENING TO ALL THAT" + "*COMPLAINING WITH A SMILE?", "KAILANI", 6));
                    Chatter.Add(UI.CreateSpeech(6, 0, "I'M GOOD.*HOSPITALITY IS NOT MY" + " SPEED.", "KAILANI", 6));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "I REMEMBER WHEN I WAS YOUR AGE" + ".*THE THOUGHT OF TAKING OVER*EL RADO WAS TERRIFYING.*NOW?*YOU KNOW I CAN'T IMAGINE LIFE" + "*WITHOUT IT.", NameString, 3));
                }
                else
                {
                    Chatter.Add(UI.CreateSpeech(ID, 0, "YOU ARE STILL PRACTICING*RIGHT?", NameString, 3));
                    Chatter.Add(UI.CreateSpeech(6, 0, "YEAH.*I JUST NEED TO GET A SUBTITLE" + "*SO I CAN STOP GETTING*WARNINGS.", "KAILANI", 6));
                    Chatter.Add(UI.CreateSpeech(ID, 2, "WARNINGS?*KAI WHAT DO YOU MEAN WARNINGS?" + "", NameString, 3));
                    Chatter.Add(UI.CreateSpeech(6, 1, "I KEEP TURNING PEOPLE INTO THE*KNIGHTS.*THEY GET ALL MAD CAUSE I HAD" + "*TO HAVE FOUGHT TO BRING THEM" + "*IN.", "KAILANI", 6));
                    Chatter.Add(UI.CreateSpeech(ID, 2, "KAI!", NameString, 3));
                    Chatter.Add(UI.CreateSpeech(6, 1, "WHAT?", "KAILANI", 6));
                    Chatter.Add(UI.CreateSpeech(ID, 2, "THIS ISN'T A WHATEVER KIND OF" + "*DEAL.*ENOUGH OF THOSE WARNINGS AND" + "*THEY CAN SEND YOU TO" + "*HYRAIN!", NameString, 3));
                    Chatter.Add(UI.CreateSpeech(6, 1, "YOU SOUND LIKE MOM.", "KAILANI", 6));
                    Chatter.Add(UI.CreateSpeech(ID, 2, "NO.*NOT THIS TIME KAI.*I GET IT YOU GOTTA FIND" + "*YOUR OWN WAY OR WHATEVER.*HYRAIN ISN'T A PATH YOU" + "*WANT TO RISK.", NameString, 3));
                    Chatter.Add(UI.CreateSpeech(6, 1, "OK.*OK.*I GET IT MAKANO." +"", "KAILANI", 6));
                }
        }

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Unlike the city loop, this loop ignores save entry 6 and chooses its conversation from DICE
    /// alone.
    /// </summary>
    private void HEARTH_LOOP()
    {
         // Worked bands: DICE 66 plays the serving exchange, 65 plays the recipe request, and 32
         // plays the talk about resorts.
         if(DICE >= 66)
                {
                    Chatter.Add(UI.CreateSpeech(ID, 0, "I WISH ONE OF THE GIRLS*WOULD COME SERVE US.", NameString, 3));
                    Chatter.Add(UI.CreateSpeech(1, 5, "ARE THEY NOT?", "BELLE", 8));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "NO.*EVERYTIME IT'S HAWK WHICH*NO OFFENSE TO HIM BUT-", NameString, 3));
                    Chatter.Add(UI.CreateSpeech(57, 0, "MAKANO DARLIN'.", "MISSY", 6));
                    Chatter.Add(UI.CreateSpeech(ID, 1, "YES DEAR?", NameString, 3));
                    Chatter.Add(UI.CreateSpeech(57, 1, "KEEP THEM EYES AND HANDS*TO YOURSELF.", "MISSY", 6));
                }
                else if(DICE >= 33)
                {
                    Chatter.Add(UI.CreateSpeech(ID, 0, "HEY SARIAH!", NameString, 3));
                    Chatter.Add(UI.CreateSpeech(20, 0, "HM?", "SARIAH", 6));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "MAY I SNAG THIS STEW*RECIPE?*I'D LOVE TO SERVE IT AT" + "*THE RESORT.", NameString, 3));
                    Chatter.Add(UI.CreateSpeech(20, 0, "ABSOLUTELY.*I'D LOVE TO WRITE IT DOWN" + "*FOR YOU.", "SARIAH", 6));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "AWESOME.*YOU'RE THE BEST" + ".", NameString, 3));
                }
                else
                {
                    Chatter.Add(UI.CreateSpeech(ID, 0, "I'M GLAD THERE'S SOMETHING" + " LIKE THIS ON THE ISLAND" + ".*PLACES LIKE THIS AND THE" + "*RESORTS ARE IMPORTANT" + ".", NameString, 3));
                    Chatter.Add(UI.CreateSpeech(1, 3, "I'VE ALWAYS WANTED TO GO" + "*TO A RESORT.*IT'S SO EXPENSIVE THOUGH" + ".", "BELLE", 8));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "WELL YOU'D THINK IT'S A" + "*WASTE OF TIME OR MONEY" + ".*BUT!*IT'S ALL PART OF THE" + "*STRATEGY AGAINST MALICE" + ".*PEOPLE NEED PLACES TO CHILL" + "*OUT.*CUT LOOSE.*A PLACE TO SMILE FREELY" + ".", NameString, 3));
                }
        
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Yes comes from the caller, presumably the UI's answer to a prompt. Each call sets one flag
    /// to true but does not clear the other, so both flags can end up true after two answers.
    /// </summary>
    public void Reply(bool Yes) //Generic Reply Function
    {
        Chatter.Clear();

        // The switch reads the Question field, but all three cases set the same flags in the same
        // way, so the answer is stored the same way whatever the question state.
        switch(Question)
        {
            case NPC.QuestionState.Marriage: //Marriages, Special
            if(Yes)
                QYes = true;
                else
                QNo = true;
            break;

            case NPC.QuestionState.Special:
            if(Yes)
                QYes = true;
                else
                QNo = true;
        break;

            default:
            if(Yes)
                QYes = true;
                else
                QNo = true;
            break;
        }
    }

    /// <summary>
    /// Only turns the character toward the player through the cached NPC component. No animator is
    /// triggered here.
    /// </summary>
    private void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
}
