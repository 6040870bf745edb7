/*
 * Runs one NPC's conversations. Each Chat call clears a shared speech list, picks a dialogue from
 * the location setting, this character's quest stage in the save data and a random roll, appends
 * its lines and passes the list to the UI chat system. The first chat in any location moves the
 * quest from OFF to STAGE0. After that, only the default location runs EventCheck and FireEvent,
 * which play at most one story scene per call and write the next stage, or a collected flag, back
 * into the save. Otherwise a 0–99 roll picks one of three small-talk variants, and Reply records a
 * yes/no answer that QuestionReset clears.
 */
using System.Collections.Generic;
using UnityEngine;

public class WILLOW : MonoBehaviour
{
    private Interactable Int;
    private NPC NPCSettings;
    /// <summary>
    /// Serves as this character's index into the save's quest array and as the speaker id for its
    /// own lines.
    /// </summary>
    private int ID = 21;
    /// <summary>
    /// Speaker name passed with every line this character says.
    /// </summary>
    private string NameString = "WILLOW";
    /// <summary>
    /// Chat and Reply clear this list, and each Chat has exactly one dialogue method append to it
    /// before InitiateChat gets it. The same list instance is reused on every call.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();
    private int QID;

    //Data
    private int DICE;
    /// <summary>
    /// Gates the roll for DICE: Chat rolls only while this is false, then sets it. Nothing here
    /// sets it back, so outside event chats the small-talk variant stays fixed for the life of the
    /// component.
    /// </summary>
    private bool Greeted;
    private bool GenericSaid;
    private bool Evented;
    private Animator Anim;
    private Animator EmoteAnim;
    private NPC.QuestionState Question;
    /// <summary>
    /// Together with QNo, holds the last answer given through Reply; both are serialized so they
    /// show in the Inspector.
    /// </summary>
    [SerializeField] private bool QYes;
    [SerializeField] private bool QNo;

    /// <summary>
    /// HEATHINN has no case in Chat and takes the default branch, the only branch that runs quest
    /// events; SHOP and GREVENFEL only meet or make small talk.
    /// </summary>
    public enum STATUS { HEATHINN, SHOP, GREVENFEL };
    public STATUS POS_STATE;
    /// <summary>
    /// FireEvent sets EVENTED once it has chosen a scene and puts it back to OPEN at its end, so
    /// within one call it blocks a second scene. EventCheck returns false while it is EVENTED.
    /// </summary>
    public enum EVENT_STATUS { OPEN, EVENTED };
    public EVENT_STATUS E_STATE;
    /// <summary>
    /// Caches sibling components. An NPC component must be present, because Chat and ReactEmote
    /// call FacePlayer on NPCSettings.
    /// </summary>
    void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();

        SpawnCheck();
    }
    /// <summary>
    /// Clears both answer flags; Reply never clears the flag it does not set.
    /// </summary>
    void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }
    /// <summary>
    /// Builds and starts one conversation. Which dialogue plays depends on POS_STATE first, then on
    /// whether the save still holds OFF for this quest, then on events and the greeting flag.
    /// </summary>
    public void Chat()
    {
        // Every dialogue method appends to Chatter, so without this clear the lines of the
        // previous conversation would be shown again.
        Chatter.Clear();
        NPCSettings.FacePlayer();

        switch (POS_STATE)
        {
            case STATUS.SHOP:
                // OFF means the two have not met. Meet plays and writes STAGE0, so the next chat
                // here takes the else branch.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.OFF)
                {
                    Meet();
                }
                else
                {
                    //Repeat Convo
                    if (Greeted == false)
                    {
                        // Random.Range with int bounds excludes the upper bound, so DICE is 0 to
                        // 99. The dialogue methods split that into 66–99 (34 values), 33–65 (33)
                        // and 0–32 (33).
                        DICE = Random.Range(0, 100);
                        Greeted = true;
                    }
                    SHOP_LOOP();
                }
                break;
            case STATUS.GREVENFEL:
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.OFF)
                {
                    Meet();
                }
                else
                {
                    //Repeat Convo
                    if (Greeted == false)
                    {
                        DICE = Random.Range(0, 100);
                        Greeted = true;
                    }
                    CITY_LOOP();
                }
                break;
            // HEATHINN lands here. Unlike the other locations, quest events are checked before
            // small talk, and the first plain chat plays Greet instead of the loop.
            default:
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.OFF)
                {
                    Meet();
                }
                else
                {
                    if (EventCheck())
                    {
                        // Event chats reroll DICE every time, whatever Greeted holds, and mark the
                        // greeting done so the next plain chat goes straight to NormalLoop. None
                        // of FireEvent's scenes read DICE.
                        DICE = Random.Range(0, 100);
                        Greeted = true;
                        FireEvent();
                    }
                    else
                    {
                        if (Greeted == false)
                        {
                            DICE = Random.Range(0, 100);
                            Greeted = true;
                            Greet();
                        }
                        else
                        {
                            // EventCheck returns false while E_STATE is EVENTED, so setting it
                            // back to OPEN here lets the following chat look for events again.
                            E_STATE = EVENT_STATUS.OPEN;
                            NormalLoop();
                        }
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Picks one of three fixed exchanges by DICE. For example, DICE 70 gives the first, 40 the
    /// second and 10 the third. It appends without clearing, so calling it outside Chat adds to
    /// whatever lines are already in Chatter.
    /// </summary>
    public void SHOP_LOOP()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "I CAN'T BELIEVE SHE WAS ABOUT*TO SWINDLE YOU HAWK."
                , NameString, 7));
            Chatter.Add(UI.CreateSpeech(23, 2, "IT LOOKED REAL OK?"
                , "HAWK", 3));
            Chatter.Add(UI.CreateSpeech(ID, 0, "YOU BETTER KEEP ME AROUND OR*SHE'LL TRICK YOU AGAIN."
                , NameString, 7));
            Chatter.Add(UI.CreateSpeech(23, 0, "CURSE THAT LOREN'S SILVER*TONGUE."
                , "HAWK", 3));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "GET ANYTHING GOOD FROM ELINORE?"
                , "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "NOT THIS TIME.*JUST THE BASICS.*TRIED TO SELL HAWK A*'DRAGON EGG'."
                , NameString, 7));
            Chatter.Add(UI.CreateSpeech(23, 2, "IT LOOKED COOL OK!*I KNOW IT'S NOT REAL."
                , "HAWK", 3));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HE ALMOST BOUGHT IT."
                , NameString, 7));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "YOU OK WILLOW?*YOU LOOK WORRIED."
                , "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 3, "I HEARD A TITLED WAS BEATEN IN*GREVENFEL BY A SWAMP WITCH.*WE HAVE TO GO THROUGH THE SWAMP*TO GET HOME."
                ,NameString, 7));
            Chatter.Add(UI.CreateSpeech(23, 0, "DON'T WORRY WILLOW.*I WILL PROTECT YOU."
                    , "HAWK", 3));
            Chatter.Add(UI.CreateSpeech(ID, 1, "OK HAWK!"
                    ,NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "WHICH TITLED WAS IT?"
                , "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THE MEAN ONE. . .*URSYLA I THINK?"
                , NameString, 7));
        }
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Same three-way DICE split as SHOP_LOOP for the GREVENFEL location; it also adds lines from a
    /// third speaker, id 54.
    /// </summary>
    public void CITY_LOOP()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "YOU TWO ON A DATE?"
                , "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "A DATE!?*OH GOSH STOP BELLE.*WE ARE JUST HERE DOING SOME*SHOPPING.*HAWK NEEDED TO PICK UP*FALCON FROM SCHOOL ANYWAY."
                , NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 7, "THAT'S QUITE A TRIP JUST TO*PICK HIM UP FROM SCHOOL.*I WOULD HAVE THOUGHT HE*LIVED WITH THE OTHERS IN*THE DORM."
                , "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "MAGGIE ASKED WE TAKE HIM FOR A*FEW DAYS TO COOL OFF."
                , NameString, 7));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "DO DO DI DUMDI DOO", NameString, 7));

            Chatter.Add(UI.CreateSpeech(1, 4, "YOU SEEM TO BE IN A GOOD*MOOD."
                , "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "HAWK GAVE ME FLOWERS."
                , NameString, 7));
            Chatter.Add(UI.CreateSpeech(23, 0, "HUH?*THOSE WERE THE FLOWERS SARIAH*ASKED US TO GET REMEMBER.*I'D RATHER YOU CARRY THAT*THAN ALL THE HEAVY STUFF."
                , "HAWK", 3));
            Chatter.Add(UI.CreateSpeech(ID, 3, ". . .*OH.*RIGHT."
                , NameString, 7));
            Chatter.Add(UI.CreateSpeech(23, 2, "WAIT,*DID I DO SOMETHING WRONG?"
                , "HAWK", 3));
            Chatter.Add(UI.CreateSpeech(54, 0, "BRO.*YOU ARE DUMB."
                , "FALCON", 5));
            Chatter.Add(UI.CreateSpeech(23, 2, "WHAT?!"
                , "HAWK", 3));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "HAWK IS TOO CUTE WITH HIS*LITTLE BROTHER."
                , NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "TOO BAD FALCON IS SUCH A*LITTLE TERROR HUH?"
                , "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 3, "HE'S CERTAINLY SOMETHING.*I CAN UNDERSTAND THOUGH.*HAWK DIDN'T GIVE HIM A CHOICE*WHEN HE LEFT THE WILDERNESS*TO COME HERE.*I'D PROBABLY HAVE TROUBLE*ACCEPTING MY NEW HOME AS*WELL."
                , NameString, 7));
        }
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Small talk for the default location once Greet has played, using the same thresholds as the
    /// other loops.
    /// </summary>
    public void NormalLoop()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "WHY SO WONDERFUL?"
                , "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE BEEN SEWING A NEW DRESS*FOR MYSELF.*I CAN'T WAIT TO WEAR IT."
                , NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "I BET YOU'LL BE BEAUTIFUL.*NO GUYS WILL BE ABLE TO*TAKE THEIR EYES OFF YOU."
                , "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "BELLE. . ."
                , NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "HAHA MADE YOU BLUSH!"
                , "BELLE", 8));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "WHY ARE YOU SO EMBARRASED*ABOUT YOUR SINGING?"
                , "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I DON'T KNOW, I JUST*HAVEN'T DONE IT IN FRONT OF*OTHERS BEFORE."
                , NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 0, "MAYBE YOU SHOULD TRY.*YOUR VOICE IS VERY SOOTHING."
                , "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "STOP BELLE."
                , NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "I'VE NEVER SEEN YOU THAT RED."
                , "BELLE", 8));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 0, "I HOPE THINGS WORK OUT*BETWEEN YOU TWO.*YOU SEEM SO SMITTEN WITH*HIM."
                , "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "I'M NOT GIVING UP YET.*LOVE DOESN'T SURRENDER."
                , NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "YEAH!*GO GETTEM GIRL."
                , "BELLE", 8));
        }
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Plays the first plain chat in the default location after the meeting. Chat sets Greeted just
    /// before calling it, so it does not play again while Greeted stays true.
    /// </summary>
    void Greet()
    {
        if (DICE >= 66)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "OH BELLE!*HOPE YOU ARE DOING WELL."
                , NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "NO COMPLAINTS HERE.*HOW ARE YOU?"
                , "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "I'M WONDERFUL."
                , NameString, 7));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "DO DO DUM DI DUM DOO.", NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 5, "SINGING TO YOURSELF AGAIN?"
                , "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT?*OH NO I WAS DOING IT WASN'T*I?"
                , NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 4, "YUP."
                , "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "OH BOTHER.*I'M SO EMBARRASED."
                , NameString, 7));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(1, 5, "HOW ARE THE CUSTOMERS TODAY?"
                , "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "HAWK THREW SOMEONE OUT*EARLIER.*THE WAY HIS MUSCLES*RIPPLED. . ."
                , NameString, 7));
            Chatter.Add(UI.CreateSpeech(1, 7, "YOU ALRIGHT THERE WILLOW?"
                , "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "AH!*YES SORRY.*HE'S JUST.*I NEED TO SIT DOWN."
                , NameString, 7));
        }
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Writes STAGE0 before building the lines, so the save records the meeting as soon as the chat
    /// opens. In the default location the next chat finds STAGE0 in EventCheck and plays CRUSHING.
    /// </summary>
    public void Meet()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;

        Chatter.Add(UI.CreateSpeech(ID, 0, "DO DO DUM DI DUM DOO."
            , NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "YOU HAVE A REALLY NICE VOICE."
            , "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "OH GOODNESS!*I DIDN'T SEE YOU THERE.*SORRY WHAT?*GOOD DAY."
            , NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "HEY I'M BELLE."
            , "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "CALL ME WILLOW.*NICE TO MEET YOU."
            , NameString, 7));

        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Only turns the NPC toward the player; no dialogue is built.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }
    /// <summary>
    /// Tells Chat whether FireEvent has a scene to play. Its conditions have to match FireEvent's,
    /// because Chat calls FireEvent only when this returns true; a stage accepted here but not
    /// handled there would play no dialogue.
    /// </summary>
    private bool EventCheck()
    {
        if (E_STATE == EVENT_STATUS.EVENTED)
            return false;

        //Dating Hawk
        if(GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && 
            GameMaster.GM.Save.Data.DATING_ADVICE[9] == SaveSystem.COLLECTABLE.OFF)
        {
            // The dating-advice scene is checked before this quest's stage and does not depend on
            // it, so it can trigger at any stage, including those that have no event below.
            return true;
        }

        // A stage without a case here, such as STAGE3, STAGE6 or QUESTCOMPLETE, falls through to
        // false, so at those stages the NPC greets or makes small talk. OFF never reaches this,
        // because Chat sends it to Meet.
        switch (GameMaster.GM.Save.Data.Quests[ID])
        {
            case SaveSystem.Quest.STAGE0:
                return true;
            case SaveSystem.Quest.STAGE1:
                return true;
            case SaveSystem.Quest.STAGE2:
                return true;
            case SaveSystem.Quest.STAGE4:
                return true;
            case SaveSystem.Quest.STAGE5:
                return true;
            case SaveSystem.Quest.STAGE7:
                return true;
        }

        return false;
    }
    /// <summary>
    /// Plays one story scene and moves the save forward to match it. Each scene appends to Chatter
    /// and starts the chat itself.
    /// </summary>
    private void FireEvent()
    {
        //Dating Hawk
        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 &&
            GameMaster.GM.Save.Data.DATING_ADVICE[9] == SaveSystem.COLLECTABLE.OFF)
        {
            // Setting EVENTED here makes the quest switch below skip, so this call plays only the
            // advice scene and the quest scene waits for a later chat.
            E_STATE = EVENT_STATUS.EVENTED;
            // Marking the advice entry collected makes EventCheck's first condition false from now
            // on, so this scene plays once.
            GameMaster.GM.Save.Data.DATING_ADVICE[9] = SaveSystem.COLLECTABLE.COLLECTED;
            DATING_ADVICE();
        }

        if (E_STATE == EVENT_STATUS.OPEN)
        {
            switch (GameMaster.GM.Save.Data.Quests[ID])
            {
                case SaveSystem.Quest.STAGE0:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
                    CRUSHING();
                    break;
                case SaveSystem.Quest.STAGE1:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE2;
                    WANTING_PERFUME();
                    break;
                case SaveSystem.Quest.STAGE2:
                    // Advances to STAGE3 only once the collection entry at index 18 is collected.
                    // Until then the stage stays STAGE2 and every chat here replays
                    // WAITING_PERFUME.
                    if (GameMaster.GM.Save.Data.COLLECTION[18] == SaveSystem.COLLECTABLE.COLLECTED)
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE3;
                        PERFUME_RETURN();
                    }
                    else
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        WAITING_PERFUME();
                    }
                    break;
                // This class never writes a stage after STAGE4, so every chat here replays
                // WAITING_COVER while the save holds STAGE4.
                case SaveSystem.Quest.STAGE4:
                    E_STATE = EVENT_STATUS.EVENTED;
                    WAITING_COVER();
                    break;
                case SaveSystem.Quest.STAGE5:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE6;
                    SHIFT_COVERED();
                    break;
                // QUESTCOMPLETE has no case in EventCheck, so after DATE this character only makes
                // small talk.
                case SaveSystem.Quest.STAGE7:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.QUESTCOMPLETE;
                    DATE();
                    break;
            }
        }

        // Reopens unconditionally so the next Chat can check for events again; EVENTED therefore
        // lasts only for the span of one call.
        E_STATE = EVENT_STATUS.OPEN;
    }
    /// <summary>
    /// Side scene gated on the quest entry at index 17 and the advice entry at index 9. FireEvent
    /// marks that advice entry collected before calling this.
    /// </summary>
    private void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "ARE YOU ASKING AROUND ABOUT*DATING ADVICE?"
            , NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "YEAH,*HOW DID YOU KNOW?"
            , "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU HEAR THINGS WORKING*HERE."
            , NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 3, "OH DEAR.*I HOPE BARAX DOESN'T HEAR*ABOUT IT."
            , "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH,*IT'S FOR BARAX."
            , NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 3, "WHOOPS."
            , "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "WELL.*I WOULD SUGGEST HE BE*CONFIDENT.*BARAX IS A FUNNY AND*HANDSOME MAN.*HE SHOULDN'T WASTE HIS TIME*ON PEOPLE WHO WOULDN'T SEE*THAT."
            , NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "OOO DO WE HAVE ANOTHER*CRUSH?"
            , "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "GOSH HE'S HANDSOME."
            , NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "WELL MAYBE I'LL SEND HIM*YOUR WAY THEN."
            , "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "WHAT?!*NO.*OH GOSH.*I GOTTA GO TO WORK BYE!"
            , NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Scene for STAGE0; FireEvent has already moved the quest to STAGE1.
    /// </summary>
    private void CRUSHING()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HE'S SO STRONG. . ."
            , NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "YOU ALRIGHT THERE?"
            , "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "WHAT!?*SORRY DID YOU NEED*SOMETHING?*I WAS DISTRACTED."
            , NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "STARING AT HAWK HUH?"
            , "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT?*NO.*MAYBE?*GOLLY HE'S HOT."
            , NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHY DON'T YOU ASK HIM OUT?"
            , "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "JUST LIKE THAT!?*I COULDN'T.*I HAVE TO PREPARE A STRATEGY."
            , NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "A STRATEGY?"
            , "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "DON'T YOU KNOW BELLE?*LOVE IS WAR."
            , NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Scene for STAGE4. The stage is left as it is, so this scene repeats.
    /// </summary>
    private void WAITING_COVER()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT DID HE SAY?"
            , NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "HE NEEDS ME TO FIND SOMEONE*TO COVER HIS SHIFT."
            , "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH OK.*THANKS FOR YOUR HELP WITH*THIS BELLE."
            , NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "HEY ANYTIME."
            , "BELLE", 8));

        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Scene for STAGE1; FireEvent has already moved the quest to STAGE2.
    /// </summary>
    private void WANTING_PERFUME()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HE SAID HE LIKES FLOWERY*SMELLS.*DO I SMELL LIKE FLOWERS?"
            , NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 7, "I'M NOT GOING TO SNIFF YOU*WILLOW."
            , "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OK FAIR.*DO YOU KNOW ANYWHERE IN*GREVENFEL THAT HAS PERFUME?*I DON'T HAVE ANY.*CAN YOU CHECK FOR ME?"
            , NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "SURE I GUESS.*I'LL BE RIGHT BACK."
            , "BELLE", 8));

        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Scene for STAGE2 while the collection entry at index 18 is not yet collected. The stage is
    /// not changed, so it repeats.
    /// </summary>
    private void WAITING_PERFUME()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "DID YOU FIND ANY PERFUME?"
            , NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "NOT YET."
            , "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I HEARD SOME WAS A PRIZE IN*THE PRIZEBOX.*MAYBE CHECK THERE?"
            , NameString, 7));

        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Scene for STAGE2 once that collection entry is collected; FireEvent has already moved the
    /// quest to STAGE3.
    /// </summary>
    private void PERFUME_RETURN()
    {
        Chatter.Add(UI.CreateSpeech(1, 0, "HERE'S YOUR PERFUME."
            , "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH BELLE YOU ARE THE BEST.*THANKS FOR ALL YOUR HELP."
            , NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "YOU READY?"
            , "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "YES.*I WON'T MESS THIS UP.*SO BEGINS MY ROMANTIC*CONQUEST!"
            , NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "I DON'T KNOW ABOUT THAT*WORDING.*SO. . .*YOU GUNNA GO ASK HIM OUT?"
            , "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, ". . ."
            , NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "ARE YOU FEELING OK?*YOUR SKIN IS TURNING RED."
            , "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "I DON'T THINK I COULD GET*THE WORDS OUT."
            , NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "WELL I'LL GO ASK HIM FOR*YOU THEN."
            , "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, ". . ."
            , NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Scene for STAGE5; FireEvent has already moved the quest to STAGE6.
    /// </summary>
    private void SHIFT_COVERED()
    {
        Chatter.Add(UI.CreateSpeech(ID, 3, "OH BOTHER!*I WAS SO EXCITED I FORGOT TO*GET MY SHIFT COVERED!"
            , NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "I'LL DO IT."
            , "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH.*REALLY?"
            , NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "YEA WHY NOT.*HAVE FUN ON YOUR DATE."
            , "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OK THANKS BELLE!*I'LL LET YOU KNOW HOW IT*GOES."
            , NameString, 7));

        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Final scene, played once, because FireEvent writes QUESTCOMPLETE just before calling it and
    /// EventCheck has no case for that stage.
    /// </summary>
    private void DATE()
    {
        // Calls GrantAchievement with the literal 21 before the lines are built, so it runs even
        // if the chat is never read through.
        GameMaster.GM.GrantAchievement(21);
        Chatter.Add(UI.CreateSpeech(ID, 3, ". . ."
            , NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "YOU OK WILLOW?"
            , "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, "IT WAS A DISASTER. . .*I THOUGHT I LOOKED SO*BEAUTIFUL.*I USED THE PERFUME.*WHAT DID I DO WRONG?"
            , NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "OH WILLOW I'M SURE YOU DIDN'T*DO ANYTHING WRONG.*SOMETIMES THINGS BETWEEN*PEOPLE JUST DON'T WORK OUT.*DID HE SAY ANYTHING?"
            , "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 3, ". . .*HE SAID IT WASN'T FAIR TO ME.*SAID THAT HE HAD SOMEONE HE*LIKED AND IT WOULDN'T BE*FAIR TO STRING ME ALONG."
            , NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "HAWK LIKES SOMEONE?*I DON'T SEE HIM AROUND*ANYONE BUT YOU ALL."
            , "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "YEA. . .*I WON'T GIVE UP YET.*I CAN OUTLOVE SOME MYSTERY*WOMAN.*JUST YOU WAIT HAWK, I'LL*DISTRACT YOU FROM HER."
            , NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "I CAN'T SEE THIS GOING*WELL. . .*BUT I'LL BE CHEERING FOR YOU*WILLOW."
            , "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THANKS BELLE.*YOU ARE A GREAT FRIEND."
            , NameString, 7));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }
    /// <summary>
    /// Clears Chatter and sets one answer flag. The other flag keeps its value, so two replies
    /// without QuestionReset between them leave both flags true.
    /// </summary>
    public void Reply(bool Yes)
    {
        //Clear
        Chatter.Clear();

        if (Yes)
        {
            QYes = true;
        }
        else
        {
            QNo = true;
        }
    }
    public void SpawnCheck()
    {

    }
}
