/*
 * Runs one character's dialogue across several places in the world, chosen by POS_STATE. Chat
 * clears the shared Chatter buffer, turns the character to face the player and branches on
 * POS_STATE. Tutorial rooms give fixed hint lines. CAMP and GREVENFEL play a one-time save-gated
 * scene or a conversation picked by DICE. SCHOOL and HOME ask a yes/no question. The answer comes
 * back through Reply, which uses the stored Question to start a coroutine that fades the screen,
 * moves the player and hands control back. Awake calls SpawnCheck, which hides the HOME instance
 * once the first level is complete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MAGGIE : MonoBehaviour
{
#region VITALS

	/// <summary>
	/// FireEvent only plays the scene while this is OPEN and then moves it to EVENTED, so it guards
	/// the scene alongside the save flag.
	/// </summary>
	public enum EVENT_STATUS : int { OPEN, EVENTED, };
	/// <summary>
	/// Chooses which branch of Chat runs. HOME also decides whether Awake sets DELAY and whether
	/// SpawnCheck may deactivate the object.
	/// </summary>
	public enum STATUS : int
	{
		HOME,
		SCHOOL,
		CAMP,
		GREVENFEL,
		JUMP_ROOM,
		THROW_ROOM,
		RECALL_ROOM,
		POCKET_ROOM,
		RUN_ROOM,
		CRAWL_ROOM,
		LONGJUMP_ROOM,
		HIGHJUMP_ROOM,
		CHIMEJUMP_ROOM,
	}

	private Interactable Int; //interactable component to talk

	private NPC NPCSettings;
	/// <summary>
	/// Serves as the speaker id on this character's speech lines and as the index into the save's
	/// Quests array that Meet writes.
	/// </summary>
	private int ID = 49;
	private string NameString = "MAGGIE";
	private int QID;
	/// <summary>
	/// Shared buffer for every conversation. Chat and Reply clear it first, while CAMP_CHAT,
	/// CITY_CHAT and DATING_ADVICE only append, so they rely on Chat having cleared it. Meet
	/// appends without clearing.
	/// </summary>
	private List<UI.Speech> Chatter = new List<UI.Speech>();

	/// <summary>
	/// Filled by UnityEngine.Random.Range(0, 100), whose integer form excludes the upper bound, so
	/// it holds 0 to 99.
	/// </summary>
	private int DICE; //random chance reactions
	/// <summary>
	/// Because DICE is rolled only while this is false, the same roll picks the conversation on
	/// every later chat for this component's lifetime.
	/// </summary>
	private bool Greeted; //first chat
	private bool GenericSaid; //first default chat

	private bool Evented;
	private Animator Anim;
	private Animator EmoteAnim;

	/// <summary>
	/// Set by Chat in the SCHOOL and HOME branches before the question is shown. Other branches
	/// leave the previous value in place, and Reply reads it to pick the follow-up.
	/// </summary>
	private NPC.QuestionState Question;
	/// <summary>
	/// Recorded only by Reply's default branch and cleared by QuestionReset.
	/// </summary>
	private bool QYes, QNo;

	/// <summary>
	/// Public, so it can be set from the Unity inspector or by other scripts.
	/// </summary>
	public EVENT_STATUS E_STATE;
	/// <summary>
	/// Read in Awake, so it must be set before the object wakes for SpawnCheck and DELAY to see the
	/// right location.
	/// </summary>
	public STATUS POS_STATE;
	
	private int DELAY;

	private void Awake()
    {
		Int = GetComponent<Interactable>();
		Anim = GetComponent<Animator>();
		NPCSettings = GetComponent<NPC>();

		// Here DELAY becomes 4 * 60 = 240.
		if (POS_STATE == STATUS.HOME) { DELAY = 4 * 60; }

		// Called last so the components are cached before the object may be deactivated.
		SpawnCheck();
    }

	private void QuestionReset() { QYes = false; QNo = false; }

	public void Chat()
	{
		Chatter.Clear();
		NPCSettings.FacePlayer();

		//gives the chance for generic shit to say
		if (!Greeted) { DICE = UnityEngine.Random.Range(0, 100); ;Greeted = true; }

		//state check
		switch (POS_STATE)
		{
			case STATUS.LONGJUMP_ROOM:

				Chatter.Add(UI.CreateSpeech(ID, 0, "IF YOU CROUCH WITH FORWARD*MOMENTUM YOU WILL SLIDE,*THIS CAN BE AN EFFECTIVE*TOOL AGAINST SOME ENEMIES,*IF YOU JUMP DURING A SLIDE*YOU CAN LONG JUMP.", NameString, 5));

				GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
				break;

			case STATUS.HIGHJUMP_ROOM:

				Chatter.Add(UI.CreateSpeech(ID, 0, "WHEN YOU CROUCH AND THEN*JUMP YOU WILL GET MORE*UPWARD MOMENTUM.", NameString, 5));

				GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
				break;

			case STATUS.CHIMEJUMP_ROOM:

				Chatter.Add(UI.CreateSpeech(ID, 0, "WHILE IN THE AIR IF CHIME*BOUNCES UP INTO YOU HE WILL*BOUNCE YOU UPWARD.*TRY JUMPING AND THROWING HIM*DOWN TO REACH THE EXIT.", NameString, 5));

				GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
				break;

			// While the save conditions in EventCheck hold, the scripted exchange replaces the
			// usual camp chat.
			case STATUS.CAMP:

				if (EventCheck()) { FireEvent(); }
				else { CAMP_CHAT(); }
				break;

			case STATUS.GREVENFEL:

				if (EventCheck()) { FireEvent(); }
				else { CITY_CHAT(); }
				break;

			case STATUS.SCHOOL:

				// Question is stored before the chat starts so that Reply, reached after the
				// player answers, knows to run ADVANCED_START.
				Question = NPC.QuestionState.MINIGAME;
				Chatter.Add(UI.CreateSpeech(ID, 0, "HERE FOR SOME ADDITIONAL*LESSONS?", NameString, 5));

				// The prompt text is staged on the UI before InitiateChat is called with INTERACT.
				// That call type is what leads to a yes/no answer being handed to Reply.
				GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
				GameMaster.GM.UI.HELD_QUESTION = "PLAY THE ADVANCED*TUTORIAL?";

				GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
				break;

			case STATUS.HOME:

				// QUEST routes a yes answer to TUTORIAL_START.
				Question = NPC.QuestionState.QUEST;

				Chatter.Add(UI.CreateSpeech(ID, 1, "BELLE!*DID YOU JUST WAKE UP?*YOU'VE BECOME SO LAZY SINCE*YOU LEFT THE CARNIVAL!*DO YOU NEED SOME HELP KICKING*THE RUST OFF?", NameString, 5));

				GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
				GameMaster.GM.UI.HELD_QUESTION = "PLAY THE TUTORIAL?";

				GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.INTERACT);
				break;

			case STATUS.JUMP_ROOM:

				Chatter.Add(UI.CreateSpeech(ID, 1, "I WOULD HOPE THIS PART IS*RATHER SELF EXPLANATORY.", NameString, 5));
				Chatter.Add(UI.CreateSpeech(ID, 0, "PAY ATTENTION TO THOSE THINNER*PLATFORMS! WHILE YOU CAN JUMP*THROUGH THEM, YOU CAN'T*DROP BACK DOWN THROUGH.", NameString, 5));

				GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
				break;

			case STATUS.THROW_ROOM:

				Chatter.Add(UI.CreateSpeech(ID, 0, "YOU CAN THROW CHIME IN ANY*DIRECTION - EVEN BELOW YOU.*DON'T WORRY, HE'S TOUGH.*I WOULD WORRY MORE ABOUT WHO*OR WHAT HE'S HITTING!", NameString, 5));

				GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
				break;

			case STATUS.RECALL_ROOM:

				Chatter.Add(UI.CreateSpeech(ID, 0, "SOMETIMES CHIME GETS STUCK OR*BOUNCES INTO THE SUNSET!", NameString, 5));
				Chatter.Add(UI.CreateSpeech(ID, 0, "JUST CALL FOR HIM AND I'M SURE*HE'LL BE RIGHT BACK BY YOUR*SIDE IN NO TIME.", NameString, 5));
				Chatter.Add(UI.CreateSpeech(ID, 0, "HONESTLY, I'VE NEVER SEEN THE*TWO OF YOU APART!", NameString, 5));

				GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
				break;

			case STATUS.POCKET_ROOM:

				Chatter.Add(UI.CreateSpeech(ID, 0, "REMEMBER, YOU CAN PUT ALL SORTS*OF THINGS IN YOUR POCKET.*SOME ITEMS WILL WORK PASSIVELY,*BUT OTHERS YOU CHOOSE WHEN TO*USE THEM.", NameString, 5));
				Chatter.Add(UI.CreateSpeech(ID, 0, "BE THOUGHTFUL OF WHEN YOU*USE THEM AND I'M SURE YOU CAN*REACH ALL SORTS OF SURPRISES.", NameString, 5));

				GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
				break;

			case STATUS.RUN_ROOM:

				Chatter.Add(UI.CreateSpeech(ID, 0, "SOME SITUATIONS REQUIRE SOME*PEP IN YOUR STEP. IF YOU DON'T*LIKE LOOKING FURTHER AHEAD WHEN*YOU RUN, YOU SHOULD CHECK*THE RUN LEAD OPTION.", NameString, 5));

				GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
				break;

			case STATUS.CRAWL_ROOM:

				Chatter.Add(UI.CreateSpeech(ID, 0, "JUST PRESS DOWN AND A DIRECTION*TO CRAWL. I BET IF YOU*HAVE ENOUGH SPEED WHEN YOU DROP*TO A CRAWL YOU COULD SLIDE.", NameString, 5));

				GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
				break;
		}
	}

	/// <summary>
	/// Builds one of three camp conversations from DICE. It does not clear Chatter, so it depends
	/// on Chat having done so.
	/// </summary>
	private void CAMP_CHAT()
    {
			float D = DICE;
			// Of the values 0 to 99, 66 to 99 (34 values) take this branch, 33 to 65 the next and
			// 0 to 32 the last. For example, a roll of 70 gives the falcon talk and 12 gives the
			// camping memory.
			if (D >= 66)
			{
				Chatter.Add(UI.CreateSpeech(ID, 0, "THAT FALCON IS ALWAYS*SUCH A HANDFUL.", NameString, 5));
				Chatter.Add(UI.CreateSpeech(1, 4, "AT LEAST HE'S FIGHTING FOR*THE RIGHT REASONS.", "BELLE", 8));
				Chatter.Add(UI.CreateSpeech(ID, 1, "THERE AREN'T GOOD REASONS FOR*FIGHTING, BELLE!", NameString, 5));
				Chatter.Add(UI.CreateSpeech(1, 3, "OH.*YEAH, RIGHT.*SORRY.", "BELLE", 8));
				Chatter.Add(UI.CreateSpeech(ID, 1, "HONESTLY,*EVERY GENERATION I GET A*CLASS OF BRAWLERS LIKE*YOU AND BONNIE.", NameString, 5));
				Chatter.Add(UI.CreateSpeech(1, 8, "OK, NICE CATCHING UP.*BYE MAGGIE!", "BELLE", 8));
			}
			else if (D >= 33)
			{
				Chatter.Add(UI.CreateSpeech(ID, 0, "YANA SEEMS TO BE ENJOYING*HERSELF OUT HERE.*POOR GIRL GETS TORMENTED*FOR BEING A GAZEN.", NameString, 5));
				Chatter.Add(UI.CreateSpeech(1, 5, "SHE'S THE ONLY GAZEN*STUDENT YOU HAVE RIGHT?", "BELLE", 8));
				Chatter.Add(UI.CreateSpeech(ID, 0, "MHM.*THERE AREN'T THAT MANY ON*THE ISLAND THESE DAYS.*A SHAME REALLY.*MAKES ME WORRY IF THERE'S*SOME MALICE WE AREN'T*CATCHING SPREADING.", NameString, 5));
			}
			else
			{
				Chatter.Add(UI.CreateSpeech(1, 0, "ANOTHER WEEKEND CAMPING*TRIP?", "BELLE", 8));
				Chatter.Add(UI.CreateSpeech(ID, 0, "YOU REMEMBER THEM OF*COURSE.", NameString, 5));
				Chatter.Add(UI.CreateSpeech(1, 5, "HOW COULD I FORGET.*WE GOT INTO SO MUCH*TROUBLE ON THESE.*DIDN'T BONNIE FALL IN THE*RIVER AT ONE POINT?", "BELLE", 8));
				Chatter.Add(UI.CreateSpeech(ID, 1, "AS I RECALL SOMEONE MAY*HAVE PUSHED HER IN.", NameString, 5));
				Chatter.Add(UI.CreateSpeech(1, 8, "AFTER SHE DUMPED SAND IN*MY HAIR!", "BELLE", 8));
				Chatter.Add(UI.CreateSpeech(ID, 0, "YOU TWO WERE TERRORS. . .", NameString, 5));
			}
		GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
	}

	private void CITY_CHAT()
    {
			// Uses the same DICE as CAMP_CHAT, so a roll of 50 picks the middle conversation in
			// both places.
			float D = DICE;
			if (D >= 66)
			{
				Chatter.Add(UI.CreateSpeech(ID, 0, "HOW ARE YOU DOING BELLE?*ANY LUCK WITH BONNIE?", NameString, 5));
				Chatter.Add(UI.CreateSpeech(1, 3, "STILL WORKING ON THAT.", "BELLE", 8));
				Chatter.Add(UI.CreateSpeech(ID, 0, "YOU TWO WERE SUCH CLOSE*FRIENDS GROWING UP.*I STILL REMEMBER HOW MUCH*YOU CRIED WHEN SHE RAN AWAY.*DO YOU THINK YOU TWO WILL*WORK THINGS OUT?", NameString, 5));
				Chatter.Add(UI.CreateSpeech(1, 4, "I'M SURE WE WILL FIGURE IT*OUT.", "BELLE", 8));
				Chatter.Add(UI.CreateSpeech(ID, 0, "GOOD.*IF YOU NEED SOME HELP*SWATTING HER BACK IN LINE YOU*LET ME KNOW.", NameString, 5));
				Chatter.Add(UI.CreateSpeech(1, 0, "ALRIGHT.*THANKS MAGGIE.", "BELLE", 8));
			}
			else if (D >= 33)
			{
				Chatter.Add(UI.CreateSpeech(ID, 1, "JESS THIS LIBRARY IS A*MESS!*IS WHAT IF THE HEAD*LIBRARIAN SHOWS UP?*DID I SEE YOU HAVE MISSING*BOOKS?", NameString, 5));
				Chatter.Add(UI.CreateSpeech(16, 1, "I KNOW MOM.*GET OFF MY CASE.", "JESS", 4));
				Chatter.Add(UI.CreateSpeech(ID, 1, "DON'T YOU TALK BACK TO ME*YOUNG MAN!", NameString, 5));
				Chatter.Add(UI.CreateSpeech(1, 5, "EVERYTHING OK?", "BELLE", 8));
				Chatter.Add(UI.CreateSpeech(ID, 1, "EVERYTHING IS FINE.*JESS DIDN'T LOSE ANY BOOKS*RISKING HIS CAREER AS A*MEMBER OF THE ORDER OF THE*LIBRAM.", NameString, 5));
				Chatter.Add(UI.CreateSpeech(1, 6, "WHAT!?", "BELLE", 8));
				Chatter.Add(UI.CreateSpeech(16, 0, "I'LL FIND THEM OK?*RELAX.", "JESS", 4));
			}
			else
			{
				Chatter.Add(UI.CreateSpeech(ID, 1, "THERE.*I REORGANIZED THE BOOKS IN*THE BASEMENT.*HAVE YOU EVEN BOTHERED TO*GO DOWN THERE SINCE YOU*STARTED?", NameString, 5));
				Chatter.Add(UI.CreateSpeech(16, 1, "YES MA'AM.", "JESS", 4));
				Chatter.Add(UI.CreateSpeech(ID, 1, "WELL IT CERTAINLY DIDN'T*LOOK LIKE IT.", NameString, 5));
				Chatter.Add(UI.CreateSpeech(16, 0, "HEY BELLE.", "JESS", 4));
				Chatter.Add(UI.CreateSpeech(ID, 0, "OH BELLE!*COME TO VISIT JESS?*DON'T LET ME BE IN YOU*TWOS WAY.*I'LL BE DOWNSTAIRS WHERE I*CAN'T HEAR ANYTHING AND WON'T*BE BACK UP FOR HOURS WITH*ALL THE BOOKS TO SORT.", NameString, 5));
				Chatter.Add(UI.CreateSpeech(16, 2, "MOM!", "JESS", 4));

			}
			GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
	}

	/// <summary>
	/// Writes STAGE0 into Quests at this character's ID to record that the name was heard, then
	/// plays the introduction. Chatter is not cleared first, so any lines already in it play before
	/// these.
	/// </summary>
	public void Meet()
	{
		//tracking name spoken
		GameMaster.GM.Save.Data.Quests[ID] = SaveSystem.Quest.STAGE0;

		Chatter.Add(UI.CreateSpeech(ID, 0, "WELCOME TO THE HEARTHINN*WHERE-*HI.*I'M HAWK.", NameString, 5));
		Chatter.Add(UI.CreateSpeech(1, 0, "I'M BELLE.*NICE TO MEET YA HAWK.*. . .*YOU OK?", "BELLE", 8));
		Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT?*OH YEA SORRY.*I UH. . .*WAS JUST REMEMBERING I NEEDED*TO GET SOMETHING FOR SARIAH.*GOTTA RUN.", NameString, 5));
		Chatter.Add(UI.CreateSpeech(1, 0, "OK?", "BELLE", 8));

		GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
	}

	public void ReactEmote()
	{
		NPCSettings.FacePlayer();
	}

    /// <summary>
    /// Re-checks EventCheck's save conditions and also requires E_STATE to be OPEN.
    /// </summary>
    private void FireEvent()
    {
		if (E_STATE == EVENT_STATUS.OPEN && GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[23] == SaveSystem.COLLECTABLE.NONE)
        {
			//update state
			E_STATE = EVENT_STATUS.EVENTED;
			// Marking the collectable COLLECTED makes EventCheck return false afterwards, so later
			// chats fall back to CAMP_CHAT or CITY_CHAT.
			GameMaster.GM.Save.Data.DATING_ADVICE[23] = SaveSystem.COLLECTABLE.COLLECTED;

			//fire cutscene
			DATING_ADVICE();
        }
    }

	/// <summary>
	/// True only while Quests[17] is at STAGE1 and DATING_ADVICE[23] has not been collected.
	/// </summary>
	private bool EventCheck()
    {
		if (GameMaster.GM.Save.Data.Quests[17] == SaveSystem.Quest.STAGE1 && GameMaster.GM.Save.Data.DATING_ADVICE[23] == SaveSystem.COLLECTABLE.NONE) { return true; }
		return false;
	}

	private void DATING_ADVICE()
    {
		Chatter.Add(UI.CreateSpeech(1, 5, "HEY MAGGIE.*WHAT WAS THAT ADVICE YOU*GAVE WHEN I WAS YOUNGER*ABOUT DATING?", "BELLE", 8));
		Chatter.Add(UI.CreateSpeech(ID, 0, "TAKE INITIATIVE.*IF YOU DO NOTHING, EXPECT*NOTHING.", NameString, 5));
		Chatter.Add(UI.CreateSpeech(1, 4, "PERFECT.*THANKS MAGGIE.", "BELLE", 8));
		GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
	}

	/// <summary>
	/// Sequence: wait for text, end the cutscene, lock input and fade out. Half a second later,
	/// move the player. Another half second later, show the player and refit the camera, then fade
	/// in. After one more second, return to INGAME, for about two seconds in all after the text
	/// ends.
	/// </summary>
	private IEnumerator TUTORIAL_START()
	{
		// Waits until the typer reports IDLE so the confirmation line finishes before the screen
		// fades; without it the transition would cut the reply off mid-text.
		while (GameMaster.GM.UI.Typer != UI.TyperState.IDLE) { yield return null; }

		GameMaster.GM.CUTSCENE(false);
		GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.LOCKED);
		GameMaster.GM.UI.ScreenTransition(true);

		yield return new WaitForSeconds(.5f);
		// The move happens after the fade-out has had half a second, so the player is moved while
		// the screen is covered.
		GameMaster.GM.PC.transform.position = new Vector3(-496, -560, 0);
		// Clearing the parent detaches the player from any object it was riding, so the new
		// position is in world space and later movement of that object won't drag it along.
		GameMaster.GM.PC.transform.parent = null;
		GameMaster.GM.PC.Ball.FORCE_RETURN();

		yield return new WaitForSeconds(.5f);
		GameMaster.GM.PC.Hide(false);
		GameMaster.GM.PC.FORCED_ROOM_CHECK(false);
		// The camera bounds are forced after the player is shown and the room check has run, so
		// the camera frames the new room before the fade-in.
		GameMaster.GM.MainCamera.FORCE_BOUNDS(GameMaster.GM.PC.CAM_TAR);

		GameMaster.GM.UI.ScreenTransition(false);
		yield return new WaitForSeconds(1f);

		GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.INGAME);
	}

	/// <summary>
	/// Same sequence as TUTORIAL_START; only the destination position differs.
	/// </summary>
	private IEnumerator ADVANCED_START()
	{
		while (GameMaster.GM.UI.Typer != UI.TyperState.IDLE) { yield return null; }

		GameMaster.GM.CUTSCENE(false);
		GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.LOCKED);
		GameMaster.GM.UI.ScreenTransition(true);

		yield return new WaitForSeconds(.5f);
		GameMaster.GM.PC.transform.position = new Vector3(-416, -576f, 0);
		GameMaster.GM.PC.transform.parent = null;
		GameMaster.GM.PC.Ball.FORCE_RETURN();

		yield return new WaitForSeconds(.5f);
		GameMaster.GM.PC.Hide(false);
		GameMaster.GM.PC.FORCED_ROOM_CHECK(false);
		GameMaster.GM.MainCamera.FORCE_BOUNDS(GameMaster.GM.PC.CAM_TAR);

		GameMaster.GM.UI.ScreenTransition(false);
		yield return new WaitForSeconds(1f);

		GameMaster.GM.GAME_STATE_CHANGE(GameMaster.STATE.INGAME);
	}

	/// <summary>
	/// Called with the player's answer. It clears Chatter, then either says a line and starts a
	/// transition coroutine or says a refusal line, depending on Question and the answer.
	/// </summary>
	public void Reply(bool Yes)
    {
		Chatter.Clear();
        switch (Question)
        {
            case NPC.QuestionState.QUEST:

				if (Yes) 
                { 
					Chatter.Add(UI.CreateSpeech(ID, 0, "WONDERFUL.*LET'S GO GET YOU REFRESHED.", NameString, 5));
					GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);

					// The coroutine is started after InitiateChat so its wait for IDLE covers
					// this reply line.
					StartCoroutine(TUTORIAL_START());
				}
				else 
                { 
					Chatter.Add(UI.CreateSpeech(ID, 0, "I'LL BE HERE IF YOU CHANGE*YOUR MIND.", NameString, 5));
					GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
				}
				break;

			case NPC.QuestionState.MINIGAME:

				if (Yes)
				{
					Chatter.Add(UI.CreateSpeech(ID, 0, "WONDERFUL.*AFTER YOU.", NameString, 5));
					GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);

					// Started after InitiateChat so its wait for IDLE covers this reply line, as
					// in the QUEST branch.
					StartCoroutine(ADVANCED_START());
				}
				else
				{
					Chatter.Add(UI.CreateSpeech(ID, 0, "I'LL BE HERE IF YOU CHANGE*YOUR MIND.", NameString, 5));
					GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
				}
				break;

			// Any other Question value only records the answer in QYes or QNo for other code to
			// read.
			default:

				if (Yes) { QYes = true; }
				else { QNo = true; }
				break;
		}
    }

	/// <summary>
	/// Only the HOME instance is checked. Once LEVELS[0] is COMPLETE the whole GameObject is
	/// deactivated, and instances at other positions always stay active.
	/// </summary>
	public void SpawnCheck()
    {
        if (POS_STATE == STATUS.HOME)
        {
			//if intro level is done don't spawn
            if (GameMaster.GM.Save.Data.LEVELS[0].COMPLETIONSTATE == SaveSystem.LEVEL.STATE.COMPLETE) { this.gameObject.SetActive(false); }
        }
    }
	#endregion
}
