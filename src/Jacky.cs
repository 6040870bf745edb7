/*
 * Drives the dialogue of one NPC, JACKY, whose placed instance picks a conversation from POS_STATE
 * and from quest stages in the shared save data. Awake caches sibling components and may hide the
 * object at once. After that, Chat is the entry point: it clears the shared Chatter list, lets one
 * branch or helper fill it with speech lines, and hands it to GameMaster.GM.UI.InitiateChat. MEET
 * and CACTUS_NEW advance this NPC's own quest entry, the SWAMP4 scene advances a separate non-NPC
 * quest, and FireEvent writes a one-time dating-advice collectable. A single random roll per
 * instance, DICE, picks among three small-talk scripts.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each placed copy keeps its own Greeted, DICE and E_STATE, while quest progress lives in
/// GameMaster.GM.Save.Data and is shared by all copies.
/// </summary>
public class JACKY : MonoBehaviour {
    //Local 
    private Interactable Int;
    /// <summary>
    /// Filled from this GameObject in Awake. Chat and ReactEmote call NPCSettings.FacePlayer, so an
    /// NPC component must sit on the same object.
    /// </summary>
    private NPC NPCSettings;
    /// <summary>
    /// Reused speech buffer: Chat clears it, then one branch appends lines and passes this same
    /// list to InitiateChat. The helpers never clear it, so calling one outside Chat would append
    /// to the previous conversation.
    /// </summary>
    private List<UI.Speech> Chatter = new List<UI.Speech>();

    //NPC specific
    private int ID = 64;
    /// <summary>
    /// Speaker name passed with every JACKY line.
    /// </summary>
    private string NameString = "JACKY";
    private int QID;
    /// <summary>
    /// Holds a value from 0 to 99, because Random.Range with int bounds excludes the upper bound.
    /// It is rolled on the first qualifying Chat and then kept, so the same small-talk script
    /// repeats for as long as this component lives.
    /// </summary>
    private int DICE;
    /// <summary>
    /// Greeted guards that roll and is never reset in this class.
    /// </summary>
    private bool Greeted, GenericSaid, Evented;

    private Animator Anim, EmoteAnim;

    private NPC.QuestionState Question;
    /// <summary>
    /// Set by Reply. Neither flag is ever cleared, so after a yes and a later no both are true.
    /// </summary>
    private bool QYes, QNo;
    public enum EVENT_STATUS { OPEN , EVENTED}; 
    /// <summary>
    /// Per-instance guard for the dating-advice event. FireEvent moves it from OPEN to EVENTED, and
    /// nothing here moves it back.
    /// </summary>
    public EVENT_STATUS E_STATE;
    public enum STATUS { CACTUS , GREVENFEL, CRYPT_GATE , CIRCUS_HOLLOW, RUINS_HOLLOW, SWAMP_HOLLOW , SWAMP4 };
    /// <summary>
    /// Says which placement this instance represents. SpawnCheck reads it in Awake, and Chat and
    /// MEET read it to choose dialogue, so it must be set on the component before Awake runs.
    /// CRYPT_GATE has no dialogue branch of its own.
    /// </summary>
    public STATUS POS_STATE;
    private enum QuestionState { NULL, Marriage, MercantileQuest, RepItem, RepQuestion, Minigame, Special };
    /// <summary>
    /// Caches sibling components, then decides visibility once. SpawnCheck reads GameMaster.GM and
    /// its save data, so those must already exist when this object wakes.
    /// </summary>
    void Awake()
    {
        Int = GetComponent<Interactable>(); Anim = GetComponent<Animator>();  NPCSettings = GetComponent<NPC>();
        SpawnCheck();
    }
    /// <summary>
    /// Entry point for talking, dispatching on POS_STATE and then on quest stage. The SWAMP4
    /// branches return early and the others break. Most branches turn to the player before queuing
    /// lines; RUINS_HOLLOW and SWAMP_HOLLOW turn after InitiateChat, and SWAMP4 turns only in its
    /// first-visit branch.
    /// </summary>
    public void Chat() {
        // Must come first, because every branch below appends to Chatter rather than replacing it.
        Chatter.Clear();
        switch (POS_STATE) {
            // Uses non-NPC quest slot 29 rather than this NPC's own entry. At STAGE0 the arrow
            // discovery plays once and the slot is immediately set to QUESTCOMPLETE, so the next
            // talk falls to the QUESTCOMPLETE script.
            case STATUS.SWAMP4: 
                if (GameMaster.GM.Save.Data.NON_NPC_QUESTS[29] == SaveSystem.Quest.STAGE0) { GameMaster.GM.Save.Data.NON_NPC_QUESTS[29] = SaveSystem.Quest.QUESTCOMPLETE;
                    NPCSettings.FacePlayer();
                    Chatter.Add(UI.CreateSpeech(1, 7, "WHAT ARE YOU DOING HERE?", "BELLE", 8)); 
                    Chatter.Add(UI.CreateSpeech(ID, 0, "I FOUND THE MOST PECULIAR*THING.*THERE WAS A CHILD HERE*STRUCK BY ONE OF THESE*ARROWS.", NameString, 5)); 
                    Chatter.Add(UI.CreateSpeech(1, 6, "OH MY GOSH,*WERE THEY OK?", "BELLE", 8)); 
                    Chatter.Add(UI.CreateSpeech(ID, 1, "FINE ENOUGH,*IT SEEMED.*ONCE I REMOVED THE ARROW SHE*YELLED ABOUT GRAVEN AND*STORMED OFF.*MORE IMPORTANTLY. . .*THESE ARROWS ARE ENCHANTED*WITH UNUSUAL MAGIC.*PETRIFICATION.*STUDYING THESE IS A RARE*OPPORTUNITY.", NameString, 5));  GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL); return; }
                if (GameMaster.GM.Save.Data.NON_NPC_QUESTS[29] == SaveSystem.Quest.QUESTCOMPLETE) {
                    Chatter.Add(UI.CreateSpeech(1, 7, "I CAN'T IMAGINE TURNING*SOMEONE ELSE INTO STONE.*THAT SOUNDS AWFUL.", "BELLE", 8));
                    Chatter.Add(UI.CreateSpeech(ID, 0, "IT'S QUITE A POWERFUL*MAGIC.*IT DOESN'T MATTER HOW*STRONG YOU ARE IF YOU ARE*TURNED TO STONE.", NameString, 5)); 
                    Chatter.Add(UI.CreateSpeech(ID, 1, "I'D NEVER STOOP SO LOW AS*TO INFLICT IT ON ANOTHER.*I ONLY WISH TO RELEASE*THOSE SUBJECTED TO THIS*AWFUL MAGIC.", NameString, 5)); GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                    return; 
                }
                // Speaks the same lines as the fallback below; only the early return differs.
                if (GameMaster.GM.Save.Data.NON_NPC_QUESTS[29] == SaveSystem.Quest.STAGE2) {
                    Chatter.Add(UI.CreateSpeech(ID, 1, "DEMONS NEVER DIE.*RADIS' RETURN IS FORTOLD.", NameString, 5)); 
                    Chatter.Add(UI.CreateSpeech(1, 7, "WHAT?", "BELLE", 8));  
                    Chatter.Add(UI.CreateSpeech(ID, 2, "HM?*DID I SAY SOMETHING ODD?*SORRY ABOUT THAT.", NameString, 5)); GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                    return;
                }
                // Reached for any stage of slot 29 other than STAGE0, QUESTCOMPLETE and STAGE2.
                Chatter.Add(UI.CreateSpeech(ID, 1, "DEMONS NEVER DIE.*RADIS' RETURN IS FORTOLD.", NameString, 5));
                Chatter.Add(UI.CreateSpeech(1, 7, "WHAT?", "BELLE", 8)); 
                Chatter.Add(UI.CreateSpeech(ID, 2, "HM?*DID I SAY SOMETHING ODD?*SORRY ABOUT THAT.", NameString, 5));
                GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                break; 
            // The three hollow placements share one script and differ only in the location word.
            case STATUS.CIRCUS_HOLLOW:
                NPCSettings.FacePlayer();
                Chatter.Add(UI.CreateSpeech(ID, 1, "HERE TO INVESTIGATE THE*HOLLOW UNDER THE CARNIVAL*AS WELL?", NameString, 5)); 
                Chatter.Add(UI.CreateSpeech(1, 7, "NO?", "BELLE", 8)); 
                Chatter.Add(UI.CreateSpeech(ID, 2, "OH.*OK.*WELL,", NameString, 5)); 
                Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU ARE DARING ENOUGH TO*GO DOWN THERE BE CAREFUL.*THE HOLLOW IS QUITE*dangerous.", NameString, 5)); GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                break; 
            case STATUS.RUINS_HOLLOW:
                Chatter.Add(UI.CreateSpeech(ID, 1, "HERE TO INVESTIGATE THE*HOLLOW UNDER THE RUIN*AS WELL?", NameString, 5)); 
                Chatter.Add(UI.CreateSpeech(1, 7, "NO?", "BELLE", 8)); 
                Chatter.Add(UI.CreateSpeech(ID, 2, "OH.*OK.*WELL,", NameString, 5)); 
                // Here FacePlayer follows InitiateChat, the reverse of the carnival order.
                Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU ARE DARING ENOUGH TO*GO DOWN THERE BE CAREFUL.*THE HOLLOW IS QUITE*dangerous.", NameString, 5)); GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL); NPCSettings.FacePlayer();
                break; 
            case STATUS.SWAMP_HOLLOW:
                Chatter.Add(UI.CreateSpeech(ID, 1, "HERE TO INVESTIGATE THE*HOLLOW UNDER THE SWAMP*AS WELL?", NameString, 5)); 
                Chatter.Add(UI.CreateSpeech(1, 7, "NO?", "BELLE", 8)); 
                Chatter.Add(UI.CreateSpeech(ID, 2, "OH.*OK.*WELL,", NameString, 5)); 
                Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU ARE DARING ENOUGH TO*GO DOWN THERE BE CAREFUL.*THE HOLLOW IS QUITE*dangerous.", NameString, 5));GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL); NPCSettings.FacePlayer(); 
                break; 
            // Chooses by this NPC's quest entry. INACTIVE means a first meeting here, and STAGE0
            // means the player was met elsewhere, since MEET's default path leaves STAGE0. Any
            // later stage gets the event or small talk.
            case STATUS.CACTUS:
                NPCSettings.FacePlayer();
                switch (GameMaster.GM.Save.Data.Quests[ID]) {
                    case SaveSystem.Quest.INACTIVE: MEET(); break;
                    case SaveSystem.Quest.STAGE0: CACTUS_NEW(); break;
                    default:
                        // Example: a first roll of 70 makes every later visit to this instance
                        // play the first CACTUS_CHAT script.
                        if (!Greeted) {DICE = Random.Range(0, 100); Greeted = true; }
                        // When the dating-advice save conditions hold, the event replaces small
                        // talk for this visit.
                        if (EventCheck()) { FireEvent(); }
                        else { CACTUS_CHAT(); }
                        break;
                }
                break;
            case STATUS.GREVENFEL:
                NPCSettings.FacePlayer();
                // A meeting here goes through MEET's default path and leaves STAGE0. A later talk
                // here then goes straight to the event or CITY_CHAT, while the next talk at CACTUS
                // plays CACTUS_NEW.
                if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE) {MEET(); return; }
                if (!Greeted) { DICE = Random.Range(0, 100); Greeted = true; }
                if (EventCheck()) { FireEvent(); }
                else { CITY_CHAT(); }
            break;
            // Covers CRYPT_GATE: the NPC turns and DICE is rolled, but no conversation is started.
            default:
                NPCSettings.FacePlayer();
                var Quest = GameMaster.GM.Save.Data.Quests[ID];
                if (!Greeted) { DICE = Random.Range(0, 100); Greeted = true; }
                break;
        }
    }
    /// <summary>
    /// First-meeting dialogue. It marks the quest STAGE0, and the CACTUS path immediately
    /// overwrites that with STAGE1 because the full tour of the home is given there. Other
    /// placements leave STAGE0 so that CACTUS_NEW can deliver the tour later. It relies on Chat
    /// having cleared Chatter.
    /// </summary>
    public void MEET() {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;
        switch (POS_STATE) {
            case STATUS.CACTUS:
                GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
                Chatter.Add(UI.CreateSpeech(ID, 0, "YOU THERE, I QUITE LIKE*YOUR FRIEND.", NameString, 5)); 
                Chatter.Add(UI.CreateSpeech(1, 5, "YOU MEAN CHIME?", "BELLE", 8)); 
                Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT IS HE?", NameString, 5)); 
                Chatter.Add(UI.CreateSpeech(1, 5, "I DUNNO.*A BELL I GUESS?", "BELLE", 8)); 
                Chatter.Add(UI.CreateSpeech(ID, 0, "AH,*SO YOU DO NOT KNOW?", NameString, 5)); 
                Chatter.Add(UI.CreateSpeech(1, 4, "NOT REALLY.*I JUST FOUND HIM WHEN I*WAS LITTLE AND GREW UP*WITH HIM.", "BELLE", 8)); 
                Chatter.Add(UI.CreateSpeech(ID, 0, "HOW INTERESTING.*CALL ME JACKY.", NameString, 5)); 
                Chatter.Add(UI.CreateSpeech(1, 4, "BELLE.*NICE TO MEET YOU.", "BELLE", 8));  
                Chatter.Add(UI.CreateSpeech(ID, 1, "YOU MUST HAVE KEEN EYES*TO HAVE FOUND MY HOME.*EYES THAT COULD SURELY*SEE THE MYSTERIES OUR*PAST HAVE LEFT BEHIND FOR*US.", NameString, 5)); 
                Chatter.Add(UI.CreateSpeech(1, 5, "WHAT IS THIS PLACE?", "BELLE", 8)); 
                Chatter.Add(UI.CreateSpeech(ID, 1, "IT'S MY HOME!*I'VE BEEN GATHERING*THINGS FROM ALL OVER*THE ISLAND ABOVE AND BELOW*TO CREATE THIS COLLECTION.*MOST INTERESTING OF ALL ARE*THESE RUNES.*SOMEONE QUITE POWERFUL*IMBUED THEM WITH SELF*SUSTAINING MAGICAL ENERGY.*I THINK THERE ARE SPELLS*ONE CAN ACTIVATE BY STRIKING*THEM IN THE RIGHT*SEQUENCE.", NameString, 5)); 
                Chatter.Add(UI.CreateSpeech(1, 7, "SOUNDS RISKY.*DO YOU EVEN KNOW WHAT*THESE SPELLS COULD BE?", "BELLE", 8)); 
                Chatter.Add(UI.CreateSpeech(ID, 0, "THIS IS WHY I HAVEN'T YET*TRIED ANY COMBINATIONS.*FOR ALL I KNOW ONE SPELL*COULD WIPE CLEAN THE*ISLAND.*ANOTHER PERHAPS,*PETRIFY ME.", NameString, 5)); 
                Chatter.Add(UI.CreateSpeech(ID, 1, "HARDLY WORTH THE RISK*BUT CERTAINLY*INTERESTING FRAGMENTS OF THE*PAST.", NameString, 5)); GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                break;
        default:
                Chatter.Add(UI.CreateSpeech(ID, 0, "YOU THERE, I QUITE LIKE*YOUR FRIEND.", NameString, 5)); 
                Chatter.Add(UI.CreateSpeech(1, 5, "YOU MEAN CHIME?", "BELLE", 8)); 
                Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT IS HE?", NameString, 5)); 
                Chatter.Add(UI.CreateSpeech(1, 5, "I DUNNO.*A BELL I GUESS?", "BELLE", 8)); 
                Chatter.Add(UI.CreateSpeech(ID, 0, "AH,*SO YOU DO NOT KNOW?", NameString, 5)); 
                Chatter.Add(UI.CreateSpeech(1, 4, "NOT REALLY.*I JUST FOUND HIM WHEN I*WAS LITTLE AND GREW UP*WITH HIM.", "BELLE", 8)); 
                Chatter.Add(UI.CreateSpeech(ID, 1, "HOW INTERESTING.*YOU SHOULD COME VISIT ME*AT oath's rest SOMETIME.*WE CAN TALK ABOUT HISTORY.*IF YOU CAN FIND ME THAT IS.*CALL ME JACKY.", NameString, 5)); 
                Chatter.Add(UI.CreateSpeech(1, 4, "BELLE.*NICE TO MEET YOU.", "BELLE", 8)); 
                Chatter.Add(UI.CreateSpeech(ID, 0, "LIKEWISE.", NameString, 5)); GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
                break;
        }
    }
    /// <summary>
    /// Gives the home tour to a player already met elsewhere, and sets STAGE1 so that later CACTUS
    /// visits fall to the event or CACTUS_CHAT.
    /// </summary>
    private void CACTUS_NEW() {
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;
        Chatter.Add(UI.CreateSpeech(ID, 0, "NICE WORK,*YOU MUST HAVE KEEN EYES TO*FIND MY HOME.*EYES THAT COULD SURELY*SEE THE MYSTERIES OUR*PAST HAVE LEFT BEHIND FOR*US.", NameString, 5)); 
        Chatter.Add(UI.CreateSpeech(1, 0, "HELLO AGAIN JACKY.*WHAT IS THIS PLACE?", "BELLE", 8)); 
        Chatter.Add(UI.CreateSpeech(ID, 1, "IT'S MY HOME!*I'VE BEEN GATHERING*THINGS FROM ALL OVER*THE ISLAND ABOVE AND BELOW*TO CREATE THIS COLLECTION.*MOST INTERESTING OF ALL ARE*THESE RUNES.*SOMEONE QUITE POWERFUL*IMBUED THEM WITH SELF*SUSTAINING MAGICAL ENERGY.*I THINK THERE ARE SPELLS*ONE CAN ACTIVATE BY STRIKING*THEM IN THE RIGHT*SEQUENCE.", NameString, 5)); 
        Chatter.Add(UI.CreateSpeech(1, 7, "SOUNDS RISKY.*DO YOU EVEN KNOW WHAT*THESE SPELLS COULD BE?", "BELLE", 8)); 
        Chatter.Add(UI.CreateSpeech(ID, 0, "THIS IS WHY I HAVEN'T YET*TRIED ANY COMBINATIONS.*FOR ALL I KNOW ONE SPELL*COULD WIPE CLEAN THE*ISLAND.*ANOTHER PERHAPS,*PETRIFY ME.", NameString, 5)); 
        Chatter.Add(UI.CreateSpeech(ID, 1, "HARDLY WORTH THE RISK*BUT CERTAINLY*INTERESTING FRAGMENTS OF THE*PAST.", NameString, 5)); GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    
    /// <summary>
    /// Picks one of three scripts from DICE: 66 to 99 (34 values), 33 to 65 and 0 to 32 (33 values
    /// each). Example: DICE 40 fails the first test and passes the second, which gives the
    /// pilgrimage script. It expects Chatter already cleared and DICE already rolled; with no roll
    /// DICE is 0 and the last script plays.
    /// </summary>
    public void CITY_CHAT() {
        if (DICE >= 66) {
            Chatter.Add(UI.CreateSpeech(ID, 1, "HELLO AGAIN BELLE.*KEEPING YOUR EYES OPEN FOR*PIECES OF HISTORY?", NameString, 5)); 
            Chatter.Add(UI.CreateSpeech(1, 5, "NOT REALLY NO.", "BELLE", 8)); 
            Chatter.Add(UI.CreateSpeech(ID, 2, "HOW SAD.*THIS ISLAND WAS THE SITE OF*THE START OF COLORGRAVE'S*WAR.*IT WAS HERE IT ALL BEGAN AND*ENDED.*YOU LIVE IN A PLACE SO RICH*IN HISTORY AND YET YOU DO NOT*CARE?", NameString, 5)); 
            Chatter.Add(UI.CreateSpeech(1, 0, "NOT REALLY.*IT'S JUST NOT SOMETHING I'M*INTERESTED IN I GUESS.", "BELLE", 8)); 
            Chatter.Add(UI.CreateSpeech(ID, 0, "IS THERE SOMETHING YOU ARE*INTERESTED IN?*THEY SAY A DISTRACTED MIND*CAN'T FIND PLEASURE BEYOND*ITS FIXATION.*WHAT HAUNTS YOUR THOUGHTS*BELLE?", NameString, 5)); }
        else if (DICE >= 33) {
            Chatter.Add(UI.CreateSpeech(1, 5, "YOU DON'T LOOK LIKE YOU ARE*FROM HERE.", "BELLE", 8)); 
            Chatter.Add(UI.CreateSpeech(ID, 0, "INDEED.*I CAME HERE ON PILGRIMAGE*TO oath's rest JUST*BEFORE THE SEAS BEGAN TO*ROIL.*NOW I'VE HAD TO MAKE THIS ISLAND*MY HOME.", NameString, 5)); 
            Chatter.Add(UI.CreateSpeech(1, 3, "I'M SO SORRY, THAT'S*TERRIBLE.", "BELLE", 8)); 
            Chatter.Add(UI.CreateSpeech(ID, 1, "NOT QUITE SO.*BETWEEN THE RUINS, LIBRARIES*AND THE HOLLOW I'VE FOUND*PLENTY TO STUDY AND DO.*I AM A STUDENT OF HISTORY*AFTER ALL AND THIS ISLAND*IS QUITE THE TEACHER.", NameString, 5)); 
            Chatter.Add(UI.CreateSpeech(1, 4, "LEARNED ANYTHING COOL?", "BELLE", 8)); 
            Chatter.Add(UI.CreateSpeech(ID, 1, "DID YOU KNOW THIS ISLAND WAS*ALSO WHERE RADIS THE DEMON*CALLED HOME?*THEY SAY SHE KILLED THE*magic eaters SEEKING TO LEAVE*THEM EXTINCT.", NameString, 5)); 
            Chatter.Add(UI.CreateSpeech(1, 5, "magic eaters?", "BELLE", 8)); 
            Chatter.Add(UI.CreateSpeech(ID, 1, "MHM.*BUT SOMETHING TELLS ME A FEW*MANAGED TO SURVIVE HER.*HOPEFULLY I CAN STUDY ONE*SOME DAY.", NameString, 5)); }
         else {
            Chatter.Add(UI.CreateSpeech(ID, 0, "KNOW ANY NICE BOYS BELLE?", NameString, 5)); 
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT?", "BELLE", 8)); 
            Chatter.Add(UI.CreateSpeech(ID, 0, "I THINK IT'S ABOUT TIME I TAKE*A LOVER.*oath's rest IS SUCH A BEAUTIFUL*BUT LONELY PLACE.", NameString, 5)); 
            Chatter.Add(UI.CreateSpeech(1, 0, "I DON'T REALLY KNOW ANYONE*SINGLE.*LYLE TECHNICALLY IS BUT HE'S*ALSO SEEING MULTIPLE PEOPLE,*SO. . .", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 1, "SOUNDS LIKE QUITE THE*CHALLENGE.*I DO LOVE THOSE.", NameString, 5)); }
        // A single InitiateChat runs after whichever band was chosen, since each band only
        // appends.
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Uses the same three DICE bands as CITY_CHAT, with history stories told at the home. For
    /// example, 66 is the lowest roll that gives the Radis story, and 65 gives the Lorebright one.
    /// </summary>
    public void CACTUS_CHAT() {
        if (DICE >= 66) {
            Chatter.Add(UI.CreateSpeech(ID, 1, "HERE TO HEAR MORE*HISTORY?", NameString, 5)); 
            Chatter.Add(UI.CreateSpeech(1, 0, "SURE I GUESS.*WHAT'S THE STORY FOR*TODAY?", "BELLE", 8)); 
            Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU HEARD OF*RADIS THE DEMON?", NameString, 5)); 
            Chatter.Add(UI.CreateSpeech(1, 7, "NOT REALLY.*WHO WAS SHE?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "ONE OF THE FIRST TITLED.*AMONG THE FEW WHO COULD*STAND TOE TO TOE WITH*SIGRID.*AFTER THE WAR WITH*COLORGRAVE ENDED,*RADIS AND HER ALLIES*DETERMINED TO CREATE A*NEW WORLD.*ONE WHERE POWER DETERMINED*POSITION.*WHERE ALL WERE TRAINED AND*READIED FOR WAR.*SHE BEGAN SLAUGHTERING WHAT*WERE CALLED magic eaters,*HUNTING THEM TO EXTINCTION*BEFORE SIGRID MANAGED TO*STOP HER.", NameString, 5)); 
            Chatter.Add(UI.CreateSpeech(1, 3, "SHE SOUNDS AWFUL.", "BELLE", 8)); 
            Chatter.Add(UI.CreateSpeech(ID, 0, "SOMETIMES I WONDER.*WERE SHE REALLY SO*HATEFUL SURELY SHE WOULD*HAVE HELD MALICE OR AT THE*VERY LEAST A SEED.*THE THOUGHT THAT SHE COULD*HAVE DONE THIS ALL WITH*RIGHTEOUS INTENTION IS*CERTAINLY POSSIBLE.", NameString, 5)); 
            Chatter.Add(UI.CreateSpeech(1, 2, "THAT'S HORRIBLE.", "BELLE", 8)); 
            Chatter.Add(UI.CreateSpeech(ID, 1, "AND THUS HER TITLE*'THE DEMON'.", NameString, 5)); }
        
        else if (DICE >= 33) {
            Chatter.Add(UI.CreateSpeech(ID, 0, "CARE FOR A STORY?", NameString, 5)); 
            Chatter.Add(UI.CreateSpeech(1, 7, "DEPENDS.*IS THIS ONE DEPRESSING*AS WELL?", "BELLE", 8)); 
            Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU EVER SEEN THE TOWER*OF LOREBRIGHT OFF IN THE*SWAMPS?", NameString, 5)); 
            Chatter.Add(UI.CreateSpeech(ID, 2, "IT REMAINS ONE OF THE*LAST FEW STRUCTURES FROM*THAT ERA STILL STANDING.*EVEN HER GRAND LIBRARY*COLLAPSED TO RUINS,*THOUGH THE BASEMENT LEVELS*REMAIN MOSTLY INTACT.", NameString, 5)); 
            Chatter.Add(UI.CreateSpeech(1, 0, "WHAT ABOUT IT?", "BELLE", 8)); 
            Chatter.Add(UI.CreateSpeech(ID, 1, "I BROKE IN AND MANAGED TO*READ SOME WRITINGS SUPPOSEDLY*FROM LOREBRIGHT HERSELF.*AS YOU KNOW WE ARE ALL TOLD TO*FEAR AND BEWARE OF MALICE*YES?*THIS IS BECAUSE THE MOTHER OF*THE SCALES ARMADEL TOLD*THEM SO.*GAVE THEM GIFTS AND ADVICE TO*SAFEGUARD AGAINST IT.*ISN'T IT STRANGE A GOD WOULD*APPEAR WITH WHAT WOULD SEEM TO*BE HISTORY UNTOLD.", NameString, 5)); 
            Chatter.Add(UI.CreateSpeech(1, 5, "SHE'S A GOD.*WOULDN'T SHE JUST KNOW ABOUT*MALICE?", "BELLE", 8)); 
            Chatter.Add(UI.CreateSpeech(ID, 0, "POSSIBLY.*OR SHE'S A GOD WHO WATCHED HER*WORLD FALL TO MALICE AND CAME*HERE TO TRY AGAIN.", NameString, 5)); 
            Chatter.Add(UI.CreateSpeech(ID, 1, "EITHER WAY SEEMS RATHER CURIOUS*DON'T YOU THINK?", NameString, 5)); }
        else {
            Chatter.Add(UI.CreateSpeech(ID, 0, "SO BELLE,*CARE FOR ANOTHER STORY?", NameString, 5)); 
            Chatter.Add(UI.CreateSpeech(1, 7, "NOT IF IT HAS TO DO WITH DEATH*AND OR GODS.", "BELLE", 8)); 
            Chatter.Add(UI.CreateSpeech(ID, 0, "WELL THAT WILL CERTAINLY*NARROW IT DOWN.*YOU KNOW THE RING OF STONE*IN THE SKY?*DO YOU KNOW WHY IT IS THERE?", NameString, 5)); 
            Chatter.Add(UI.CreateSpeech(1, 5, "UH,*BECAUSE ARMADEL DID IT?", "BELLE", 8)); 
            Chatter.Add(UI.CreateSpeech(ID, 0, "NOT QUITE.*YOU SEE LONG AGO LEDAMRA HAD*THREE MOONS.*TWO OF THOSE WERE DESTROYED TO*FORM THE RING.", NameString, 5)); 
            Chatter.Add(UI.CreateSpeech(1, 5, "WHY WERE THEY DESTROYED?", "BELLE", 8)); 
            Chatter.Add(UI.CreateSpeech(ID, 1, "YOU SAID I CAN'T TALK ABOUT*DEATH.", NameString, 5)); 
            Chatter.Add(UI.CreateSpeech(1, 7, ". . .", "BELLE", 8)); }
        GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Clears Chatter and records the answer in QYes or QNo; it starts no conversation itself.
    /// </summary>
    public void Reply(bool Yes) {
        Chatter.Clear();
        switch (Question) {

        }
        if (Yes) {QYes = true;}
        else {QNo = true;}
    }
    /// <summary>
    /// Plays the dating advice at most once. The instance flag and the saved collectable are both
    /// set before the lines are queued, so a second call, or another JACKY instance reading the
    /// same save, finds the event already used. Quest slot 17 and advice slot 26 are tested the
    /// same way as in EventCheck.
    /// </summary>
    private void FireEvent() {
        if (E_STATE == EVENT_STATUS.OPEN) {
            if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1) {
                if (GameMaster.GM.Save.Data.DATING_ADVICE[26] == SaveSystem.COLLECTABLE.NONE) {
                    E_STATE = EVENT_STATUS.EVENTED;
                    GameMaster.GM.Save.Data.DATING_ADVICE[26] = SaveSystem.COLLECTABLE.COLLECTED;
                    DATING_ADVICE();
                }
            }
        }
    }
    /// <summary>
    /// Returns true only when Quests[17] is STAGE1 and DATING_ADVICE[26] is still NONE. It ignores
    /// E_STATE and changes nothing.
    /// </summary>
    private bool EventCheck() {
        if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1) {
            if (GameMaster.GM.Save.Data.DATING_ADVICE[26] == SaveSystem.COLLECTABLE.NONE) {return true;}
        }
        return false;
    }
    /// <summary>
    /// Appends the advice lines and opens the chat. It is called only from FireEvent, after the
    /// save has been updated.
    /// </summary>
    private void DATING_ADVICE() {
        Chatter.Add(UI.CreateSpeech(ID, 0, "HELLO AGAIN BELLE.", NameString, 5)); 
        Chatter.Add(UI.CreateSpeech(1, 0, "ANY CHANCE YOU'D HAVE*ADVICE FOR A GUY ON DATING?", "BELLE", 8)); 
        Chatter.Add(UI.CreateSpeech(ID, 0, "HM. . .*TIME.*IF YOU ARE GOING TO*BOTHER YOU HAVE TO COMMIT*TO PUTTING IN THE TIME.", NameString, 5)); 
        Chatter.Add(UI.CreateSpeech(ID, 1, "A RELATIONSHIP IS LIKE A*SEED.*YOU CAN'T JUST TOSS A SEED*INTO DIRT AND EXPECT IT TO*GROW.", NameString, 5)); 
        Chatter.Add(UI.CreateSpeech(ID, 0, "IT NEEDS CARE,*WATER AND ATTENTION.*SO MAKE SURE TO SET ASIDE*TIME OR YOU ARE JUST*WASTING SOMEONE ELSES.", NameString, 5)); GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
    }
    /// <summary>
    /// Only turns toward the player; no lines are queued and no chat starts.
    /// </summary>
    public void ReactEmote() { NPCSettings.FacePlayer();}
    /// <summary>
    /// The SWAMP4 instance stays active only while quest slot 29 is at STAGE0; any other placement
    /// is deactivated once GameMaster.GM.PC.Ball.STATUS is DEAD. This runs only from Awake, so
    /// later stage changes do not alter visibility through this method.
    /// </summary>
    private void SpawnCheck() { if (POS_STATE == STATUS.SWAMP4) { if (GameMaster.GM.Save.Data.NON_NPC_QUESTS[29] != SaveSystem.Quest.STAGE0){gameObject.SetActive(false);} } else { if (GameMaster.GM.PC.Ball.STATUS == JesterBall.STATE.DEAD) { gameObject.SetActive(false);} } }
}
