/*
 * Shows or hides one readable object from saved progress, and sends fixed text for it to the UI
 * dialogue through GameMaster.GM.UI; the enum field B picks which object it is. OnEnable reads
 * GameMaster.GM.Save.Data and switches the SpriteRenderer colour and the Collider2D together, so a
 * hidden book is both invisible and untouchable. AskToRead and Read share the Ask and Reading
 * lists. Each call clears them, fills them for the current B and hands one to InitiateChat.
 * AskToRead opens an INTERACT chat with a held follow-up question set on the UI, and Read opens a
 * NULL-type chat holding the object's pages.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One instance is one book-like object, and B decides both its visibility rule in OnEnable and its
/// text in AskToRead and Read. OnEnable writes to the SpriteRenderer and Collider2D through
/// GetComponent for every library entry. So the GameObject needs both components, or those cases
/// end in a NullReferenceException.
/// </summary>
public class BOOK : MonoBehaviour
{
    /// <summary>
    /// Unity stores an enum field by its integer value, so each scene object's B is saved as a
    /// number: LIBRARY1 is 0, BASEBOOK1 is 15, TEMPLE_TABLET 23, TEMPLE_STATUE 24 and LIBRARY16 25.
    /// Inserting or reordering members would change which entry existing objects point at, so new
    /// members belong at the end, where LIBRARY16 sits.
    /// </summary>
    public enum BOOKS
    {
        /// <summary>
        /// LIBRARY1 to LIBRARY15 have ordinals 0 to 14, the same indices OnEnable reads from the
        /// saved BOOKS array for them. The code writes each index out instead of casting the enum,
        /// so this match is kept by hand.
        /// </summary>
        LIBRARY1,
        LIBRARY2,
        LIBRARY3,
        LIBRARY4,
        LIBRARY5,
        LIBRARY6,
        LIBRARY7,
        LIBRARY8,
        LIBRARY9,
        LIBRARY10,
        LIBRARY11,
        LIBRARY12,
        LIBRARY13,
        LIBRARY14,
        LIBRARY15,

        /// <summary>
        /// Like the temple entries, the BASEBOOK entries have no case in OnEnable, so their sprite
        /// and collider keep whatever state the scene or other code gave them. They only take part
        /// in AskToRead and Read.
        /// </summary>
        BASEBOOK1,
        BASEBOOK2,
        BASEBOOK3,
        BASEBOOK4,
        BASEBOOK5,
        BASEBOOK6,
        BASEBOOK7,
        BASEBOOK8,

        /// <summary>
        /// The temple entries differ from the books in both dialogue methods: AskToRead gives them
        /// their own held question, and Read builds their text with Create_ANCIENT_Speech instead
        /// of CreateSpeech.
        /// </summary>
        TEMPLE_TABLET,
        TEMPLE_STATUE,

        /// <summary>
        /// Ordinal 25, so it has no slot in the saved BOOKS array; OnEnable shows it from
        /// Quests[16] instead.
        /// </summary>
        LIBRARY16,
    }

    /// <summary>
    /// As a public field of a MonoBehaviour it is serialized and editable in the Inspector. It is
    /// read on every OnEnable, AskToRead and Read call, so a runtime change affects the text on the
    /// next call but visibility only on the next enable.
    /// </summary>
    public BOOKS B;


    /// <summary>
    /// Unity calls OnEnable each time the component or its GameObject becomes active, so the result
    /// reflects the save data at that moment. A saved flag or quest that changes while the object
    /// stays active is not reflected until it is disabled and enabled again. Every visible branch
    /// sets white and enables the collider, and every hidden branch sets Color.clear and disables
    /// it, so the two never disagree. GameMaster.GM and its Save.Data must exist before the first
    /// enable.
    /// </summary>
    void OnEnable()
    {
        // Only the sixteen library entries have cases. For BASEBOOK and temple values nothing
        // matches and nothing is changed.
        switch (B)
        {
            case BOOKS.LIBRARY1:
                // LIBRARY1 reads index 0, and the cases up to LIBRARY15 need the saved array to
                // hold at least 15 entries. Only the value off hides the book; any other Books
                // value shows it.
                if (GameMaster.GM.Save.Data.BOOKS[0] == SaveSystem.Books.off)
                {
                    // Color.clear has zero alpha, so the sprite is not drawn visibly, and the
                    // disabled collider keeps the hidden book from being touched or triggered.
                    GetComponent<SpriteRenderer>().color = Color.clear;
                    GetComponent<Collider2D>().enabled = false;
                }
                else
                {
                    // Set explicitly rather than left alone, so an object hidden on an earlier
                    // enable shows again once its flag is no longer off. White leaves the sprite's
                    // own colours untinted.
                    GetComponent<SpriteRenderer>().color = Color.white;
                    GetComponent<Collider2D>().enabled = true;
                }
                break;
            case BOOKS.LIBRARY2:
                if (GameMaster.GM.Save.Data.BOOKS[1] == SaveSystem.Books.off)
                {
                    GetComponent<SpriteRenderer>().color = Color.clear;
                    GetComponent<Collider2D>().enabled = false;
                }
                else
                {
                    GetComponent<SpriteRenderer>().color = Color.white;
                    GetComponent<Collider2D>().enabled = true;
                }
                break;
            case BOOKS.LIBRARY3:
                if (GameMaster.GM.Save.Data.BOOKS[2] == SaveSystem.Books.off)
                {
                    GetComponent<SpriteRenderer>().color = Color.clear;
                    GetComponent<Collider2D>().enabled = false;
                }
                else
                {
                    GetComponent<SpriteRenderer>().color = Color.white;
                    GetComponent<Collider2D>().enabled = true;
                }
                break;
            case BOOKS.LIBRARY4:
                if (GameMaster.GM.Save.Data.BOOKS[3] == SaveSystem.Books.off)
                {
                    GetComponent<SpriteRenderer>().color = Color.clear;
                    GetComponent<Collider2D>().enabled = false;
                }
                else
                {
                    GetComponent<SpriteRenderer>().color = Color.white;
                    GetComponent<Collider2D>().enabled = true;
                }
                break;
            case BOOKS.LIBRARY5:
                if (GameMaster.GM.Save.Data.BOOKS[4] == SaveSystem.Books.off)
                {
                    GetComponent<SpriteRenderer>().color = Color.clear;
                    GetComponent<Collider2D>().enabled = false;
                }
                else
                {
                    GetComponent<SpriteRenderer>().color = Color.white;
                    GetComponent<Collider2D>().enabled = true;
                }
                break;
            case BOOKS.LIBRARY6:
                if (GameMaster.GM.Save.Data.BOOKS[5] == SaveSystem.Books.off)
                {
                    GetComponent<SpriteRenderer>().color = Color.clear;
                    GetComponent<Collider2D>().enabled = false;
                }
                else
                {
                    GetComponent<SpriteRenderer>().color = Color.white;
                    GetComponent<Collider2D>().enabled = true;
                }
                break;
            case BOOKS.LIBRARY7:
                // Example: a LIBRARY7 object checks BOOKS[6]. If that entry is off the book is
                // transparent with no collider; otherwise it is drawn in white with its collider
                // on.
                if (GameMaster.GM.Save.Data.BOOKS[6] == SaveSystem.Books.off)
                {
                    GetComponent<SpriteRenderer>().color = Color.clear;
                    GetComponent<Collider2D>().enabled = false;
                }
                else
                {
                    GetComponent<SpriteRenderer>().color = Color.white;
                    GetComponent<Collider2D>().enabled = true;
                }
                break;
            case BOOKS.LIBRARY8:
                if (GameMaster.GM.Save.Data.BOOKS[7] == SaveSystem.Books.off)
                {
                    GetComponent<SpriteRenderer>().color = Color.clear;
                    GetComponent<Collider2D>().enabled = false;
                }
                else
                {
                    GetComponent<SpriteRenderer>().color = Color.white;
                    GetComponent<Collider2D>().enabled = true;
                }
                break;
            case BOOKS.LIBRARY9:
                if (GameMaster.GM.Save.Data.BOOKS[8] == SaveSystem.Books.off)
                {
                    GetComponent<SpriteRenderer>().color = Color.clear;
                    GetComponent<Collider2D>().enabled = false;
                }
                else
                {
                    GetComponent<SpriteRenderer>().color = Color.white;
                    GetComponent<Collider2D>().enabled = true;
                }
                break;
            case BOOKS.LIBRARY10:
                if (GameMaster.GM.Save.Data.BOOKS[9] == SaveSystem.Books.off)
                {
                    GetComponent<SpriteRenderer>().color = Color.clear;
                    GetComponent<Collider2D>().enabled = false;
                }
                else
                {
                    GetComponent<SpriteRenderer>().color = Color.white;
                    GetComponent<Collider2D>().enabled = true;
                }
                break;
            case BOOKS.LIBRARY11:
                if (GameMaster.GM.Save.Data.BOOKS[10] == SaveSystem.Books.off)
                {
                    GetComponent<SpriteRenderer>().color = Color.clear;
                    GetComponent<Collider2D>().enabled = false;
                }
                else
                {
                    GetComponent<SpriteRenderer>().color = Color.white;
                    GetComponent<Collider2D>().enabled = true;
                }
                break;
            case BOOKS.LIBRARY12:
                if (GameMaster.GM.Save.Data.BOOKS[11] == SaveSystem.Books.off)
                {
                    GetComponent<SpriteRenderer>().color = Color.clear;
                    GetComponent<Collider2D>().enabled = false;
                }
                else
                {
                    GetComponent<SpriteRenderer>().color = Color.white;
                    GetComponent<Collider2D>().enabled = true;
                }
                break;
            case BOOKS.LIBRARY13:
                if (GameMaster.GM.Save.Data.BOOKS[12] == SaveSystem.Books.off)
                {
                    GetComponent<SpriteRenderer>().color = Color.clear;
                    GetComponent<Collider2D>().enabled = false;
                }
                else
                {
                    GetComponent<SpriteRenderer>().color = Color.white;
                    GetComponent<Collider2D>().enabled = true;
                }
                break;
            case BOOKS.LIBRARY14:
                if (GameMaster.GM.Save.Data.BOOKS[13] == SaveSystem.Books.off)
                {
                    GetComponent<SpriteRenderer>().color = Color.clear;
                    GetComponent<Collider2D>().enabled = false;
                }
                else
                {
                    GetComponent<SpriteRenderer>().color = Color.white;
                    GetComponent<Collider2D>().enabled = true;
                }
                break;
            case BOOKS.LIBRARY15:
                // LIBRARY15 is the last book checked against the array, at index 14, so indices 0
                // to 14 are the only ones this method reads from BOOKS.
                if (GameMaster.GM.Save.Data.BOOKS[14] == SaveSystem.Books.off)
                {
                    GetComponent<SpriteRenderer>().color = Color.clear;
                    GetComponent<Collider2D>().enabled = false;
                }
                else
                {
                    GetComponent<SpriteRenderer>().color = Color.white;
                    GetComponent<Collider2D>().enabled = true;
                }
                break;

            // LIBRARY16 ignores the BOOKS array and follows quest 16 instead.
            case BOOKS.LIBRARY16:

                // Quests must hold at least 17 entries. INACTIVE and STAGE0 both hide the book,
                // and any other value falls to default and shows it on the next enable.
                switch (GameMaster.GM.Save.Data.Quests[16])
                {
                    case SaveSystem.Quest.INACTIVE:
                        GetComponent<SpriteRenderer>().color = Color.clear;
                        GetComponent<Collider2D>().enabled = false;
                        break;
                    // STAGE0 is treated the same as INACTIVE, so the book stays hidden until
                    // Quests[16] holds some third value.
                    case SaveSystem.Quest.STAGE0:
                        GetComponent<SpriteRenderer>().color = Color.clear;
                        GetComponent<Collider2D>().enabled = false;
                        break;

                    // Any quest value other than the two above shows the book, including values
                    // this switch does not name.
                    default:
                        GetComponent<SpriteRenderer>().color = Color.white;
                        GetComponent<Collider2D>().enabled = true;
                        break;
                }
                break;
        }
    }
    /// <summary>
    /// Ask and Reading are created once per component and reused. Each dialogue method clears them
    /// first, so every call sends only lines for the current B. The same list instance is handed to
    /// InitiateChat every time, without being copied here.
    /// </summary>
    List<UI.Speech> Ask = new List<UI.Speech>();
    /// <summary>
    /// Holds the pages Read sends, one speech per entry, in the order they are added.
    /// </summary>
    List<UI.Speech> Reading = new List<UI.Speech>();
    /// <summary>
    /// Builds the prompt: one speech line naming the object, plus a follow-up question placed in
    /// GameMaster.GM.UI.HELD_QUESTION with QUE_QUESTION_TEXT set to true. Every defined value of B
    /// has a case, so Ask ends with exactly one line before the chat opens with
    /// QuestionType.INTERACT. No save data is read, so nothing here checks whether OnEnable hid the
    /// object.
    /// </summary>
    public void AskToRead()
    {
        // Clearing first keeps the previous prompt from being sent again along with the new one.
        Ask.Clear();

        switch (B)
        {
            // The temple cases set the held question themselves, and the shared check after the
            // switch skips them so it cannot replace their wording.
            case BOOKS.TEMPLE_TABLET:
                // Every prompt line uses the same fixed arguments around its text; only the text
                // differs between cases.
                Ask.Add(UI.CreateSpeech(0, 0, "THERE IS AN ANCIENT TABLET.", "", 0));
                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                // This wording is what the UI holds for the tablet and the statue, since the later
                // check leaves these two values untouched.
                GameMaster.GM.UI.HELD_QUESTION = "WILL YOU TRY TO*READ IT?";
                break;

            case BOOKS.TEMPLE_STATUE:
                // Same pattern as the tablet: one descriptive line here, the question text in
                // HELD_QUESTION.
                Ask.Add(UI.CreateSpeech(0, 0, "THE ANCIENT STATUE HAS A WORN*INSCRIPTION.", "", 0));
                GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
                GameMaster.GM.UI.HELD_QUESTION = "WILL YOU TRY TO*READ IT?";
                break;

            case BOOKS.LIBRARY1:
                // Library and base book prompts end with their own question line. The held
                // question for them, 'READ THE BOOK?', is set after the switch.
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'UNGIFTED'.*WILL YOU READ IT?", "", 0));
                break;
            case BOOKS.LIBRARY2:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'MOURN'S BANE'.*WILL YOU READ IT?", "", 0));
                break;
            case BOOKS.LIBRARY3:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'THE OATHBLADES'.*WILL YOU READ IT?", "", 0));
                break;
            case BOOKS.LIBRARY4:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'LIBRARIES OF LOREBRIGHT'.*WILL YOU READ IT?", "", 0));
                break;
            case BOOKS.LIBRARY5:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'ALL SCALES' DAY'.*WILL YOU READ IT?", "", 0));
                break;
            case BOOKS.LIBRARY6:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'TITLED'.*WILL YOU READ IT?", "", 0));
                break;
            case BOOKS.LIBRARY7:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'THE FIRST TITLED'.*WILL YOU READ IT?", "", 0));
                break;
            case BOOKS.LIBRARY8:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'THE WILDERNESS'.*WILL YOU READ IT?", "", 0));
                break;
            case BOOKS.LIBRARY9:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'MALICE'.*WILL YOU READ IT?", "", 0));
                break;
            case BOOKS.LIBRARY10:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'THE SCALE WAR'.*WILL YOU READ IT?", "", 0));
                break;
            case BOOKS.LIBRARY11:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'ARTIZANE'.*WILL YOU READ IT?", "", 0));
                break;
            case BOOKS.LIBRARY12:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'BLIND EVE'.*WILL YOU READ IT?", "", 0));
                break;
            case BOOKS.LIBRARY13:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'MAGIC EATERS'.*WILL YOU READ IT?", "", 0));
                break;
            case BOOKS.LIBRARY14:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'SIGRID'.*WILL YOU READ IT?", "", 0));
                break;
            case BOOKS.LIBRARY15:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'HYRAIN'.*WILL YOU READ IT?", "", 0));
                break;
            case BOOKS.LIBRARY16:
                // LIBRARY16 gets a prompt here whatever its quest state, since this method does
                // not consult Quests.
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'ARCHWAYS'.*WILL YOU READ IT?", "", 0));
                break;

            case BOOKS.BASEBOOK1:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'CHILDREN OF THE SCALES-*THE FORGEN'.*WILL YOU READ IT?", "", 0));
                break;
            case BOOKS.BASEBOOK2:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'CHILDREN OF THE SCALES-*THE HEARTHEN'.*WILL YOU READ IT?", "", 0));
                break;
            case BOOKS.BASEBOOK3:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'CHILDREN OF THE SCALES-*THE LOREN'.*WILL YOU READ IT?", "", 0));
                break;
            case BOOKS.BASEBOOK4:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'CHILDREN OF THE SCALES-*THE OATHEN'.*WILL YOU READ IT?", "", 0));
                break;
            case BOOKS.BASEBOOK5:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'CHILDREN OF THE SCALES-*THE MOURNLEN'.*WILL YOU READ IT?", "", 0));
                break;
            case BOOKS.BASEBOOK6:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'CHILDREN OF THE SCALES-*THE GAZEN'.*WILL YOU READ IT?", "", 0));
                break;
            case BOOKS.BASEBOOK7:
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'CHILDREN OF THE SCALES-*THE GRAVEN'.*WILL YOU READ IT?", "", 0));
                break;
            case BOOKS.BASEBOOK8:
                // BASEBOOK8's title drops the series prefix shared by BASEBOOK1 to BASEBOOK7.
                Ask.Add(UI.CreateSpeech(0, 0, "THE TITLE READS*'GREVENFEL'.*WILL YOU READ IT?", "", 0));
                break;
        }

        // Applies the common held question to every B except the two temple values. For LIBRARY3,
        // for example, both QUE_QUESTION_TEXT and HELD_QUESTION are written here, while for
        // TEMPLE_STATUE they keep the values set in its case.
        if (B != BOOKS.TEMPLE_TABLET && B != BOOKS.TEMPLE_STATUE)
        {
            // Every path through this method leaves QUE_QUESTION_TEXT true and HELD_QUESTION set
            // before the chat opens.
            GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
            GameMaster.GM.UI.HELD_QUESTION = "READ THE BOOK?";
        }


        // Both UI fields are written before this call, so anything InitiateChat reads from them
        // already matches the current B.
        GameMaster.GM.UI.InitiateChat(Ask, UI.QuestionType.INTERACT);
    }

    /// <summary>
    /// Sends the object's full text to the UI as a list of speech entries, opened with
    /// QuestionType.NULL instead of INTERACT. Each defined B adds one to four entries:
    /// TEMPLE_STATUE adds one, LIBRARY6 three and BASEBOOK8 four. It neither reads save data nor
    /// touches HELD_QUESTION or QUE_QUESTION_TEXT.
    /// </summary>
    public void Read()
    {
        // Ask is emptied too, so after a Read neither list still holds the prompt lines.
        Ask.Clear();
        // Clearing keeps pages from an earlier Read out of this one. The order of the Add calls
        // below is the order passed to InitiateChat.
        Reading.Clear();

        switch (B)
        {
            // Only the two temple cases use Create_ANCIENT_Speech; every book case uses
            // CreateSpeech with the same fixed arguments around its text.
            case BOOKS.TEMPLE_STATUE:
                // The statue has a single entry, the only case with just one.
                Reading.Add(UI.Create_ANCIENT_Speech(0, 0, "BE EVER WATCHFUL OF THE*SKIES.*FOR SHOULD HE COME ON*malevolent WINGS,*THERE IS NO HOPE.", "", 0));
                break;

            case BOOKS.TEMPLE_TABLET:
                // The tablet splits its text into two entries, added in reading order.
                Reading.Add(UI.Create_ANCIENT_Speech(0, 0, "THE SCALES WERE BORN.*EACH WAS GIVEN A GIFT FROM*THEIR MOTHER. EACH A GIFT*ESSENTIAL AGAINST WHAT*SHE HAD GROWN TO FEAR MOST,*malice.", "", 0));
                Reading.Add(UI.Create_ANCIENT_Speech(0, 0, "HAVING SEEN THE DANGERS IT*POSED-*NOT ONLY TO THE AFFLICTED,*BUT THOSE AROUND THEM-*SHE CAUTIONED HER*DAUGHTERS,*'BEWARE THE SEEDS OF MALICE*AND LET NOT THEM TAKE ROOT.*DO WHAT YOU MUST OR THIS*WORLD TOO COULD FALL.'", "", 0));
                break;

            // Each library and base book case adds two to four CreateSpeech entries. The strings,
            // asterisks and lower-case words included, go to the UI exactly as written here.
            case BOOKS.LIBRARY1:
                Reading.Add(UI.CreateSpeech(0, 0, "AFTER THE WAR ENDED AND ORDER*HAD BEEN RESTORED TO LEDAMRA,*CHILDREN BORN WITHOUT THE*GIFTS OF THE SCALES BEGAN TO*APPEAR.*IT WAS FEARED THAT THEY WERE*ILL OMENS.*SIGNS THAT WITH OUR SCALES*LOST, ALL MAGIC IN THE WORLD*WOULD SOON DISAPPEAR AS*WELL.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "MUCH TIME HAS PASSED,*HOWEVER,*AND BOTH UNGIFTED AND MAGIC*PERSIST.*IN RECENT TIMES IT HAS BECOME*LESS A POINT OF SUPERSTITION*AND MORE SO ONE OF CURIOUS*SCIENTIFIC INVESTIGATION.", "", 0));
                break;
            case BOOKS.LIBRARY2:
                Reading.Add(UI.CreateSpeech(0, 0, "THE SAYING GOES:*NOBODY CAN THROW A PARTY LIKE*A MOURNLEN!*ONCE A YEAR,*COMMUNITIES COME TOGETHER AND*BANISH THEIR SADNESS, PAIN,*AND ANGER TO PARTAKE IN A*CELEBRATION THAT LASTS FOR*SEVEN DAYS!", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "EVEN OUTSIDE OF THIS HOLIDAY,*THE MOURNLEN KEEP THEIR*SCALE'S WISH IN THEIR HEART TO*BE BRINGERS OF JOY TO LEDAMRA.", "", 0));
                break;
            case BOOKS.LIBRARY3:
                Reading.Add(UI.CreateSpeech(0, 0, "WHEN THE GRAVEN BEGAN TO*PREPARE FOR THEIR INVASION OF*THE MAINLAND AND ALL SEEMED*LOST,*A WEAKENED oathbind GATHERED*HER GREATEST WARRIORS TO HER*SIDE.*WITH THE LAST OF HER POWER*SHE BROKE HERSELF INTO*seventy seven blades.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "THE WARRIORS TOOK UP THESE*BLADES INFUSED WITH THEIR*DEITY'S POWER AND FINALLY*SLOWED THE RELENTLESS ADVANCE*OF THE GRAVEN.", "", 0));
                break;
            case BOOKS.LIBRARY4:
                Reading.Add(UI.CreateSpeech(0, 0, "HUGE TOWERING LIBRARIES ONCE*STOOD ALL ACROSS*hollore.*SCHOLARS AGGRESSIVELY COMPETED*TO BE ACCEPTED INTO THEM FOR*THE PRIVILEGE OF RESEARCH*AND SERVE UNDER THE SCALE*lorebright.*THIS ELITE GROUP WAS KNOWN*AS the order of the libram.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "THOUGH LOREBRIGHT IS NO LONGER*WITH US,*MUCH OF THE KNOWLEDGE SHE*GATHERED STILL REMAINS.*WITH TIME,*THE ORDER'S NUMBERS HAVE*DWINDLED AND MANY LIBRARIES*HAVE BEEN ABANDONED.*OTHERS ARE LEFT TO THE CARE OF*ONLY A SINGLE SCHOLAR.", "", 0));
                break;
            case BOOKS.LIBRARY5:
                Reading.Add(UI.CreateSpeech(0, 0, "all scales day CELEBRATES AND*HONORS ALL THE SCALES.*IT IS SAID THAT THE SCALES*THEMSELVES ONCE GATHERED*TOGETHER FOR THIS CELEBRATION*WITH THEIR CHILDREN,*BUT NOW IT SERVES AS A DAY OF*REMEMBRANCE.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "PEOPLE DON MASKS AND HOODED*ROBES TO HIDE THEMSELVES AND*GATHER TOGETHER TO LIGHT A*GRAND BONFIRE.*BEHIND THE SAFETY OF THEIR*DISGUISES,*THEY SPEAK WHAT WEIGHS ON*THEIR HEARTS TO HAVE THEM*BURN AWAY IN THE FIRE.", "", 0));
                break;
            case BOOKS.LIBRARY6:
                Reading.Add(UI.CreateSpeech(0, 0, "THE titled ARE POWERFUL WARRIORS*AND MAGES WHOSE SKILLS ARE*RECOGNIZED BY THE ENTIRE*WORLD.*THERE ARE SEVEN SEATS,*EACH WITH ITS OWN HISTORY AND*POLITICAL INFLUENCE.*SOME SEATS CARRY WITH THEM AN*ELEMENT OF LEGEND,*SUCH AS THE THIRD SEAT -*KNOWN AS THE BLOODY SEAT -*THAT NONE HAVE HELD FOR MORE*THAN 20 YEARS BEFORE BEING*KILLED BY THEIR SUCCESSOR.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "EACH TITLED HAS A MONIKER THAT*REFLECTS THEIR REPUTATION,*SUCH AS*sir toan 'the salamander',*BUT THEY ARE NOT THE ONLY ONES.*OTHER PEOPLE WHO HAVE EARNED*SUCH A REPUTATION ARE KNOWN*AS 'subtitled'.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "SUCCESSION IS DETERMINED BY*COMBAT BETWEEN TITLED AND*SUBTITLED.*THIS IS ONE OF THE FEW*SANCTIONED INSTANCES OF FIGHTING*AND IT ENSURES THAT THE MOST*FIT TO MEET POTENTIAL THREATS*ARE LEADING THE PEOPLE OF THE*WORLD.", "", 0));
                break;
            case BOOKS.LIBRARY7:
                // One entry can be long: this one holds LIBRARY7's whole list of names. Splitting
                // or merging entries changes how many items Reading passes to InitiateChat.
                Reading.Add(UI.CreateSpeech(0, 0, "IN THE YEARS DIRECTLY AFTER*THE WAR,*THE MOST POWERFUL OF INDIVIDUALS*CLASHED.*EACH WANTED TO SHAPE THE*WORLD TO SUIT THEIR IDEALS.*EVENTUALLY,*TWO SIDES WERE DRAWN.*ON THE SIDE OF ORDER AND*STRUCTURE FOUGHT*sigrid 'the enforcer',*zero 'the hero',*and magia 'the star'.*ON THE SIDE OF CHAOS AND*ANARCHY FOUGHT*radis 'the demon',*penbrook 'the clown',*hera 'the end',*and fluer 'the ashen'.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "IN THE END,*SIGRID AND HER ALLIES MANAGED*TO OVERPOWER THEIR ENEMIES.*AS THEY REBUILT THE WAR-TORN*WORLD,*SIGRID GAVE SIX OF HER ALLIES*A POSITION OF POWER IN*RECOGNITION OF THEIR STRENGTH*AND LOYALTY.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "THIS CAME TO BE KNOWN AS A*'title',*AND THE HOLDERS OF THE SEATS*THE 'titled'.*TO THIS DAY,*SIGRID RETAINS THE FIRST SEAT OF*THE TITLED.*NEITHER CHALLENGER NOR AGE HAS*CLAIMED IT FROM HER.", "", 0));
                break;
            case BOOKS.LIBRARY8:
                Reading.Add(UI.CreateSpeech(0, 0, "WHILE THE MIDLANDS OF LEDAMRA*HAVE BECOME ORDERED AND*PEACEFUL UNDER sigrid's*GUIDANCE,*THE POLES OF BOTH NORTH AND*SOUTH ARE MORE OR LESS IGNORED*AND LEFT TO THEIR OWN DEVICES.*IN THE NORTH,*THEY SAY THAT OVERGROWN TITANIC*BEASTS AND TRIBES OF SAVAGE*HEARTHEN ROAM A TREACHEROUS*LANDSCAPE.*TO THE SOUTH LIES A VOLCANIC*WASTELAND.*IT IS RUMORED THAT A LONG*FORGOTTEN CLAN OF FORGEN STILL*LIVE THERE.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "SIGRID LONG AGO DEEMED THESE*REGIONS TOO DANGEROUS TO*MAINTAIN ORDER IN AND RESTRICTS*TRAVEL TO THEM TO KEEP US SAFE*FROM THESE DANGERS.", "", 0));
                break;
            case BOOKS.LIBRARY9:
                Reading.Add(UI.CreateSpeech(0, 0, "HAVE YOU EVER HELD HATE IN*YOUR HEART?*ALLOWED YOUR RAGE TO FESTER?*FELT IT EATING AWAY AT YOUR*ENERGY AND MIND?*THE TEACHINGS AND CELEBRATIONS*OF THE SCALES NATURALLY TRY TO*TREAT THESE AFFLICTIONS OF*THE SPIRIT, BUT SOME ARE TOO*FAR GONE OR SIMPLY REFUSE TO*BE HELPED.*WITHIN THEM, THE SEEDS OF*malice TAKE ROOT.*IT TWISTS AND WARPS THEM.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "SHOULD THEY CONTINUE IN THIS*WAY,*THEIR DESIRE TO HARM OTHERS*WILL BEGIN TO MANIFEST AND*EVENTUALLY THEY WILL BECOME*A malevolent - DANGEROUS*CREATURES THAT CAN EVEN*RIVAL THE SCALES IN POWER.", "", 0));
                break;
            case BOOKS.LIBRARY10:
                Reading.Add(UI.CreateSpeech(0, 0, "A WAR OF SIX AGAINST ONE. . .*BY ALL ACCOUNTS,*THE rebelling scale SHOULD*HAVE BEEN SWIFTLY DEFEATED.*HOWEVER, THIS ONE SCALE AND*HER CHILDREN PROVED TO BE*MORE THAN ENOUGH OF A MATCH*AGAINST THE OTHER SIX.*ONE BY ONE THE SCALES FELL TO*THEIR VILE SISTER.*IF NOT FOR THE*masked dragon armadel,*I FEAR THAT WE WOULD HAVE*BEEN WIPED FROM THE FACE OF*LEDAMRA.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "NOW AS I GROW OLD,*I CANNOT HELP BUT RECALL*SEEING THE DRAGON FLYING*THROUGH THE SKY,*NEVER TO BE SEEN AGAIN.*THE SCALES CALLED IT THEIR*MOTHER WHEN THEY WERE STILL*WITH US.*PERHAPS DESTROYING HER OWN*DAUGHTER WAS TOO MUCH FOR HER*TO BEAR. . .", "", 0));
                break;
            case BOOKS.LIBRARY11:
                Reading.Add(UI.CreateSpeech(0, 0, "EARLY ON THIS FORGEN HOLIDAY,*ALL OF THE COMMUNITY IS*CALLED TO JOIN IN THE REPAIR*AND CLEANING OF HOMES AND*PUBLIC SPACES.*MAGNIFICENT SMELLS FILL THE AIR*AS ARTISAN CHEFS PREPARE A*BANQUET FOR THE PEOPLE.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "WHEN THE DAY'S WORK IS*FINISHED AND THE SUN BEGINS TO*SET, THE ARTISANS REVEAL*THEIR CREATIONS!*MUSIC, ART, FOOD AND DRINK ARE*ALL BROUGHT AND SHARED AMONG*THE COMMUNITY, STRENGTHENING THE*BONDS THAT CONNECT THEM*TOGETHER!", "", 0));
                break;
            case BOOKS.LIBRARY12:
                Reading.Add(UI.CreateSpeech(0, 0, "BEFORE THE LAST HARVEST OF THE*YEAR,*A NIGHT OF VIGILANCE AND*MISCHIEF BEGINS.*AS SOON AS THE SUN SETS, ONE*MUST BE WATCHFUL,*AS HARMLESS PRANKS AND SCARES*AWAIT THEM ROUND EVERY CORNER!", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "IN PRACTICE THE HOLIDAY IS ONE*THAT SEEMS EXCITING AND FULL*OF LIGHTHEARTED FUN,*BUT ITS TRUE PURPOSE IS A GRIM*PREPARATION FOR PEOPLE TO BE*WATCHFUL.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "TO KNOW BEHIND ANY CORNER,*BEHIND ANY MASK,*malice COULD BE LURKING.", "", 0));
                break;
            case BOOKS.LIBRARY13:
                Reading.Add(UI.CreateSpeech(0, 0, "NOT LONG AFTER THE SCALES WERE*GONE FROM THIS WORLD,*STRANGE CREATURES WERE NOTICED*LURKING IN THE RUINOUS*BATTLEFIELDS LEFT BY THE SCALE*WAR.*BEINGS WITH LIFE THAT BY ALL*MEANS SHOULDN'T HAVE IT.*RADIS THE DEMON CLAIMED THAT*THEY WERE MAGIC EATERS WHO*WOULD BRING FURTHER RUIN TO*LEDAMRA AND DISRUPT HER PLANS*OF LEADING THIS WORLD INTO A*NEW AGE OF MAGIC.*SHE AND HER FOLLOWERS HUNTED*THESE CREATURES INTO*EXTINCTION.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "LITTLE MORE IS KNOWN OF THESE*BEINGS,*AS THEY WERE DESTROYED BEFORE*THEY COULD BE OBSERVED FURTHER,*BUT BY ALL ACCOUNTS THEY*SEEMED HARMLESS.", "", 0));
                break;
            case BOOKS.LIBRARY14:
                Reading.Add(UI.CreateSpeech(0, 0, "THE FIRST SEAT OF THE titled*- ALSO KNOWN AS THE*'untouchable seat' -*HAS BEEN HELD BY ITS OWNER*SINCE ITS INCEPTION.*sigrid the enforcer HAS SERVED*THE PEOPLE OF LEDAMRA AS A*LEADER AND PROTECTOR,*RESHAPING IT INTO A FAR SAFER*AND PEACEFUL PLACE.*HER FIRST LAWS BANNED THE*PRACTICE AND RESEARCH OF*DANGEROUS MAGIC AND OF ALL*FIGHTING WITH THE EXCEPTION OF*CHALLENGES AGAINST THE TITLED*AND SUBTITLED SO THAT THE*SEATS CAN CHANGE HANDS TO*THE MOST CAPABLE.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "KNOWN BY FEW BUT REVERED BY*MANY,*WITHOUT SIGRID,*LEDAMRA WOULD NOT BE WHAT IT*IS TODAY.", "", 0));
                break;
            case BOOKS.LIBRARY15:
                Reading.Add(UI.CreateSpeech(0, 0, "WHILE MOST FOLLOW OUR LAWS AND*LIVE PEACEFUL LIVES,*THERE WILL ALWAYS BE THOSE WHO*GIVE NO PAUSE IN CAUSING HARM*TO OTHERS,*BE IT FOR GREED,*ANGER, OR SIMPLY SOME*TWISTED DESIRE TO DO HARM.*SIGRID,*IN HER MERCY,*DOES NOT ALLOW FOR EXECUTIONS*AND INSTEAD HAS ALL THOSE*WHO CANNOT LIVE IN SOCIETY*BE SENT TO HER FLOATING*PRISON OF hyrain.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "THE DEEPER INTO THE PRISON'S SIX*LEVELS YOU GO,*THE MORE SEVERE THE CRIMES OF*THOSE COMMITTED.*THE TOP TWO FLOORS ARE PETTY*THIEVES,*CHEATS,*AND BRAWLERS,*INCARCERATED ONLY UNTIL THEY*HAVE SHOWN THEY ARE READY*TO RETURN TO SOCIETY.*THOSE ON THE THIRD ARE SEEN AS*NIGH LOST CAUSES AND FEW*WILL EVER LEAVE.*THE PRISONERS OF THE FOURTH*LEVEL ARE LEFT TO BE*FORGOTTEN - THEIR KEYS*THROWN AWAY AS SOON AS THEY*ARE LOCKED UP.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "THE FIFTH FLOOR IS SAID TO*HOUSE ONLY SIX PRISONERS,*ALL OF WHICH ARE ENCASED IN*CRYSTAL TO PREVENT ANY CHANCE OF*THEIR ESCAPE.*NOTHING IS KNOWN ABOUT THE SIXTH*LEVEL.*ITS VERY EXISTENCE IS ALMOST A*RUMOR.*SOME WHISPER THAT IT HOUSES*ONE SINGULAR PRISONER WHOSE*IDENTITY IS KNOWN ONLY BY sigrid*AND HER RIGHT HAND,*'the salamander' sir toan.", "", 0));
                break;

            case BOOKS.LIBRARY16:
                // LIBRARY16 is readable through this method whatever its quest state; only
                // OnEnable's visibility depends on Quests[16].
                Reading.Add(UI.CreateSpeech(0, 0, "OUR WORLD'S HISTORY HAS LEFT*PLENTY OF RUINS BEHIND, BE*THEY FROM BEFORE THE WAR, OR*THE ABANDONED HOLLOW,*THERE IS PLENTY TO SEE*AND LEARN FROM OUR*ANCESTORS.*HOWEVER,*THE MOST CRYPTIC RUINS LEFT*BEHIND THAT SEEM TO STILL BE*BUILT BY UNKNOWN PARTIES ARE THE*ARCHWAYS.*THESE STRUCTURES ARE BELIEVED*TO BE THE STUDY OF THE LOST ART OF*GATES.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "WHILE THE ORDER OF THE LIBRAM*CERTAINLY IS DEEP IN STUDIES OF*IT'S OWN ON THE SUBJECT WHY*THESE OUTSIDE PARTIES SEEM TO*PURSUE THE SAME CAUSE AND*DESTORY THEIR FAILURES IS A*WORRYING AND CRYPTIC QUESTION.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "BY DECREE OF SIGRID, ALL*ARCHWAYS ARE TO BE REPORTED TO*THE NEAREST KNIGHTS FOR*SAFETY REASONS AND PREPARATION*FOR COLLECTION BY THE ORDER OF*THE LIBRAM.", "", 0));
                break;

            case BOOKS.BASEBOOK1:
                Reading.Add(UI.CreateSpeech(0, 0, "THE forgen WERE FORGED BY*THE HANDS OF cradleforge TO*BE NURTURERS OF CIVILIZATION.*ARCHITECTS, CRAFTSMEN, AND*ARTISANS OF RENOWN, THE FORGEN*HAVE BEEN THE BACKBONE TO*THE DEVELOPMENT OF*SOCIETY SINCE AGES PAST.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "WHILE NOT OFTEN PREDISPOSED TO*FIGHTING, THOSE WITH THE*DRIVE AND TALENT HAVE BECOME*TITANS OF THE BATTLEFIELD.*THE CRYSTALLINE 'SCALES' THAT*GROW ON THE FORGEN'S*BODIES PROVIDE SOME PROTECTION*FROM EXTREME TEMPERATURES AND*PHYSICAL HARM. VERY FEW OF THEM*FEAR THE BURN OF A STOVE OR*HEATED METAL!", "", 0));
                break;
            case BOOKS.BASEBOOK2:
                Reading.Add(UI.CreateSpeech(0, 0, "IT IS SAID THE MOTHER OF*THE SCALES SAW ONE TRAIT TO BE*OF UTMOST IMPORTANCE- empathy.*HER DAUGHTER hearthlove WAS*ENTRUSTED WITH THIS VALUE AND*IMPARTED IT TO HER*OWN CHILDREN, THE hearthen.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "USING THEIR POWERFUL ABILITY*TO HEAR THE EMOTIONS OF*OTHERS, THE HEARTHEN HAVE*CEMENTED THEIR POSITION AS*THE GREATEST HOSTS AND*PROVIDERS IN THE WORLD,*BE IT A TAVERN KEEPER OR*A PHYSICIAN, THEY CAN PREEMPT*THE NEEDS OF THEIR GUESTS AND*ENSURE THEIR WELL BEING*WITHOUT BEING ASKED.", "", 0));
                break;
            case BOOKS.BASEBOOK3:
                Reading.Add(UI.CreateSpeech(0, 0, "THE loren ARE 'AGELESS' BEINGS*THAT ARE INCREDIBLY GIFTED*WITH MAGIC, BUT ARE UNABLE TO*USE IT UNTIL THEY COME OF AGE*AND THEIR ANTLERS HAVE*GROWN IN.*LIKE ALL THE OTHER*RACES CREATED BY THE SCALES,*THE MEN ARE UNABLE TO MAKE USE*OF THEIR INHERENT MAGIC.*THE EARLY YEARS OF A LOREN'S*LIFE ARE SPENT DEEP IN*STUDY TO PREPARE THEMSELVES TO*BECOME SCHOLARS OR EDUCATORS.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "THEIR SCALE, LOREBRIGHT,*REPRESENTS KNOWLEDGE DRIVING*THEM TOWARDS THESE PATHS.*FEW OF THEM CHOSE THE LIFE AS*KNIGHTS OR COMBAT MAGES, BUT*THOSE THAT DO ARE DANGEROUS,*SEASONED VETERANS.", "", 0));
                break;
            case BOOKS.BASEBOOK4:
                Reading.Add(UI.CreateSpeech(0, 0, "THE oathen ARE TOWERING*POWERHOUSES THAT DWARF THE*OTHER RACES IN BOTH*STATURE AND PHYSICAL*PERFORMANCE.*WHILE THEY MAY BE WEAKER*IN TERMS OF MAGICAL*APTITUDE, THEY MAKE UP FOR IT*WITH EXPLOSIVE BRUTE FORCE.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "THE OATHEN ARE TAUGHT AT*A YOUNG AGE TO CONTROL THEIR*TEMPER, AS THEIR RAGE CAN*CAUSE THEM TO BECOME A*FRIGHTENING FORCE OF ELEMENTAL*FURY. WHAT THEIR SCALE oathbind*REPRESENTED HAS BEEN MUDDLED*AND CONFUSED WITH TIME.*SOME SAY IT WAS HONOR,*OTHERS SAY*IT WAS PROTECTION.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "WHATEVER IT WAS,*THE OATHEN ARE A LOYAL AND*FORMIDABLE PEOPLE.", "", 0));
                break;
            case BOOKS.BASEBOOK5:
                Reading.Add(UI.CreateSpeech(0, 0, "THE mournlen ARE AN ADAPTABLE*AND AMPHIBIOUS RACE THAT OFTEN*WORK ALONGSIDE OATHEN AS*INCREDIBLY CAPABLE COMBATANTS.*WITH THEIR NATURAL ABILITY TO*IMBUE MAGIC INTO OTHERS, OATHEN*OFTEN SEEK MOURNLEN COMRADES TO*SUPPORT THEM IN BATTLE.*THIS HAS HISTORICALLY*CREATED SOME OF*THE MOST FEARSOME DUOS*EVER SEEN.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "THE MOURNLEN WERE CREATED*BY mournless TO REPRESENT HER*IDEAL OF JOY. GENERALLY*INDOMITABLE OF SPIRIT, THEY*ARE OFTEN SINGING, DANCING OR*CLOWNING AROUND.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "WHILE ALL THE RACES*HAVE THEIR OWN FESTIVAL,*IT IS THE FESTIVAL OF THE*MOURNLEN THAT IS LOOKED TOWARD*WITH THE GREATEST ANTICIPATION.*NO ONE THROWS A PARTY LIKE*MOURNLEN DO!", "", 0));
                break;
            case BOOKS.BASEBOOK6:
                Reading.Add(UI.CreateSpeech(0, 0, "THE MOST ALIEN AND STRANGE OF*THE RACES CREATED BY THE SCALES*ARE, WITHOUT A DOUBT, THE RARELY*SEEN gazen. SO RARELY SEEN,*IN FACT, THAT THEY ARE OFTEN*TREATED WITH FEAR AND DISTRUST.*WHILE MANY OF THE OTHER RACES*BEGAN TO BRANCH OFF, CREATING*THEIR OWN STYLES AND CULTURES,*THE GAZEN RETAINED THE CULTURE*AND AESTHETICS OF THEIR*FOREBEARERS.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "MANY BELIEVE THE REASON SO FEW*GAZEN WALK LEDAMRA IS THAT THE*MAJORITY OF THEM STILL LIVE ON*THE LAST REMAINING MOON.*CREATED BY blindgaze WITH*VIGILANCY IN MIND, THEIR EERIE*EYES ALLOW THEM TO SEE A*CORRUPTIVE FORCE KNOWN*AS malice IN THE HEARTS*OF OTHERS.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "GUIDED BY ANCIENT*INSTRUCTIONS PASSED DOWN BY*THEIR SCALE, THEY KEEP*A CONSTANT WATCH OVER THE*WORLD AND THE STARS.", "", 0));
                break;
            case BOOKS.BASEBOOK7:
                Reading.Add(UI.CreateSpeech(0, 0, "THE graven HAVE LONG SINCE*BEEN ERASED FROM THE FACE OF*THE LEDAMRA, ALONGSIDE THEIR*VILE creator scale.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "THEIR rebellious mother,*WHEN TASKED WITH MAKING HER*RACE, REJECTED*THE IDEAS OF NORMALCY AND*STRUCTURE. CHANNELING THE*CREATIVITY WITH WHICH SHE WAS*ENDOWED, WILDLY DIFFERENT*CREATURES - ALL BELONGING TO*THE SAME MONSTROUS RACE - WERE*BROUGHT INTO BEING.*EACH GRAVEN WIELDED UNIQUE*TALENTS IN ADDITION TO*THEIR INNATE MAGICAL*ABILITY.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "SUCH INCREDIBLE DIVERSITY*AND CAPACITY ALLOWED*THEM TO RAPIDLY SPREAD FROM*THEIR HOMELAND UNTIL THEIR*ADVANCE WAS PUT TO*AN END.*NOW THE GRAVEN'S HOMELAND*HAS BECOME THE RESTING*PLACE OF THE DEAD,*AND THEIR MARK ON*THE WORLD IS BUT A FAINT*MEMORY IN THE*MINDS OF THE LOREN WHO*LIVED THROUGH THE WARS OF THE*DISTANT PAST.", "", 0));
                break;
            case BOOKS.BASEBOOK8:
                // BASEBOOK8 adds four entries, the most of any case.
                Reading.Add(UI.CreateSpeech(0, 0, "BEFORE THE WAR OF SCALES,*A GRAND CITY OF THE LOREN WAS*BUILT ON THESE LANDS.*LIVING ALONGSIDE THEIR GRAVEN*NEIGHBORS,*THIS CITY AND ITS LIBRARIES GREW*TO A SIZE THAT EARNED IT THE*REPUTATION AS THE CAPITAL OF*THE WORLD,*AND IF NOT THAT,*CERTAINLY THE CAPITAL OF ALL*KNOWLEDGE.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "IT WAS HERE,*HOWEVER,*THAT THE VILE GRAVEN WOULD MAKE*THEIR FIRST STRIKE.*grevenkrel -*A MONSTROUS CREATURE*- TURNED THE CITY INTO A CRATER*WITH A SINGLE STRIKE,*AND LEVELED ALL ELSE AROUND*IT.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "IF NOT FOR sigrid,*WHO WENT TO MEET THE GIANT IN*BATTLE,*HIS DESTRUCTIVE MIGHT WOULD*HAVE LAID LOW ALL OF*CIVILIZATION.*SHE STRUCK HIM DOWN, AND HIS*BOILING BLOOD SEEPED INTO THE*GROUND.", "", 0));
                Reading.Add(UI.CreateSpeech(0, 0, "THE PLACE BECAME KNOWN AS*grevenfel,*WHERE A CITY ONCE AGAIN STANDS*TODAY.", "", 0));
                break;

        }


        // Opens the chat with the freshly filled Reading list. For a B outside the defined enum
        // values no case matches, and the list passed is empty.
        GameMaster.GM.UI.InitiateChat(Reading, UI.QuestionType.NULL);
    }
}
