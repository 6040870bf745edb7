/*
 * Runs one townsperson's conversations and her short quest line, with quest state kept in
 * GameMaster.GM.Save.Data. On Awake the component caches its siblings, and SpawnCheck uses
 * POS_STATE and the quest entry at index ID to decide whether this copy stays active. Chat is the
 * entry point. A level copy plays the freeing cutscene or a short line, while a city copy first
 * checks EventCheck, runs FireEvent when it passes, and otherwise falls back to NormalLoop. Every
 * dialogue method appends to the shared Chatter list and passes it to
 * GameMaster.GM.UI.InitiateChat, so Chat must clear the list before any of them run.
 */
using UnityEngine;

public class WATER : MonoBehaviour
{
    private Interactable Int;
    /// <summary>
    /// ID is this character's index into Save.Data.Quests, and it is also the first CreateSpeech
    /// argument on her own lines; BELLE's lines pass 1 there instead.
    /// </summary>
    private int ID = 6;
    private string NameString = "KAILANI";
    private NPC NPCSettings;
    private int QID;

    /// <summary>
    /// Shared line buffer: Chat and Reply clear it, and each dialogue method only appends to it, so
    /// skipping the clear would replay the previous conversation ahead of the new one.
    /// </summary>
    System.Collections.Generic.List<UI.Speech> Chatter = new System.Collections.Generic.List<UI.Speech>();
    /// <summary>
    /// Holds a roll from Random.Range(0, 100), which is 0 to 99 because the integer upper bound is
    /// exclusive. Once Greeted is set, later ordinary chats reuse the stored roll unless the event
    /// path rolls again.
    /// </summary>
    private int DICE;
    private bool Greeted = false;
    public enum STATUS { CITY, LEVEL}
    /// <summary>
    /// Public and not assigned in this class; it picks the city or level behaviour in both Chat and
    /// SpawnCheck.
    /// </summary>
    public STATUS POS_STATE;

    private bool GenericSaid = false;

    private bool Evented = false;
    public enum EVENT_STATUS { OPEN, EVENTED }
    /// <summary>
    /// Guards FireEvent so that at most one event plays per call. FireEvent sets it to EVENTED
    /// while dispatching and back to OPEN before it returns.
    /// </summary>
    public EVENT_STATUS E_STATE;
    private Animator Anim;
    private Animator EmoteAnim;

    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        // Must run after Anim is assigned on the line above, because the LEVEL branch of
        // SpawnCheck fires a trigger on it.
        SpawnCheck();
    }

    private NPC.QuestionState Question;
    private bool QYes = false;
    private bool QNo = false;
    private void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }
    public void Chat()
    {
        Chatter.Clear();

        // A level copy neither faces the player nor rolls the dice. A LOCKED quest starts the
        // freeing coroutine, STAGE0 gives a short reassurance, and any other state leaves Chatter
        // empty with no chat started.
        if (POS_STATE == STATUS.LEVEL)
        {
            // A level copy that SpawnCheck left active had a LOCKED quest at that point, so the
            // STAGE0 case here follows a DESTONE run on the same copy.
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                default:
                    break;
                case SaveSystem.Quest.LOCKED:
                    StartCoroutine(DESTONE());
                    break;
                case SaveSystem.Quest.STAGE0:
                    POST_STONE();
                    break;
            }

            return;
        }
        NPCSettings.FacePlayer();
        var q = GameMaster.GM.Save.Data.Quests[ID];
        // Events take priority over small talk. The dice is still re-rolled and Greeted set here,
        // so the next ordinary chat uses a fresh roll instead of a stale one.
        if (EventCheck())
        {
            DICE = Random.Range(0, 100);
            Greeted = true;
            FireEvent();
            return;
        }

        // Only the first ordinary chat rolls. Later ones repeat the same conversation until an
        // event re-rolls DICE.
        if (!Greeted)
        {
            DICE = Random.Range(0, 100);
            Greeted = true;
            NormalLoop();
        }
        else
        {
            E_STATE = EVENT_STATUS.OPEN;
            NormalLoop();
        }
    }

    public void NormalLoop()
    {      
        // Splits the 0 to 99 roll into three bands: 66 to 99 (34 values), 33 to 65 (33 values) and
        // 0 to 32 (33 values). For example, DICE 70 gives the academy talk, 40 gives the bouncing
        // talk and 10 gives the travel talk.
        if (DICE >= 66)
        {

            Chatter.Add(UI.CreateSpeech(ID, 0, "BET YOU'D NEVER GUESS I WENT*TO THE KNIGHT ACADEMY.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 7, "REALLY?*I THOUGHT YOU USED MAGIC.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL YEAH.*BUT THE MAGE ACADEMIES ARE*TOO STUFFY.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "SO WHY AREN'T YOU A KNIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WAS TOP OF MY CLASS BUT I*DROPPED OUT.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "LET ME GUESS.*TOO STUFFY?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH DUDE!*COMMANDING OFFICERS AND ALL*THAT STUFF IS SUPER LAME.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "SO WHAT NOW?*YOU AREN'T A REGISTERED KNIGHT*OR MAGE AND I'M GUESSING YOU*AREN'T IN ANY ORDERS.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I THINK I'M GOING TO BECOME*A SUBTITLED.*MAYBE ONE DAY I CAN FIGHT*ZERA THE SHARK.*THAT'D BE SUCH A DREAM.*ISN'T SHE THE COOLEST OF THE*TITLED?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "SHE'S THE ONE IN THE BLOODED*SEAT RIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEA.*HER GOALS TO SURVIVE PAST 20*YEARS IN IT.*ONLY NINE YEARS TO GO.", NameString, 6));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "WHAT ARE YOU DOING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "BOUNCIN'.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHY?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHY NOT?*NOTHING BETTER TO DO RIGHT*NOW.*HELPS TO BURN OFF EXCESS*ENERGY YA KNOW.*OTHERWISE I GET INTO*TROUBLE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 7, "DO YOU REALLY GET INTO THAT*MUCH TROUBLE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "KNIGHTS DON'T LIKE IT WHEN*YOU DELIVER CRIMINALS TO THEM.*FIGHTING'S ILLEGAL*BLAH*BLAH.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 6, "YOU GET INTO FIGHTS?!", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "IS IT REALLY A FIGHT IF I*JUST KNOCK THEM OUT?*IT'S THE SAME AS LIKE BUMPING*INTO SOMEONE BUT HARDER.", NameString, 6));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU EVER BEEN TO THE*GRAVE?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "NO.*WHY?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "MISSY IS ALWAYS NAGGING ME TO*GO.*JUST SEEMS LIKE IT MIGHT BE*COOL TO SEE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "DO YOU JUST TRAVEL ALL OVER?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "EVER SINCE I DROPPED OUT OF*THE KNIGHT ACADEMY I'VE JUST*BEEN WANDERING AROUND.*SEEN ALL SORTS OF COOL THINGS.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(ID, 0, "BUT THE SEAS ARE SO WILD NOW*I CAN'T LEAVE THIS ISLAND.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 4, "HOPEFULLY THEY CAN CLEAR UP SO*YOU CAN RETURN TO YOUR WANDERING.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHY?*WANT TO GET RID OF ME ALREADY?", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 8, "I WASN'T SAYING THAT KAI.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "AH,*SO YOU'D MISS ME HUH?*I GUESS I'LL STICK AROUND*A BIT.", NameString, 6));
        }

        // Appends without clearing, so this relies on Chat having emptied Chatter first.
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void Greet()
    {
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }

    /// <summary>
    /// Predicts whether FireEvent will produce dialogue. It is true when the dating-advice
    /// conditions hold (quest slot 17 at STAGE1 and advice slot 3 still NONE), or when this
    /// character's quest is at STAGE0, STAGE2 or STAGE3. STAGE1, QUESTCOMPLETE and LOCKED fall to
    /// the default and give false.
    /// </summary>
    private bool EventCheck()
    {
        if (E_STATE == EVENT_STATUS.EVENTED)
            return false;

        if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[3] == SaveSystem.COLLECTABLE.NONE)
        {
            return true;
        }
        switch (GameMaster.GM.Save.Data.Quests[ID])
        {
            case SaveSystem.Quest.STAGE0:
                return true;
            case SaveSystem.Quest.STAGE2:
                return true;
            case SaveSystem.Quest.STAGE3:
                return true;
            default:
                return false;
        }
    }


    /// <summary>
    /// Saves the new state before the dialogue plays. When both the advice conditions and a quest
    /// stage apply, the advice block sets EVENTED, so the quest branch waits for a later chat. For
    /// example, with slot 17 at STAGE1, advice NONE and this quest at STAGE2, the advice plays now
    /// and NEED_DRUMS plays on the next chat.
    /// </summary>
    private void FireEvent()
    {
        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[3] == SaveSystem.COLLECTABLE.NONE)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            // Marking the advice COLLECTED makes this branch, and the matching test in EventCheck,
            // false from now on, so the advice plays once.
            GameMaster.GM.Save.Data.DATING_ADVICE[3] = SaveSystem.COLLECTABLE.COLLECTED;

            DATING_ADVICE();

        }

        if (E_STATE == EVENT_STATUS.OPEN)
        {
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                case SaveSystem.Quest.STAGE0:
                    E_STATE = EVENT_STATUS.EVENTED;
                    // Moving to STAGE1 ends this step. EventCheck returns false for STAGE1, so
                    // chats go back to small talk until something outside this class sets STAGE2.
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
                    HOBBY_NEED();
                    break;
                case SaveSystem.Quest.STAGE2:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE3;
                    NEED_DRUMS();
                    break;
                case SaveSystem.Quest.STAGE3:
                    // The quest completes only once collection slot 20 is COLLECTED. Otherwise the
                    // stage stays at STAGE3, so EventCheck keeps passing and every chat replays
                    // the waiting lines until that slot is collected.
                    if (GameMaster.GM.Save.Data.COLLECTION[20] == SaveSystem.COLLECTABLE.COLLECTED)
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.QUESTCOMPLETE;
                        DRUM_RETURN();
                    }
                    else
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        DRUM_WAITING();
                    }
                    break;

            }
        }
        // Reopens the guard so that the next Chat can check EventCheck again.
        E_STATE = EVENT_STATUS.OPEN;
    }


    private void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HOW'S IT GOIN' BELLE?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "NOT TOO BAD.*ACTUALLY GOT A QUESTION FOR*YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HIT ME.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "GOT ANY ADVICE FOR A GUY*GETTING BACK INTO DATING?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "DON'T BE STUFFY.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "I'M NOT SURE WHY I EXPECTED*ANYTHING ELSE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "AW COME ON BELLE.*YOU KNOW WHAT I MEAN RIGHT?*LIKE IT'S COOL TO GET DRESSED*UP AND DO POSH THINGS NOW AND*THEN BUT SOMETIMES IT'S JUST*WAY COOLER TO CAMP OUT AND MAKE*PANCAKES WATCHING THE STARS*UNDER A BLANKET YA KNOW?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "FAIR POINT.*THANKS KAI.", "BELLE", 8));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void HOBBY_NEED()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "FEELS LIKE I'VE BEEN STUCK*HERE FOREVER WAITING ON THE*SEAS TO CALM.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "MISSING HOME?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NO WAY.*JUST DON'T KNOW WHAT TO*DO WITH MYSELF.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "MAYBE YOU NEED A HOBBY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT, SOMETHING LAME LIKE*PAINTING?*ALL THAT ART STUFF'S NOT*FOR ME.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "MAYBE AN INSTRUMENT?*I PLAY GUITAR.*MAYBE I CAN HELP YOU LEARN*AND WE CAN PLAY TOGETHER?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .I DUNNO BELLE THAT SOUNDS*KINDA. . .*NOT MY SPEED.*I'D HAVE TO LEARN LIKE NOTES*AND JUNK RIGHT?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "YES BUT-", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NAH.*I'LL FIGURE SOMETHING OUT.*DON'T SWEAT IT BELLE.", NameString, 6));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);

    }

    private void NEED_DRUMS()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "BELLE!*I HAVE THE BEST IDEA.*CHECK THIS OUT.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SO THERE'S THIS INSTRUMENT YOU*JUST WAIL ON RIGHT?*YOU JUST GOTTA TIME YOUR STRIKES*AND HIT IN THE RIGHT PLACES AT*THE RIGHT TIMES.*ITS LIKE FIGHTING BUT ON A*THING MAKING SOUND.*IT'S PRETTY AWESOME.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "YOU MEAN DRUMS?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YES!*YOU KNOW WHAT THEY ARE?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "WELL YEAH EVERY BAND NEEDS A*DRUMMER.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BELLE.*BUDDY.*PAL.*MY LEOTARDED COMPATRIOT.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "WHAT KAILANI?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "GOT ANY IDEA WHERE WE MIGHT GET*ME SOME DRUMS?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "WE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HEY YOU'RE THE RESPONSIBLE*ONE HERE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "I'LL SEE WHAT I CAN DO.", "BELLE", 8));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void DRUM_RETURN()
    {
        // The achievement and collection slot 23 are written before the lines are queued, so they
        // are set even though the dialogue has not been shown yet.
        GameMaster.GM.GrantAchievement(25);
        GameMaster.GM.Save.Data.COLLECTION[23] = SaveSystem.COLLECTABLE.COLLECTED;
        Chatter.Add(UI.CreateSpeech(ID, 0, "WOAH!*FOR REAL?*IS THAT A WHOLE DRUM SET?*THIS IS AWESOME!", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BELLE WE SHOULD START A BAND.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "HA.*WHY DON'T YOU GET SOME*PRACTICE IN FIRST?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I'M GOING TO BE THE BEST*DRUMMER ON THE BOOK OBSESSED*ISLAND.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "NO DOUBT HERE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "KEEP AN EYE OUT FOR A*VOCALIST.*SHOULD WE GET A SUPRISE*INSTRUMENT?*I'M THINKING MAYBE A*TRIANGLE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 6, "YOU SURE SUDDENLY KNOW PLENTY*ABOUT MUSIC.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT DID YOU THINK I WAS DOING*ALL THIS TIME WHILE I WAITED!*IT WASN'T STUDYING THOUGH THAT'D*BE BORING.*I WAS EXPLORING INFORMATION.", NameString, 6));


        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    private void DRUM_WAITING()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "SOOO. . .*ANY LUCK FINDING A DRUM SET?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "NOT YET.*I'LL KEEP YOU POSTED THOUGH.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NO WORRIES.*BORROWED SOME POTS AND PANS*TO PRACTICE.", NameString, 6));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Clears the buffer and records the answer in one of two flags. Each flag stays set until
    /// QuestionReset clears both.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        var _ = Question;
        if (Yes)
            QYes = true;
        else
            QNo = true;

    }
    /// <summary>
    /// Locks the cutscene and the player, fires the DESTONE animation trigger and sound, then waits
    /// 1.7 seconds before writing STAGE0 and queuing the introduction. The lock is released only at
    /// the very end, after the dialogue and the achievement checks.
    /// </summary>
    private System.Collections.IEnumerator DESTONE()
    {
        GameMaster.GM.CUTSCENE(true);
        GameMaster.GM.PC.CutsceneLock(true);
        Anim.SetTrigger("DESTONE");
        GameMaster.GM.PC.PlaySFX(13);
        yield return new WaitForSeconds(1.7f);
        // The quest moves to STAGE0 before the talk starts. From then on, a Chat on this copy
        // takes the POST_STONE case, and a city copy is no longer hidden by SpawnCheck.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS FOR THE RESCUE!*ROCK IS NOT MY SPEED.*FEELS SO STIFF AND CRAMPED.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "ARE YOU OK?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH YEAH!*I'LL BE FINE.*JUST NEED TO DO SOME*STRETCHING.*KAILANI BY THE WAY, JUST*CALL ME KAI THOUGH.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "I'M BELLE, NICE TO MEET YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(1, 5, "YOU SURE YOU DON'T NEED ANY*HELP?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH FOR SURE.*JUST NEED A MINUTE TO*LOOSEN UP.", NameString, 6));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // Polls each frame until the typer is IDLE, so the achievements and the unlock come only
        // after the dialogue has finished.
        while (GameMaster.GM.UI.Typer != UI.TyperState.IDLE)
        {
            yield return null;
        }
        // Each achievement is granted only if it is not already COMPLETED. Number 14 also needs
        // Save.RESCUE_CHECK to return true.
        if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[7] != SaveSystem.ACHIEVEMENT.COMPLETED)
            GameMaster.GM.GrantAchievement(7);

        if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[14] != SaveSystem.ACHIEVEMENT.COMPLETED && GameMaster.GM.Save.RESCUE_CHECK() == true)
            GameMaster.GM.GrantAchievement(14);

        // Both locks opened at the start are released here in the same pair, so each
        // CUTSCENE(true) and CutsceneLock(true) call is matched.
        GameMaster.GM.CUTSCENE(false);
        GameMaster.GM.PC.CutsceneLock(false);
        


    }

    private void POST_STONE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "I'M ALRIGHT.*DON'T WORRY.*I'LL BE UP IN NO TIME.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// The two placements work as a pair. A LOCKED quest keeps the level copy, posed with the STONE
    /// trigger, and hides the city copy, while any other state hides the level copy and keeps the
    /// city one.
    /// </summary>
    public void SpawnCheck()
    {
        switch (POS_STATE)
        {

            case STATUS.CITY:
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED)
                    gameObject.SetActive(false);
                break;

            case STATUS.LEVEL:
                // Only a LOCKED quest keeps the level copy active. Every other state, including
                // QUESTCOMPLETE, deactivates it.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.LOCKED)
                    Anim.SetTrigger("STONE");
                else
                    gameObject.SetActive(false);
                break;
        }

    }
}
