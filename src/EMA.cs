/*
 * Drives one NPC's conversations. Each Chat call clears the shared Chatter list, turns the NPC
 * toward the player, fills Chatter with speech lines and hands the list to
 * GameMaster.GM.UI.InitiateChat. The NPC's save slot in Quests (index ID) chooses between the
 * first-meeting talk and later talks, and POS_STATE chooses which set of later talks applies. In
 * the GREVENFEL position a condition on quest slot 25 can instead open a yes/no question, whose
 * answer comes back through Reply. A yes runs the BULLIED coroutine, which plays several chats in
 * order and then moves the player. DICE, rolled once, picks one of three talks per set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

public class EMA : MonoBehaviour
{
    /// <summary>
    /// Index of this NPC in the save's Quests array and the speaker id passed to UI.CreateSpeech
    /// for its own lines; Chat, Meet and every loop read it.
    /// </summary>
    private int ID = 10;
    public enum STATUS { GREVENFEL, CAMP, SCHOOL, HEARTHINN }

    /// <summary>
    /// Public, so it is set from outside this class; Chat switches on it to pick which location's
    /// conversation set plays.
    /// </summary>
    public STATUS POS_STATE;

    /// <summary>
    /// One list reused for every conversation: each entry point clears it before adding lines, and
    /// this same list object is passed to InitiateChat, so it must not be cleared while a chat
    /// built from it is still showing.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();
    string NameString = "EMA";
    Interactable Int;
    NPC NPCSettings;
    int QID;
    /// <summary>
    /// Holds 0..99, because Random.Range(0, 100) excludes its upper bound; the loops branch at 66
    /// and 33. Example: 70 picks the first talk, 40 the second and 12 the third, so the three talks
    /// get 34, 33 and 33 of the possible values.
    /// </summary>
    int DICE;
    /// <summary>
    /// Set on the first roll and never cleared in this class, so every later chat with this
    /// instance reuses the same DICE and repeats the same talk.
    /// </summary>
    bool Greeted;
    bool GenericSaid;
    bool Evented;


    // Animations
    Animator Anim;
    Animator EmoteAnim;

    //QUESTION LOGIC
    NPC.QuestionState Question;
    bool QYes;
    bool QNo;
    public enum EVENT_STATUS { OPEN, EVENTED } //1 = ALREADY SEEN

    /// <summary>
    /// Guards the cutscene: EventCheck returns false once this is EVENTED.
    /// </summary>
    public EVENT_STATUS E_STATE = EVENT_STATUS.OPEN;

    // Use this for initialization
    void Awake()
    {
        // These components are fetched from the same GameObject; NPCSettings must be present,
        // since Chat and ReactEmote call FacePlayer on it with no null check.
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        SpawnCheck();
    }

    /// <summary>
    /// Clears the answers recorded by Reply for a plain yes/no question.
    /// </summary>
    void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }

    /// <summary>
    /// Entry point for talking to this NPC. Example in GREVENFEL: an INACTIVE slot runs Meet;
    /// otherwise, if EventCheck holds, DICE is re-rolled and FireEvent starts the cutscene;
    /// otherwise the first chat rolls DICE and later chats reuse it in NormalLoop.
    /// </summary>
    public void Chat()
    {
        // Drops the previous conversation's lines so the chosen branch starts from an empty list;
        // the loops and Meet only append.
        Chatter.Clear();

        NPCSettings.FacePlayer();
        switch (POS_STATE)
        {
            case STATUS.GREVENFEL:
                // INACTIVE means not yet met; Meet moves the slot to STAGE0, so the next chat
                // skips this branch.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
                {
                    Meet();
                }
                else
                {
                    if (EventCheck())
                    {
                        // FireEvent does not read DICE, but the roll and Greeted are set here, so
                        // a later NormalLoop uses this roll instead of rolling again.
                        DICE = UnityEngine.Random.Range(0, 100);
                        Greeted = true;
                        FireEvent();
                    }
                    else
                    {
                        if (!Greeted)
                        {
                            DICE = UnityEngine.Random.Range(0, 100);
                            Greeted = true;
                            NormalLoop();
                        }
                        else { NormalLoop(); }
                    }
                }
                break;
            case STATUS.CAMP:
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
                {
                    Meet();
                }
                else
                {
                    // The same one-time roll as in GREVENFEL, but with no event check in this
                    // position.
                    if (!Greeted) { DICE = UnityEngine.Random.Range(0, 100); Greeted = true; }
                    CAMP_LOOP();
                }
                break;
            case STATUS.SCHOOL:
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
                {
                    Meet();
                }
                else
                {
                    if (!Greeted) { DICE = UnityEngine.Random.Range(0, 100); Greeted = true; }
                    SCHOOL_LOOP();
                }
                break;
        }
    }

    /// <summary>
    /// Appends one of three classroom talks chosen by DICE (66-99, 33-65, 0-32) to Chatter and then
    /// starts the chat with no question attached; it relies on Chat having cleared the list first.
    /// </summary>
    public void SCHOOL_LOOP()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "THESE TWO DORKS WON'T STOP*STARING AT ME.*MOM SAYS IT'S CAUSE I'M*CUTE.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(56, 0, "YEAH RIGHT!*YOU AREN'T . . .*CUTE.", "HARKEN", 6));
            Chatter.Add(UI.CreateSpeech(ID, 2, "YEAH.*HE THINKS I'M CUTE.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(49, 1, "DON'T TORMENT YOUR CLASSMATES*EMA.", "MAGGIE", 5));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 3, "I'M TIRED.*I STAYED UP TOO LATE.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "WERE YOU GETTING INTO TROUBLE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "ME?*NO.*NO WAY.*I BEHAVE JUST LIKE MY MOM.", NameString, 7));
        }
        else { Chatter.Add(UI.CreateSpeech(ID, 0, "HEY HARKEN.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(56, 0, "WHAT?", "HARKEN", 6));
            Chatter.Add(UI.CreateSpeech(ID, 1, "I'M SO HUNGRY.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(ID, 2, "I SURE WISH I HAD A SNACK.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(56, 0, "WANT ME TO GET YOU SOMETHING?", "HARKEN", 6));
            Chatter.Add(UI.CreateSpeech(49, 1, "DON'T GO GET HER SOMETHING.*EMA,*IF YOU WANT FOOD YOU CAN GET*IT YOURSELF.", "MAGGIE", 5));
            Chatter.Add(UI.CreateSpeech(ID, 1, "BOO.*MAGGIE'S NO FUN.", NameString, 7)); }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Camp counterpart of SCHOOL_LOOP, with the same DICE ranges and the same append-then-start
    /// order.
    /// </summary>
    public void CAMP_LOOP()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 1, "UGH.*MOM KEEPS CATCHING ME WHEN*I RUN OFF.*SHE'S A LOT FASTER THAN*MAGGIE.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "I'M SURE SHE'S MORE USED TO*ALL YOUR TRICKS TOO.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "I'LL OUTSMART HER ONE DAY.*YOU WATCH.", NameString, 7));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "YOU LOOK A LITTLE TIRED EMA.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 3, "TRAINING.*ALL DAY.*MOM.*MONSTER.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "SHE'S CERTAINLY SOMETHING IT*SEEMS.*SHE JUST WANTS WHAT'S BEST*FOR YOU THOUGH I'M SURE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I CAN'T GIVE UP.*I NEED TO BE STRONG*LIKE HER AND DAD.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "OH YEAH?*WHY'S THAT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "SO THEY DON'T HAVE TO*PROTECT ME ANYMORE.", NameString, 7));
        }
        else {
            Chatter.Add(UI.CreateSpeech(1, 0, "IS IT JUST YOU AND YOUR*MOM?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NO.*DADS WITH MY LITTLE*BROTHER BACK HOME.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "OH,*I DIDN'T REALIZE.*ARE THEY BACK IN*GREVENFEL?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "UH. . .*YEAH.*GREVENFEL.", NameString, 7)); }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Talk set for the GREVENFEL position, split on DICE like the other loops; it does not clear
    /// Chatter itself, so callers must clear it first.
    /// </summary>
    public void NormalLoop()
    {
        if (DICE >= 66)
        {
            //HEAR ABOUT ACADEMY
            Chatter.Add(UI.CreateSpeech(ID, 0, "HEY CHIME,*HEY BELLE. ", NameString, 7));
            Chatter.Add(UI.CreateSpeech(ID, 1, "MOM'S TRYING TO GET ME INTO*AN ACADEMY.*TALK ABOUT BORING.*I WANT TO STAY WITH HER.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "I'M SURE SHE'S JUST TRYING TO*DO WHAT'S BEST FOR YOU EMA.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I DON'T CARE ABOUT MAGIC.*I JUST WANT TO BE WITH MOM.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(ID, 0, "DID YOU GO TO AN ACADEMY?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "NO,*I CAN'T USE MAGIC.*I WAS LEFT WITH THE*CARNIVAL.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WOAH. . .*YOU DO ALL THE STUFF YOU*DO WITHOUT MAGIC?*THAT'S SO COOL.*YOU'RE LIKE MOM.", NameString, 7));
        }
        else if (DICE >= 33)
        {
            //TALK ABOUT MOTHER
            Chatter.Add(UI.CreateSpeech(1, 5, "WHY DO YOU WEAR THOSE EARS?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THESE ONES?*MOM GAVE THEM TO ME.*SAID THEY'D BE GOOD LUCK IF I*GET INTO TROUBLE.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "THAT'S SWEET.*YOUR MOM MUST REALLY CARE*ABOUT YOU.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT'S YOUR MOM LIKE?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 3, ". . . I DON'T REALLY*REMEMBER.*I WAS LEFT WITH THE CARNIVAL*AT SUCH A YOUNG AGE I DON'T*EVEN REMEMBER WHAT SHE*LOOKED LIKE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "DID SOMETHING HAPPEN TO HER?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "I'M NOT SURE.*IT WAS JUST THE THREE OF*US FOR AS LONG AS I CAN*REMEMBER.*BONNIE, CLYDE AND ME.", "BELLE", 8)); }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WE WERE SUPPOSED TO LEAVE*HERE DAYS AGO. . .*AT LEAST I KEEP GETTING TO SEE*CHIME.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "LEAVE?*WHERE ARE YOU HEADED?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "WE WERE GOING TO SOME DUMB*PORT.*MOM WANTS TO LOOK AROUND*THERE.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "REAVE PORT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH THAT ONE.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "WHAT ARE YOU TWO HOPING TO FIND*AT PORT REAVE?*IT'S BEEN DEAD FOR YEARS WITH*ALL THESE SEA STORMS.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I'M NOT SUPPOSED TO TELL ANYONE*THAT. . .", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "OH, SORRY.*I DIDN'T MEAN TO PRY.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "IT'S OK.*I TRUST YOU AND CHIME BUT MOM*WOULD BE MAD AT ME.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "THEN KEEP YOUR SECRET.*JUST LET ME KNOW IF YOU NEED*HELP.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "OK!", NameString, 7));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Starts a chat from whatever Chatter already holds, without adding any lines.
    /// </summary>
    private void Greet()
    {
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Writes STAGE0 to the save before any line is shown, so the slot already reads as met when
    /// the chat starts and the next Chat goes to the position's loop.
    /// </summary>
    public void Meet()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "HOWDY!*HEY YOUR FRIEND'S SUPER CUTE.*WHAT'S HIS NAME?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "THIS IS CHIME AND I'M BELLE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NICE TO MEET YOU, I'M EMA.*DO YOU THINK I COULD PLAY*WITH CHIME SOMETIME?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "WELL. . .*HE DOES SEEM TO LIKE YOU SO*I DON'T SEE WHY NOT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "REALLY?*THANK YOU!*I CAN'T WAIT.*WE'LL GO ON AN ADVENTURE.", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }

    /// <summary>
    /// Only turns the NPC toward the player.
    /// </summary>
    public void ReactEmote() { NPCSettings.FacePlayer(); }

    /// <summary>
    /// True only while E_STATE is OPEN, quest slot 25 is at STAGE1 and the player's Ball is not
    /// DEAD; every other combination returns false.
    /// </summary>
    bool EventCheck()
    {
        //IF ALLOWED TO BE EVENTED ON:
        if (E_STATE == EVENT_STATUS.EVENTED) { return false; }
        if (GameMaster.GM.Save.Data.Quests[25] == SaveSystem.Quest.STAGE1 && GameMaster.GM.PC.Ball.STATUS != JesterBall.STATE.DEAD) { return true; }

        return false;
    }
    /// <summary>
    /// Rechecks E_STATE and slot 25, marks the event EVENTED, turns cutscene mode on through
    /// GM.CUTSCENE(true) and asks the question through BORROW_CHIME. Cutscene mode stays on until a
    /// no in Reply or the end of BULLIED turns it off.
    /// </summary>
    void FireEvent()
    {
        //bullied
        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[25] == SaveSystem.Quest.STAGE1) { E_STATE = EVENT_STATUS.EVENTED; GameMaster.GM.CUTSCENE(true); BORROW_CHIME(); }
        E_STATE = EVENT_STATUS.OPEN;
    }

    //BULLIED
    void BORROW_CHIME()
    {
        // Must be set before the chat starts so the answer that reaches Reply takes the cutscene
        // path.
        Question = NPC.QuestionState.QUEST;
        // Both UI fields are set before InitiateChat so the question text is in place when the
        // INTERACT chat starts.
        GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
        GameMaster.GM.UI.HELD_QUESTION = "LET CHIME GO*WITH EMA?";
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(ID, 2, "HEY BELLE,*CAN CHIME AND I PLAY TOGETHER*TODAY?", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
    }
    /// <summary>
    /// Cutscene started by a yes in Reply. Each InitiateChat is followed by a wait for Typer to
    /// return to IDLE before Chatter is cleared for the next block. A fade-out, a one-second wait
    /// and CG.INITIATE(57) set the next scene before the screen fades back in.
    /// </summary>
    IEnumerator BULLIED()
    {
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(1, 7, "HMMM.*PROMISE YOU TWO WON'T GET INTO*ANY TROUBLE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "DUH.*THANKS BELLE!*COME ON CHIME LET'S GO!", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        // Waits until the typer returns to IDLE; queuing the next chat sooner would clear
        // Chatter while it is still being shown.
        while (GameMaster.GM.UI.Typer != UI.TyperState.IDLE) { yield return null; }
        //SCENE CHANGES TO PARK AND WE WATCH YANA GET BULLIED BY YSMERELDA
        GameMaster.GM.UI.ScreenTransition(true);
        yield return new WaitForSeconds(1.0f);
        GameMaster.GM.CG.INITIATE(57, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        GameMaster.GM.UI.ScreenTransition(false);
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(44, 0, "EW,*KEEP AWAY FROM ME FREAK.", "GUPPIE", 6));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (GameMaster.GM.UI.Typer != UI.TyperState.IDLE) { yield return null; }
        Chatter.Clear();
        Chatter.Add(UI.CreateSpeech(25, 1, "WHY ARE YOU ALL SO MEAN TO ME?*DID I DO SOMETHING WRONG?", "YANA", 7));
        Chatter.Add(UI.CreateSpeech(44, 0, "YEAH.*LOOKIN' AT US WITH YOUR CREEPY*EYES.", "GUPPIE", 6));
        Chatter.Add(UI.CreateSpeech(46, 0, "NOW NOW GUPPIE.*YOU SHOULDN'T INSULT PEOPLE FOR*THINGS THEY CAN'T CHANGE.", "YSMERELDA", 7));
        Chatter.Add(UI.CreateSpeech(25, 0, "THANK YOU I-", "YANA", 7));
        Chatter.Add(UI.CreateSpeech(46, 0, "INSTEAD WE SHOULD MAKE FUN OF*HER SILLY DREAM TO BE A*KNIGHT.*OR BEING A CRYBABY.", "YSMERELDA", 7));
        Chatter.Add(UI.CreateSpeech(45, 0, "YOU COULD ALWAYS FIGHT BACK.", "RUBY", 7));
        Chatter.Add(UI.CreateSpeech(25, 0, "IT'S ILLEGAL TO FIGHT.*TRENTON TAUGHT ME RULES ARE*RULES.", "YANA", 7));
        Chatter.Add(UI.CreateSpeech(46, 0, "HA!*IMAGINE LISTENING TO A WORD THAT*WEIRDO SAYS.", "YSMERELDA", 7));
        Chatter.Add(UI.CreateSpeech(45, 0, "HEY!", "RUBY", 7));
        Chatter.Add(UI.CreateSpeech(25, 1, "HE'S NOT A WEIRDO!", "YANA", 7));
        Chatter.Add(UI.CreateSpeech(44, 0, "I GUESS NOT WHEN COMPARED TO*YOU.", "GUPPIE", 6));
        Chatter.Add(UI.CreateSpeech(45, 0, "IS SHE CRYING?", "RUBY", 7));
        Chatter.Add(UI.CreateSpeech(46, 1, "BETTER NOT CRY.*THE KNIGHTS DON'T TAKE*CRYBABIES.", "YSMERELDA", 7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (GameMaster.GM.UI.Typer != UI.TyperState.IDLE) { yield return null; }//UNGIFTED APPEARS
        // The second CG replaces the first directly, with no transition around it.
        GameMaster.GM.CG.INITIATE(58, Vector2.zero, COLOR_CONTROL.CG_STATE.STAGE1);
        Chatter.Clear();
        // The speaker id 10 and name EMA are literals here; they equal ID and NameString.
        Chatter.Add(UI.CreateSpeech(10, 0, "I THINK YOU THREE HAVE SAID*ENOUGH.", "EMA", 7));
        Chatter.Add(UI.CreateSpeech(44, 0, "HEY YOU'RE THAT WEIRD UNGIFTED*THAT PRETENDS TO BE A HEARTHEN.", "GUPPIE", 6));
        Chatter.Add(UI.CreateSpeech(10, 2, "I'M NOT PRETENDING TO BE*ANYTHING.*I'M EMA PARISH AND IF YOU WANNA*MESS WITH HER YOU HAVE TO GO*THROUGH ME.", "EMA", 7));
        Chatter.Add(UI.CreateSpeech(46, 0, "OH YEAH?*WHY DON'T WE PLAY A LITTLE GAME*OF DODGEBALL.*SEE HOW TOUGH YOU TWO REALLY*ARE.", "YSMERELDA", 7));
        Chatter.Add(UI.CreateSpeech(10, 2, "NAH.*LIKE I SAID.*I'M IN THE WAY NOW.*ONE AGAINST THREE.*NOT REALLY FAIR BUT I'LL KEEP*ONE HAND BEHIND MY BACK TO*GIVE YOU A CHANCE.", "EMA", 7));
        Chatter.Add(UI.CreateSpeech(44, 0, "DO YOU KNOW WHO YOU ARE MESSING*WITH?", "GUPPIE", 6));
        Chatter.Add(UI.CreateSpeech(46, 1, "HUSH GUPPIE.*WE'LL SEE YOU ON THE COURT*UNGIFTED.", "YSMERELDA", 7));
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
        while (GameMaster.GM.UI.Typer != UI.TyperState.IDLE) { yield return null; }
        //CUT TO EMA TALKING WITH YANA
        GameMaster.GM.UI.DOOR_TRANSITION(true);
        yield return new WaitForSeconds(1.0f);
        GameMaster.GM.CG.CLOSE_CG();
        // Runs under the door transition and its one-second wait, so the move, GO_EMA and the room
        // check happen while that transition is up; the coordinates are a fixed position.
        GameMaster.GM.PC.transform.position = new Vector3(1570f, -160f, 0.0f);
        GameMaster.GM.PC.GO_EMA(true);
        GameMaster.GM.PC.FORCED_ROOM_CHECK(false);
        GameMaster.GM.UI.DOOR_TRANSITION(false);
        yield return new WaitForSeconds(1f);
        // Ends the cutscene mode that FireEvent turned on.
        GameMaster.GM.CUTSCENE(false);
        yield break;
    }
    /// <summary>
    /// Receives the player's yes/no answer. For the QUEST question, a yes starts BULLIED, and a no
    /// ends the cutscene and shows a refusal; any other Question value only records the answer in
    /// QYes or QNo.
    /// </summary>
    public void Reply(bool Yes)
    {
        Chatter.Clear();
        if (Question == NPC.QuestionState.QUEST)
        {
            //QUEST QUESTION, REPLY OPENS THINGS UP
            if (Yes) { StartCoroutine(BULLIED()); }
            else
            {
                GameMaster.GM.CUTSCENE(false);
                Chatter.Clear();
                Chatter.Add(UI.CreateSpeech(1, 0, "NOT TODAY OKAY?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 1, "BOO.*FINE.", NameString, 7));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
            }
        }
        else
        {
            if (Yes) { QYes = true; }
            else { QNo = true; }
        }
    }

    /// <summary>
    /// Called once from Awake, after the components have been fetched.
    /// </summary>
    public void SpawnCheck()
    {
    }
}
