/*
 * Drives one townsperson's conversations and their part in quest progress, all through the shared
 * save data in GameMaster.GM.Save.Data.Quests. Chat is the entry point: it clears the shared
 * Chatter list, then picks exactly one branch: first meeting, a quest event, a greeting, or idle
 * talk. Every dialogue method appends speech entries to Chatter and ends by passing the list to
 * GameMaster.GM.UI.InitiateChat, so Chatter must be cleared before each new conversation is built.
 * Quest stages move forward inside FireEvent and CHALLENGE, partly gated on the save's
 * SPEED_COUNT, and an achievement is granted when the quest completes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LYLE : MonoBehaviour
{
    /// <summary>
    /// ID is used both as this character's index into the save's Quests array and as the speaker id
    /// on this character's speech entries; NameString is the speaker name shown on those entries.
    /// </summary>
    private int ID = 19; string NameString = "LYLE"; 
    /// <summary>
    /// Marker placed between the text segments of a single speech string when the lines are built.
    /// </summary>
    const string NL = "*";
    /// <summary>
    /// Shared buffer of speech entries for the conversation being built. Chat and Reply clear it,
    /// and each dialogue method adds to it before handing it to the UI.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();
    Interactable Int;
    NPC NPCSettings;
    /// <summary>
    /// DICE holds a roll from 0 to 99 that picks among three dialogue variants. It is only rolled
    /// when a greeting or event fires, so later idle talk reuses the last roll. Greeted marks that
    /// the greeting has already played.
    /// </summary>
    int QID, DICE; bool Greeted; bool GenericSaid;
    Animator Anim, EmoteAnim;
    private NPC.QuestionState Question;
    bool QYes, QNo;
    public enum EVENT_STATUS { OPEN, EVENTED}
    /// <summary>
    /// Guard read by EventCheck and set during FireEvent. FireEvent always sets it back to OPEN
    /// before it returns, and Chat also sets it to OPEN before idle talk.
    /// </summary>
    public EVENT_STATUS E_STATE;
    enum QuestionState { NULL, Marriage, MercantileQuest, RepItem, RepQuestion, Minigame, Special }
    /// <summary>
    /// Caches the sibling components that the rest of the class uses. NPCSettings must be present
    /// before Chat or ReactEmote is called, because both call FacePlayer on it.
    /// </summary>
    void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        SpawnCheck();
    }


    /// <summary>
    /// Clears both answer flags that Reply sets.
    /// </summary>
    void QuestionReset()
    {
        QYes = false; QNo = false;
    }

    /// <summary>
    /// Chooses one conversation per interaction. The order of the checks matters. An INACTIVE quest
    /// always leads to Meet, even if an event would apply. An event beats a greeting. The greeting
    /// plays only once, because nothing in this class sets Greeted back to false, so every later
    /// talk with no pending event goes to NormalLoop.
    /// </summary>
    public void Chat()
    {
        // Drops lines from the previous conversation, because every dialogue method appends to
        // Chatter instead of replacing it.
        Chatter.Clear();
        NPCSettings.FacePlayer();
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
        {
            Meet();
            return;
        }
        if (EventCheck())
        {
            // Random.Range with int arguments excludes the upper bound, so DICE is between 0 and
            // 99. Greeted is set here too, so an event counts as the greeting and that talk is not
            // followed by Greet.
            DICE = UnityEngine.Random.Range(0, 100); Greeted = true;
            FireEvent();
            return;
        }
        if (!Greeted)
        {
            DICE = UnityEngine.Random.Range(0, 100); Greeted = true;
            Greet();
            return;
        }
        // Resets the event guard so the next Chat can evaluate EventCheck from scratch.
        E_STATE = EVENT_STATUS.OPEN;
        NormalLoop();

    }

    /// <summary>
    /// Idle talk picked by the current quest state and the stored DICE roll. The roll splits into
    /// 66 to 99 (34 values), 33 to 65 (33 values) and 0 to 32 (33 values). For example, a roll of
    /// 50 takes the middle branch in both the completed and the uncompleted set.
    /// </summary>
    public void NormalLoop()
    {
        // A completed quest switches to a friendlier set of lines. Every other stage, including
        // STAGE0, uses the second set.
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.QUESTCOMPLETE)
        {
            if (DICE >= 66)
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "NICE DAY HUH?" + NL + "DO YOU UH. . ." + NL + "WANT TO JOIN ME ON A RUN?.", NameString, GameMaster.TALKER.Masc));
                Chatter.Add(UI.CreateSpeech(1, 4, "NOT TODAY,"+ NL + "MAYBE ANOTHER TIME.", "BELLE", GameMaster.TALKER.Femme));
            }
            else if (DICE >= 33)
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "DID YOU NEED SOMETHING?", NameString, GameMaster.TALKER.Masc));
                Chatter.Add(UI.CreateSpeech(1, 4, "NOT YET.", "BELLE", GameMaster.TALKER.Femme));
            }
            else
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "I CAN'T WAIT TO GO ON" + NL + "PATROL. I'VE BEEN COOPED UP IN" + NL + "TOWN TOO LONG!", NameString, GameMaster.TALKER.Masc));
            }
        }
        else
        {
            if (DICE >= 66)
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT'S UP CHAMP?" + NL +"LOOKING FOR SOME HINTS TO" + NL +"BE FASTER?", NameString, GameMaster.TALKER.Masc));
            }
            else if (DICE >= 33)
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "I THINK I'M GOING TO TAKE" + NL + "A SWIM.", NameString, GameMaster.TALKER.Masc));

            }
            else
            {
                Chatter.Add(UI.CreateSpeech(ID, 1, "LOOK IF YOU KEEP BUGGING ME" + NL + "ONE OF MY GIRLFRIENDS WILL" + NL + "SEE AND GET JEALOUS." + NL + "TAKE A HIKE.", NameString, GameMaster.TALKER.Masc));
            }
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Greeting shown on the first non-event talk after the meeting. It uses the same three-way
    /// DICE split and the same completed and uncompleted choice as NormalLoop.
    /// </summary>
    void Greet()
    {
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.QUESTCOMPLETE)
        {
            if (DICE >= 66)
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "OH HEY BELLE.", NameString, GameMaster.TALKER.Masc));
                Chatter.Add(UI.CreateSpeech(1, 4, "HEY LYLE.", "BELLE", GameMaster.TALKER.Femme));
            }
            else if (DICE >= 33)
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "HOW'S IT GOING BELLE?", NameString, GameMaster.TALKER.Masc));
                Chatter.Add(UI.CreateSpeech(1, 5, "IT GOES. YOU?", "BELLE", GameMaster.TALKER.Femme));
                Chatter.Add(UI.CreateSpeech(ID, 0, "THINGS ARE LOOKIN' UP.", NameString, GameMaster.TALKER.Masc));
            }
            else
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "BACK AGAIN HUH?" + NL + "ARE YOU STARTING TO MISS ME?", NameString, GameMaster.TALKER.Masc));
                Chatter.Add(UI.CreateSpeech(1, 4, "WHO KNOWS." + NL + "YOU SURE SEEM TO MISS ME THOUGH HUH?", "BELLE", GameMaster.TALKER.Femme));
                Chatter.Add(UI.CreateSpeech(ID, 2, "WHAT?" + NL + "NO." + NL + "MAYBE." + NL + "", NameString, GameMaster.TALKER.Masc));
            }
        }
        else
        {
            if (DICE >= 66)
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "FEELS LIKE A GOOD DAY FOR A" + NL + "NAP IN THE SUN DOESN'T IT?", NameString, GameMaster.TALKER.Masc));

            }
            else if (DICE >= 33)
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "IT'S BEEN SO LONG SINCE WE'VE" + NL +"BEEN DEPLOYED." + NL +"WHERE'S THE CRIMINALS OR ROGUE" + NL +"MAGES? I'M SO BORED WITH THIS" + NL +"STUPID CITY.", NameString, GameMaster.TALKER.Masc));

            }
            else
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "HEY MUSCLES.", NameString, GameMaster.TALKER.Masc));
            }
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);

    }

    /// <summary>
    /// First meeting. It moves this character's quest from INACTIVE to STAGE0, which makes
    /// EventCheck able to fire later. It does not clear Chatter itself and relies on Chat having
    /// done so.
    /// </summary>
    public void Meet()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;

        Chatter.Add(UI.CreateSpeech(1, 0, "HEY LYLE.", "BELLE", GameMaster.TALKER.Femme));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU'RE BELLE RIGHT?" + NL + "IF YOU ARE LOOKIN' FOR A" + NL + "REBOUND AFTER CLYDE YOU ARE" + NL + "BARKING UP THE WRONG TREE.", NameString, GameMaster.TALKER.Masc));
        Chatter.Add(UI.CreateSpeech(1, 7, "HUH?" + NL + "I DON'T WANT TO DATE YOU LYLE.", "BELLE", GameMaster.TALKER.Femme));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SURE YOU DON'T." + NL + "WHY ELSE WOULD YOU BE TALKING" + NL + "TO ME?", NameString, GameMaster.TALKER.Masc));
        Chatter.Add(UI.CreateSpeech(1, 0, "SCALES FORBID SOMEONE WANTS" + NL + "TO JUST BE FRIENDLY AND SAY" + NL + "HELLO.", "BELLE", GameMaster.TALKER.Femme));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHATEVER YOU SAY BELLE.", NameString, GameMaster.TALKER.Masc));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);

    }
    /// <summary>
    /// Responds to an emote by turning the character toward the player. No dialogue is queued.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
    /// <summary>
    /// Reports whether FireEvent has something to play. It is true when quest slot 21 is at STAGE4,
    /// regardless of this character's own stage. Otherwise it checks this character's own stage:
    /// STAGE0 counts only while quest slot 8 is at STAGE2, and STAGE2 through STAGE5 always count.
    /// STAGE1, QUESTCOMPLETE and any other stage return false.
    /// </summary>
    bool EventCheck()
    {
        if(E_STATE == EVENT_STATUS.EVENTED)
        {
            return false;
        }

        // This cross-quest check comes before the own-stage switch, so it wins even after this
        // character's own quest is complete.
        if(GameMaster.GM.Save.Data.Quests[21] == SaveSystem.Quest.STAGE4)
        {
            return true;
        }
        switch (GameMaster.GM.Save.Data.Quests[ID])
        {
            case SaveSystem.Quest.STAGE0:
                if (GameMaster.GM.Save.Data.Quests[8] == SaveSystem.Quest.STAGE2)
                {
                    return true;
                }
                break;
            case SaveSystem.Quest.STAGE2:
                return true;

            case SaveSystem.Quest.STAGE3:
                 return true;
                
            case SaveSystem.Quest.STAGE4:
                return true;
            case SaveSystem.Quest.STAGE5:
                return true;
        }

        return false;
    }

    /// <summary>
    /// Plays the event that EventCheck found, advances the quest stage, and leaves E_STATE at OPEN
    /// afterward. Setting EVENTED in the first block makes the second block skip, so at most one
    /// event dialogue is queued per call. It does not re-check the slot 8 condition for STAGE0, so
    /// it depends on Chat calling EventCheck first.
    /// </summary>
    void FireEvent()
    {
        if(E_STATE == EVENT_STATUS.OPEN)
        {
            if(GameMaster.GM.Save.Data.Quests[21] == SaveSystem.Quest.STAGE4)
            {
                E_STATE = EVENT_STATUS.EVENTED;
                // Advances quest slot 21 past STAGE4, so EventCheck will not pick this event again
                // on the next talk.
                GameMaster.GM.Save.Data.Quests[21] = SaveSystem.Quest.STAGE5;
                SHIFT_COVERAGE();
            }
        }

        if (E_STATE == EVENT_STATUS.OPEN)
        {
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                case SaveSystem.Quest.STAGE0:
                    E_STATE = EVENT_STATUS.EVENTED;
                    // Stage is set before the dialogue method runs. Methods such as CHALLENGE may
                    // overwrite it afterward.
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
                    START_EVENT();
                    break;
                case SaveSystem.Quest.STAGE2:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE3;
                    CHALLENGE();
                    break;
                case SaveSystem.Quest.STAGE3:
                    // SPEED_COUNT is read fresh for each check. For example, at STAGE3 a count of
                    // 7 moves the quest to STAGE5 and plays UH_OH, while a count of 3 keeps STAGE3
                    // and plays the mock line again on every later talk.
                    if(GameMaster.GM.Save.SPEED_COUNT() >= 5)
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE5;
                        UH_OH();
                    }
                    else
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        CHALLENGE1_MOCK();
                    }
                    break;
                case SaveSystem.Quest.STAGE4:
                    // The STAGE4 and STAGE5 cases behave the same way. A count of 10 or more
                    // completes the quest through WINNER, and anything lower replays
                    // CHALLENGE2_MOCK without changing the stage.
                    if(GameMaster.GM.Save.SPEED_COUNT() >= 10)
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.QUESTCOMPLETE;
                        WINNER();
                    }
                    else
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        CHALLENGE2_MOCK();
                    }
                    break;
                case SaveSystem.Quest.STAGE5:
                    if (GameMaster.GM.Save.SPEED_COUNT() >= 10)
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.QUESTCOMPLETE;
                        WINNER();
                    }
                    else
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        CHALLENGE2_MOCK();
                    }
                    break;
            }
        }
        // Reopens the guard for the next Chat. Within this class, EVENTED therefore only lasts for
        // the length of one FireEvent call.
        E_STATE = EVENT_STATUS.OPEN;


    }

    /// <summary>
    /// Dialogue for the request from quest slot 21. It picks the friendly or the hostile version by
    /// whether this character's own quest is already complete. Quest stages are not changed here;
    /// FireEvent has already advanced slot 21.
    /// </summary>
    void SHIFT_COVERAGE()
    {
        if(GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.QUESTCOMPLETE)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "HEY LYLE!" + NL + "GOT A SECOND?", "BELLE", GameMaster.TALKER.Femme));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT'S UP BELLE?", NameString, GameMaster.TALKER.Masc));
            Chatter.Add(UI.CreateSpeech(1, 5, "I NEED SOMEONE TO COVER" + NL + "HAWK'S SHIFT AT THE HEARTH" + NL + "INN." + NL + "YOU FREE?", "BELLE", GameMaster.TALKER.Femme));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HIS SHIFT?" + NL + "WAIT." + NL + "ARE YOU AND HE. . ." + NL + "GOING ON A DATE?", NameString, GameMaster.TALKER.Masc));
            Chatter.Add(UI.CreateSpeech(1, 0, "NO YOU GOOF." + NL + "WILLOW IS TRYING TO TAKE HIM ON" + NL + "A DATE.", "BELLE", GameMaster.TALKER.Femme));
            Chatter.Add(UI.CreateSpeech(ID, 0, "PHEW.", NameString, GameMaster.TALKER.Masc));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT?", "BELLE", GameMaster.TALKER.Femme));
            Chatter.Add(UI.CreateSpeech(ID, 2, "NOTHING!" + NL + "YEAH I'LL COVER IT." + NL + "NO PROBLEM." + NL + "YOU OWE ME ONE THOUGH.", NameString, GameMaster.TALKER.Masc));
            Chatter.Add(UI.CreateSpeech(1, 4, "HA." + NL + "I THOUGHT YOU WERE FOLLOWING" + NL + "MY ORDERS FOR A YEAR.", "BELLE", GameMaster.TALKER.Femme));
            Chatter.Add(UI.CreateSpeech(ID, 2, ". . ." + NL + "RIGHT." + NL + "YEAH," + NL + "SLIPPED MY MIND FOR A SECOND.", NameString, GameMaster.TALKER.Masc));



        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "HEY LYLE.", "BELLE", GameMaster.TALKER.Femme));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHATS UP LOSER?", NameString, GameMaster.TALKER.Masc));
            Chatter.Add(UI.CreateSpeech(1, 0, "CAN YOU COVER HAWK'S SHIFT AT" + NL + "THE HEARTH INN?", "BELLE", GameMaster.TALKER.Femme));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HE TAKING YOU ON A DATE?", NameString, GameMaster.TALKER.Masc));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHY DOES THAT MATTER?" + NL + "WILLOW'S TRYING TO WIN HIM" + NL + "OVER.", "BELLE", GameMaster.TALKER.Femme));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH SURE." + NL + "I'LL DO IT AS A FAVOR TO HAWK." + NL + "PLUS," + NL + "WHO KNOWS MAYBE IT'LL BE A" + NL + "DISASTER." + NL + "THAT'LL BE FUN TO HEAR ABOUT.", NameString, GameMaster.TALKER.Masc));
            Chatter.Add(UI.CreateSpeech(1, 2, "YOU ARE SUCH A JERK.", "BELLE", GameMaster.TALKER.Femme));
            Chatter.Add(UI.CreateSpeech(ID, 0, "BUH BYE.", NameString, GameMaster.TALKER.Masc));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);


    }

    /// <summary>
    /// Dialogue for the move from STAGE0 to STAGE1, which FireEvent has already saved. After this,
    /// EventCheck returns false for STAGE1, so Chat falls back to greetings and idle talk until
    /// something else changes the stage.
    /// </summary>
    void START_EVENT()
    {
        Chatter.Add(UI.CreateSpeech(ID, 1, "OH GOOD." + NL + "YOU AGAIN." + NL + "MUST BE MY LUCKY DAY.", NameString, GameMaster.TALKER.Masc));
        Chatter.Add(UI.CreateSpeech(1, 4, "WERE YOU ALWAYS SUCH A JERK OR" + NL + "DID YOU PICK UP THE TALENT" + NL + "ALONG THE WAY?", "BELLE", GameMaster.TALKER.Femme));
        Chatter.Add(UI.CreateSpeech(ID, 1, "YOU WANT SOMETHING OR DO YOU" + NL + "JUST LIKE BOTHERING ME?", NameString, GameMaster.TALKER.Masc));
        Chatter.Add(UI.CreateSpeech(1, 0, "COAL SAID IF I WANT TO APPLY" + NL + "TO HER KNIGHTS I NEED TO" + NL + "GET THE APPROVAL OF TRENTON," + NL + "BARAX AND. . ." + NL + "YOU.", "BELLE", GameMaster.TALKER.Femme));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HAHA!" + NL + "OH THAT'S RICH." + NL + "GEEZE THIS SURE IS AWKWARD," + NL + "HUH?" + NL + "HM. . ." + NL + "DO I APPROVE?" + NL + "NAH!" + NL + "TAKE A HIKE.", NameString, GameMaster.TALKER.Masc));
        Chatter.Add(UI.CreateSpeech(1, 2, "COME ON LYLE.", "BELLE", GameMaster.TALKER.Femme));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I DON'T CARE IF COAL ORDERS" + NL + "ME TO." + NL + "I'M NEVER GIVING YOU MY" + NL + "APPROVAL." + NL + "BYE BYE.", NameString, GameMaster.TALKER.Masc));


        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Runs after FireEvent has set STAGE3, then may jump further ahead based on SPEED_COUNT. A
    /// count of 10 or more completes the quest at once and grants achievement 33. A count from 5 to
    /// 9 skips straight to STAGE5. A lower count leaves STAGE3, so the next event goes through the
    /// STAGE3 case in FireEvent.
    /// </summary>
    void CHALLENGE()
    {
        Chatter.Add(UI.CreateSpeech(1, 0, "HEY LYLE." + NL + "I TALKED TO COAL AND SHE" + NL + "TOLD ME TO ASK YOU ABOUT LAST" + NL + "MOURN'S BANE?", "BELLE", GameMaster.TALKER.Femme));
        Chatter.Add(UI.CreateSpeech(ID, 2, "WHAT?" + NL + "WHAT!?" + NL + "YOU KNOW WHAT?" + NL + "FINE!" + NL + "YOU WANT TO PROVE YOURSELF?" + NL + "OK." + NL + "IF YOU CAN BEAT MY TIMES IN" + NL + "AN AREA YOU'LL GET A SPEED" + NL + "MEDALLION." + NL + "BRING ME FIVE AND I'LL APPROVE" + NL + "OR WHATEVER.", NameString, GameMaster.TALKER.Masc));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HOLD ON." + NL + "LET'S UP THE STAKES HUH?" + NL + "YOU PULL THIS MIRACLE OFF AND" + NL + "I'LL FOLLOW YOUR ORDERS WITHOUT" + NL + "COMPLAINT FOR A YEAR." + NL + "YOU FAIL AND YOU FOLLOW MINE.", NameString, GameMaster.TALKER.Masc));


        // The higher threshold is checked first, so a count of 12 takes only the completion branch
        // and not the STAGE5 branch.
        if (GameMaster.GM.Save.SPEED_COUNT() >= 10)
        {
            GameMaster.GM.GrantAchievement(33);
            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.QUESTCOMPLETE;
            Chatter.Add(UI.CreateSpeech(1, 5, "BUT I ALREADY HAVE FIVE.", "BELLE", GameMaster.TALKER.Femme));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HA!" + NL + "YEAH RIGHT.", NameString, GameMaster.TALKER.Masc));
            Chatter.Add(UI.CreateSpeech(1, 0, "SERIOUSLY, LOOK.", "BELLE", GameMaster.TALKER.Femme));
            Chatter.Add(UI.CreateSpeech(ID, 2, ". . ." + NL + "I SAID TEN.", NameString, GameMaster.TALKER.Masc));
            Chatter.Add(UI.CreateSpeech(1, 4, "EVEN IF YOU DID COUNT IT AND" + NL + "WEEP.", "BELLE", GameMaster.TALKER.Femme));
            Chatter.Add(UI.CreateSpeech(ID, 2, "THIS HAS TO BE A NIGHTMARE.", NameString, GameMaster.TALKER.Masc));
            Chatter.Add(UI.CreateSpeech(1, 4, "SO. . ." + NL + "YOU APPROVE?", "BELLE", GameMaster.TALKER.Femme));
            Chatter.Add(UI.CreateSpeech(ID, 1, "YEAH SURE." + NL + "WHATEVER.", NameString, GameMaster.TALKER.Masc));

            Chatter.Add(UI.CreateSpeech(1, 4, "NOW WASN'T THERE SOMETHING ELSE" + NL + "YOU MENTIONED?" + NL + "SOMETHING TO UP THE STAKES?", "BELLE", GameMaster.TALKER.Femme));
            Chatter.Add(UI.CreateSpeech(ID, 2, "WHAT DO YOU WANT?", NameString, GameMaster.TALKER.Masc));
            Chatter.Add(UI.CreateSpeech(1, 4, "LET'S START WITH BEING NICER" + NL + "TO PEOPLE." + NL + "I'LL LET YOU KNOW IF I" + NL + "THINK OF ANYTHING ELSE." + NL + "BUH BYE!", "BELLE", GameMaster.TALKER.Femme));

        }
        else if(GameMaster.GM.Save.SPEED_COUNT() >= 5)
        {
            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE5;
            Chatter.Add(UI.CreateSpeech(1, 5, "BUT I ALREADY HAVE FIVE.", "BELLE", GameMaster.TALKER.Femme));
            Chatter.Add(UI.CreateSpeech(ID, 1, "HA!" + NL + "YEAH RIGHT.", NameString, GameMaster.TALKER.Masc));
            Chatter.Add(UI.CreateSpeech(1, 2, "SERIOUSLY LOOK.", "BELLE", GameMaster.TALKER.Femme));
            Chatter.Add(UI.CreateSpeech(ID, 2, ". . ." + NL + "I SAID TEN.", NameString, GameMaster.TALKER.Masc));
            Chatter.Add(UI.CreateSpeech(1, 2, "YOU DID NOT!", "BELLE", GameMaster.TALKER.Femme));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THEN I MISSPOKE." + NL + "DEFINITELY MEANT TEN.", NameString, GameMaster.TALKER.Masc));
            Chatter.Add(UI.CreateSpeech(1, 0, "FINE." + NL + "I'LL BE BACK SOON.", "BELLE", GameMaster.TALKER.Femme));
            Chatter.Add(UI.CreateSpeech(ID, 0, "BUH BYE.", NameString, GameMaster.TALKER.Masc));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "FINE." + NL + "I'LL BE BACK SOON.", "BELLE", GameMaster.TALKER.Femme));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HA" + NL + "SURE YOU WILL." + NL + "BYE BYE.", NameString, GameMaster.TALKER.Masc));

        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Reminder shown when the count is still below 5 at STAGE3. The stage is unchanged, so it
    /// repeats on each later talk until the count rises.
    /// </summary>
    void CHALLENGE1_MOCK()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HOW'S IT GOIN' WITH THOSE" + NL + "MEDALS CHAMP?", NameString, GameMaster.TALKER.Masc));
        Chatter.Add(UI.CreateSpeech(1, 0, "STILL WORKING ON IT.", "BELLE", GameMaster.TALKER.Femme));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BEST OF LUCK." + NL + "YOU'LL NEED IT.", NameString, GameMaster.TALKER.Masc));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Dialogue for the move from STAGE3 to STAGE5, which FireEvent has already saved. After this,
    /// the next event needs a count of 10.
    /// </summary>
    void UH_OH()
    {
        Chatter.Add(UI.CreateSpeech(1, 0, "I ALREADY HAVE FIVE.", "BELLE", GameMaster.TALKER.Femme));
        Chatter.Add(UI.CreateSpeech(ID, 1, "HA!" + NL + "YEAH RIGHT.", NameString, GameMaster.TALKER.Masc));
        Chatter.Add(UI.CreateSpeech(1, 2, "SERIOUSLY LOOK.", "BELLE", GameMaster.TALKER.Femme));
        Chatter.Add(UI.CreateSpeech(ID, 2, ". . ." + NL + "I SAID TEN.", NameString, GameMaster.TALKER.Masc));
        Chatter.Add(UI.CreateSpeech(1, 2, "YOU DID NOT!", "BELLE", GameMaster.TALKER.Femme));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THEN I MISPOKE." + NL + "DEFINITELY MEANT TEN.", NameString, GameMaster.TALKER.Masc));
        Chatter.Add(UI.CreateSpeech(1, 0, "FINE." + NL + "I'LL BE BACK SOON.", "BELLE", GameMaster.TALKER.Femme));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BUH BYE.", NameString, GameMaster.TALKER.Masc));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Reminder shown at STAGE4 or STAGE5 while the count is below 10. The stage is unchanged.
    /// </summary>
    void CHALLENGE2_MOCK()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HOW'S IT GOIN' WITH THOSE" + NL + "MEDALS CHAMP?", NameString, GameMaster.TALKER.Masc));
        Chatter.Add(UI.CreateSpeech(1, 0, "STILL WORKING ON IT.", "BELLE", GameMaster.TALKER.Femme));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BEST OF LUCK." + NL + "YOU'LL NEED IT.", NameString, GameMaster.TALKER.Masc));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Completion dialogue. FireEvent has already set QUESTCOMPLETE, and this method grants the
    /// same achievement that the early-completion branch of CHALLENGE grants.
    /// </summary>
    void WINNER()
    {
        GameMaster.GM.GrantAchievement(33);
        Chatter.Add(UI.CreateSpeech(1, 4, "ALRIGHT." + NL + "I HAVE ALL THE MEDALS YOU" + NL + "WANTED!", "BELLE", GameMaster.TALKER.Femme));
        Chatter.Add(UI.CreateSpeech(ID, 2, ". . ." + NL + "HOW DID YOU DO THIS?" + NL + "THIS IS AMAZING?" + NL + "DID YOU REALLY BEAT THAT MANY" + NL + "OF MY TIMES?", NameString, GameMaster.TALKER.Masc));
        Chatter.Add(UI.CreateSpeech(1, 5, "ARE YOU ASKING IF I CHEATED?", "BELLE", GameMaster.TALKER.Femme));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NO I JUST. . ." + NL + "I GOTTA WORK ON MY TIMES.", NameString, GameMaster.TALKER.Masc));
        Chatter.Add(UI.CreateSpeech(1, 4, "SO. . ." + NL + "YOU APPROVE?", "BELLE", GameMaster.TALKER.Femme));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH." + NL + "I'LL LET COAL KNOW." + NL + "I'M STILL STUNNED HONESTLY.", NameString, GameMaster.TALKER.Masc));

        Chatter.Add(UI.CreateSpeech(1, 4, "NOW," + NL + "WASN'T THERE SOMETHING ELSE" + NL + "YOU MENTIONED?" + NL + "SOMETHING TO UP THE STAKES?", "BELLE", GameMaster.TALKER.Femme));
        Chatter.Add(UI.CreateSpeech(ID, 1, "WHAT ARE YOUR ORDERS MY LADY.", NameString, GameMaster.TALKER.Masc));
        Chatter.Add(UI.CreateSpeech(1, 4, "LET'S START WITH BEING NICER" + NL + "TO PEOPLE." + NL + "I'LL LET YOU KNOW IF I THINK" + NL + "OF ANYTHING ELSE." + NL + "BUH BYE!", "BELLE", GameMaster.TALKER.Femme));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }



    /// <summary>
    /// Records a yes or no answer into QYes or QNo and clears Chatter. Neither flag is reset here,
    /// so both can end up true unless QuestionReset is called between answers.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();

        if (Yes) { QYes = true; }
        else { QNo = true; }
    }

    public void SpawnCheck()
    {

    }

}
