/*
 * Runs the baker NPC's conversations and her recipe quest, choosing each line of dialogue from the
 * saved quest and collection state in GameMaster.GM.Save.Data. Awake gets the components, lets
 * SpawnCheck switch off whichever city or tavern copy should not exist at the current stage of
 * quest 20, and shows or hides the ingredient preview at recipe spots. A conversation starts in
 * Chat, which clears the shared Chatter list and picks one dialogue builder; that builder fills
 * Chatter and passes it to InitiateChat. Event dialogues move quests 17, 20 and 25 forward by
 * writing new stages, and ingredient turn-ins mark recipe slots of COLLECTION as collected.
 */
using System.Collections.Generic;
using UnityEngine;

public class CLAIRE : MonoBehaviour
{
    // NPC ID

    int ID = 9;
    string NameString = "CLAIRE";

    // Required Components
    Interactable Int;
    NPC NPCSettings;
    /// <summary>
    /// Placement of this instance, which is set per object because the field is public and
    /// serialized. FLOAT, WING, GHOST, FLIGHT and FIRE are recipe spots, each tied to one
    /// COLLECTION slot. Chat sends CITY, TAVERN and ARCADE down its default branch.
    /// </summary>
    public enum STATUS
    {
        CITY,
        FLOAT,
        WING,
        GHOST,
        FLIGHT,
        FIRE,
        TAVERN,
        ARCADE
    }
    /// <summary>
    /// Guard used inside FireEvent so that the first matching event blocks the later checks during
    /// one call.
    /// </summary>
    public enum EVENT_STATUS
    {
        OPEN,
        EVENTED
    }
    public STATUS POS_STATE;
    /// <summary>
    /// Set to EVENTED by the first event FireEvent plays, which makes EventCheck and the later
    /// FireEvent blocks skip. It is set back to OPEN at the end of FireEvent and before NormalLoop.
    /// </summary>
    public EVENT_STATUS E_STATE;
    int QID;
    /// <summary>
    /// Roll from 0 to 99 that picks one of two dialogue variants. A value of 50 or more picks the
    /// first variant. It is rolled only when a greeting or event plays, so NormalLoop keeps
    /// repeating the variant chosen by the last roll.
    /// </summary>
    int DICE;
    /// <summary>
    /// Greeted and Evented are set in Chat and never cleared by this class. Each instance therefore
    /// plays its greeting and its event at most once for as long as the object lives.
    /// </summary>
    bool Greeted;
    bool GenericSaid;
    bool Evented;


    Animator Anim;
    Animator EmoteAnim;
    enum QuestionState
    {
        NULL,
        Marriage,
        MercantileQuest,
        RepItem,
        RepQuestion,
        Minigame,
        Special
    }
    NPC.QuestionState Question;

    /// <summary>
    /// Shared list that each dialogue builder appends to before InitiateChat. Chat and Reply clear
    /// it, so a new conversation does not replay old lines.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();
    /// <summary>
    /// Set by Reply and cleared by QuestionReset; only these two methods in this class touch them.
    /// </summary>
    bool QYes;
    bool QNo;

    /// <summary>
    /// Runs once when the object loads. The components must be fetched before SpawnCheck and the
    /// placement switch, because ARCADE calls NPCSettings right away.
    /// </summary>
    private void Awake()
    {
        Int = GetComponent<Interactable>();   
        Anim = GetComponent<Animator>();   
        NPCSettings = GetComponent<NPC>();   
        // May deactivate this object. The rest of Awake still runs, which is harmless because the
        // CITY and TAVERN cases do nothing here.
        SpawnCheck();
        switch (POS_STATE)
        {

            // ARCADE
            case STATUS.ARCADE:
                // At the arcade she speaks without being spoken to. The chat opens as soon as the
                // object loads, using the list Awake has just filled.
                NPCSettings.FacePlayer();
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE PREPARED SOME PERFECT*TREATS TO HELP YOU WITH*YOUR JOURNEY.*PLEASE DO GIVE THEM A LOOK.", NameString, 7));
                GameMaster.GM.UI.InitiateChat(Chatter);
                break;

            // FLOAT
            case STATUS.FLOAT:
                // The preview child is hidden first, so it stays hidden once the recipe is done.
                // It is shown again only while the recipe slot (5) is still NONE. The sprite index
                // 4 equals the ingredient slot that INGREDIENT_CHECK pairs with slot 5, and each
                // case below follows the same pattern of slot minus one.
                transform.GetChild(1).gameObject.SetActive(false);
                if (GameMaster.GM.Save.Data.COLLECTION[5] == SaveSystem.COLLECTABLE.NONE)
                {
                    transform.GetChild(1).gameObject.SetActive(true);
                    transform.GetChild(1).GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[4];
                }
                break;    

            // WING
            case STATUS.WING:
                // Same pattern: recipe slot 3 is paired with ingredient slot and sprite index 2.
                transform.GetChild(1).gameObject.SetActive(false);
                if (GameMaster.GM.Save.Data.COLLECTION[3] == SaveSystem.COLLECTABLE.NONE)
                {
                    transform.GetChild(1).gameObject.SetActive(true);
                    transform.GetChild(1).GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[2];
                }
                break;

            // FLIGHT
            case STATUS.FLIGHT:
                // Same pattern: recipe slot 9 is paired with ingredient slot and sprite index 8.
                transform.GetChild(1).gameObject.SetActive(false);
                if (GameMaster.GM.Save.Data.COLLECTION[9] == SaveSystem.COLLECTABLE.NONE)
                {
                    transform.GetChild(1).gameObject.SetActive(true);
                    transform.GetChild(1).GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[8];
                }
                break;

            // FIRE 
            case STATUS.FIRE:
                // Same pattern: recipe slot 1 is paired with ingredient slot and sprite index 0.
                transform.GetChild(1).gameObject.SetActive(false);
                if (GameMaster.GM.Save.Data.COLLECTION[1] == SaveSystem.COLLECTABLE.NONE)
                {
                    transform.GetChild(1).gameObject.SetActive(true);
                    transform.GetChild(1).GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[0];
                }
                break;

                // Ghost
            case STATUS.GHOST:
                // Same pattern: recipe slot 7 is paired with ingredient slot and sprite index 6.
                transform.GetChild(1).gameObject.SetActive(false);
                if (GameMaster.GM.Save.Data.COLLECTION[7] == SaveSystem.COLLECTABLE.NONE)
                {
                    transform.GetChild(1).gameObject.SetActive(true);
                    transform.GetChild(1).GetChild(0).GetComponent<SpriteRenderer>().sprite = GameMaster.GM.UI.ITEMS[6];
                }
                break;
            case STATUS.TAVERN:
                break;
        }
    }

    /// <summary>
    /// Clears both answer flags that Reply sets.
    /// </summary>
    private void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }

    /// <summary>
    /// Entry point for talking to her. Each recipe spot first checks its own recipe slot. If that
    /// slot is done, she hands out the food. Otherwise any pending ingredient is turned in, and if
    /// none is pending she asks for the missing one.
    /// </summary>
    public void Chat()
    {
        Chatter.Clear();
        NPCSettings.FacePlayer();
        switch (POS_STATE)
        {
            case STATUS.FLOAT:
                if (GameMaster.GM.Save.Data.COLLECTION[5] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    // Gift of the food
                    FOOD_READY();
                }
                else
                {

                    // INGREDIENT_CHECK looks at all five ingredient pairs, not just this spot's.
                    // Handing over chocolate at the FLOAT spot therefore completes the WING
                    // recipe, and this spot still asks for flour next time.
                    if (INGREDIENT_CHECK())
                    {
                        // Recipe Check
                        INGREDIENT_TURNIN();
                    }
                    else
                    {
                        // Missing Ingredient
                        MISSING_INGREDIENT();
                    }
                }
                break;
            case STATUS.WING:
                if (GameMaster.GM.Save.Data.COLLECTION[3] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    // Gift of the food
                    FOOD_READY();
                }
                else
                {

                    if (INGREDIENT_CHECK())
                    {
                        // Recipe Check
                        INGREDIENT_TURNIN();
                    }
                    else
                    {
                        // Missing Ingredient
                        MISSING_INGREDIENT();
                    }
                }
                break;
            case STATUS.FIRE:
                if (GameMaster.GM.Save.Data.COLLECTION[1] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    // Gift of the food
                    FOOD_READY();
                }
                else
                {

                    if (INGREDIENT_CHECK())
                    {
                        // Recipe Check
                        INGREDIENT_TURNIN();
                    }
                    else
                    {
                        // Missing Ingredient
                        MISSING_INGREDIENT();
                    }
                }
                break;
            case STATUS.GHOST:
                if (GameMaster.GM.Save.Data.COLLECTION[7] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    // Gift of the food
                    FOOD_READY();
                }
                else
                {

                    if (INGREDIENT_CHECK())
                    {
                        // Recipe Check
                        INGREDIENT_TURNIN();
                    }
                    else
                    {
                        // Missing Ingredient
                        MISSING_INGREDIENT();
                    }
                }
                break;
            case STATUS.FLIGHT:
                if (GameMaster.GM.Save.Data.COLLECTION[9] == SaveSystem.COLLECTABLE.COLLECTED)
                {
                    // Gift of the food
                    FOOD_READY();
                }
                else
                {

                    if (INGREDIENT_CHECK())
                    {
                        // Recipe Check
                        INGREDIENT_TURNIN();
                    }
                    else
                    {
                        // Missing Ingredient
                        MISSING_INGREDIENT();
                    }
                }
                break;
            // CITY, TAVERN and ARCADE. The order of priority is: first meeting, then ingredient
            // turn-in, then one quest event, then one greeting, then the repeating small talk.
            default:
                // Meet writes STAGE0 into Quests[ID], so this branch runs only on the first
                // conversation unless FLOAT or FLOUR has already set that stage.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.NULL)
                {
                    Meet();
                }
                else
                {
                    if (INGREDIENT_CHECK())
                    {
                        // Recipe Check
                        INGREDIENT_TURNIN();
                    }
                    else
                    {
                        // An event takes priority over the greeting and also counts as the
                        // greeting. After one event, Evented stays true, so later EventCheck hits
                        // on this instance fall through to the greeting or small talk.
                        if(EventCheck() && !Evented)
                        {
                            // Random.Range with int bounds excludes the upper bound, so DICE lands
                            // in 0–99 and each variant has an even chance.
                            DICE = Random.Range(0, 100);
                            Greeted = true;
                            Evented = true;
                            FireEvent();
                        }
                        else if (!Greeted)
                        {
                            DICE = Random.Range(0, 100);
                            Greeted = true;
                            Greet();
                        }
                        else
                        {
                            // Clears any EVENTED value left over so that later checks start open.
                            E_STATE = EVENT_STATUS.OPEN;
                            NormalLoop();
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Repeating small talk. The outer branch depends on whether quest 20 is complete, and DICE
    /// picks between two exchanges. For example, DICE 73 with quest 20 complete plays the
    /// bakery-name exchange.
    /// </summary>
    public void NormalLoop()
    {
        // Quest 20 is complete once NEW_HIRE has run, so these lines take place after she has been
        // hired.
        if (GameMaster.GM.Save.Data.Quests[20] == SaveSystem.Quest.QUESTCOMPLETE)
        {
            if (DICE >= 50)
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "I WONDER WHAT I'LL CALL IT.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(1, 5, "CALL WHAT?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "MY BAKERY!*I'VE NEVER REALLY THOUGHT*ABOUT IT.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(1, 4, "YOU SHOULD ASK BARAX.*HE'LL COME UP WITH A GREAT*PUN NAME.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "HM.*I'M NOT SURE I WANT THE NAME OF*MY INVESTMENT TO BE A JOKE.", NameString, 7));
            }
            else
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "SARIAH PROVIDES ME WITH ALL*SORTS OF INGREDIENTS.*I'M GETTING TO TRY ALL SORTS*OF NEW THINGS.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(1, 4, "OH YEAH?*WHEN DO CHIME AND I GET TO TRY*THESE NEW THINGS?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "HM. . .*ONCE THEY ARE PERFECT.*THEY STILL NEED A BIT OF*TWEAKING.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(1, 4, "IF YOU EVER NEED TASTE TESTERS*YOU KNOW WHO TO CALL.", "BELLE", 8));
            }
        }
        else
        {
            if (DICE >= 50)
            {
                Chatter.Add(UI.CreateSpeech(1, 7, "NO REALLY WHY ARE YOU STARING*AT IT?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "OH YOU KNOW.*JUST DREAMING ABOUT THE*FUTURE.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(1, 4, "AH,*I GET IT.*WITH WHAT YOU CAN DO I'M*SURE YOU'LL MAKE IT IN NO TIME.", "BELLE", 8));
            }
            else
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "HM. . .*WHATS WRONG WITH MS. ELINORE?", NameString, 7));
                Chatter.Add(UI.CreateSpeech(1, 7, "WHAT'S THE CUT SHE'S GIVING*YOU?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "WELL AFTER HER CUT,*TAXES,*HANDLING FEES,*ADVERTISING FEES-", NameString, 7));
                Chatter.Add(UI.CreateSpeech(1, 8, "OH CLAIRE. . .", "BELLE", 8));
            }
        }

        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// One-time greeting that uses the same two-way split as NormalLoop: quest 20 complete or not,
    /// then DICE at or above 50.
    /// </summary>
    void Greet()
    {
        if (GameMaster.GM.Save.Data.Quests[20] == SaveSystem.Quest.QUESTCOMPLETE)
        {
            if (DICE >= 50)
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "HELLO BELLE.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(1, 4, "HOW ARE YOU LIKING IT CLAIRE?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "IT'S WONDERFUL.*SARIAH IS PAYING ME WELL TOO.*I THINK SHE REALLY LIKES MY*SWEETS.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(1, 4, "THAT'S GREAT!*I BET YOU'LL HAVE YOUR OWN*PLACE IN NO TIME.", "BELLE", 8));
            }
            else
            {
                Chatter.Add(UI.CreateSpeech(1, 4, "IT SMELLS DIVINE IN HERE.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "WAIT TILL YOU TASTE WHAT I'M*MAKING.", NameString, 7));
            }
        }
        else
        {
            if (DICE >= 50)
            {
                Chatter.Add(UI.CreateSpeech(1, 4, "HEY CLAIRE.", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "HELLO BELLE.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(1, 5, "WHY ARE YOU STARING AT THIS*BUILDING?*", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "OH NO REASON.", NameString, 7));
            }
            else
            {
                Chatter.Add(UI.CreateSpeech(ID, 0, "HM.*GOODNESS I AM TIRED.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(1, 5, "WHY'S THAT?", "BELLE", 8));
                Chatter.Add(UI.CreateSpeech(ID, 0, "JUST RAN A DELIVERY TO ELINORE.*SHE'S SELLING QUITE A LOT OF*MY GOODS!*ISN'T THAT GREAT?", NameString, 7));
                Chatter.Add(UI.CreateSpeech(1, 8, "ELINORE?*OH GOSH YOU ARE WORKING WITH*HER?", "BELLE", 8));
            }
        }
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// First meeting. Writing STAGE0 before the chat opens marks her as met, so the next Chat skips
    /// this method.
    /// </summary>
    public void Meet()
    {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        Chatter.Add(UI.CreateSpeech(ID, 0, "HM.*I DON'T THINK WE'VE MET.*I'M CLAIRE LOVELY TO MEET*YOU.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "BELLE,*NICE TO MEET YOU TOO.", "BELLE", 8));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Only turns her toward the player; no dialogue is built.
    /// </summary>
    public void ReactEmote()
    {
        NPCSettings.FacePlayer();
    }

    /// <summary>
    /// Decides whether FireEvent has anything to play, using the same conditions in the same order
    /// as FireEvent. FireEvent plays dialogue only in cases this method returns true for, so both
    /// must change together.
    /// </summary>
    bool EventCheck()
    {
        // While an event is marked as played in E_STATE, nothing else is offered.
        if(E_STATE == EVENT_STATUS.EVENTED) { return false; }

        // Quest 17 at STAGE1 offers the dating-advice scene, but only while advice slot 6 is still
        // NONE. FireEvent sets that slot, so the scene plays once per save.
        if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1)
        {
            if(GameMaster.GM.Save.Data.DATING_ADVICE[6] == SaveSystem.COLLECTABLE.NONE) 
            {
                return true;
            }
        }

        // Quest 20 stages 1 and 4 are the job offer and the new-hire scene.
        switch (GameMaster.GM.Save.Data.Quests[20])
        {
            case SaveSystem.Quest.STAGE1: { return true; }
            case SaveSystem.Quest.STAGE4: { return true; }
        }

        // Quest 25 stages 3, 4 and 5 all lead to a cake dialogue: the request, a reminder, or the
        // handover.
        switch (GameMaster.GM.Save.Data.Quests[25])
        {
            case SaveSystem.Quest.STAGE3: { return true; }
            case SaveSystem.Quest.STAGE4: { return true; }
            case SaveSystem.Quest.STAGE5: { return true; }
        }

        return false;
    }

    /// <summary>
    /// Asks for this spot's ingredient. Only recipe spots add lines. Chat reaches this method only
    /// from recipe spots, so the chat never opens empty.
    /// </summary>
    void MISSING_INGREDIENT()
    {
        switch (POS_STATE)
        {
            case STATUS.FLOAT:
                // Visiting the FLOAT spot first also counts as meeting her, so the city Meet scene
                // is skipped later.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.NULL)
                {
                    GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
                }

                Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE GOT THE PERFECT IDEA*FOR A RECIPE TO HELP YOU.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'M ONLY MISSING ONE*INGREDIENT THOUGH . . .", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU BRING ME SOME*cloud flour I CAN WHIP*SOMETHING TOGETHER IN NO TIME!", NameString, 7));
                break;
            
            case STATUS.WING:
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE GOT THE PERFECT IDEA*FOR A RECIPE TO HELP YOU.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'M ONLY MISSING ONE*INGREDIENT THOUGH . . .", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU BRING ME SOME*divine chocolate*I CAN WHIP SOMETHING TOGETHER*IN NO TIME!", NameString, 7));
                break;

            case STATUS.FIRE:
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE GOT THE PERFECT IDEA*FOR A RECIPE TO HELP YOU.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'M ONLY MISSING ONE*INGREDIENT THOUGH . . .", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU BRING ME AN*ignis chili*I CAN WHIP SOMETHING TOGETHER*IN NO TIME!", NameString, 7));
                break;

            case STATUS.GHOST:
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE GOT THE PERFECT IDEA*FOR A RECIPE TO HELP YOU.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'M ONLY MISSING ONE*INGREDIENT THOUGH . . .", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU BRING ME A*spirit fruit*I CAN WHIP SOMETHING TOGETHER*IN NO TIME!", NameString, 7));
                break;

            case STATUS.FLIGHT:
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE GOT THE PERFECT IDEA*FOR A RECIPE TO HELP YOU.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'M ONLY MISSING ONE*INGREDIENT THOUGH . . .", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU BRING ME A*star bean*I CAN WHIP SOMETHING TOGETHER*IN NO TIME!", NameString, 7));
                break;
        }

        // Opens whatever lines the switch above added.
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// True when any recipe slot is still NONE while its ingredient slot (the index just below it)
    /// is COLLECTED. For example, COLLECTION[4] COLLECTED with [5] NONE returns true at the third
    /// check. It returns false when every recipe is done or no ingredient is held.
    /// </summary>
    bool INGREDIENT_CHECK()
    {
        if (GameMaster.GM.Save.Data.COLLECTION[1] == SaveSystem.COLLECTABLE.NONE && GameMaster.GM.Save.Data.COLLECTION[0] == SaveSystem.COLLECTABLE.COLLECTED)
        {
            return true;
        }
        
        if (GameMaster.GM.Save.Data.COLLECTION[3] == SaveSystem.COLLECTABLE.NONE && GameMaster.GM.Save.Data.COLLECTION[2] == SaveSystem.COLLECTABLE.COLLECTED)
        {
            return true;
        }

        if (GameMaster.GM.Save.Data.COLLECTION[5] == SaveSystem.COLLECTABLE.NONE && GameMaster.GM.Save.Data.COLLECTION[4] == SaveSystem.COLLECTABLE.COLLECTED)
        {
            return true;
        }

        if (GameMaster.GM.Save.Data.COLLECTION[7] == SaveSystem.COLLECTABLE.NONE && GameMaster.GM.Save.Data.COLLECTION[6] == SaveSystem.COLLECTABLE.COLLECTED)
        {
            return true;
        }

        if (GameMaster.GM.Save.Data.COLLECTION[9] == SaveSystem.COLLECTABLE.NONE && GameMaster.GM.Save.Data.COLLECTION[8] == SaveSystem.COLLECTABLE.COLLECTED)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// Flour turn-in. It also marks her as met, like the FLOAT branch of MISSING_INGREDIENT,
    /// because this turn-in can happen before any Meet.
    /// </summary>
    void FLOUR()
    {
        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.NULL)
        {
            GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        }
        
        Chatter.Add(UI.CreateSpeech(ID, 0, "PERFECT!*THAT'S cloud flour!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU DIDN'T FIND IT IN SOME*OLD CHEST DID YOU?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I'LL MAKE YOU skycakes*ANYTIME YOU WANT AS THANKS.", NameString, 7));

        // Marking slot 5 stops INGREDIENT_CHECK from matching this pair again and makes the FLOAT
        // spot switch to FOOD_READY.
        GameMaster.GM.Save.Data.COLLECTION[5] = SaveSystem.COLLECTABLE.COLLECTED;
    } 

    void PEPPER()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU FOUND AN ignis chili!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BE CAREFUL NOT TO TOUCH*YOUR EYES AFTER HANDLING IT!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "SWEET AND SPICY UNITED. . .*A DANGEROUS COMBINATION!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NOW I CAN WHIP UP*blaze cupcakes ANYTIME!*THANKS FOR YOUR HELP, BELLE!", NameString, 7));

        // Completes recipe slot 1, which the FIRE spot checks.
        GameMaster.GM.Save.Data.COLLECTION[1] = SaveSystem.COLLECTABLE.COLLECTED;
    } 

    void CHOCOLATE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "IS THAT SOME divine chocolate?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I CAN BARELY RESIST EATING IT.*IT LOOKS SO TASTY. . .", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . .", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, ". . . OOPS!*SORRY I GOT DISTRACTED FOR*A SECOND THERE!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "ANYTIME YOU WANT angel donuts,*HELP YOURSELF!", NameString, 7));

        // Completes recipe slot 3, which the WING spot checks.
        GameMaster.GM.Save.Data.COLLECTION[3] = SaveSystem.COLLECTABLE.COLLECTED;
    } 

    void BEAN()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH COOL,*A star bean!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WITH THIS, SLEEP IS*FINALLY OPTIONAL!*THINK OF ALL THE TIME*I'LL HAVE TO BAKE!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NOW I CAN BREW star espresso!*THANKS FOR YOUR HELP!", NameString, 7));

        // Completes recipe slot 9, which the FLIGHT spot checks.
        GameMaster.GM.Save.Data.COLLECTION[9] = SaveSystem.COLLECTABLE.COLLECTED;
    }

    /// <summary>
    /// Fruit turn-in; unlike the other ingredients, it also grants achievement 36.
    /// </summary>
    void FRUIT()
    {
        GameMaster.GM.GrantAchievement(36);
        Chatter.Add(UI.CreateSpeech(ID, 0, "WOAH,*CREEPY!*A spirit fruit!", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "DOESN'T IT LOOK LIKE IT'S*STARING AT YOU?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NOW I CAN MAKE phantom flan!*IT'S SCARY DELICIOUS.*THANKS!", NameString, 7));
        

        // Completes recipe slot 7, which the GHOST spot checks.
        GameMaster.GM.Save.Data.COLLECTION[7] = SaveSystem.COLLECTABLE.COLLECTED;
    }

    /// <summary>
    /// Turns in every pending ingredient at once. The five checks do not depend on each other, so
    /// holding both chili and flour adds the PEPPER and FLOUR lines to one chat and completes both
    /// recipes.
    /// </summary>
    void INGREDIENT_TURNIN()
    {
        // Recipe Check
        if (GameMaster.GM.Save.OverallData.ACHIEVEMENTS[35] != SaveSystem.ACHIEVEMENT.COMPLETED)
        {
            // The first turn-in of any ingredient grants achievement 35. The COMPLETED check keeps
            // later turn-ins from granting it again.
            GameMaster.GM.GrantAchievement(35);
        }

        // Hides the ingredient preview that Awake showed. At CITY, TAVERN or ARCADE this hides
        // whatever the child at index 1 is.
        transform.GetChild(1).gameObject.SetActive(false);
        // Each builder sets its own recipe slot after adding its lines. A pair matched here will
        // not match again, either later in this call or in future calls.
        if (GameMaster.GM.Save.Data.COLLECTION[1] == SaveSystem.COLLECTABLE.NONE && GameMaster.GM.Save.Data.COLLECTION[0] == SaveSystem.COLLECTABLE.COLLECTED)
        {
            PEPPER();
        }

        if (GameMaster.GM.Save.Data.COLLECTION[3] == SaveSystem.COLLECTABLE.NONE && GameMaster.GM.Save.Data.COLLECTION[2] == SaveSystem.COLLECTABLE.COLLECTED)
        {
            CHOCOLATE();
        }

        if (GameMaster.GM.Save.Data.COLLECTION[5] == SaveSystem.COLLECTABLE.NONE && GameMaster.GM.Save.Data.COLLECTION[4] == SaveSystem.COLLECTABLE.COLLECTED)
        {
            FLOUR();
        }

        if (GameMaster.GM.Save.Data.COLLECTION[7] == SaveSystem.COLLECTABLE.NONE && GameMaster.GM.Save.Data.COLLECTION[6] == SaveSystem.COLLECTABLE.COLLECTED)
        {
            FRUIT();
        }

        if (GameMaster.GM.Save.Data.COLLECTION[9] == SaveSystem.COLLECTABLE.NONE && GameMaster.GM.Save.Data.COLLECTION[8] == SaveSystem.COLLECTABLE.COLLECTED)
        {
            BEAN();
        }

        // The chat opens only after all matching builders have added their lines, so they play in
        // order: chili, chocolate, flour, fruit, bean.
        GameMaster.GM.UI.InitiateChat(Chatter);
        // Everywhere except CITY, the sibling at index 0 under the same parent is switched on and
        // its Pickup is set up as food. The parent must therefore have such a child at TAVERN and
        // ARCADE as well as at the recipe spots.
        if (POS_STATE != STATUS.CITY)
        {
            transform.parent.GetChild(0).gameObject.SetActive(true);
            transform.parent.GetChild(0).gameObject.GetComponent<Pickup>().Enable_Food();
        }
    }

    /// <summary>
    /// Lines for a spot whose recipe is already done. Each case names the food for that spot.
    /// </summary>
    void FOOD_READY()
    {
        switch (POS_STATE)
        {
            // FLOAT
            case STATUS.FLOAT:
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE MADE SOME skycakes*FOR YOU.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "TAKE AS MANY AS YOU WANT!*SINCE THEY'RE LIGHTER THAN*AIR, YOU'LL LOSE WEIGHT*THE MORE YOU EAT!", NameString, 7));
                break;

            // WING
            case STATUS.WING:
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE MADE SOME angel donuts*FOR YOU.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "WHEN I EAT THESE, I FEEL LIKE*I COULD SPROUT WINGS AND*LEAVE MY WORRIES BEHIND . . .", NameString, 7));
                break;

            // FIRE 
            case STATUS.FIRE:
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE MADE SOME blaze cupcakes*FOR YOU.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "SPICY AND SWEET - MY FAVORITE!*PLEASE AVOID EATING NEAR*FLAMMABLE OBJECTS OR INDOORS.", NameString, 7));
                break;

            case STATUS.GHOST:
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE MADE SOME phantom flan*FOR YOU.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "WATCH YOUR STEP AFTER*EATING THIS! THE TASTE IS SO*OTHERWORLDY, YOU MIGHT JUST*PASS THROUGH THINGS . . .", NameString, 7));
                break;
            case STATUS.FLIGHT:
                Chatter.Add(UI.CreateSpeech(ID, 0, "I'VE MADE SOME star espresso*FOR YOU.", NameString, 7));
                Chatter.Add(UI.CreateSpeech(ID, 0, "ONLY ONE AT A TIME THOUGH!*I THINK TWO MAY ACTUALLY*BE FATAL.", NameString, 7));
                break;
        }
        GameMaster.GM.UI.InitiateChat(Chatter);
    }


    /// <summary>
    /// Plays at most one event per call, checked in priority order: dating advice, then the cake
    /// quest (25), then the job quest (20). Each block that plays sets E_STATE to EVENTED, which
    /// makes the next blocks skip.
    /// </summary>
    void FireEvent()
    {
        if(E_STATE == EVENT_STATUS.OPEN)
        {
            // Marks the advice slot before the dialogue, so EventCheck will not offer this scene
            // again even if the chat is cut short.
            if(GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1)
            {
                if(GameMaster.GM.Save.Data.DATING_ADVICE[6] == SaveSystem.COLLECTABLE.NONE) 
                {
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.DATING_ADVICE[6] = SaveSystem.COLLECTABLE.COLLECTED;
                    DATING_ADVICE();
                }
            }
        }

        if (E_STATE == EVENT_STATUS.OPEN)
        {
            // Cake quest. STAGE3 moves straight to STAGE5 with the request, so STAGE4 here only
            // plays a reminder and is never written by this class.
            switch (GameMaster.GM.Save.Data.Quests[25])
            {
                case SaveSystem.Quest.STAGE3:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[25] = SaveSystem.Quest.STAGE5;
                    REQUEST_CAKE();
                    break;
                case SaveSystem.Quest.STAGE4:
                    E_STATE = EVENT_STATUS.EVENTED;
                    CAKE_REMINDER();
                    break;
                case SaveSystem.Quest.STAGE5:
                    // Both COLLECTION[21] and [22] must be COLLECTED for the cake to be handed
                    // over and quest 25 set to STAGE6. If only one is collected, the result is the
                    // same as if neither were: a reminder plays.
                    if(GameMaster.GM.Save.Data.COLLECTION[21] == SaveSystem.COLLECTABLE.COLLECTED)
                    {
                        if (GameMaster.GM.Save.Data.COLLECTION[22] == SaveSystem.COLLECTABLE.COLLECTED)
                        {
                            E_STATE = EVENT_STATUS.EVENTED;
                            GameMaster.GM.Save.Data.Quests[25] = SaveSystem.Quest.STAGE6;
                            GET_CAKE();
                        }
                        else
                        {
                            E_STATE = EVENT_STATUS.EVENTED;
                            CAKE_REMINDER();
                        }
                    }
                    else
                    {
                        E_STATE = EVENT_STATUS.EVENTED;
                        CAKE_REMINDER();
                    }
                    break;
            }
        }

        if (E_STATE == EVENT_STATUS.OPEN)
        {
            // Job quest. STAGE1 moves to STAGE2 with the offer. This class leaves quest 20 at
            // STAGE2 or STAGE3. At STAGE4 the tavern copy completes the quest.
            switch (GameMaster.GM.Save.Data.Quests[20])
            {
                case SaveSystem.Quest.STAGE1:
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.Quests[20] = SaveSystem.Quest.STAGE2;
                    JOB_OFFER();
                    break;
                case SaveSystem.Quest.STAGE4:
                    // Once QUESTCOMPLETE is written, SpawnCheck hides the city copy and shows the
                    // tavern copy on the next load, and Greet and NormalLoop switch to their
                    // post-hire lines.
                    GameMaster.GM.Save.Data.Quests[20] = SaveSystem.Quest.QUESTCOMPLETE;
                    E_STATE = EVENT_STATUS.EVENTED;
                    NEW_HIRE();
                    break;
            }
        }

        // Reset so the next call starts open. Evented in Chat is what stops a second event on this
        // instance.
        E_STATE = EVENT_STATUS.OPEN;
    }

     /// <summary>
     /// Offer scene that plays when quest 20 is at STAGE1; FireEvent has already moved the quest to
     /// STAGE2.
     /// </summary>
     void JOB_OFFER()
    {

        Chatter.Add(UI.CreateSpeech(1, 4, "CLAIRE I'VE GOT THE PERFECT*OPPORTUNITY FOR YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I'M LISTENING.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "HAVE YOU HEARD OF THE*HEARTHINN?*SARIAH IS LOOKING TO HIRE*SOMEONE TO MAKE BAKED GOODS*AND TREATS.*YOU'LL HAVE A FULL KITCHEN*WITH LIMITLESS SUPPLIES.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HM.*YOU KNOW,*THAT DOES SOUND PERFECT.*OR AT THE VERY LEAST CLOSE*ENOUGH.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "SHE'LL PAY A HECK OF A LOT*BETTER THAN ELINORE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I'LL GO SPEAK WITH HER.*THANK YOU FOR PASSING ALONG THIS*LOVELY OPPORTUNITY.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "WHAT ARE FRIENDS FOR,*RIGHT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YES!*FRIENDS INDEED.", NameString, 7));

        GameMaster.GM.UI.InitiateChat(Chatter);
    }

     /// <summary>
     /// Scene where she is hired, played at STAGE4. It grants achievement 19. Quest 20 is already
     /// QUESTCOMPLETE when this runs.
     /// </summary>
     void NEW_HIRE()
    {
        GameMaster.GM.GrantAchievement(19);
        Chatter.Add(UI.CreateSpeech(ID, 0, "HM.*THIS WILL DO FOR NOW.*THANK YOU BELLE.*WITH WHAT SARIAH AGREED TO PAY*ME I'LL BE ABLE TO BUY MY*DREAM BAKERY IN NO TIME.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "HAPPY TO HELP OUT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "AS THANKS I WILL PROVIDE YOU*WITH WHATEVER SNACKS YOU'D*LIKE TO TAKE WITH YOU FREE*OF CHARGE.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 6, "SERIOUSLY?*UNLIMITED TREATS?*ARE YOU SURE?*CHIME CAN REALLY PUT IT AWAY.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HM.*WHAT ARE FRIENDS FOR YES?", NameString, 7));

        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Dating-advice scene. FireEvent has already marked DATING_ADVICE[6] as collected.
    /// </summary>
    void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HELLO AGAIN BELLE.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "HEY CLAIRE.*GOT A MINUTE?*I THINK YOU'D BE THE PERFECT*PERSON TO ASK.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "YOU HAVE MY ATTENTION.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT'S THE PERFECT DATING*ADVICE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "ISN'T IT OBVIOUS?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "WHY NOT TELL ME JUST FOR FUN?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HM.*ALRIGHT.*OBVIOUSLY IT IS TO SMELL NICE.*NO ONE WANTS TO BE STUCK WITH*THE SCENT OF DIRT OR SCALES*FORBID GARLIC.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT'S WRONG WITH GARLIC?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HM.*I'M JUDGING YOU RIGHT NOW.*SORRY.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "ALL GOOD.", "BELLE", 8));

        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Cake request. FireEvent has already moved quest 25 from STAGE3 to STAGE5.
    /// </summary>
    void REQUEST_CAKE()
    {

        Chatter.Add(UI.CreateSpeech(1, 5, "HEY CLAIRE.*ANY CHANCE YOU'D DO A SPECIAL*BIRTHDAY CAKE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HM.*WELL YOU KNOW ME.*IT WILL HAVE TO BE PERFECT.*FOR THAT I WILL NEED THE*PERFECT INGREDIENTS.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "WHAT DO YOU NEED?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I HEAR SARIAH HAS A SECRET*SUPPLIER OF THE GREATEST MILK*EVER TASTED.*. . .*HM.*OH BOTHER. . .", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "AND THE OTHER THING?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL THERE'S A HONEY ELINORE*TOLD ME ABOUT.*IT SOUNDED LIKE IT WOULD BE*PERFECT.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 7, "GREAT.*ELINORE.*THIS IS GOING TO BE ONE*EXPENSIVE BIRTHDAY CAKE.", "BELLE", 8));

        GameMaster.GM.UI.InitiateChat(Chatter);
    }

     /// <summary>
     /// Reminder used at cake stage 4, and at stage 5 while either ingredient slot is missing.
     /// </summary>
     void CAKE_REMINDER()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "ANY LUCK WITH THOSE INGREDIENTS*FROM SARIAH AND ELINORE?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 0, "STILL WORKING ON IT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "ALRIGHT.*I'M LOOKING FORWARD TO IT.*I'VE GOT THE PERFECT IDEA FOR*THE DECORATIONS.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "THIS IS GOING TO BE ONE HECK*OF A CAKE.", "BELLE", 8));

        GameMaster.GM.UI.InitiateChat(Chatter);
    }

     /// <summary>
     /// Cake handover. FireEvent has already set quest 25 to STAGE6, so no cake event matches
     /// afterwards.
     /// </summary>
     void GET_CAKE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HERE IT IS.*THE PERFECT BIRTHDAY CAKE!*I HOPE SHE ENJOYS IT.", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 4, "YOU'VE REALLY OUTDONE*YOURSELF CLAIRE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "HM?*WHAT DO YOU MEAN?*IT'S PERFECT.*DID YOU EXPECT*ANYTHING ELSE?", NameString, 7));
        Chatter.Add(UI.CreateSpeech(1, 5, "FAIR.", "BELLE", 8));

        GameMaster.GM.UI.InitiateChat(Chatter);
    }


    /// <summary>
    /// Records a yes/no answer in QYes or QNo and clears Chatter for whatever dialogue follows. It
    /// does not reset the other flag; QuestionReset does that.
    /// </summary>
    public void Reply(bool Yes)
    {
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

    /// <summary>
    /// Makes sure only one of the city and tavern copies is active, based on quest 20. Recipe spots
    /// and ARCADE are never hidden here.
    /// </summary>
    public void SpawnCheck()
    {
        switch (POS_STATE)
        {
            // The city copy disappears from STAGE4 onward, because by then she has moved to the
            // tavern.
            case STATUS.CITY:
                switch (GameMaster.GM.Save.Data.Quests[20])
                {
                    case SaveSystem.Quest.STAGE4:
                    case SaveSystem.Quest.QUESTCOMPLETE:
                        gameObject.SetActive(false);
                        break;
                }
                break;
            // The tavern copy exists only at STAGE4 or QUESTCOMPLETE and is switched off for every
            // other stage, including NULL. Together with the CITY case, exactly one copy stays
            // active.
            case STATUS.TAVERN:
                switch (GameMaster.GM.Save.Data.Quests[20])
                {
                    case SaveSystem.Quest.STAGE4: { break; }
                    case SaveSystem.Quest.QUESTCOMPLETE: { break; }
                    default:
                        gameObject.SetActive(false);
                        break;
                }
                break;
        }
    }
}
