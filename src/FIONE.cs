/*
 * Runs one NPC's dialogue and a quest chain that moves from place to place. Each placed copy of
 * the component names its location in POS_STATE, and SpawnCheck hides the copy unless the saved
 * stage for quest ID matches that place. Chat is the entry point: an inactive quest plays the
 * introduction, and a pending event plays that location's scene and moves the saved stage on by
 * one. Any other call plays one of three idle talks picked by a random roll. A one-off advice
 * scene, keyed to quest 17 and DATING_ADVICE slot 14, takes priority over the location scene.
 * Every path fills the shared Chatter list and passes it to GameMaster.GM.UI.InitiateChat.
 */
using System.Collections.Generic;
using UnityEngine;

public class FIONE : MonoBehaviour
{
    Interactable Int;
    NPC NPCSettings;

    /// <summary>
    /// Indexes this character's entry in the saved Quests array and is also passed to
    /// UI.CreateSpeech as the speaker id for this character's lines.
    /// </summary>
    int ID = 36;
    string NameString = "FIONE";

    /// <summary>
    /// One list is reused by every scene. Chat and Reply clear it, each scene method appends its
    /// lines, and then the whole list is handed to InitiateChat.
    /// </summary>
    List<UI.Speech> Chatter = new List<UI.Speech>();
    int QID;
    /// <summary>
    /// A roll from Random.Range(0, 100) on ints gives 0 to 99, since the upper bound is exclusive.
    /// HOME_CHAT sets 110 to reach NormalLoop's "&gt;= 100" branch, which a roll can never reach.
    /// </summary>
    int DICE;

    /// <summary>
    /// Once true, later idle chats reuse the same DICE value, so the same idle talk repeats. Only
    /// the event path in Chat rolls again.
    /// </summary>
    bool Greeted;
    bool GenericSaid;
    bool Evented;

    Animator Anim;
    Animator EmoteAnim;

    /// <summary>
    /// FireEvent sets EVENTED partway through and OPEN before it returns, and EventCheck refuses to
    /// fire while the value is EVENTED. Because FireEvent always resets it, an EVENTED value seen
    /// by EventCheck can only come from a write outside these methods.
    /// </summary>
    public enum EVENT_STATUS { OPEN, EVENTED }
    public EVENT_STATUS E_STATE;
    /// <summary>
    /// Marks which location this copy stands at. The enum order does not follow the quest order
    /// (SCHOOL comes after SHOP here but before it in the quest), so every mapping from stage to
    /// place is written out in the switch statements below rather than derived from enum values.
    /// </summary>
    public enum STATUS { TEMPLE, HEARTHINN, BRIDGE, CAMP, GREVENFEL, SHOP, HOME, SCHOOL }
    public STATUS POS_STATE;

    /// <summary>
    /// Read only by Reply's switch.
    /// </summary>
    NPC.QuestionState Question;
    /// <summary>
    /// Reply sets these two flags and QuestionReset clears them.
    /// </summary>
    bool QYes;
    bool QNo;

    private void Awake()
    {
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
        // SpawnCheck runs once, at Awake. A stage that moves on during a scene therefore does not
        // hide this copy until it is created again.
        SpawnCheck();
    }

    void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }

    /// <summary>
    /// Checks run in a fixed order: the introduction, then the event test, then idle talk. The
    /// introduction sets STAGE1, so the next call goes through EventCheck.
    /// </summary>
    public void Chat()
    {
        // Every branch appends to the shared list, so without this clear the lines from the last
        // conversation would play again before the new ones.
        Chatter.Clear();
        NPCSettings.FacePlayer();

        if (GameMaster.GM.Save.Data.Quests[ID] == SaveSystem.Quest.INACTIVE)
        { Meet(); return; }

        if (EventCheck())
        {
            // A fresh roll happens on every event. It only matters for later idle chats, and
            // HOME_CHAT overwrites it with 110.
            DICE = Random.Range(0, 100);
            Greeted = true;
            FireEvent(); return;
        }
        else
        {
            // The first idle chat rolls once. For example, a roll of 20 picks the third talk and a
            // roll of 50 picks the second, and that choice then stays fixed.
            if (!Greeted) { DICE = Random.Range(0, 100); Greeted = true; }
            NormalLoop();
        }
    }

    private void HEARTH_CHAT()
    {
        // The stage is written before the lines are queued. With STAGE3 saved, another Chat here
        // fails EventCheck, because STAGE3 only matches BRIDGE, and falls through to NormalLoop.
        // The BRIDGE copy passes SpawnCheck on its next Awake.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE3;

        Chatter.Add(UI.CreateSpeech(1, 6, "WHAT ARE YOU DOING HERE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "I TOLD YOU RIGHT?*I WANTED TO SEE THE*UNDERWORLD AND STUDY IT.*SEE THE SIGHTS.*SEE THE STRANGE PEOPLE.*FIND SOME MALICE.*WHO KNOWS!*THIS PLACE IS GREAT THOUGH.*BUNNY GIRLS?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(ID, 1, "AND BOY.*BOY OH BOY THAT BOY.*IT'S ALL SO EXCITING AND*DIFFERENT!", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "YOU CAN SEE MALICE RIGHT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "YEAH.*ALL GAZEN CAN.*SOME ARE BETTER THAN OTHERS*OBVIOUSLY BUT THAT'S THE GIFT*WE RECEIVED.*IT'S GREAT YOU ALL HAVE THIS*PLACE.*IT'S LIKE A BEACON BANISHING*MALICE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "HAVE YOU SEEN ANY MALICE YET?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "UH. . .*THERE'S SOMETHING OFF TO THE*EAST.*ON A SCALE THAT HONESTLY I'M*GUNNA STEER CLEAR OF.*BUT OTHER THAN THAT!*I CAN'T WAIT TO SEE MORE.*THE UNDERWORLD IS SO*EXCITING.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    private void BRIDGE_CHAT()
    {
        // Same pattern as the inn scene: with STAGE4 saved, this copy drops to idle talk and the
        // CAMP copy becomes the one that can spawn.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE4;

        Chatter.Add(UI.CreateSpeech(ID, 2, "HMM. . .", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "WHAT'S WRONG?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "OH,*HEY BELLE.*CHECK THIS OUT.*PUT YOUR HAND OUT RIGHT*HERE.*DO YOU FEEL ANYTHING?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "NO?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "THAT'S SO WILD!*THERE'S RESIDUAL MALICE*BUILT UP ALL OVER THIS*BRIDGE.*I CAN SEE YOU TOUCHING IT*BUT YOU CAN'T FEEL IT AT ALL.*THAT'S SO INTERESTING.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "CAN YOU TELL WHAT IT'S FROM?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, ". . .*ONE PERSON?*MAYBE TWO?*WHEN YOU HOLD A GOOD DEAL OF*MALICE IT'S LIKE A FOG*AROUND YOU THAT LINGERS IN*YOUR WAKE.*NOT AS BAD AS THAT SOURCE IN*THE SWAMP BUT THIS IS PRETTY*IMPRESSIVE.*HOW EXCITING.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "EXCITING?*ISN'T MALICE TERRIBLE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WELL YEAH,*BUT IT'S NOT BORING.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    private void CAMP_CHAT()
    {
        // Moves the stage to STAGE5, which EventCheck and SpawnCheck both tie to GREVENFEL.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE5;

        Chatter.Add(UI.CreateSpeech(ID, 1, "NO ONE EVER TOLD ME ABOUT*TREES.*AND GRASS!*HAVE YOU EVER REALLY TOUCHED*GRASS?*IT FEELS SO GOOD ON MY*SKIN.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "YES FIONE.*I'VE TOUCHED GRASS.*MANY TIMES.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "THE UNDERWORLD IS FANTASTIC.*I WISH I COULD HAVE COME*DOWN HERE SOONER.*THERE'S SO MUCH TO LEARN*AND SEE.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    private void GREVENFEL_CHAT()
    {
        // STAGE6 hands the chain on to SCHOOL, not SHOP, matching the STAGE6 cases in EventCheck
        // and SpawnCheck.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE6;

        Chatter.Add(UI.CreateSpeech(ID, 0, "HAVE YOU EVER BEEN TO A*CAFE?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "YEA?*MANY TIMES.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "REALLY!?*IT'S SO INTERESTING.*OH!*AND DID YOU KNOW YOUR MAIL IS*DELIVERED BY ALL KINDS OF*BIRDS?*THAT TIRED MAN MERC ANSWERED*ALL MY QUESTIONS, IT WAS*SO MUCH FUN.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "DO YOU ALL NOT HAVE MAIL?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "WE ALL LIVE IN THE SAME*TEMPLE.*WE CAN JUST LEAVE EACH OTHER*NOTES.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "OH RIGHT THAT MAKES SENSE.*SO ANY MALICE HERE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "NOT REALLY.*CERTAINLY NOTHING TO WORRY*ABOUT!", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    private void SCHOOL_CHAT()
    {
        // STAGE7 leads on to SHOP.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE7;

        Chatter.Add(UI.CreateSpeech(1, 6, "FIONE?*WHAT ARE YOU DOING HERE?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "OH I MET MAGGIE AT THE*CAMPGROUND.*SHE ASKED ME TO COME CHECK*HER STUDENTS.*SHE'S THE ONLY PERSON I'VE*MET DOWN HERE WORRIED ABOUT*MALICE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "HOW DO THEY LOOK?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MOSTLY GOOD.*TWO HAVE YOUNG INERT SEEDS.*THEY SHOULD BE FINE THOUGH.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 6, "IS THERE ANYTHING WE CAN DO? ", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "WELL SURE.*THERE ARE THINGS PEOPLE CAN DO*TO HELP OTHERS TRY TO RELEASE*THEIR MALICE.*BUT IN THE END, THOSE WHO*REFUSE TO LET THEIR MALICE GO*WILL ONLY SEE THEIR SEEDS TAKE*ROOT.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    private void SHOP_CHAT()
    {
        // STAGE8 leads on to HOME, the last location scene.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE8;

        Chatter.Add(UI.CreateSpeech(ID, 1, "I LOVE DOGS.*HAVE YOU SEEN A DOG BEFORE?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "DID YOU MEET SPARKY?*YEAH HE'S GREAT.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THAT WOMAN STOPPED TALKING*TO ME WHEN I TOLD HER I*DIDN'T HAVE ANY COINS BUT*HER DOG WAS VERY NICE.*WE DON'T HAVE DOGS OR*ANYTHING REALLY UP AT THE*TEMPLE.*NOT EVEN BIRDS.*BUT DOGS?*DOGS ARE THE BEST.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "YOU KEEP TALKING ABOUT MALICE*BUT WHAT CAN IT EVEN DO?*WHY IS MAGGIE WORRIED*ABOUT IT?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "THEY DON'T EDUCATE ON IT*DOWN HERE I GUESS HUH?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 8, "WELL I DIDN'T REALLY PAY*ATTENTION TO CLASS SO I*COULDN'T TELL YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "MALICE CAN BUILD UP IN A PERSON*AND SPREAD KINDA LIKE A FOG.*THE MALICE CAN CAUSE CURSES*ON THE PEOPLE THEY HATE AND*IN SOME CASES COALESCE INTO*SPITES.*MINDLESS BEASTS THAT DO HARM*TO ALL AROUND THEM.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "YEAH I SEE WHY THAT'S BAD.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "BUT I HAVEN'T TOLD YOU THE*MOST EXCITING PART.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 6, "EXCITING?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "YES!*SO THE SEEDS RIGHT?*IF LEFT UNCHECKED AND THE*MALICE TAKES ROOT AND GROWS*THE PERSON WILL 'BLOOM' THEIR*PERSONALITY, BODY, EVERYTHING*IS, AS WE UNDERSTAND IT,*DESTROYED LEAVING BEHIND A*MALEVOLENT.*SOMETHING THAT MAKES A SPITE*LOOK LIKE A CUTE LITTLE BUG.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 6, "HOW IS THAT EXCITING!?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "HOW IS IT NOT?", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    private void HOME_CHAT()
    {
        // Chat has already set Greeted on this path, so NormalLoop will not roll again. Every
        // later idle chat on this copy uses the ">= 100" talk.
        DICE = 110;
        // Collection slot 32, achievement 30 and QUESTCOMPLETE are set together. No EventCheck
        // stage case matches QUESTCOMPLETE, so this scene cannot play again through the stage
        // path.
        GameMaster.GM.Save.Data.COLLECTION[32] = SaveSystem.COLLECTABLE.COLLECTED;
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.QUESTCOMPLETE;

        Chatter.Add(UI.CreateSpeech(ID, 2, "THIS IS WHERE YOU LIVE?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "YEAH WHY?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "IT'S SEEPED IN MALICE. . .", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 6, "WHAT!?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "OH MY WORD.*YOU'RE INCREDIBLE.*HOW DID I NOT NOTICE*BEFORE?!*YOU ARE THE MOST EXCITING*THING I'VE SEEN THIS ENTIRE*TIME!", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 7, "WHAT ARE YOU TALKING ABOUT? ", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "YOUR SEED.*IT'S FULLY ROOTED WITHIN YOU*TO THE POINT I CAN HARDLY*IMAGINE WHY IT HASN'T*BLOOMED.*THERE'S NO RESIDUAL MALICE*AROUND YOU THOUGH. . .*HOW COULD THIS BE?*NONE OF THIS MAKES SENSE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 2, "LEAVE ME ALONE!", "BELLE", 8));
        GameMaster.GM.GrantAchievement(30);
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    private void TEMPLE_CHAT()
    {
        // Moves the stage from STAGE1 to STAGE2, so the next event can only fire at HEARTHINN.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE2;

        Chatter.Add(UI.CreateSpeech(ID, 0, "ARE ALL UNDERWORLDERS SO*STRANGE LOOKING?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "EXCUSE ME?", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "I'VE NEVER LEFT THE TEMPLE.*ALL I'VE EVER KNOWN IS*GAZEN,*SO TO ME YOU LOOK SO*EXCITINGLY DIFFERENT.*CAN YOU DO ANYTHING*SPECIAL?*LIKE HOW OUR EYES CAN SEE*MALICE?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 5, "UH.*NOT REALLY.*I'M UNGIFTED.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 2, "IS THAT SOME KIND OF*DEADBEAT?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "NO.*LIKE I WAS BORN WITHOUT THE*GIFTS OF THE SCALES.*I'M JUST PLAIN I GUESS.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "HEY.*DON'T TALK ABOUT YOURSELF*LIKE THAT!*I BET THERE'S LOADS OF YOUR*OWN GIFTS AND TALENTS.*I'M SO CURIOUS ABOUT THE*UNDERWORLD TO SEE MORE*STRANGE PEOPLE AND THINGS.*MAYBE I'LL EVEN GET TO STUDY*MALICE!", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    /// <summary>
    /// Picks one of three talks by DICE. Values of 100 or more come only from HOME_CHAT, values
    /// from 33 to 99 give the perspective talk, and values from 0 to 32 give the temple talk. For
    /// example, a roll of 33 lands in the second branch and a roll of 32 lands in the third.
    /// </summary>
    public void NormalLoop()
    {
        if (DICE >= 100)
        {
            Chatter.Add(UI.CreateSpeech(ID, 1, "DON'T WORRY BELLE.*I WON'T LET ALL YOUR*POTENTIAL GO TO WASTE.*THIS IS SO EXCITING!*WHAT A WONDERFULLY CURIOUS*SEED.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 2, "JUST LEAVE ME ALONE!", "BELLE", 8));
        }
        else if (DICE >= 33)
        {
            Chatter.Add(UI.CreateSpeech(1, 4, "ANYTHING EXCITING GOING ON?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 0, "THAT DEPENDS ON YOUR*PERSPECTIVE.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "WHAT DO YOU MEAN?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "LIFE CAN BE AS BORING AS*YOU WANT IT TO BE.*OR AS INTERESTING AND*EXCITING AS YOU WANT.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "THAT DOESN'T MAKE ANY SENSE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "HMM.*DINNER!*SO YOU CAN SEE YOUR FAVORITE*MEAL, THAT'S EXCITING RIGHT?*YOUR LEAST FAVORITE NOT SO*MUCH.*BUT YOU CAN CHANGE HOW YOU*ARE LOOKING AT SOMETHING AND*MAKE IT MUCH MORE EXCITING*OR INTERESTING.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 0, "YOU'RE BIZARRE.", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "THAT'S A NEW ONE.*ZEAL JUST CALLS ME A*DEGENERATE.", NameString, 6));
        }
        else
        {
            Chatter.Add(UI.CreateSpeech(ID, 0, "THE OTHERS ARE SO*CLOSE-MINDED.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(1, 5, "THE OTHERS?", "BELLE", 8));
            Chatter.Add(UI.CreateSpeech(ID, 2, "THE OTHER GAZEN OF THE*TEMPLE.*NO ONE WANTS TO LEARN ABOUT*MALICE.*THEY CALL THE DESIRE TO*UNDERSTAND IT HERESY.*THE ONLY ANSWER TO MALICE IS*TO PURGE IT THEY SAY.", NameString, 6));
            Chatter.Add(UI.CreateSpeech(ID, 1, "I'M GOING TO DEVOTE MY LIFE TO*MALICE.*AND ONE DAY THEY'LL NEED MY*HELP.*I'M SURE OF IT.", NameString, 6));
        }

        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    public void Meet()
    {
        // Sets STAGE1 straight from INACTIVE. At the TEMPLE copy, the next Chat then matches
        // EventCheck's STAGE1 case and plays TEMPLE_CHAT.
        GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE1;

        Chatter.Add(UI.CreateSpeech(ID, 0, "A NEW FACE?*NOT A BAD ONE EITHER.*CAME FROM BELOW,*HUH?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "HELLO, I'M BELLE.*NICE TO MEET YOU.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "HOW EXCITING!*I'M FIONE.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    public void ReactEmote() { NPCSettings.FacePlayer(); }

    bool EventCheck()
    {
        // The advice condition also sits behind this guard, so nothing fires while the value is
        // EVENTED.
        if (E_STATE == EVENT_STATUS.EVENTED) { return false; }

        // This test comes before the stage switch, so the advice scene can fire at any location
        // and any stage. Chat has already routed INACTIVE to Meet before this point.
        if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[14] == SaveSystem.COLLECTABLE.KEY1)
        { return true; }
        
        switch (GameMaster.GM.Save.Data.Quests[ID])
        {
            // STAGE0 returns true whatever the location is, and FireEvent then plays the scene
            // named by this copy's POS_STATE.
            case SaveSystem.Quest.STAGE0:
                return true;
            case SaveSystem.Quest.STAGE1:
                if (POS_STATE == STATUS.TEMPLE) { return true; } break;
            case SaveSystem.Quest.STAGE2:
                if (POS_STATE == STATUS.HEARTHINN) { return true; } break;
            case SaveSystem.Quest.STAGE3:
                if (POS_STATE == STATUS.BRIDGE) { return true; } break;
            case SaveSystem.Quest.STAGE4:
                if (POS_STATE == STATUS.CAMP) { return true; } break;
            case SaveSystem.Quest.STAGE5:
                if (POS_STATE == STATUS.GREVENFEL) { return true; } break;
            case SaveSystem.Quest.STAGE6:
                if (POS_STATE == STATUS.SCHOOL) { return true; } break;
            case SaveSystem.Quest.STAGE7:
                if (POS_STATE == STATUS.SHOP) { return true; } break;
            case SaveSystem.Quest.STAGE8:
                // Each case needs the stage saved by the previous scene together with this copy's
                // location. For example, STAGE8 at SHOP falls to the final return false.
                if (POS_STATE == STATUS.HOME) { return true; } break;
        }
        return false;
    }

    void FireEvent()
    {
        if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[14] == SaveSystem.COLLECTABLE.KEY1)
        {
            // The flag is switched from KEY1 to COLLECTED first, so the condition fails on every
            // later call and the advice plays once.
            GameMaster.GM.Save.Data.DATING_ADVICE[14] = SaveSystem.COLLECTABLE.COLLECTED;
            DATING_ADVICE();
            // Setting EVENTED here stops the block below from appending a location scene in the
            // same call. The stage is left alone, so the location scene waits for a later Chat.
            E_STATE = EVENT_STATUS.EVENTED;
        }

        if (E_STATE == EVENT_STATUS.OPEN)
        {
            // Each case plays the scene for this copy's location. The stage change made inside
            // that scene is what keeps the same copy from firing again.
            switch (POS_STATE)
            {
                case STATUS.TEMPLE: TEMPLE_CHAT(); E_STATE = EVENT_STATUS.EVENTED; break;
                case STATUS.HEARTHINN: HEARTH_CHAT(); E_STATE = EVENT_STATUS.EVENTED; break;
                case STATUS.BRIDGE: BRIDGE_CHAT(); E_STATE = EVENT_STATUS.EVENTED; break;
                case STATUS.CAMP: CAMP_CHAT(); E_STATE = EVENT_STATUS.EVENTED; break;
                case STATUS.SCHOOL: SCHOOL_CHAT(); E_STATE = EVENT_STATUS.EVENTED; break;
                case STATUS.GREVENFEL: GREVENFEL_CHAT(); E_STATE = EVENT_STATUS.EVENTED; break;
                case STATUS.SHOP: SHOP_CHAT(); E_STATE = EVENT_STATUS.EVENTED; break;
                case STATUS.HOME: HOME_CHAT(); E_STATE = EVENT_STATUS.EVENTED; break;
                default: break;
            }
        }
        // The value is OPEN on every return. Scenes are kept from repeating across calls by the
        // stage changes, not by this field.
        E_STATE = EVENT_STATUS.OPEN;
    }

    /// <summary>
    /// Changes no quest stage. Only FireEvent's flag write keeps this scene from playing again.
    /// </summary>
    void DATING_ADVICE()
    {
        Chatter.Add(UI.CreateSpeech(ID, 2, "NEED SOMETHING?", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 0, "A FRIEND OF MINE WAS WANTING*DATING ADVICE BUT I'M A BIT*SCARED TO ASK.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 1, "AW IT'S NOT LIKE I'M A*MONSTER.*I JUST LIKE THINGS BEING*EXCITING.*HEY THAT'S GOOD ADVICE.*SURPRISE HER AND BE EXCITING.*DON'T BE JUST ANOTHER BORE.", NameString, 6));
        Chatter.Add(UI.CreateSpeech(1, 4, "THANKS FIONE.", "BELLE", 8));
        Chatter.Add(UI.CreateSpeech(ID, 0, "FOR YOU?*ANYTHING.", NameString, 6));
        GameMaster.GM.UI.InitiateChat(Chatter);
    }

    public void Reply(bool Yes)
    {
        // The list is cleared here even though nothing is appended afterwards.
        Chatter.Clear();
        switch (Question)
        {
            default: break;
        }

        // Exactly one flag is set per call. Neither flag is cleared here, so after two calls with
        // different answers both are true unless QuestionReset runs in between.
        if (Yes) { QYes = true; }
        else { QNo = true; }
    }

    /// <summary>
    /// The TEMPLE copy stays for INACTIVE, STAGE0 and STAGE1, which covers the introduction and the
    /// temple scene. Every other location needs its exact stage. At QUESTCOMPLETE every copy is
    /// deactivated, and a POS_STATE outside the listed values returns without changing anything.
    /// </summary>
    public void SpawnCheck()
    {
        switch (POS_STATE)
        {
            default: return;
            case STATUS.TEMPLE:
                switch (GameMaster.GM.Save.Data.Quests[ID])
                {
                    case SaveSystem.Quest.INACTIVE: break;
                    case SaveSystem.Quest.STAGE0: break;
                    case SaveSystem.Quest.STAGE1: break;
                    default: gameObject.SetActive(false); return;
                }break;
            case STATUS.HEARTHINN: if (GameMaster.GM.Save.Data.Quests[ID] != SaveSystem.Quest.STAGE2) { gameObject.SetActive(false); return; } break;
            case STATUS.BRIDGE: if (GameMaster.GM.Save.Data.Quests[ID] != SaveSystem.Quest.STAGE3) { gameObject.SetActive(false); return; } break;
            case STATUS.CAMP: if (GameMaster.GM.Save.Data.Quests[ID] != SaveSystem.Quest.STAGE4) { gameObject.SetActive(false); return; } break;
            case STATUS.GREVENFEL: if (GameMaster.GM.Save.Data.Quests[ID] != SaveSystem.Quest.STAGE5) { gameObject.SetActive(false); return; } break;
            case STATUS.SCHOOL: if (GameMaster.GM.Save.Data.Quests[ID] != SaveSystem.Quest.STAGE6) { gameObject.SetActive(false); return; } break;
            case STATUS.SHOP: if (GameMaster.GM.Save.Data.Quests[ID] != SaveSystem.Quest.STAGE7) { gameObject.SetActive(false); return; } break;
            case STATUS.HOME: if (GameMaster.GM.Save.Data.Quests[ID] != SaveSystem.Quest.STAGE8) { gameObject.SetActive(false); return; } break;
        }
    }
}
