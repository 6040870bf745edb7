/*
 * Supplies this character's dialogue. The script it plays depends on the save's stage for quest
 * slot 42 and, once that quest is complete, on quest slot 16. Chat is the entry point: it empties
 * the shared Chatter list and picks one scene method. That method may first move the quest
 * forward, then appends speech entries and hands the list to GameMaster.GM.UI.InitiateChat. Awake
 * caches sibling components, and Reply records a yes or no answer in two flags.
 */
using System.Collections.Generic;
using UnityEngine;
using static SaveSystem;

public class BLINDGAZE : MonoBehaviour
{
	 Interactable Int;
	 NPC NPCSettings;

	/// <summary>
	/// Passed as the speaker id on this character's lines, while Belle's lines use 1, so each entry
	/// carries who is talking.
	/// </summary>
	int ID = 42;
	string NameString = "BLINDGAZE";

	/// <summary>
	/// Holds the roll NormalLoop uses to pick a conversation. It is rolled only while Greeted is
	/// false, so otherwise the last value is reused.
	/// </summary>
	int DICE;
	bool Greeted;
	bool GenericSaid;
	bool Evented;

	Animator Anim;
	Animator EmoteAnim;

	/// <summary>
	/// Shared buffer that every scene method appends to before calling InitiateChat.
	/// </summary>
	List<UI.Speech>Chatter = new List<UI.Speech>();
	NPC.QuestionState Question;
	bool QYes;
	bool QNo;

	/// <summary>
	/// Public status value with two states, OPEN and EVENTED. None of the methods shown read or set
	/// it.
	/// </summary>
	public EVENT_STATUS E_STATE;
	public enum EVENT_STATUS
	{
		OPEN,
		EVENTED,
	}

	void Awake()
	{
        Int = GetComponent<Interactable>();
        Anim = GetComponent<Animator>();
        NPCSettings = GetComponent<NPC>();
	}

	private enum QuestionState
	{
		NULL,
        Marriage,
        MercantileQuest,
        RepItem,
        RepQuestion,
        Minigame,
        Special
	}

    /// <summary>
    /// Clears both answer flags so a new question starts with neither yes nor no recorded.
    /// </summary>
    void QuestionReset()
    {
        QYes = false;
        QNo = false;
    }

	/// <summary>
	/// Dispatches on quest 42's stage. For example, STAGE3 plays MEETING, which sets STAGE4, so the
	/// next Chat plays REMINDER. Stages not listed here produce no dialogue and leave Chatter
	/// empty.
	/// </summary>
	public void Chat()
	{
		// Every scene only appends, so without this clear the previous conversation's lines would
		// be shown again ahead of the new ones.
		Chatter.Clear();
		
		if(GameMaster.GM.Save.Data.Quests[42] == Quest.STAGE3)
		{
			MEETING();
			return;
		}

		if(GameMaster.GM.Save.Data.Quests[42] == Quest.STAGE4)
		{
			REMINDER();
			return;
		}

		if(GameMaster.GM.Save.Data.Quests[42] == Quest.STAGE5)
		{
			COMPLETION();
			return;
		}

		if(GameMaster.GM.Save.Data.Quests[42] == Quest.QUESTCOMPLETE)
		{
			
			// Once quest 42 is done, the quest-16 scene takes priority over the random small talk.
			if(EventCheck())
			{
				BLESSING_REFUSED();
				return;
			}
			
			NormalLoop();
			return;
		}

	}

	void MEETING()
	{
		// The stage is advanced before the lines are queued, so the meeting plays only once and
		// later chats fall through to REMINDER.
		GameMaster.GM.Save.Data.Quests[42] = Quest.STAGE4;

		Chatter.Add(UI.CreateSpeech(1, 6, "WOAH.", "BELLE", 8));
		Chatter.Add(UI.CreateSpeech(ID, 0, "HELLO GIFTLESS ONE." +
			"*IT IS NICE TO FINALLY MEET" +
			"*YOU." +
			"*ALTHOUGH OUR TIMING COULD BE" +
			"*BETTER.", NameString, 5));
		Chatter.Add(UI.CreateSpeech(1, 5, "TIMING?", "BELLE", 8));
		Chatter.Add(UI.CreateSpeech(ID, 0, "IT SEEMS THOSE TWO GRAVEN" +
			"*HAVE DIRECTED A METEOR TOWARDS" +
			"*THIS PLACE IN HOPES OF" +
			"*KILLING US ALL.", NameString, 5));
		Chatter.Add(UI.CreateSpeech(1, 6, "A METEOR!?" +
			"*AREN'T YOU GOING TO DO" +
			"*SOMETHING?", "BELLE", 8));
		Chatter.Add(UI.CreateSpeech(ID, 0, "SADLY IT'S CURSED TO STRIKE" +
			"*THIS PLACE IT WOULD SEEM," +
			"*DUE TO THE GRAVEN'S MALICE." +
			"*EVEN WERE I TO SHATTER IT," +
			"*EACH AND EVERY PIECE WOULD" +
			"*FIND IT'S WAY HERE." +
			"*ANNIHILATION IS UNAVOIDABLE." +
			"*I SUPPOSE WE WILL ALL JUST" +
			"*DIE.", NameString, 5));
		Chatter.Add(UI.CreateSpeech(ID, 0, "UNLESS OF COURSE YOU CAN" +
			"*FIND A WAY TO STOP IT." +
			"*THEY HAVE YOUR FRIEND AFTER" +
			"*ALL ON THE METEOR.", NameString, 5));

		Chatter.Add(UI.CreateSpeech(1, 0, "I'LL FIND A WAY TO STOP IT.", "BELLE", 8));

		Chatter.Add(UI.CreateSpeech(ID, 0, "WE ARE COUNTING ON YOU GIFTLESS" +
			"*ONE." +
			"*IF YOU FAIL, DON'T WORRY." +
			"*IT IS AS IT WILL BE.", NameString, 5));

		// Sends the filled list with QuestionType.NULL, the same call that ends every scene here.
		GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
	}

	void REMINDER()
	{
		Chatter.Add(UI.CreateSpeech(ID, 0, "ARE YOU STILL HOPING TO STOP" +
			"*THE METEOR?", NameString, 5));

		Chatter.Add(UI.CreateSpeech(1, 0, "OF COURSE!", "BELLE", 8));

		Chatter.Add(UI.CreateSpeech(ID, 0, "THEN YOU MAY WANT TO NOT WASTE" +
			"*ANY MORE TIME HERE." +
			"*WE ARE MOMENTS FROM A" +
			"*CATACLYSM.", NameString, 5));

		GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
	}

	void COMPLETION()
	{
		// Marking the quest complete here routes every later Chat to EventCheck and NormalLoop.
		GameMaster.GM.Save.Data.Quests[42] = Quest.QUESTCOMPLETE;

		Chatter.Add(UI.CreateSpeech(ID, 0, "AGAIN YOU HAVE DONE THE" +
			"*IMPOSSIBLE." +
			"*YOU ARE MOST STRANGE." +
			"*PURE OF MAGIC AND MALICE." +
			"*YOU WEAR A SMILE BUT YOUR" +
			"*HEART HURTS.", NameString, 5));

		Chatter.Add(UI.CreateSpeech(1, 4, "I'M JUST HAPPY I COULD HELP.", "BELLE", 8));

		Chatter.Add(UI.CreateSpeech(ID, 0, "TAKE CARE ON YOUR PATH." +
			"*LET NOT YOUR SEEDS OF" +
			"*SORROW OR ANGER TAKE ROOT." +
			"*LET NOT MALICE GROW IN THINE" +
			"*HEART.", NameString, 5));

		Chatter.Add(UI.CreateSpeech(1, 4, "OF COURSE." +
			"*I'LL BE CAREFUL.", "BELLE", 8));

		GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
	}

	public void NormalLoop()
	{
		if(!Greeted)
		{
			// Random.Range with int arguments excludes the upper bound, giving 0 to 99. Values 66
			// to 99 (34 of them) take the first branch, 33 to 65 the second and 0 to 32 the third.
			// For example, a roll of 50 plays the question about being up here all this time.
			DICE = Random.Range(0,100);
		}

		if(DICE >= 66)
		{
			Chatter.Add(UI.CreateSpeech(ID, 0, "FOCUSING ON THE PROBLEMS OF" +
				"*OTHERS ONLY DEEPENS THE" +
				"*WOUND." +
				"*YOU SHOULD HEAL YOURSELF" +
				"*BEFORE OTHERS.", NameString, 5));

			Chatter.Add(UI.CreateSpeech(1, 5, "I'M FINE," +
				"*WHAT DO YOU MEAN?", "BELLE", 8));

			Chatter.Add(UI.CreateSpeech(ID, 0, "I CAN SEE INTO YOUR HEART." +
				"*IT'S OK TO BE VULNERABLE.", NameString, 5));

			Chatter.Add(UI.CreateSpeech(1, 3, "I GOTTA GO.", "BELLE", 8));
		}
		else if(DICE >= 33)
		{
			Chatter.Add(UI.CreateSpeech(1, 5, "HAVE YOU REALLY JUST BEEN UP" +
				"*HERE ALL THIS TIME?", "BELLE", 8));

			Chatter.Add(UI.CreateSpeech(ID, 0, "IT WOULD SEEM SO.", NameString, 5));

			Chatter.Add(UI.CreateSpeech(1, 0, "WHAT ABOUT THE WAR OF SCALES?" +
				"*THEY SAY ALL OF YOU DIED TO" +
				"*YOUR SISTER.", "BELLE", 8));

			Chatter.Add(UI.CreateSpeech(ID, 0, "WHICH ONE?", NameString, 5));

			Chatter.Add(UI.CreateSpeech(1, 0, "COLORGRAVE I THINK?", "BELLE", 8));

			Chatter.Add(UI.CreateSpeech(ID, 0, "HM." +
				"*WE ALL FOUGHT." +
				"*WE ALL SUFFERED AND HAD OUR" +
				"*LOSES." +
				"*I'VE SINCE BEEN HERE DOING" +
				"*AS MY MOTHER BID." +
				"*WATCHING THE STARS FOR" +
				"*MALICE.", NameString, 5));

			Chatter.Add(UI.CreateSpeech(1, 5, "WHY?", "BELLE", 8));

			Chatter.Add(UI.CreateSpeech(ID, 0, "WHO KNOWS." +
				"*PERHAPS SHE HAS A NAUGHTY" +
				"*SIBLING OF HER OWN.", NameString, 5));
		}
		else
		{
			Chatter.Add(UI.CreateSpeech(1, 5, "SO ARE YOU THE ONLY ONE" +
				"*LEFT?", "BELLE", 8));

			Chatter.Add(UI.CreateSpeech(ID, 0, "OF?", NameString, 5));

			Chatter.Add(UI.CreateSpeech(1, 0, "THE SCALES.", "BELLE", 8));

			Chatter.Add(UI.CreateSpeech(ID, 0, "I THINK NOT." +
				"*WE ARE NOT SO EASILY DESTROYED." +
				"*KILLED ASSUREDLY." +
				"*BUT TO DESTROY BEINGS" +
				"*INTENTED TO BE IMMORTAL" +
				"*REQUIRES MORE. . ." +
				"*HATRED.", NameString, 5));

			Chatter.Add(UI.CreateSpeech(1, 5, "DID YOUR SISTER NOT HATE*YOU ALL?", "BELLE", 8));

			Chatter.Add(UI.CreateSpeech(ID, 0, "NOW, PERHAPS." +
				"*WE SIMPLY HAD DIFFERENT" +
				"*VIEWS OF WHAT WAS RIGHT.", NameString, 5));

			Chatter.Add(UI.CreateSpeech(1, 5, "NOW?", "BELLE", 8));

			Chatter.Add(UI.CreateSpeech(ID, 0, "INDEED.", NameString, 5));
		}

		GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
	}

	/// <summary>
	/// Returns true only when quest slot 16 is at STAGE6. Any other stage there returns false.
	/// </summary>
	bool EventCheck()
	{
		if(GameMaster.GM.Save.Data.Quests[16] == Quest.STAGE6)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Applies the same quest-16 test and plays the refusal scene. Unlike Chat, it does not clear
	/// Chatter first.
	/// </summary>
	void FireEvent()
	{
		if(GameMaster.GM.Save.Data.Quests[16] == Quest.STAGE6)
		{
			BLESSING_REFUSED();
		}
	}

	/// <summary>
	/// Leaves all quest state unchanged, so this scene replays on every Chat while quest 16 stays
	/// at STAGE6.
	/// </summary>
	void BLESSING_REFUSED()
	{
		Chatter.Add(UI.CreateSpeech(1, 0, "BLINDGAZE CAN I ASK A FAVOR" +
			"*FROM YOU?", "BELLE", 8));

		Chatter.Add(UI.CreateSpeech(ID, 0, "YOU SAVED OUR HOME." +
			"*HOW CAN I HELP?", NameString, 5));

		Chatter.Add(UI.CreateSpeech(1, 5, "I'M WORKING WITH SOME PEOPLE" +
			"*TO REPAIR AN OLD GATEWAY." +
			"*WE THINK IT NEEDS BLESSED" +
			"*ENERGY FROM A SCALE.", "BELLE", 8));

		Chatter.Add(UI.CreateSpeech(ID, 0, "YOU DON'T NEED TO EXPLAIN" +
			"*FURTHER.", NameString, 5));

		Chatter.Add(UI.CreateSpeech(1, 4, "YOU'LL HELP!?", "BELLE", 8));

		Chatter.Add(UI.CreateSpeech(ID, 0, "NO." +
			"*ANY GATE THAT WOULD REQUIRE" +
			"*OUR POWER NEED NOT BE TOYED" +
			"*WITH." +
			"*SUCH GATES COULD DEFY OUR" +
			"*MOTHER'S WILL.", NameString, 5));

		Chatter.Add(UI.CreateSpeech(1, 6, "COULDN'T IT JUST BE" +
			"*HARMLESS?", "BELLE", 8));

		Chatter.Add(UI.CreateSpeech(ID, 0, "OF COURSE." +
			"*BUT I AM NOT LIKE OATHBIND OR" +
			"*MOURNLESS." +
			"*MY BLESSING IS NOT SO" +
			"*EASILY GIVEN.", NameString, 5));

		Chatter.Add(UI.CreateSpeech(1, 2, "WE DON'T HAVE ANY OTHER" +
			"*CHOICE!", "BELLE", 8));

		Chatter.Add(UI.CreateSpeech(ID, 0, "CERTAINLY YOU DO." +
			"*ABANDON THIS GATE." +
			"*CAN'T YOU SEE SUCH THINGS" +
			"*ARE BETTER LEFT ALONE?", NameString, 5));

				Chatter.Add(UI.CreateSpeech(ID, 0, "IF SUCH A GATE NEEDS OUR" +
			"*BLESSINGS REST ASSURED I" +
			"*WILL NOT GIVE MINE.", NameString, 5));

		Chatter.Add(UI.CreateSpeech(1, 5, "EVEN THOUGH I SAVED YOUR" +
			"*TEMPLE?", "BELLE", 8));

		Chatter.Add(UI.CreateSpeech(ID, 0, "ONE GOOD DEED DOES NOT" +
			"*AFFORD ONE THE LEVERAGE TO" +
			"*FORCE OTHERS TO MAKE" +
			"*MISTAKES.", NameString, 5));

		Chatter.Add(UI.CreateSpeech(1, 2, "FINE." +
			"*THANKS.", "BELLE", 8));

		Chatter.Add(UI.CreateSpeech(ID, 0, "BE MINDFUL OF YOUR MALICE," +
			"*MORTAL.", NameString, 5));

		GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
	}

	/// <summary>
	/// Clears Chatter, passes through a switch on Question that only has a default case, then sets
	/// one answer flag. The other flag keeps any earlier value until QuestionReset runs.
	/// </summary>
	public void Reply(bool Yes)
	{
		Chatter.Clear();

		switch(Question)
		{

		default:
			break;
		}

		if(Yes)
		{
			QYes = true;
			return;
		}
		
		QNo = true;
		return;
	}
}
