/*
 * Drives one librarian NPC's conversations and moves that NPC's quest forward through the shared
 * save data in GameMaster.GM.Save.Data. Chat is the entry point. It clears a shared speech list,
 * then picks one of four paths in order: the first meeting, a story event found by EventCheck and
 * run by FireEvent, or an idle conversation from NormalLoop that depends on a stored dice roll.
 * Each scene method appends lines to Chatter and hands the list to GameMaster.GM.UI.InitiateChat.
 * The same component runs both a city copy and a backroom copy of the NPC, and POS_STATE decides
 * which quest stages each copy reacts to.
 */
using System.Collections.Generic;
using UnityEngine;

public class LIBRARIAN : MonoBehaviour
{
    public enum STATUS { CITY, BACKROOM }
    /// <summary>
    /// Decides which copy this is. BACKROOM copies handle the arch stages in EventCheck and
    /// FireEvent and may hide themselves in SpawnCheck. CITY copies handle the book, shift and
    /// advice events.
    /// </summary>
    public STATUS POS_STATE = STATUS.CITY;
    private Interactable Int;
    private NPC NPCSettings;
    private int QID;
    /// <summary>
    /// Serves as this NPC's index into Save.Data.Quests and as the speaker id for the librarian's
    /// lines. The other speaker's lines use 1. SpawnCheck reads Quests[16] directly, which is the
    /// same slot.
    /// </summary>
    private int ID = 16;
    private string NameString = "JESS";
    /// <summary>
    /// Holds a roll from Random.Range(0, 100), so it is 0 to 99. NormalLoop uses it to pick one of
    /// three idle conversations.
    /// </summary>
    private int DICE;
    /// <summary>
    /// Only ever set to true, so the dice is rolled once per component lifetime, on the first event
    /// or normal chat. Later chats reuse the same DICE value.
    /// </summary>
    private bool Greeted;
    private bool GenericSaid;
    /// <summary>
    /// Guards FireEvent so that at most one city event starts per call. FireEvent sets it to
    /// EVENTED when an event starts and resets it to OPEN before returning.
    /// </summary>
    private bool Evented = false;
    private Animator Anim;
    private Animator EmoteAnim;
    private NPC.QuestionState Question;
    private bool QYes;
    private bool QNo;
    private enum QuestionState { NULL, Marriage, MercantileQuest, RepItem, RepQuestion, Minigame, Special}
    public enum EVENT_STATUS { OPEN, EVENTED }
    public EVENT_STATUS E_STATE = EVENT_STATUS.OPEN;
    /// <summary>
    /// Scratch count written by PART_CHECK. Its value is only meaningful right after that call.
    /// </summary>
    private int COUNTER;
    /// <summary>
    /// Shared buffer for the scene being built. Chat and Reply clear it, and Meet, NormalLoop and
    /// every scene method append to it without clearing. Those methods therefore rely on being
    /// reached through Chat.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();



    /// <summary>
    /// Caches sibling components, then runs SpawnCheck. Inspector values of POS_STATE are already
    /// applied when Awake runs, so a backroom copy can hide itself before its first frame.
    /// </summary>
    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        SpawnCheck();
    }

    /// <summary>
    /// Clears both answer flags set by Reply.
    /// </summary>
    private void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }

    /// <summary>
    /// Chooses the conversation by priority: first meeting, then a pending event, then idle
    /// chatter. The first branch that matches returns.
    /// </summary>
    public void Chat()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();

        // An INACTIVE quest means the player has never met this NPC. Meet moves the quest to
        // STAGE0, so this branch runs once.
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
        {
            Meet();
            return;
        }

        if (EventCheck())
        {
            // Event chats also roll the dice and mark the NPC greeted. A later idle chat then
            // reuses this roll instead of rolling again.
            DICE = Random.Range(0, 100);
            Greeted = true;
            FireEvent();
            return;
        }

        if (Greeted == false)
        {
            DICE = Random.Range(0, 100);
            Greeted = true;
            NormalLoop();
            return;
        }

        // Repeat visits with no event land here. E_STATE is forced back to OPEN so event checks on
        // the next chat are not blocked.
        E_STATE = EVENT_STATUS.OPEN;
        NormalLoop();
    }

    /// <summary>
    /// Builds one idle conversation and starts it.
    /// </summary>
    public void NormalLoop()
    {
        // The counter complaint takes priority over the dice whenever the player stands higher
        // than the NPC on the y axis.
        if(GameMaster.GM.PC.transform.position.y > transform.position.y)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "PLEASE GET DOWN FROM THE*COUNTER.", NameString, 4));
        }
        else if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "YOU LOOK PALE.*EVERYTHING OK JESS?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "SOME KNOWLEGE IS BEST LEFT*UNLEARNED.", NameString, 4));
            Chatter.Add(UI.CreateSpeech(1, 7, "WHAT DID YOU READ?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "YOU DON'T WANT TO KNOW.", NameString, 4));
            Chatter.Add(UI.CreateSpeech(1, 4, "OK THEN. . .*GOOD LUCK FORGETTING.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS.", NameString, 4));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "WATCHA READIN'?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "A BOOK.*YOU SHOULD TRY IT SOMETIME.", NameString, 4));
            Chatter.Add(UI.CreateSpeech(1, 2, "HEY I CAN READ.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THEN READ THE ROOM.*YOU JUST INTERRUPTED THE CLIMAX*OF-.", NameString, 4));
            Chatter.Add(UI.CreateSpeech(1, 0, "BYE JERK.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "NO WAIT. . .*I'M SORRY. . .", NameString, 4));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 1, "IF I HAVE TO READ ANOTHER*PAGE OF THIS I MAY DIE OF*BOREDOM.", NameString, 4));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT IS IT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "A STUDY ON THE EFFECT OF LONG*TERM MAGICAL*APPLICATIONS IN FARMING.", NameString, 4));
            Chatter.Add(UI.CreateSpeech(1, 4, "OH.*YEAH.*THAT SOUNDS LIKE SOMETHING.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THE NEXT TIME A FARMER COMES*IN I'LL LET THEM DO THEIR OWN*RESEARCH.", NameString, 4));
        }
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Sets the quest to STAGE0 first, which opens the book-collecting phase checked in EventCheck.
    /// Chat has already cleared Chatter before this method appends to it.
    /// </summary>
    public void Meet()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH!*BELLE.*WELCOME BACK.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 4, "HEY JESS.*MISS ME?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "PSH NO.*YOU JUST HAVE A BOOK PAST*DUE,*I'VE BEEN MEANING TO TRACK*YOU DOWN.", NameString, 4));

        // Branches the dialogue on whether book collectable 14 is still uncollected. Only the
        // dialogue changes, and both branches end in the same request.
        if (GameMaster.GM.Save.Data.BOOKS[14] == SaveSystem.COLLECTABLE.UNCOLLECTED)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "DID I SERIOUSLY CHECK OUT A*BOOK?*WEIRD, WHAT WAS IT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, ". . .*I'LL NEED TO DOUBLE CHECK THE*RECORDS LATER.", NameString, 4));
            Chatter.Add(UI.CreateSpeech(1, 4, "NO SWEAT,*I CAN JUST FIND THE*LONELY BOOK IN MY HOUSE AND*THAT'LL NARROW IT DOWN.*YOU LOOK DOWN THOUGH JESS.*EVERYTHING OK?", "BELLE", 8));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 6, "OH!*NOW THAT YOU MENTION IT I DID*FIND A BOOK IN MY HOUSE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SERIOUSLY?*I WAS KIDDING.*YOU DON'T HAVE ANYTHING*CHECKED OUT.*YOU WOULDN'T EVEN BE ALLOWED*TO CHECK THINGS OUT FROM THE*BACK ROOM EITHER.", NameString, 4));
            Chatter.Add(UI.CreateSpeech(1, 8, "I HAVE NO IDEA HOW IT GOT*THERE.*I DIDN'T STEAL IT I SWEAR.", "BELLE", 8));
        }

        Chatter.Add(UI.CreateSpeech(ID, 1, "SOMETHING IS HAPPENING TO THE*BOOKS IN THE BACKROOM.*ONE BY ONE FIFTEEN BOOKS*DISAPPEARED WITHOUT A TRACE.*IF THE HEAD LIBRARIAN COMES BY*FOR AN INSPECTION I'LL BE*BLAMED.*I'LL LOSE MY JOB.*I HAVE NO IDEA WHERE THEY*COULD BE OR WHO MAY HAVE TAKEN*THEM.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 4, "I'LL KEEP AN EYE OUT FOR YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "REALLY!?*I MEAN.*THAT WOULD BE WONDERFUL.*THANK YOU.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 4, "WHAT ARE FRIENDS FOR.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Turns the NPC toward the player and does nothing else.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }


    //STORY GRANTS

    private bool EventCheck()
    {
        // The backroom copy only reacts to its own quest stages and returns before any city check.
        // STAGE4 and every stage not listed return false, so at those stages the backroom copy
        // falls through to idle chatter.
        if(POS_STATE == STATUS.BACKROOM)
        {
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                case SaveSystem.Quest.STAGE1: //SHOW BIG SUPER ARCH
                    return true;
                case SaveSystem.Quest.STAGE2:
                    return true;
                case SaveSystem.Quest.STAGE3:
                    return true;
                case SaveSystem.Quest.STAGE5:
                    return true;
                case SaveSystem.Quest.STAGE6:
                    return true;
                case SaveSystem.Quest.STAGE7:
                    return true;
                case SaveSystem.Quest.STAGE8:
                    return true;
                case SaveSystem.Quest.STAGE9:
                    return true;
                default:
                    return false;
            }
        }

        //VIVIAN INTRO
        if (GameMaster.GM.Save.Data.LEVELS[20].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE && GameMaster.GM.Save.Data.Quests[3] == SaveSystem.Quest.LOCKED)
        {
            return true;
        }

        // Any city event below is suppressed while E_STATE is EVENTED.
        if (E_STATE == EVENT_STATUS.EVENTED)
            return false;

        // The book hunt finishes when BOOK_COUNT reaches 15 while this quest is at STAGE0. For
        // example, 14 books keeps the quest waiting and 15 triggers BOOKS_COMPLETE.
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.STAGE0)
            if (GameMaster.GM.Save.BOOK_COUNT() >= 15)
                return true;

        if (GameMaster.GM.Save.Data.Quests[21] == SaveSystem.Quest.STAGE4)
            return true;

        if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[17] == SaveSystem.COLLECTABLE.UNCOLLECTED)
            return true;

        return false;
    }

    /// <summary>
    /// Counts COLLECTED entries in PORTAL_FRAGMENTS and reports whether there are at least 10. For
    /// example, 9 collected fragments returns false and 10 returns true.
    /// </summary>
    private bool PART_CHECK()
    {
        COUNTER = 0;

        foreach (SaveSystem.COLLECTABLE FRAGMENT in GameMaster.GM.Save.Data.PORTAL_FRAGMENTS)
        {
            if (FRAGMENT == SaveSystem.COLLECTABLE.COLLECTED)
                COUNTER++;
        }
        if (COUNTER >= 10)
            return true;

        return false;
    }

    /// <summary>
    /// Appends the swamp hint and starts the chat. It changes no save data.
    /// </summary>
    private void VIVIAN_HINT()
    {
        Chatter.Add(UI.CreateSpeech(ID, 3, "BELLE HAVE YOU HAPPENED TO*RUN INTO A SWAMP WITCH?*I THINK SHE STOLE A*RESTRICTED BOOK FROM THE*LIBRARY ON GATES.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "NO.*I WAS ACTUALLY GOING TO*ASK YOU ABOUT GATES THOUGH.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SHE MIGHT BE YOUR BEST BET.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "I'LL CHECK THE SWAMP.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Runs the event EventCheck found. The conditions are repeated here so that the right scene
    /// and save change are picked. Every path resets E_STATE to OPEN before returning.
    /// </summary>
    private void FireEvent()
    {
        // If the hint fires, E_STATE becomes EVENTED, so none of the city events below run in the
        // same call. The backroom switch does not test E_STATE.
        if (GameMaster.GM.Save.Data.LEVELS[20].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE && GameMaster.GM.Save.Data.Quests[3] == SaveSystem.Quest.LOCKED)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            VIVIAN_HINT();
        }

        if (POS_STATE == STATUS.BACKROOM)
        {
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                case SaveSystem.Quest.STAGE1: //SHOW BIG SUPER ARCH
                    E_STATE = EVENT_STATUS.EVENTED;
                    // The stage advances before the scene plays, so the arch reveal shows once and
                    // STAGE2 follows.
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE2;
                    ARCH_REVEAL();
                    break;
                case SaveSystem.Quest.STAGE2:
                    // Needs at least 10 fragments to jump straight to STAGE4, skipping STAGE3.
                    // With fewer fragments the stage stays at STAGE2 and the waiting scene replays
                    // on each chat.
                    if(PART_CHECK())
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE4;
                        NEED_ASSISTANT();
                        break;
                    }

                    E_STATE = EVENT_STATUS.EVENTED;
                    PARTS_WAITING();
                    break;
                // STAGE3 and STAGE5 through STAGE9 only play dialogue and leave the quest stage
                // unchanged. The same scene replays on every backroom chat until the stage is
                // changed elsewhere.
                case SaveSystem.Quest.STAGE3:
                    E_STATE = EVENT_STATUS.EVENTED;
                    ASSISTANT_LUCK();
                    break;
                case SaveSystem.Quest.STAGE5:
                    E_STATE = EVENT_STATUS.EVENTED;
                    LAUGHTER();
                    break;
                case SaveSystem.Quest.STAGE6:
                    E_STATE = EVENT_STATUS.EVENTED;
                    BLESSING_WAIT();
                    break;
                case SaveSystem.Quest.STAGE7:
                    E_STATE = EVENT_STATUS.EVENTED;
                    BLESSING_COLLECTED();
                    break;
                case SaveSystem.Quest.STAGE8:
                    E_STATE = EVENT_STATUS.EVENTED;
                    THE_CRELONS();
                    break;
                case SaveSystem.Quest.STAGE9:
                    E_STATE = EVENT_STATUS.EVENTED;
                    RIPCORD();
                    break;
                default:
                    break;
            }

            // Leaves the gate open for the next chat and skips the city events entirely.
            E_STATE = EVENT_STATUS.OPEN;
            return;
        }

        // The city events run in fixed priority: shift cover, then dating advice, then books. Each
        // sets E_STATE to EVENTED, so only the first that matches runs. For example, with quest 21
        // at STAGE4 and 15 books, the shift scene plays now and the book scene plays on a later
        // chat.
        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[21] == SaveSystem.Quest.STAGE4)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            // Moving quest 21 to STAGE5 makes EventCheck's STAGE4 test false, so this scene plays
            // once.
            GameMaster.GM.Save.Data.Quests[21] = SaveSystem.Quest.STAGE5;
            SHIFT_COVERAGE();
        }

        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[17] == SaveSystem.COLLECTABLE.UNCOLLECTED)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            // Marking advice 17 as COLLECTED closes EventCheck's condition, so the advice scene
            // cannot repeat.
            GameMaster.GM.Save.Data.DATING_ADVICE[17] = SaveSystem.COLLECTABLE.COLLECTED;
            DATING_ADVICE();
        }

        if (E_STATE == EVENT_STATUS.OPEN)
            if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.STAGE0)
                if (GameMaster.GM.Save.BOOK_COUNT() >= 15)
            {
                // Moving to STAGE1 ends the book hunt. It also makes the backroom copy's
                // SpawnCheck leave it active and arms ARCH_REVEAL there.
                GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
                E_STATE = EVENT_STATUS.EVENTED;
                BOOKS_COMPLETE();
            }

        // Resets the gate so the next Chat starts from OPEN regardless of which branch ran.
        E_STATE = EVENT_STATUS.OPEN;
    }

    //SIDEQUESTS DONE

    private void SHIFT_COVERAGE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HERE FOR A BOOK?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "NO JUST TAKING A BREAK.*WILLOW ASKED ME TO FIND A GUY*TO COVER HAWK'S SHIFT AT THE*TAVERN.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "AND? . .", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 7, "WHAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IS THERE A GUY YOU WANT TO ASK*TO HELP YOU AND YOUR FRIEND OUT?*A CLEVER, AND RELIABLE GUY.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "DID YOU HAVE SOMEONE IN MIND?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "ME BELLE!*I'M A GUY.*I CAN COVER THE SHIFT!", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 6, "OH I DIDN'T EVEN THINK ABOUT IT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THAT I'M A GUY OR THAT I COULD*COVER?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "BOTH I GUESS.*THANKS JESS.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "UGH.*WHY DO I PUT UP WITH YOU.*WHATEVER I WILL COVER IT.*JUST TELL WILLOW IT'S HANDLED.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 4, "WILL DO THANKS!", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    private void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 1, "DO I WANT TO ASK?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "A FRIEND IS TRYING TO GET*BACK INTO DATING SO I'M GOING*AROUND GETTING HINTS AND ADVICE*FROM SOME GIRLS.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "AND?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "YOU GOT ANYTHING?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "I'M NOT A GIRL BELLE!", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 6, "I MEANT LIKE A BOOK WITH ADVICE*HE COULD BORROW.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, ". . .*OH.*AHEM.*SURE I CAN LOOK AROUND,*THIS IS FOR BARAX RIGHT?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "HOW DID YOU KNOW?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "I THINK HE TRIED PRACTICING ON*ME LAST WEEK. . .", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 8, "OH DEAR.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "PLEASE LET'S ALL FORGET ABOUT*IT.", NameString, 4));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Grants the rewards for the finished book hunt: collection entry 27, achievement 31 and quest
    /// STAGE1. The stage is also set by FireEvent just before this, so calling this method on its
    /// own still advances the quest.
    /// </summary>
    private void BOOKS_COMPLETE()
    {
        GameMaster.GM.Save.Data.COLLECTION[27] = SaveSystem.COLLECTABLE.COLLECTED;
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
        GameMaster.GM.GrantAchievement(31);
        Chatter.Add(UI.CreateSpeech(ID, 2, "FOR REAL?*YOU FOUND THEM ALL?*BELLE YOU ARE THE BEST.*YOU REALLY SAVED MY HIDE.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 4, "ALWAYS HAPPY TO HELP.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SPEAKING OF HELP. . .*CAN YOU MEET ME IN THE*BACKROOM DOWNSTAIRS REAL*QUICK?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "SURE I GUESS?", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Plays in the backroom after FireEvent has already moved the quest to STAGE2.
    /// </summary>
    private void ARCH_REVEAL()
    {
        Chatter.Add(UI.CreateSpeech(1, 5, "JESS,*WHAT IS THIS?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, "I THINK,*FOR THE MOST PART,*I HAVE RECONSTRUCTED AN ARCH.*I AM MISSING SOME OF THE*GLYPHIC INSERTS,*BUT!*IF I CAN FIND SOME OF THOSE,*THE ORDER OF THE LIBRAM WILL*FINALLY HAVE ONE TO STUDY,*AND MAYBE WE CAN FIGURE OUT*WHAT THEY ARE AND WHAT THEIR*PURPOSE IS!", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 7, "COULDN'T THAT BE DANGEROUS?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, "A RISK WORTH TAKING.*BETTER TO A KNOW THAN NOT*RIGHT?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "I GUESS?*. . .*I CAN TRY TO LOOK FOR PIECES*FOR YOU IF YOU LIKE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "FOR REAL?!*YOU ARE THE BEST BELLE.*THANK YOU.", NameString, 4));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Plays while the quest waits at STAGE2 with fewer than 10 fragments. It changes no save data.
    /// </summary>
    private void PARTS_WAITING()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "THIS THING IS REALLY COMING*TOGETHER.*ISN'T IT BEAUTIFUL?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "I THINK IT'S A LITTLE EERIE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "JUST THINK OF ALL WE COULD*LEARN!*JUST NEED TO FIND SOME MORE*GLYPHIC INSERTS AND WE'LL BE*IN BUSINESS.", NameString, 4));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Plays once, right after FireEvent moves the quest from STAGE2 to STAGE4.
    /// </summary>
    private void NEED_ASSISTANT()
    {
        Chatter.Add(UI.CreateSpeech(1, 7, "WELL. . .*IT'S DONE.*NOW WHAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, "HOW SHOULD I KNOW?*I FIGURED WE'D SOCKET THE*LAST ONE IN AND IT'D JUST DO*SOMETHING.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "SHOULD WE TELL SOMEONE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "NO WAY!*THE KNIGHTS WILL JUST DESTROY*IT.*I'M GOING TO ASK AROUND SEE*IF I CAN FIND SOMEONE WHO*MIGHT BE ABLE TO HELP.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(ID, 1, ". . .*DO YOU KNOW ANYONE THAT*KNOWS ANYTHING ABOUT GATES?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 4, ". . .*NO.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU ARE A TERRIBLE LIAR.*WE BOTH KNOW THIS.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "YES.*FINE.*I KNOW SOMEONE.*I'M NOT ASKING HER THOUGH.*NO WAY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "COME ON!*WHY NOT BELLE?*WE NEED ALL THE HELP WE CAN*GET HERE!*THIS IS IMPORTANT WORK.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 0, ". . .*FINE.*I'LL GO ASK HER.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// STAGE3 scene. It only adds dialogue.
    /// </summary>
    private void ASSISTANT_LUCK()
    {
        Chatter.Add(UI.CreateSpeech(ID, 3, "SO THIS GATE EXPERT YOU KNOW.*WHAT'S HER NAME?*DOES SHE ALSO STUDY THE*CRELONS WRITINGS?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "HOW SHOULD I KNOW WHAT SHE*STUDIES?*HER NAME'S VIVIAN.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, "VIVIAN?*I FEEL LIKE I'VE HEARD THAT*SOMEWHERE BEFORE. . .", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "IF YOU KNEW HER YOU'D*REMEMBER.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL WHEN ARE YOU GOING TO TALK*TO HER?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "AS LATE AS I CAN POSSIBLY*MANAGE.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// STAGE5 scene. It only adds dialogue.
    /// </summary>
    private void LAUGHTER()
    {
        Chatter.Add(UI.CreateSpeech(1, 5, "GUESSING BY THAT LOOK ON YOUR*FACE YOU MET VIVIAN?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YEP.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 8, "IS SHE JUST LAUGHING?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "SHE CAME IN LIKE A WHIRLWIND*LOOKED OVER THE GATE FOR A*FEW HOURS AND BURST INTO*LAUGHTER.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "DID SHE EVEN INTRODUCE*HERSELF?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "SHE TOLD ME TO BE SEEN AND*NOT HEARD.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "I'LL GO TALK TO HER.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// STAGE6 scene. It only adds dialogue.
    /// </summary>
    private void BLESSING_WAIT()
    {
        Chatter.Add(UI.CreateSpeech(ID, 3, "WHY WOULD WE NEED A SCALES*BLESSING?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "VIVIAN THINKS THE GATE NEEDS*SOME DIVINE POWER TO PROPERLY*'PUNCH' THROUGH.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, ". . .*YEAH THAT MAKES SENSE.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 7, "DOES THIS NOT SOUND LIKE A*TERRIBLE IDEA TO YOU?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "IT COULD BE A MESS.*BUT WE COULD KNOW WHERE THE*BUILDERS OF THESE STRANGE GATES*WERE TRYING TO GO.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "IF THEY EVEN HAD A CLUE WHAT*THEY WERE DOING.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, "THEY CLEARLY KNEW WHAT THEY*WERE DOING.*I THINK THEY WERE LACKING AN*ESSENTIAL ELEMENT.*MAYBE IT WAS THE LACK OF DIVINE*ENERGY.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "GUESS WE WILL FIND OUT SOON*ENOUGH.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS FOR ALL YOUR HELP*BELLE.", NameString, 4));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// STAGE7 scene. It only adds dialogue.
    /// </summary>
    private void BLESSING_COLLECTED()
    {
        Chatter.Add(UI.CreateSpeech(1, 4, "HOPE IT'S WORTH IT.*I GOT THE BLESSING.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "REALLY?*GREAT WORK BELLE.*DID YOU GIVE IT TO VIVIAN*YET?", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "NOPE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I'M NOT SURE WHAT SHE WANTED*TO DO WITH IT SO YOU*PROBABLY NEED TO GIVE IT TO*HER.", NameString, 4));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// STAGE8 scene. It only adds dialogue.
    /// </summary>
    private void THE_CRELONS()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "I CAN'T BELIEVE IT.*WE'LL HAVE THIS GATE WORKING*SOON.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 4, "BET THAT BOOK GUY YOU KEEP*TALKING ABOUT WOULD BE*THRILLED.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, "THE CRELONS WERE A FAMILY.*THEY SPEARHEADED THE THEORY OF*ALTERNATE WORLDS AND THE*POTENTIAL TO ACCESS THEM*THROUGH GATES.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT HAPPENED TO THEM?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, "THEY WERE GRAVEN.*WE LOST THEM AND MOST OF*THEIR EXPERTISE IN THE WAR.*THANKFULLY SOME OF THEIR*NOTEBOOKS REMAIN.*I PIECED TOGETHER AND LEARNED*WHAT I COULD.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 7, "GRAVEN HUH. . .", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I WISH I COULD HAVE KNOWN THEM.*I WISH THEY COULD SEE THE*FRUIT THEIR WORK BORE.", NameString, 4));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// STAGE9 scene. It only adds dialogue.
    /// </summary>
    private void RIPCORD()
    {
        Chatter.Add(UI.CreateSpeech(ID, 2, "DON'T LET VIVIAN PRESSURE YOU*INTO GOING THROUGH.*SHE TRIED TO PUSH ME*THROUGH EARLIER.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 0, "I'VE HAD PLENTY OF*EXPERIENCE BLINDLY JUMPING*INTO GATES.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, "GIVE ME A FEW DAYS.*I'M TRYING TO MAKE AN*EMERGENCY RECALL.*SINCE THERE'S NO WAY OF*KNOWING WHAT WILL HAPPEN ON*THE OTHER SIDE.*I WANT YOU TO BE ABLE TO COME*BACK SAFE.", NameString, 4));
        Chatter.Add(UI.CreateSpeech(1, 4, "THANKS JESS.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS FOR ALL YOUR HELP.*I CAN'T BELIEVE HOW FAR*WE'VE COME.*WE ARE SO CLOSE.", NameString, 4));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Passes control to GameMaster.GM.BONNIE_VANIA and touches no state on this component.
    /// </summary>
    private void BEGIN_COLORGRAVE()
    {
        GameMaster.GM.BONNIE_VANIA();
    }

    /// <summary>
    /// Records a yes or no answer. The switch has only a default branch, so every reply sets
    /// exactly one of QYes or QNo whatever Question holds. Flags set earlier stay set until
    /// QuestionReset clears them.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();

        switch (Question)
        {
            default:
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
    /// Only the backroom copy can hide itself. It is deactivated while this quest is INACTIVE,
    /// LOCKED or STAGE0, which covers every stage before the book hunt finishes. Any other stage
    /// leaves its active state unchanged, and the city copy is never touched.
    /// </summary>
    public void SpawnCheck()
    {
        if (POS_STATE == STATUS.BACKROOM)
        {
            switch (GameMaster.GM.Save.Data.Quests[16])
            {
                default:
                    break;
                case SaveSystem.Quest.INACTIVE:
                    gameObject.SetActive(false);
                    break;
                case SaveSystem.Quest.LOCKED:
                    gameObject.SetActive(false);
                    break;
                case SaveSystem.Quest.STAGE0:
                    gameObject.SetActive(false);
                    break;
            }
        }
    }
}
