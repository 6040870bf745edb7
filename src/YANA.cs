/*
 * Defines one NPC's talk logic. Each Chat call clears the shared Chatter list, turns the NPC to
 * the player and branches on the inspector-set POS_STATE and on save data in GameMaster.GM. It
 * then fills Chatter with lines from one conversation method and hands the list to InitiateChat. A
 * single DICE roll, made on the first talk after load, picks which scripted variant every later
 * talk uses. EventCheck and FireEvent run one-off events in the GREVENFEL position and advance
 * quest or collectable entries so that events do not repeat. SpawnCheck runs from Awake and hides
 * the object when it is placed in the TAVERN state.
 */
using System.Collections.Generic;
using UnityEngine;
public class YANA : MonoBehaviour
{
    //DEFAULTS
    private Interactable Int; //So we can start Dialogue
    private NPC NPCSettings; //Anchored objects, shop item
    /// <summary>
    /// Picked per scene object through POS_STATE; Chat branches on it, and SpawnCheck deactivates
    /// the object in the TAVERN case.
    /// </summary>
    public enum STATUS {GREVENFEL, TAVERN, CAMP, SCHOOL}; //Possible Positions NPC may have
    //Saveing and Identification
    private int ID = 25; //ID of the NPC to identify them later in teh quest giving
    private string NameString = "YANA"; //Name of NPC
    private int QID; //Incase of many quests, identifies the ID of the quest in the NPCs quest log
    /// <summary>
    /// Set by Random.Range(0, 100) to a value from 0 to 99, and only while Greeted is false, so it
    /// keeps one value for the rest of this component's life. All later conversation choices read
    /// it.
    /// </summary>
    private int DICE;
    /// <summary>
    /// Held only in memory on this component; it is not written to the save in this code, so it
    /// resets whenever the object is created again.
    /// </summary>
    private bool Greeted; //Prevent "Greeting" on every subsequent visit
    private bool GenericSaid; //Prevent "Generic" conversations from repeating
    /// <summary>
    /// Set only in the STAGE8 branch of FireEvent; EventCheck then returns false for that stage.
    /// </summary>
    private bool Evented; //Prevent Events from happening multiple times
    public enum EVENT_STATUS {OPEN, EVENTED}; //So the NPC knows if they've fired their event yet

    //UI
    private Animator Anim; //Animation to swap between portraits
    private Animator EmoteAnim; //Animation for Emotes
    /// <summary>
    /// Read only by the switch in Reply.
    /// </summary>
    private NPC.QuestionState Question;
    /// <summary>
    /// Reused buffer. Chat and Reply clear it, each conversation method appends its lines to it,
    /// and the list is then passed to InitiateChat.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();
    private bool QYes; //When player says yes
    private bool QNo; //When player says no
    #region EDITABLE
    public STATUS POS_STATE; //NPC position state, update this in the inspecter for their spawned position
    /// <summary>
    /// FireEvent sets this back to OPEN at its end. An inspector value of EVENTED therefore only
    /// blocks events while FireEvent is never reached, because EventCheck returns false on EVENTED.
    /// </summary>
    public EVENT_STATUS E_STATE; //Event status reset in event function, set status here to open up this so the they conversate your events again 
    #endregion
    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        // Runs after the three GetComponent calls. In the TAVERN state it reads GameMaster.GM's
        // save data, so that must already exist when this Awake runs.
        SpawnCheck();
    }
    /// <summary>
    /// Clears both answer flags; Reply sets one flag without clearing the other, so this is the
    /// only place both return to false.
    /// </summary>
    private void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }
    public void Chat()
    {
        // Empties the buffer so that the lines of the last conversation are not passed to
        // InitiateChat again.
        Chatter.Clear();
        // Runs before the position switch, so the NPC turns even in the TAVERN case, which then
        // shows nothing.
        NPCSettings.FacePlayer();
        switch (POS_STATE)
        {
            case STATUS.GREVENFEL: //Starting position for story.
            // Trace for a new save: the first talk finds INACTIVE and plays Meet, which sets
            // STAGE0. The second talk finds STAGE0, so EventCheck is true and FireEvent plays
            // NO_FRIENDS and sets STAGE1. The third talk finds Greeted already true from that
            // event, so it goes straight to NormalLoop and Greet is skipped.
            if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
            {
                Meet();
                return;
            }
            // Events are checked only in this position; CAMP and SCHOOL never call EventCheck.
            if (EventCheck() == true)
            {
                DICE = Random.Range(0, 100);
                // An event counts as the greeting, so the DICE roll made here also decides every
                // later NormalLoop talk.
                Greeted = true;
                FireEvent();
                return;
            }
            // Example: DICE 70 makes Greet play its second branch (70 is at least 50 but below
            // 75), and every later talk here plays NormalLoop's second branch about becoming a
            // knight.
            if (Greeted == false) 
            {
                DICE = Random.Range(0, 100);
                Greeted = true;
                Greet();
                return; 
            }
            else
            {
                NormalLoop();
                return;
            }
            // No lines are added and InitiateChat is not called; SpawnCheck normally deactivates
            // the object in this state.
            case STATUS.TAVERN:
            return;
            case STATUS.CAMP: //Camp Site
            if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
            {
                Meet();
                return;
            }
            else
            {
                // Unlike GREVENFEL, there is no separate greeting here: the first talk after Meet
                // rolls DICE and plays CAMP_LOOP just like later talks.
                if (Greeted == false)
                {
                    DICE = Random.Range(0, 100);
                    Greeted = true;
                }
                CAMP_LOOP();
            }
            return;
            case STATUS.SCHOOL:
            if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
            {
                Meet();
                return;
            }
            else
            {
                if (Greeted == false)
                {
                    DICE = Random.Range(0, 100);
                    Greeted = true;
                }
                SCHOOL_LOOP();
            }
            return;
        }
    }
    private void SCHOOL_LOOP()
    {
        // Three bands over 0 to 99: 66 to 99 (34 values), 33 to 65 (33 values) and 0 to 32 (33
        // values). Because DICE is fixed after the first roll, the same band plays on every visit.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "CLASSES ARE SO BORING.*I WANT TO GO OUTSIDE AND*TRAIN.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "GOTTA HAVE A SHARP MIND*THOUGH TO BETTER USE YOUR*STRENGTHS RIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "I GUESS. . .*I STILL DON'T LIKE IT.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "IT'S OK.*I DIDN'T EITHER.", "BELLE", 8));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 1, "THE OTHER CLASS WON'T STOP*BEING MEAN TO US.*FALCON KEEPS FIGHTING WITH*THEM AND THEN HE GETS IN*TROUBLE.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "WELL FIGHTING IS AGAINST*THE LAW.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "BUT IT'S NOT RIGHT.*HE'S JUST STANDING UP*FOR US AGAINST THE*BULLIES.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "YOU AREN'T WRONG BUT THAT'S*THE LAW.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "THEN THE LAW'S KINDA DUMB.", NameString, 7));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 2, "HELLO MS. BELLE.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "HELLO YANA.*HOW ARE YOU?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I'M OK.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(54, 0, "DON'T LIE.", "FALCON", 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I'M NOT LYING!", NameString, 7));
            Chatter.Add(UI.CreateSpeech(54, 0, "ONE OF THE OLDER KIDS*BROKE ONE OF HER TOY*SWORDS.", "FALCON", 5));
            Chatter.Add(UI.CreateSpeech(1, 5, "DID YOU TELL MAGGIE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NOT BEFORE FALCON KNOCKED*HIM OUT!", NameString, 7));
            Chatter.Add(UI.CreateSpeech(54, 0, "HE WAS ASKING FOR IT.", "FALCON", 5));
            Chatter.Add(UI.CreateSpeech(ID, 0, "STOP GETTING IN TROUBLE FOR*ME!", NameString, 7));
            Chatter.Add(UI.CreateSpeech(54, 0, "SIGRID'S LAWS ARE DUMB.*I'LL DO WHATEVER I WANT.", "FALCON", 5));
        }
        // QuestionType.NULL is passed, so no yes/no question is attached to this chat.
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    private void CAMP_LOOP()
    {
        // Uses the same three DICE bands as SCHOOL_LOOP.
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 2, "MS. BELLE?*ARE YOU GOING TO CAMP*WITH US?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "NO, JUST PASSING THROUGH.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "AW BUT IT'LL BE FUN.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "I THINK MAGGIE HAS*HAD ENOUGH CAMPING WITH*ME FOR A LIFETIME.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "MS. BELLE WERE*YOU . . .*A BAD KID?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(49, 1, "YES.", "MAGGIE", 5));
            Chatter.Add(UI.CreateSpeech(1, 4, "GEE THANKS MAGGIE.", "BELLE", 8));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 1, "I DROPPED MY FOOD AND*IT GOT ALL DIRTY.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT?*YOUR FOOD LOOKS FINE*TO ME.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "FALCON TOOK MINE AND GAVE*ME HIS.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(54, 0, "I DIDN'T WANT TO LET*THE FOOD GO TO WASTE.", "FALCON", 5));
            Chatter.Add(UI.CreateSpeech(1, 0, "YOU ARE A SWEETHEART.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(54, 1, "SHUT UP!", "FALCON", 5));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 1, "ARE YOU OK MS. BELLE?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "YEAH I'M FINE WHY?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I KEEP THINKING I SEE A*LITTLE THING INSIDE*YOU.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 6, "WHAT?!*WHAT DO YOU MEAN A*LITTLE THING?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "LIKE WHEN I LOOK AT YOU*SOMETIMES I SEE A LITTLE*CIRCLE.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "MAYBE IT'S SUNSPOTS.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I GUESS.", NameString, 7));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Appends to Chatter without clearing it, so it expects Chat to have emptied the list first.
    /// </summary>
    public void NormalLoop()
    {
        // Four bands of 25 values each: 75 to 99, 50 to 74, 25 to 49 and 0 to 24.
        if (DICE >= 75)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "PARDON MY LADY, IF YOU ARE*FIGHTING THE DARKNESS SHOULDN'T*YOU BE FACING IT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THE DARKNESS?*I'M FIGHTING THE LIGHT!*NO ONE EVER FIGHTS FOR THE*DARKNESS.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "OH,*OF COURSE!*HOW SILLY OF ME.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "IT'S OK.*WE CAN FIGHT THE LIGHT*TOGETHER NOW THAT YOU KNOW.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "ABSOLUTELY.", "BELLE", 8));
        }
        else if (DICE >= 50)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "WHY DO YOU WANT TO BECOME A*KNIGHT?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I WANT TO BE LIKE MY MOM.*SHE AND DAD MET AT THE KNIGHT*ACADEMY.*DAD SAYS SHE WAS INCREDBILE.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "YOU'LL MAKE A GREAT KNIGHT*ONE DAY.*I'M SURE OF IT.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "THANKS MS. BELLE!", NameString, 7));
        }
        else if (DICE >= 25)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "DO YOU HAVE A DREAM?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "NOT REALLY WHY?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "THAT'S SO SAD.*EVERYONE NEEDS A DREAM*MS. BELLE.*DAD SAYS DREAMS ARE WHAT GET YOU*UP IN THE MORNING.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "YOUR DAD IS A SMART MAN.*WHAT'S YOUR DREAM YANA?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "TO GO TO THE KNIGHT ACADEMY.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "I SHOULD HAVE GUESSED.*I KNOW YOU'LL DO GREAT.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "THANKS MS. BELLE!", NameString, 7));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "WHY DO YOU WANT YOUR DAD*TO DATE ANYONE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "HE JUST SEEMS SO LONELY.*IT'S BEEN A WHILE SINCE*MOM. . .", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 3, "OH,*GOSH.*I'M SO SORRY.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "IT'S OK.*I DON'T REALLY REMEMBER HER ALL*THAT WELL ANYMORE.*I JUST WANT HIM TO BE HAPPY.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "YOU'RE A SWEET GIRL YANA.", "BELLE", 8));
        }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    private void Greet()
    {
        // Uses the same four bands as NormalLoop, so one DICE value always pairs a given greeting
        // with a given normal talk.
        if (DICE >= 75)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "WHAT ARE YOU DOING DOWN HERE BY*YOURSELF NOBLE WARRIOR?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I STAND ON THE BOUNDRY BETWEEN*LIGHT AND DARK TO NOBLY HOLD THE*LINE TIL MY LAST BREATH!", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "OH,*YES OF COURSE.*AN ADMIRABLE EFFORT.", "BELLE", 8));
        }
        else if (DICE >= 50)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HYAH!*YA!*TORYAH!", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "YOUR SWORD MOVEMENTS ACTUALLY*LOOK GREAT.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "REALLY?!*DAD SAID IF I BEAT HIM ONE DAY*HE'LL LET ME ATTEND THE KNIGHT*ACADEMY.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 6, "YOU AGAINST BARAX?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH WHY?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "I'LL BE CHEERING FOR YOU.", "BELLE", 8));
        }
        else if (DICE >= 25)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT ARE YOU MISS BELLE?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT DO YOU MEAN?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU AREN'T A KNIGHT OR A MAGE*RIGHT?*PLUS,*YOU ARE WEARING SUPER COOL*CLOTHES!", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "OH THESE?*I USED TO BE AN ACROBAT IN THE*CARNIVAL.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHY DID YOU STOP?", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 3, "OH IT'S COMPLICATED.", "BELLE", 8));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 2, "HAVE YOU MET MS. CLAIRE?*SHE'S REALLY SWEET.*SHE GIVES ME FREE SNACKS.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "AW THAT'S REALLY NICE OF HER.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I TRIED TO GET DAD TO GO ON A*DATE WITH HER BUT HE HAS NO*IDEA WHAT HE'S DOING.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 6, "OH DEAR. . .*YANA YOU CAN'T TRY TO GET YOUR*DAD TO DATE PEOPLE BECAUSE*THEY GIVE YOU TREATS.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL DUH!*BUT IT'S A GOOD REASON.", NameString, 7));
        }
        GameMaster.GM.UI.InitiateChat(Chatter,UI.QuestionType.NULL);
    }
    public void Meet()
    {
        // The quest moves from INACTIVE to STAGE0 before the lines are queued, so the next Chat no
        // longer calls Meet. In GREVENFEL, that STAGE0 makes the next talk fire NO_FRIENDS.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "HOLD WANDERER!*WHAT BRINGS THEE TO MINE REALM?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "HAIL NOBLE QUEEN,*I AM BUT PASSING THROUGH.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HMM,*I NOTE NOT ANY MALICE WITHIN*THINE HEART.*WHAT IS THY NAME?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "BELLE, MY LADY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "I, LADY YANA,*SHALL ALLOW YOU TO PASS.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "THANK YOU MY LADY.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter,UI.QuestionType.NULL);
    }
    /// <summary>
    /// Only turns the NPC toward the player; no emote animation is played.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
    //EVENTS
    private bool EventCheck()
    {
        // An inspector value of EVENTED suppresses all events before any save data is read.
        if (E_STATE == EVENT_STATUS.EVENTED){return false;}
        // The dating-advice condition is tested before the quest switch, so it takes priority over
        // NO_FRIENDS and BIRTHDAY whenever both could apply.
        if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[11] == SaveSystem.COLLECTABLE.NOT_FOUND)
        {
            return true;
        }
        switch (GameMaster.GM.Save.Data.Quests[ID])
        {
            case SaveSystem.Quest.STAGE0:
            return true;
            case SaveSystem.Quest.STAGE8:
            // STAGE8 stays a valid event stage after the birthday, so this Evented flag is what
            // stops the event from repeating while the component lives.
            return !Evented;
            default:
            return false;
        }
    }
    private void FireEvent()
    {
        // Repeats EventCheck's condition and also requires OPEN. The collectable is marked
        // COLLECTED before the lines play, so this condition fails on every later check.
        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[11] == SaveSystem.COLLECTABLE.NOT_FOUND)
        {
            E_STATE = EVENT_STATUS.EVENTED;
            GameMaster.GM.Save.Data.DATING_ADVICE[11] = SaveSystem.COLLECTABLE.COLLECTED;
            DATING_ADVICE();
        }
        // Skipped when the dating advice just fired, because that branch set EVENTED. As a result,
        // at most one event's lines are queued per call.
        if (E_STATE == EVENT_STATUS.OPEN)
        {
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                case SaveSystem.Quest.STAGE0:
                E_STATE = EVENT_STATUS.EVENTED;
                // Advancing to STAGE1 sends EventCheck's switch to its default case, so NO_FRIENDS
                // plays once per save.
                GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
                NO_FRIENDS();
                break;
                case SaveSystem.Quest.STAGE8:
                // The quest stage is left at STAGE8 here; Evented keeps the birthday from
                // repeating on the later talks of this visit.
                E_STATE = EVENT_STATUS.EVENTED;
                Evented = true;
                BIRTHDAY();
                break;
            }
        }
        // Runs after every call, including when no branch matched. Repeats are then blocked by the
        // save entries and Evented, not by E_STATE.
        E_STATE = EVENT_STATUS.OPEN;
    }
    private void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "DID DAD ASK YOU TO GET*HIM DATING ADVICE?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "HOW DID YOU KNOW?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HE'S PREDICTABLE.*JUST TELL HIM TO ASK MS. COAL*OUT ALREADY.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 6, "COAL!?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL DUH.*COULDN'T YOU TELL?*HE CAN HARDLY KEEP HIS EYES*OFF HER.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "I NEVER NOTICED.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "WELL I FOR ONE LOOK FORWARD*TO THE WEDDING.*I'VE NEVER BEEN TO ONE.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "YOU ARE A SCAMP YOU KNOW THAT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "DAD SAYS I'M LUCKY THAT I'M*CUTE.", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter,UI.QuestionType.NULL);
    }
    private void BIRTHDAY()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "DID YOU KNOW I'M GOING TO BE*THIRTEEN SOON?*I'LL BE OLD ENOUGH TO ATTEND*A KNIGHT ACADEMY!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "WELL THAT'S EXCITING!*DO YOU KNOW WHICH ONE YOU WANT*TO ATTEND?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THE SAME ONE MOM AND DAD WENT*TO OF COURSE.*BUT BEFORE THAT I GET ONE LAST*BIRTHDAY PARTY.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "MAKING BIG PLANS FOR IT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "DAD'S TRYING TO PLAN A*SURPRISE PARTY.*I HAVE TO PRETEND I DON'T*ALREADY KNOW.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "POOR GUY TRYING TO PULL ONE OVER*ON YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "I'M TOO OBSERVANT.*DAD SAYS IT'S MY SPECIAL EYES.", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter,UI.QuestionType.NULL);
    }
    private void NO_FRIENDS()
    {
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT'S WRONG?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "I DON'T THINK I HAVE ANYONE TO*INVITE TO MY BIRTHDAY.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHY NOT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "MOST OF THE OTHER KIDS THINK*I'M CREEPY.*I'M THE ONLY GAZEN MY AGE.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "THEY DON'T BULLY YOU DO THEY?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "HA!*AS IF.*I'D SHOW THEM WITH MY SWORD IF*THEY DID.", NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter,UI.QuestionType.NULL);
    }
    /// <summary>
    /// Clears Chatter and records the answer in QYes or QNo. The switch on Question has no cases,
    /// so no reply lines are queued.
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
    /// <summary>
    /// Public and also called from Awake. It only acts in the TAVERN state; every other position
    /// leaves the object active.
    /// </summary>
    public void SpawnCheck()
    {
        if (POS_STATE == STATUS.TAVERN)
        {
            // Index 25 is the same save slot as this NPC's ID, so this checks whether the NPC's
            // own quest has reached STAGE8.
            if (GameMaster.GM.Save.Data.Quests[25] == SaveSystem.Quest.STAGE8)
            {
                // GameMaster's BIRTHDAY is called before the object is hidden, while the component
                // is still active.
                GameMaster.GM.BIRTHDAY();
                gameObject.SetActive(false);
            }
            else
            {
                // Outside STAGE8, a TAVERN placement is hidden with no other effect.
                gameObject.SetActive(false);
            }
        }
    }
}
