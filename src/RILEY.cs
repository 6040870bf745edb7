/*
 * Drives an NPC's soul-collecting quest: Chat chooses the first meeting, a scripted event or idle
 * talk from the saved quest stage, and Reply handles the yes/no prompt that the meeting or re-ask
 * raises. Progress lives in Save.Data.Quests[ID]. Reply moves it from INACTIVE to STAGE0 or
 * STAGE2, and SOUL_TALK advances it through STAGE3 to STAGE6 as SOUL_COUNT reaches 1, 7, 13 and
 * 20. EventCheck tests the same thresholds, so the two must change together. Each dialogue appends
 * to the shared Chatter list and hands it to InitiateChat.
 */
using System.Collections.Generic;
using UnityEngine;

public class RILEY : MonoBehaviour
{
    Interactable Int;
    NPC NPCSettings;
    /// <summary>
    /// ID indexes this NPC's entry in the save's Quests array and is also passed as the speaker for
    /// this NPC's lines in CreateSpeech.
    /// </summary>
    readonly int ID = 26;
    readonly string NameString = "RILEY";
    int QID;
    int DICE;
    bool Greeted;
    bool GenericSaid;
    bool Evented;
    /// <summary>
    /// Shared by every dialogue method. Chat and Reply clear it first and the other methods only
    /// append to it, so those methods rely on being reached through one of those two.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();
    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED
    }

    #region Scripted Events
    Animator Anim;
    Animator EmoteAnim;
    /// <summary>
    /// Records what the pending yes/no prompt is about. Meet and QUEST_REASK set it to QUEST so
    /// that Reply routes the answer to the quest branch.
    /// </summary>
    NPC.QuestionState Question;
    /// <summary>
    /// FireEvent switches this to EVENTED while it picks an event and sets it back to OPEN before
    /// returning.
    /// </summary>
    public EVENT_STATUS E_STATE;
    /// <summary>
    /// QYes and QNo hold the answer to any question other than QUEST. Reply sets them and
    /// QuestionReset clears both.
    /// </summary>
    bool QYes;
    bool QNo;
    void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        // SpawnCheck runs after the components are cached, so an NPC that should be hidden is
        // deactivated as soon as it wakes.
        SpawnCheck();
    }
    void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }

    //Main Conversation loop
    public void Chat()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();
        // This branch is tested first. While the quest is INACTIVE, the meeting plays every time,
        // even when EventCheck's conditions would otherwise hold.
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
        {
            Meet();
        }
        else if (EventCheck())
        {
            DICE = Random.Range(0, 100);
            Greeted = true;
            FireEvent();
        }
        else
        {
            // Greeted limits this path to one roll per instance, while the event path above rolls
            // again for each event.
            if (!Greeted)
            {
                DICE = Random.Range(0, 100);
                Greeted = true;
            }
            NormalLoop();
        }
    }
    public void NormalLoop()
    {
        // SOULS_COMPLETE sets STAGE6 without deactivating the object, so this line covers further
        // visits until SpawnCheck next hides it.
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.STAGE6)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "THIS JOB'S SURE BEEN LIKE A" +
                "*LONG NIGHT." +
                "*AFTER THIS ONLY TWO MORE LINKS" +
                "*IN MY CHAINS." +
                "*ARE YOU LOOKING FORWARD TO THE" +
                "*DAWN?", NameString, 6));
            GameMaster.GM.UI.InitiateChat(Chatter);
        }
        else
        {
            // Remaining souls are 20 minus SOUL_COUNT, matching the last threshold in EventCheck.
            // With 8 souls this reads "12 MORE". With zero souls, the hint line below is used
            // instead.
            if (GameMaster.GM.Save.SOUL_COUNT() > 0) Chatter.Add(UI.CreateSpeech(ID, 0, "NICE WORK SO FAR." +
                "*THERE'S ARE ONLY " + (20-GameMaster.GM.Save.SOUL_COUNT()) + " MORE" +
                "*TO COLLECT. *KEEP ON ROLLIN'!" +
                "*WE WOULDN'T WANT ANYONE TO" +
                "*GET HAUNTED AFTER ALL.", NameString, 6));
            else Chatter.Add(UI.CreateSpeech(ID, 0, "THE SOULS ARE PROBABLY" +
                "*TUCKED AWAY IN ALL SORTS OF" +
                "*ODD PLACES.*HOPE YOU GOT A SHARP EYE." 
                , NameString, 6));
            GameMaster.GM.UI.InitiateChat(Chatter);
        }
    }
    void Greet()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL?" +
            "*GET ON AND GO SNAG SOME" +
            "*SOULS." +
            "*TAKE TOO LONG AND THEY'LL" +
            "*HAUNT SOMETHIN'."
            , NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    public void Meet()
    {
        // The question state and held text are set before the chat starts, so the INTERACT chat
        // can show the prompt and Reply knows the answer concerns the quest.
        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "HELP WITH LOST" +
        "*SOULS?";

        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU'RE THAT UNGIFTED I KEEP" +
            "*HEARIN' ABOUT AINTCHA?" +
            "*BELLE RIGHT?" +
            "*RILEY."
            , NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "ANYWAYS." +
            "*THERE'S SOME PARTICULARLY" +
            "*PESKY WAYWARD SOULS I CAN'T" +
            "*QUITE GET MY HANDS ON BUT I" +
            "*FIGURE WITH ALL YOUR TALENTS" +
            "*YOU'LL HAVE NO PROBLEM." +
            "*WADDAYA SAY?"
            , NameString, 6));

        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }

    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }

    /// <summary>
    /// Decides whether Chat runs FireEvent instead of normal talk. It returns true for the pending
    /// DATING_ADVICE entry, for STAGE0 (so a declined offer is asked again), or when SOUL_COUNT
    /// meets the current stage's threshold.
    /// </summary>
    bool EventCheck()
    {
        if (E_STATE == EVENT_STATUS.EVENTED)
        {
            return false;
        }
        //Event Trigger
        if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[12] == SaveSystem.COLLECTABLE.UN_UNLOCKED)
        {
            return true;
        }
        // For example, at STAGE3 with 7 souls this returns true and SOUL_TALK moves the quest to
        // STAGE4. At STAGE3 with 6 souls it falls through to false and NormalLoop runs.
        switch (GameMaster.GM.Save.Data.Quests[ID])
        {
            case SaveSystem.Quest.STAGE0:
                return true;
            case SaveSystem.Quest.STAGE2:
                if (GameMaster.GM.Save.SOUL_COUNT() >= 1) return true;
                break;
            case SaveSystem.Quest.STAGE3:
                if (GameMaster.GM.Save.SOUL_COUNT() >= 7) return true;
                break;
            case SaveSystem.Quest.STAGE4:
                if (GameMaster.GM.Save.SOUL_COUNT() >= 13) return true;
                break;
            case SaveSystem.Quest.STAGE5:
                if (GameMaster.GM.Save.SOUL_COUNT() >= 20) return true;
                break;
            default:
                break;
        }
        return false;
    }
    /// <summary>
    /// Plays at most one scene per call. When Quests[17] is STAGE1 and DATING_ADVICE[12] is still
    /// UN_UNLOCKED, the advice scene takes precedence, and a soul milestone reached at the same
    /// time shows on the next Chat.
    /// </summary>
    void FireEvent()
    {
        //Marriage Event
        if(GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1)
        {
            if (GameMaster.GM.Save.Data.DATING_ADVICE[12] == SaveSystem.COLLECTABLE.UN_UNLOCKED)
            {
                if (E_STATE == EVENT_STATUS.OPEN)
                {
                    E_STATE = EVENT_STATUS.EVENTED;
                    // Marking the entry COLLECTED before the dialogue makes EventCheck's first
                    // trigger false afterwards, so this scene plays only once.
                    GameMaster.GM.Save.Data.DATING_ADVICE[12] = SaveSystem.COLLECTABLE.COLLECTED;
                    DATING_ADVICE();
                }
            }
            else if (E_STATE == EVENT_STATUS.OPEN)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                SOUL_TALK();
            }
        }
        else if (E_STATE == EVENT_STATUS.OPEN)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            SOUL_TALK();
        }
        // Because the state is reset here, the OPEN guards pass again on the next call. Repeat
        // scenes are held back only by the save data each branch changes.
        E_STATE = EVENT_STATUS.OPEN;
    }

    /// <summary>
    /// Rechecks EventCheck's thresholds and advances the stage before starting each scene, so a
    /// milestone cannot replay. STAGE0 only re-asks the quest question and leaves the stage
    /// unchanged.
    /// </summary>
    void SOUL_TALK()
    {
        // Traced through: accepting sets STAGE2, and the first soul then moves the quest to STAGE3
        // with SOUL_1. Reaching 7, 13 and 20 souls plays SOUL_2, SOUL_3 and SOULS_COMPLETE in
        // turn.
        switch (GameMaster.GM.Save.Data.Quests[ID])
        {
            case SaveSystem.Quest.STAGE0:
                QUEST_REASK();
                break;
            case SaveSystem.Quest.STAGE2:
                if (GameMaster.GM.Save.SOUL_COUNT() >= 1)
                {
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE3;
                    SOUL_1();
                }
                break;
            case SaveSystem.Quest.STAGE3:
                if (GameMaster.GM.Save.SOUL_COUNT() >= 7)
                {
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE4;
                    SOUL_2();
                }
                break;
            case SaveSystem.Quest.STAGE4:
                if (GameMaster.GM.Save.SOUL_COUNT() >= 13)
                {
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE5;
                    SOUL_3();
                }
                break;
            case SaveSystem.Quest.STAGE5:
                if (GameMaster.GM.Save.SOUL_COUNT() >= 20)
                {
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE6;
                    SOULS_COMPLETE();
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// A one-off scene that alternates lines between speaker 1 and this NPC in a single chat.
    /// FireEvent marks it collected before calling it.
    /// </summary>
    void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(1, 4, "HEY RILEY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HOWDY." +
            "*GOT SOME MORE SOULS?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "NO," +
            "*ACTUALLY WANTED YOUR OPINION" +
            "*ON SOMETHING.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT'CHA NEED?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "WHAT ADVICE WOULD YOU GIVE A" +
            "*GUY WHO WANTS TO START DATING" +
            "*AGAIN?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "DON'T COME CRAWLIN' 'ROUND" +
            "*ASKIN' FOR ADVICE." +
            "*TRY," +
            "*FAIL," +
            "*AND LEARN." +
            "*GUNNA FAIL ANYWAYS. MAY AS" +
            "*WELL NOT WASTE OTHER FOLKS" +
            "*TIME.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 8, "THAT'S HORRIBLE TO SAY!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BUT IT AIN'T A LIE.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    void SOUL_1()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "GOLLY YA SURE ARE A LOT TOUGHER" +
            "*THAN YA LOOK." +
            "*AFTER I GET ALL THESE BACK TO" +
            "*THE GRAVE WE SHOULD SPAR" +
            "*SOMETIME." +
            "*YA MIGHT BE GOOD PRACTICE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 8, "OH I AM NOT SO SURE ABOUT THAT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "EVER LEFT THIS ISLE?" +
            "*SHOULD COME VISIT ME AT THE" +
            "*GRAVE ONE DAY." +
            "*DON'T WORRY." +
            "*I WON'T LET THEM PIPERS GETCHA."
            , NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "PIPERS?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "POSSESSED SCARECROWS WITH FLUTES" +
            "*JUST ABOUT." +
            "*WE USE'EM TO GUIDE SOULS BACK" +
            "*TO THE GRAVE THAT MIGHT TRY'N" +
            "*WANDER OUT."
            , NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "HONESTLY THE MORE I HEAR ABOUT" +
            "*THE GRAVE THE LESS INTERESTED" +
            "*I AM IN GOING.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SUPPOSE THAT MAKES SENSE." +
            "*MOST PEOPLE AVOID US," +
            "*YA KNOW." +
            "*AS IF WE ARE COLLECTING THE" +
            "*SOULS OF THE LIVIN'. . ." +
            "*I DIDN'T PICK THIS LIFE, IT'S" +
            "*PUNISHMENT." +
            "*BUT THAT'S ALRIGHT." +
            "*WITHOUT OUR WORK THIS WORLD'D BE" +
            "*A HAUNTED WASTELAND."
            , NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "'STEAD WE MAKE THE GRAVE" +
            "*HAUNTED. IT'S A WASTELAND" +
            "*THEY SAY 'CAUSE OF THE WAR" +
            "*OF SCALES." +
            "*ONCE THE REALM OF COLORGRAVE." +
            "*AIN'T THAT EERIE?" +
            "*GOOD THING SHE'S DEAD OR I'D" +
            "*BE WORRIED ABOUT ALL THE" +
            "*SOULS WE GOT COLLECTED THERE."
            , NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    void SOUL_2()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "YER A REAL RIOT YA KNOW THAT?" +
            "*MOST UNGIFTED ROLL ON OVER AND" +
            "*GIVE UP." +
            "*BUT HERE YA ARE DOING WHAT" +
            "*OTHERS CAN'T." +
            "*WILL AND DETERMINATION AIN'T" +
            "*NOTHIN TO SNEEZE AT."
            , NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "I JUST DO WHAT I CAN.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YA FOUGHT GRAVEN RIGHT?" +
            "*GOLLY," +
            "*FOR SO LONG I THOUGHT THEY" +
            "*WERE JUST A MADE UP STORY." +
            "*YA DON'T THINK COLORGRAVE IS" +
            "*ALIVE TOO, RIGHT?" +
            "*THAT SURE WOULD BE A HOOT," +
            "*SPICE THINGS UP REAL QUICK." +
            "*FINDIN' FIGHTS WOULD BECOME SO" +
            "*EASY."
            , NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 6, "HOW CAN YOU SAY THAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THING'S ROUND HERE ARE SO" +
            "*BORIN' AFTER ALL." +
            "*TRIED SPARRIN' WITH THEM" +
            "*KNIGHTS IN GREVENFEL." +
            "*SO DISSAPOINTIN'." +
            "*COAL WEREN'T THERE NEITHER." +
            "*IS IT SO MUCH TO ASK FOR A" +
            "*DECENT FIGHT?" +
            "*IT'S BEEN AGES."
            , NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SPEAKIN' OF A DECENT FIGHT." +
            "*DID'YA HEAR?" +
            "*WORD IS THE FIRST AND SIXTH" +
            "*SEAT ARE HUNTING THAT HEARTHEN" +
            "*GIRL." +
            "*I'D LOVE TO BE HER RIGHT NOW." +
            "*SOUNDS REAL EXCITIN'."
            , NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 3, "BONNIE. . .", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BONNIE HUH?" +
            "*I'LL HAF'TA COMMIT THAT NAME" +
            "*TO MEMORY.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    void SOUL_3()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "EVER THOUGHT ABOUT BEING A" +
            "*TITLED?" +
            "*I WANT TO BE ONE YA KNOW." +
            "*CHALLENGED THE FOURTH SEAT. . ." +
            "*CONFIDENCE IS IMPORTANT BUT" +
            "*GOTTA TEMPER IT WITH HUMILITY." +
            "*OTHERWISE IT AIN'T NOTHIN'" +
            "*BUT EMPTY PRIDE."
            , NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 8, "I'M NOT REALLY SURE WHAT I" +
            "*WANT TO DO HONESTLY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU GOT THE CHANCE TO CHOOSE." +
            "*DON'T WASTE IT." +
            "*SEE THESE CHAINS?" +
            "*A SYMBOL OF SERVICE." +
            "*WHEN THE LAST LINK FALLS" +
            "*AWAY I DON'T HAVE TO COLLECT" +
            "*SOULS NO MORE." +
            "*. . ." +
            "*'LESS OF COURSE I CAN BEAT" +
            "*HER."
            , NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "AT LEAST IT LOOKS LIKE YOU" +
            "*ARE ALMOST DONE RIGHT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HA. . ." +
            "*YEAH." +
            "*SOONER OR LATER." +
            "*. . ." +
            "*YOU EVER GET THE FEELING THAT" +
            "*ALL THIS IS WRONG?" +
            "*YOU'D THINK I'D BE USED TO IT" +
            "*BY NOW BUT SOMETHING ABOUT" +
            "*IT. . ." +
            "*JUST SEEMS UNNATURAL." +
            "*THE SCALES, THE TITLED AND" +
            "*THE GRAVE." +
            "*FEELS LIKE THERE'S SOMETHING" +
            "*I DON'T UNDERSTAND."
            , NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NOW AFTER YOU I GOT ANOTHER" +
            "*THING I CAN'T QUITE WRAP MY" +
            "*HEAD AROUND." +
            "*THAT BELL OF YOURS. . ." +
            "*IN ALL MY TRAVELS I'VE NEVER" +
            "*SEEN ANYTHING LIKE IT." +
            "*HEARD RUMORS OF LIVING OBJECTS" +
            "*THOUGH. . ."
            , NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "HE'S AS MUCH A MYSTERY TO ME" +
            "*AS HE IS TO YOU I'M SURE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MHMM. . ." +
            "*WELL GOOD LUCK GETTIN' THE" +
            "*REST'A THEM SOULS.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    void SOULS_COMPLETE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "LEAST IT WON'T BE TOO LONG" +
            "*A TRIP. THE STRAIGHT'S PRETTY" +
            "*CALM EVEN THOUGH THE REST OF" +
            "*THE SEAS BEEN SO WILD LATELY." +
            "*THOSE MOURNLEN NEED TO HURRY" +
            "*UP AND FIX WHATEVER IS GOIN'" +
            "*ON. I'M SURE SOULS ARE PILIN'" +
            "*UP ALL OVER THE PLACE SINCE" +
            "*MOST OF US CAN'T GET BACK TO" +
            "*THE GRAVE."
            , NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "HAPPY TO HELP!" +
            "*HAVE A SAFE TRIP.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YA WEREN'T EXPECTIN' ANYTHIN'" +
            "*WERE YA? GATHERIN' WAYWARD" +
            "*SOULS IS ITS OWN REWARD."
            , NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 1, "RIGHT?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 8, "OH NO OF COURSE NOT!", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HA I'M JUST KIDDIN'. I'LL" +
            "*MAIL YA SOMETHIN' LATER. TRY" +
            "*NOT TO MISS ME."
            , NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    #endregion

    #region Questions
    /// <summary>
    /// Reached from SOUL_TALK while the quest is STAGE0. It sets up the same INTERACT prompt as
    /// Meet, so Reply's STAGE0 case handles the answer.
    /// </summary>
    void QUEST_REASK()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "READY HELP OUT AND GET THEM" +
            "*SOULS? WADDAYA SAY?", NameString, 6));
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "HELP WITH LOST" +
        "*SOULS?";
        Question = NPC.QuestionState.QUEST;
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }
    #endregion

    /// <summary>
    /// Receives the player's answer to the last prompt. Chatter is cleared first because it still
    /// holds the dialogue that asked the question.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        switch (Question)
        {
            case NPC.QuestionState.QUEST:
                // The INACTIVE and STAGE0 cases differ in wording and in one other way: declining
                // from INACTIVE records STAGE0. Declining again at STAGE0 leaves the stage as it
                // is, so the re-ask repeats on later Chats.
                switch (GameMaster.GM.Save.Data.Quests[ID])
                {
                    case SaveSystem.Quest.INACTIVE:
                        if (Yes)
                        {
                            Chatter.Add(UI.CreateSpeech(ID, 0, "KNEW I COULD COUNT ON YA." +
                                "*HERE." +
                                "*WITH THIS YOU'LL BE ABLE" +
                                "*TO SEE WAYWARD SPIRITS AND" +
                                "*COLLECT'EM." +
                                "*BETTER HURRY."
                                , NameString, 6));
                            Chatter.Add(UI.CreateSpeech(ID, 0, "WOULDN'T WANT SOMEONE TO" +
                                "*GET HAUNTED."
                                , NameString, 6));
                            GameMaster.GM.UI.InitiateChat(Chatter);

                            // Accepting marks COLLECTION[17] as collected, sets STAGE2 and gives
                            // the player ITEMS[17]. STAGE2 is where EventCheck starts watching
                            // SOUL_COUNT.
                            GameMaster.GM.Save.Data.COLLECTION[17] = SaveSystem.COLLECTABLE.COLLECTED;
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE2;
                            GameMaster.GM.BGM.PlayJingle(45);
                            GameMaster.GM.PC.ITEM_GET(GameMaster.GM.UI.ITEMS[17]);
                        }
                        else
                        {
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
                            Chatter.Add(UI.CreateSpeech(ID, 0, "AH?" +
                                "*YA SERIOUS?"
                                , NameString, 6));
                            Chatter.Add(UI.CreateSpeech(ID, 0, "I'LL BE HERE WHEN YOU'RE" +
                                "*READY TO HELP OUT."
                                , NameString, 6));
                            GameMaster.GM.UI.InitiateChat(Chatter);
                        }
                        break;
                    case SaveSystem.Quest.STAGE0:
                        if (Yes)
                        {
                            Chatter.Add(UI.CreateSpeech(ID, 0, "GLAD YA CHANGED YOUR TUNE."
                                , NameString, 6));
                            Chatter.Add(UI.CreateSpeech(ID, 0, "KNEW I COULD COUNT ON YA." +
                                "*HERE." +
                                "*WITH THIS YOU'LL BE ABLE" +
                                "*TO SEE WAYWARD SPIRITS AND" +
                                "*COLLECT'EM." +
                                "*BETTER HURRY."
                                , NameString, 6));
                            Chatter.Add(UI.CreateSpeech(ID, 0, "WOULDN'T WANT SOMEONE TO" +
                                "*GET HAUNTED."
                                , NameString, 6));
                            GameMaster.GM.UI.InitiateChat(Chatter);

                            GameMaster.GM.Save.Data.COLLECTION[17] = SaveSystem.COLLECTABLE.COLLECTED;
                            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE2;
                            GameMaster.GM.BGM.PlayJingle(45);
                            GameMaster.GM.PC.ITEM_GET(GameMaster.GM.UI.ITEMS[17]);
                        }
                        else
                        {
                            Chatter.Add(UI.CreateSpeech(ID, 0, "AH?" +
                                "*YA SERIOUS?"
                                , NameString, 6));
                            Chatter.Add(UI.CreateSpeech(ID, 0, "I'LL BE HERE WHEN YOU'RE" +
                                "*READY TO HELP OUT."
                                , NameString, 6));
                            GameMaster.GM.UI.InitiateChat(Chatter);
                        }
                        break;
                    // An answer that arrives at any other quest stage is ignored.
                    default:
                        break;
                }
                break;
            default:
                // Answers to questions other than QUEST are only stored in QYes or QNo.
                if (Yes)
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

    /// <summary>
    /// Hides the NPC while Quests[2] is LOCKED, or when its own quest is STAGE6 or QUESTCOMPLETE.
    /// Any other stage leaves the active state untouched; this method never activates the object.
    /// </summary>
    public void SpawnCheck()
    {
        //Spawn Check
        if (GameMaster.GM.Save.Data.Quests[2] == SaveSystem.Quest.LOCKED)
        {
            gameObject.SetActive(false);
            // The early return skips the own-quest switch while the other quest is locked.
            return;
        }
        switch (GameMaster.GM.Save.Data.Quests[ID])
        {
            case SaveSystem.Quest.STAGE6:
                gameObject.SetActive(false);
                break;
            case SaveSystem.Quest.QUESTCOMPLETE:
                gameObject.SetActive(false);
                break;
            default:
                break;
        }

    }
}
