/*
 * Runs one NPC's conversations. Chat picks a dialogue branch from POS_STATE and the saved quest
 * table, a dialogue method appends speech lines to the shared Chatter list, and the list is handed
 * to GameMaster.GM.UI.InitiateChat. In the city the order is the first meeting, then a one-time
 * story event, then a greeting, then repeating small talk. In the inn only the inn scene plays.
 * DICE is rolled once per component lifetime and picks one of three variants in every random
 * branch, so repeat chats replay the same variant, and SpawnCheck, run from Awake, hides the inn
 * copy depending on quest progress.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class URSYLA : MonoBehaviour
{
    /// <summary>
    /// Serves both as this character's speaker id in UI.CreateSpeech and as its slot in the saved
    /// Quests table, where LOCKED means Belle has not met her yet.
    /// </summary>
    int ID = 38;
    string NameString = "URSYLA";
    /// <summary>
    /// Shared line buffer: Chat clears it, then one dialogue method appends its lines and passes
    /// the list to InitiateChat.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();
    private Interactable Int;
    private NPC NPCSettings;
    private int QID;
    /// <summary>
    /// Holds a value from 0 to 99, since Random.Range with int arguments excludes the upper bound;
    /// it is rolled only while Greeted is false, so it stays fixed for the life of this component.
    /// </summary>
    private int DICE;
    /// <summary>
    /// Set on the first roll of DICE; in the city it also marks the greeting slot as used, whether
    /// Greet or the story event used it.
    /// </summary>
    private bool Greeted;
    private bool GenericSaid;
    /// <summary>
    /// Guards the city event so it fires at most once per component lifetime, on top of the E_STATE
    /// check.
    /// </summary>
    private bool Evented;
    private Animator Anim;
    private Animator EmoteAnim;
    private NPC.QuestionState Question;
    private bool QYes;
    private bool QNo;
    /// <summary>
    /// Public, so each placed instance chooses in the Unity inspector whether it acts as the city
    /// version or the inn version.
    /// </summary>
    public STATUS POS_STATE;
    /// <summary>
    /// OPEN until FireEvent plays a story event; EventCheck and FireEvent both refuse to run once
    /// it is EVENTED.
    /// </summary>
    public EVENT_STATUS E_STATE;

    public enum STATUS { CITY, HEARTHINN }
    public enum EVENT_STATUS { OPEN,EVENTED }

    /// <summary>
    /// Caches components before SpawnCheck, which may deactivate this object right away when the
    /// inn copy should not appear.
    /// </summary>
    void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        SpawnCheck();
    }

    /// <summary>
    /// Fetches the Animator again and re-sends the DATE trigger for the inn copy, so the DATE
    /// animation is requested each time the object is enabled, not only once in Awake.
    /// </summary>
    public void OnEnable()
    {
        Anim = GetComponent<Animator>();
        if (POS_STATE == STATUS.HEARTHINN)
        {
            GetComponent<Animator>().SetTrigger("DATE");
        }
    }
    /// <summary>
    /// Clears the answer flags that Reply sets.
    /// </summary>
    void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }
    /// <summary>
    /// Only the city branch turns the NPC toward the player and consults quest state; the inn
    /// branch always plays the inn scene.
    /// </summary>
    public void Chat()
    {
        Chatter.Clear();
        switch (POS_STATE)
        {
            case STATUS.CITY:
                {
                    NPCSettings.FacePlayer();
                    // First meeting: Meet moves this quest out of LOCKED, so this branch runs only
                    // while the quest is still LOCKED.
                    if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED)
                    {
                        Meet();
                        return;
                    }
                    // The event takes the place of the greeting: setting Greeted here means Greet
                    // is skipped and the next chat goes straight to NormalLoop.
                    if (EventCheck() && !Evented)
                    {
                        Evented = true;
                        DICE = UnityEngine.Random.Range(0, 100);
                        Greeted = true;
                        FireEvent();
                        return;
                    }
                    if (!Greeted)
                    {
                        // Example: a roll of 40 falls in the 33 to 65 band, so Greet and every
                        // later NormalLoop call play their middle variant.
                        DICE = UnityEngine.Random.Range(0, 100);
                        Greeted = true;
                        Greet();
                        return;
                    }
                    NormalLoop();
                    break;
                }
            // The inn copy never calls Meet or the event check; SpawnCheck has already hidden it
            // when the player has not met her.
            case STATUS.HEARTHINN:
                {
                    if (!Greeted)
                    {
                        DICE = UnityEngine.Random.Range(0, 100);
                        Greeted = true;
                    }
                    HEARTHINN_CHAT();
                    break;
                }
        }
    }
    /// <summary>
    /// Three scenes chosen by DICE: 66 to 99 (34 values), 33 to 65 and 0 to 32 (33 values each);
    /// speaker ids 19 and 20 bring in the other two characters at the table, and 1 is Belle.
    /// </summary>
    void HEARTHINN_CHAT()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(19, 1, "OH IT'S YOU.", "LYLE", 2));
            Chatter.Add(UI.CreateSpeech(ID, 0, "DOES SHE WASTE YOUR TIME*AS WELL.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(19, 1, "CONSTANTLY.", "LYLE", 2));
            Chatter.Add(UI.CreateSpeech(1, 2, "WAS LITERALLY JUST*WALKING PAST AND YOU TWO*TALKED TO ME.", "BELLE", 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "DELUSIONAL.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(19, 0, "TRAGIC.", "LYLE", 2));
            Chatter.Add(UI.CreateSpeech(1, 2, "MORONS.", "BELLE", 8));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(19, 1, "WE STILL DIDN'T FIND HER.", "LYLE", 2));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SOME KNIGHT YOU ARE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(19, 1, "I'M A KNIGHT NOT A*BLOODHOUND ALRIGHT?*MAYBE YOU SHOULD AVOID*LOSING YOUR TITLE TO AN*ACTUAL CHILD NEXT TIME.", "LYLE", 2));
            Chatter.Add(UI.CreateSpeech(ID, 1, "YOU WANNA DIE MINNOW?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "GLAD TO SEE YOU TWO*GETTING ALONG.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OH IT'S YOU.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(19, 1, "COAL ASSIGNED ME TO*HELP URSYLA TRY AND*GET HER TITLE BACK.*DUMB KIDS SOMEWHERE*IN THE SWAMPS.*CAN'T FIND HER ANYWHERE.", "LYLE", 2));
            Chatter.Add(UI.CreateSpeech(1, 4, "GOOD LUCK.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(19, 0, "THANKS.", "LYLE", 2));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "THIS FOOD IS*UNNACEPTABLE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(20, 1, "THEN MAYBE YOU SHOULD*FIND SOMEWHERE ELSE*TO EAT.", "SARIAH", 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I BEG YOUR PARDON?*AREN'T YOU SUPPOSED TO*OFFER TO CORRECT MY*DISPLEASURE?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(20, 1, "LOOK SUBTITILED OR*WHATEVER WE DON'T PUT UP*WITH NONSENSE HERE.*YOU CAN HAVE A GOOD TIME*OR GET OUT.", "SARIAH", 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "UGH!*FINE.*I'LL HAVE WHATEVER IS*SWEET ON THE MENU.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "YOU TWO HAVING A NICE*DATE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "DATE?*WITH THIS. . .*KNIGHT?*PREPOSTEROUS.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(19, 1, "LADY,*I WOULDN'T DATE YOU IF*YOU PAID ME.", "LYLE", 2));
            Chatter.Add(UI.CreateSpeech(1, 4, "YOU TWO SHOULD DO THIS*MORE OFTEN.*I'M REALLY ENJOYING IT.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(19, 1, "BUZZ OFF BELLE.", "LYLE", 2));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Appends without clearing Chatter, so a caller must clear it first, as Chat does; uses the
    /// same three DICE bands as Greet.
    /// </summary>
    public void NormalLoop()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "SO HOW DID YOU LOSE YOUR*TITLE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*I LOST A DUEL.*DON'T WORRY DEAR BUMPKIN.*THAT LITTLE GIRL WILL FACE*MY WRATH AS SOON AS I FIND*HER.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 7, "LITTLE GIRL?*YOU LOST A DUEL TO A LITTLE*GIRL?!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SHE WAS DIFFERENT OK!*WHEN SHE FOUGHT IT FELT LIKE*SOMEONE OLDER. . .*HER ANTLERS HAVEN'T EVEN GROWN*IN YET!*UGH,*THIS IS THE WORST.*YOU EVER FIND THAT BRAT YOU LET*ME KNOW.", NameString, 6));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HONESTLY WHEN I BECOME A*TITLED AGAIN I WILL BE TAKING*THIS ISSUE DIRECTLY TO SIGRID.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT ISSUE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "BODY ODOR, SWEAT AND DIRT.*CIVILIZED SOCIETY SHOULDN'T*SUFFER SUCH SMELLS AND THOSE*THAT CARRY THEM ARE*CRIMINALS.*I SAY WE SHOULD SEND YOU LOT*STRAIGHT TO HYRAIN TO BE*REFORMED.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "WELL THAT'S AN OPINION*ALRIGHT.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "TAH TAH BUMPKIN.*DON'T FORGET TO BATHE.", NameString, 6));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "UGH!*AND NOW MY TEA IS COLD!*WHY MUST YOU ALWAYS DISTURB ME*AND MY TEA TIME?*TAKE A HINT YOU CLASSLESS*BUMPKIN.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "WELL GOLLY I JUST AIN'T SURE*WHAT YA MEAN THERE LIL*MISSY!*I JUST TAKE QUITE KINDLY TO*TALKIN' TO YA.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THAT WAS HORRIBLE.*PLEASE,*NEVER DO THAT AGAIN.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 8, "YEP.*AGREED.", "BELLE", 8));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Reached only when the quest is past LOCKED and no event is pending; one of three openers is
    /// chosen by DICE band.
    /// </summary>
    void Greet()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HELLO AGAIN BUMPKIN.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "HELLO TITLED,*OH WAIT SORRY,*SUBTITLED RIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "DON'T TEST ME.", NameString, 6));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU DO KNOW THERE IS A*BATHHOUSE BELOW YES?*YOU REEK OF SWEAT.*PERHAPS YOU CAN'T AFFORD*ENTRY?*IN THE GOOD INTEREST OF*SOCIETY I'D BE HAPPY TO MAKE A*DONATION TO THE CAUSE FOR*YOU BUMPKIN.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "WHATEVER URSYLA.", "BELLE", 8));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "UGH,*THIS TEA ISN'T QUITE RIGHT.*THE NEW GIRL THEY HIRED IS*SUCH AN INCOMPETANT APE.*I'LL HAVE TO SEE HER FIRED*UNFORTUNATELY I THINK.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "HAVE YOU TRIED TALKING TO HER*ABOUT HOW SHE MESSES UP YOUR*TEA?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU WANT ME TO SPEAK TO THE*HELP?*", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "RIGHT.*SILLY ME,*I FORGOT WHO I WAS TALKING*TO.", "BELLE", 8));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Writes STAGE0 into the save before building the lines, so the next Chat skips this
    /// introduction and SpawnCheck no longer hides the inn copy on this ground.
    /// </summary>
    public void Meet()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU THERE.*WHO ARE YOU?*ALL YOUR RUNNING ABOUT AND*JUMPING IS EXHAUSTING JUST TO*WATCH.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "HEY I'M BELLE,*WHO ARE YOU?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHO AM I?*HA!*YOU MUST BE SOME POOR MINDLESS*LITTLE BUMPKIN.*I'M QUITE FAMOUS YOU KNOW.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "OK?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I AM URSYLA THE TITLED*. . .*SUBTITLED.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "NICE TO MEET YOU URSYLA.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MMM.*I'M SURE.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Only turns toward the player; no speech is queued.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
    /// <summary>
    /// True when E_STATE is still OPEN and either story event is available; the checks mirror those
    /// in FireEvent, so a true result always leads FireEvent to play a scene.
    /// </summary>
    private bool EventCheck()
    {
        if (E_STATE == EVENT_STATUS.EVENTED)
        {
            return false;
        }
        // The dating-advice event needs quest 17 at STAGE1 and its entry 15 still UNLOCKED, not
        // yet COLLECTED.
        if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1)
        {
            if (GameMaster.GM.Save.Data.DATING_ADVICE[15] == SaveSystem.COLLECTABLE.UNLOCKED)
            {
                return true;
            }
        }
        // Quest 21 at STAGE4 is the shift-cover event; it is checked after the dating-advice
        // condition here but takes precedence in FireEvent.
        if (GameMaster.GM.Save.Data.Quests[21] == SaveSystem.Quest.STAGE4)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// When both events are available, only the quest 21 one plays, because its branch returns
    /// first and sets E_STATE to EVENTED, which also blocks the dating-advice branch for this
    /// component.
    /// </summary>
    private void FireEvent()
    {
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            if (GameMaster.GM.Save.Data.Quests[21] == SaveSystem.Quest.STAGE4)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                // Advances quest 21 so EventCheck stops matching this condition on later chats.
                GameMaster.GM.Save.Data.Quests[21] = SaveSystem.Quest.STAGE5;
                SHIFT_COVERAGE();
                return;
            }
        }
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1)
            {
                if (GameMaster.GM.Save.Data.DATING_ADVICE[15] == SaveSystem.COLLECTABLE.UNLOCKED)
                {
                    E_STATE = EVENT_STATUS.EVENTED;
                    // Marking entry 15 COLLECTED makes the saved condition false, so the event
                    // does not match again even on a fresh copy of this component.
                    GameMaster.GM.Save.Data.DATING_ADVICE[15] = SaveSystem.COLLECTABLE.COLLECTED;
                    DATING_ADVICE();
                    return;
                }
            }
        }
    }
    /// <summary>
    /// Scene for the quest 21 event; it only builds and shows lines, since FireEvent has already
    /// made the quest change.
    /// </summary>
    void SHIFT_COVERAGE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT ARE YOU RUNNING AROUND FOR*NOW?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I ASKED WHAT ARE YOU DOING*BUMPKIN.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "TRYING TO FIND A GUY TO COVER*HAWK'S GUARDIAN SHIFT AT THE*HEARTHINN.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "UH,*EXCUSE ME.*WHY AREN'T YOU ASKING ME?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "I DIDN'T REALIZE YOU WERE A*GUY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT?*THAT'S NOT WHAT I MEAN YOU*BUMPKIN.*I CAN DO A GUARDIAN JOB.*TO HAVE A SUB TITLED GUARDING*YOUR PLACE WOULD BE ONLY*OUTDONE BY A TITLED THEMSELVES.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "OH.*YEAH BUT-", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NO BUTS ABOUT IT.*I SHALL TAKE THIS SHIFT AND*SHOW THEM THE FOOLISHNESS OF*USING A LOWLY MAN AS A*GUARDIAN.*RUN ALONG NOW YOUR PART IN THIS*IS DONE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "IF YOU'RE SURE. . .", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Scene for the quest 17 dating-advice entry; FireEvent has already marked the collectable.
    /// </summary>
    void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(1, 7, "I'M GOING TO REGRET THIS.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH?*WHAT MIGHT THAT BE?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "A FRIEND OF MINE IS GOING*TO TRY DATING AGAIN AND*ASKED ME IF I COULD POKE*AROUND FOR ADVICE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HOW SAD FOR YOU.*HE'S THINKING OF DATING AND*YOU ARE SO FAR OFF HIS RADAR*HE ASKS YOU TO PREPARE HIM*FOR OTHERS.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "OK THANKS FOR NOTHING URSYLA.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Records a yes or no answer in QYes or QNo when Question is NULL; any other Question value
    /// leaves both flags unchanged. Chatter is cleared but no new lines are shown.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        switch (Question)
        {
            case NPC.QuestionState.NULL:
                {
                    if (Yes == true)
                    {
                        QYes = true;
                    }
                    else
                    {
                        QNo = true;
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Only the inn copy is affected: it gets the DATE trigger, then is deactivated if any of three
    /// save conditions holds, checked in order.
    /// </summary>
    public void SpawnCheck()
    {
        if (POS_STATE == STATUS.HEARTHINN)
        {
            GetComponent<Animator>().SetTrigger("DATE");
            // Not met in the city yet (quest 38 LOCKED).
            if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED)
            {
                this.gameObject.SetActive(false);
                return;
            }
            // Quest 19 or quest 17 being finished also removes her from the inn.
            if (GameMaster.GM.Save.Data.Quests[19] == SaveSystem.Quest.QUESTCOMPLETE)
            {
                this.gameObject.SetActive(false);
                return;
            }
            if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.QUESTCOMPLETE)
            {
                this.gameObject.SetActive(false);
                return;            
            }
        }
    }
}
