/*
 * Drives one non-player character's dialogue, picking a scene-specific script each time the player
 * talks to it. Chat reads the position state and this character's quest slot in the save data,
 * plays an introduction on the first meeting, and otherwise plays one of three lines chosen by a
 * stored roll. At the inn, a separate quest slot can trigger event scenes first, and the event can
 * advance that slot. Every dialogue method appends to the shared Chatter list and hands it to the
 * UI, so the list must be cleared before a new script is built. Reply records yes/no answers in
 * two flags.
 */
using System.Collections.Generic;
using UnityEngine;
using static SaveSystem;

public class HAWK : MonoBehaviour
{
	#region 
	/// <summary>
	/// Serves both as this character's index into the save's quest array and as the speaker ID on
	/// its own lines; a quest value of Quest.NULL at this index means the player has not met it
	/// yet.
	/// </summary>
	private int ID = 23;

	private Interactable Int;
	private NPC NPCSettings;

	private string NameString = "HAWK";

	/// <summary>
	/// Shared buffer for the script being built; Chat and Reply clear it, and each dialogue method
	/// appends and then passes it to InitiateChat, so calling a dialogue method directly would add
	/// to whatever is already queued.
	/// </summary>
	private List<UI.Speech> Chatter = new List<UI.Speech>();

	private int QID;
	/// <summary>
	/// Holds a roll from Random.Range(0, 100), so 0 to 99; the loops split it into 66–99 (34
	/// values), 33–65 and 0–32 (33 values each).
	/// </summary>
	private int DICE;

	/// <summary>
	/// Set on the first talk after meeting and never cleared in this class, so later talks reuse
	/// the same DICE and repeat the same loop unless the inn event path rolls again.
	/// </summary>
	private bool Greeted;
	private bool GenericSaid;
	private bool Evented;

	private Animator Anim;
	private Animator EmoteAnim;

	#endregion

	#region QUESTION
	private enum QuestionState
	{
		NULL,
		Marriage,
		MercantileQuest,
		RepItem,
		RepQuestion,
		Minigame,
		Special,
	}
	private NPC.QuestionState Question;

	private bool QYes;
	private bool QNo;
	#endregion

	#region STATUS
	public enum STATUS
	{
		HEARTHINN,
		SHOP,
		GREVENFEL,
	}

	/// <summary>
	/// Selects which scene's scripts Chat uses; any value other than SHOP or GREVENFEL, HEARTHINN
	/// included, takes the default branch.
	/// </summary>
	public STATUS POS_STATE;

	public enum EVENT_STATUS
	{
		OPEN,
		EVENTED,
	}

	/// <summary>
	/// EventCheck refuses to fire while this is EVENTED, but FireEvent and the inn's normal path
	/// both set it back to OPEN.
	/// </summary>
	public EVENT_STATUS E_STATE;
	#endregion

	private void Awake()
	{
		Int = GetComponent<Interactable>();
		Anim = GetComponent<Animator>();
		NPCSettings = GetComponent<NPC>();
		// Runs after the component lookups, so anything it does can use Int, Anim and NPCSettings.
		SpawnCheck();
	}
	private void QuestionReset()
	{
		// Both flags can be true together after a yes and then a no, until this clears them.
		QYes = false;
		QNo = false;
	}
	public void Chat()
	{
		// Clearing first keeps the previous conversation's lines out of the new script.
		Chatter.Clear();
		NPCSettings.FacePlayer();
		switch (POS_STATE)
		{
			default:
				// The first talk goes to Meet, which moves this quest slot to STAGE0, so from the
				// second talk on this branch goes to the event or normal lines.
				if (GameMaster.GM.Save.Data.Quests[ID] == Quest.NULL)
				{
					Meet();
					return;
				}
				else
				{
					//Event if triggered
					if (EventCheck())
					{
						// The event path rolls DICE afresh every time it fires, and it also sets
						// Greeted, so the normal branch below won't roll again afterwards.
						DICE = Random.Range(0, 100);
						Greeted = true;
						FireEvent();
						return;
					}
					//Standard
					if (!Greeted)
					{
						DICE = Random.Range(0, 100);
						Greeted = true;
						NormalLoop();
					}
					else
					{
						// Reaching here with Greeted set reuses the existing DICE; for example, a
						// first roll of 70 keeps playing the wink lines in NormalLoop.
						E_STATE = EVENT_STATUS.OPEN;
						NormalLoop();
					}
				}
				break;
			// The shop and city scenes roll DICE once, on the first talk, as the inn does.
			case STATUS.SHOP:
				if(GameMaster.GM.Save.Data.Quests[ID] == Quest.NULL)
				{
					ALT_MEET();
					return;
				}
				else
				{
					if (!Greeted)
					{
						DICE = Random.Range(0, 100);
						Greeted = true;
					}
					SHOP_LOOP();
				}
				break;
			case STATUS.GREVENFEL:
				if (GameMaster.GM.Save.Data.Quests[ID] == Quest.NULL)
				{
					ALT_MEET();
					return;
				}
				else
				{
					if (!Greeted)
					{
						DICE = Random.Range(0, 100);
						Greeted = true;
					}
					CITY_LOOP();
				}
				break;
		}
	}
	public void ALT_MEET()
	{
		// Advancing the quest before queuing the lines means the shop or city branch in Chat skips
		// the introduction from the next talk on, whichever scene the meeting happened in.
		GameMaster.GM.Save.Data.Quests[ID] = Quest.STAGE0;
		Chatter.Add(UI.CreateSpeech(ID, 2, "SUP*WHA WHA WHA-*HELLO MA'AM.", NameString, 3));
		Chatter.Add(UI.CreateSpeech(1, 5, "YOU OK?", "BELLE", 8));
		Chatter.Add(UI.CreateSpeech(ID, 2, "ME?*YEAH.*TOTALLY COOL.", NameString, 3));
		// Only the city version brings in the speaker with ID 54, so the introduction changes with
		// POS_STATE as well as with the scene branch that called it.
		if(POS_STATE == STATUS.GREVENFEL)
		{
			Chatter.Add(UI.CreateSpeech(54, 0, "MORE LIKE TOTALLY LAME.", "FALCON", 5));
			Chatter.Add(UI.CreateSpeech(ID, 0, "CAN IT FALCON.*I'M HAWK NICE TO MEET YOU.", NameString, 3));
		}
		else
		{
			Chatter.Add(UI.CreateSpeech(ID, 0, "I'M HAWK NICE TO MEET YOU.", NameString, 3));
		}
		Chatter.Add(UI.CreateSpeech(1, 4, "BELLE, PLEASURE.", "BELLE", 8));
		Chatter.Add(UI.CreateSpeech(ID, 0, "YEA.*SAME HERE.", NameString, 3));
		GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
	}
	public void SHOP_LOOP()
	{
		// With DICE 70 this branch runs; 40 would take the middle one and 10 the last.
		if (DICE >= 66)
		{
			Chatter.Add(UI.CreateSpeech(ID, 0, "ELINORE TRIED TO SELL ME*SOME JUNK APPARENTLY.", NameString, 3));
			Chatter.Add(UI.CreateSpeech(ID, 1, "LUCKILY WILLOW KNOWS A THING*OR TWO ABOUT INGREDIENTS FROM*SARIAH.", NameString, 3));
			Chatter.Add(UI.CreateSpeech(21, 0, "SHE WAS SELLING HIM NORMAL FLOUR*SAYING IT WAS A RARE ALTERNATIVE*TO CLOUD FLOUR CALLED*GROUND FLOUR.", "WILLOW", 7));
			Chatter.Add(UI.CreateSpeech(ID, 2, "I MEAN IT'S TECHNICALLY*GROUND FLOUR OK?", NameString, 3));
		}
		else if (DICE >= 33)
		{
			Chatter.Add(UI.CreateSpeech(ID, 0, "DID WE GET EVERYTHING ON THE*LIST?", NameString, 3));
			Chatter.Add(UI.CreateSpeech(21, 0, "YUP!*THANKS FOR ESCORTING ME HAWK.", "WILLOW", 7));
			Chatter.Add(UI.CreateSpeech(ID, 0, "CAN'T HAVE YOU WANDERING*AROUND ALONE. ", NameString, 3));
			Chatter.Add(UI.CreateSpeech(1, 4, "YOU TWO ARE A LONG WAY FROM*THE HEARTHINN.", "BELLE", 8));
			Chatter.Add(UI.CreateSpeech(ID, 0, "SOME STUFF ELINORE ONLY*STOCKS HERE UNLESS WE WANT*TO HAVE HER SHIP IT.*TO THE GREVENFEL LOCATION.", NameString, 3));
			Chatter.Add(UI.CreateSpeech(1, 8, "OH I BET THOSE FEES ARE*SOMETHING.", "BELLE", 8));
			Chatter.Add(UI.CreateSpeech(ID, 0, "FIRST TIME I'VE HEARD SARIAH*SWEAR WAS WHEN SHE SAW THE*CHARGES.", NameString, 3));
		}
		else
		{
			Chatter.Add(UI.CreateSpeech(1, 5, "WHAT'S UP HAWK?", "BELLE", 8));
			Chatter.Add(UI.CreateSpeech(ID, 4, "DEAD BROKE.", "HAWK", 3));
			Chatter.Add(UI.CreateSpeech(1, 7, "WHAT HAPPENED?", "BELLE", 8));
			Chatter.Add(UI.CreateSpeech(21, 0, "HE FELL ASLEEP CUDDLED WITH*SPARKY.*IT WAS ADORABLE.", "WILLOW", 7));
			Chatter.Add(UI.CreateSpeech(1, 5, "I DON'T FOLLOW.", "BELLE", 8));
			Chatter.Add(UI.CreateSpeech(ID, 0, "SHE CHARGES FOR SLEEPING WITH*SPARKY!*CAN YOU BELIEVE THAT?*SHE MAKES ME WANT TO SCREAM.", NameString, 3));
			Chatter.Add(UI.CreateSpeech(1, 4, "WHY DIDN'T YOU WAKE HIM*UP?", "BELLE", 8));
			Chatter.Add(UI.CreateSpeech(21, 1, "THEY LOOKED TOO CUTE.", "WILLOW", 7));
			Chatter.Add(UI.CreateSpeech(ID, 2, "I'M NOT CUTE!", NameString, 3));
		}
		GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
	}

	public void CITY_LOOP()
	{
		// Same three-way split of DICE as SHOP_LOOP and NormalLoop, so a roll of 50 gives the
		// middle script in all three.
		if (DICE >= 66)
		{
			Chatter.Add(UI.CreateSpeech(ID, 0, "WHY IS THIS COFFEE SO GOOD!", NameString, 3));
			Chatter.Add(UI.CreateSpeech(21, 0, "ISN'T IT THE BEST?*I LOVE WHEN WE GET TO STOP BY*THE CAFE.", "WILLOW", 7));
			Chatter.Add(UI.CreateSpeech(ID, 0, "HEY!*FALCON HANDS OFF.*YOU DON'T NEED MORE ENERGY.", NameString, 3));
			Chatter.Add(UI.CreateSpeech(54, 0, "WHAT ARE YOU MY MOM?", "FALCON", 5));
			Chatter.Add(UI.CreateSpeech(ID, 3, "FALCON!*DON'T YOU DARE DRINK THAT*COFFEE.", NameString, 3));
		}
		else if (DICE >= 33)
		{
			Chatter.Add(UI.CreateSpeech(1, 4, "HEYA HAWK.", "BELLE", 8));
			Chatter.Add(UI.CreateSpeech(ID, 2, "B-B BELLE.*SUP.", NameString, 3));
			Chatter.Add(UI.CreateSpeech(54, 0, "GOSH YOU ARE SO LAME.", "FALCON", 5));
			Chatter.Add(UI.CreateSpeech(ID, 1, "LIKE YOU GET TO TALK SHRIMP.", NameString, 3));
			Chatter.Add(UI.CreateSpeech(1, 4, "YOU TWO ARE CUTE.", "BELLE", 8));
		}
		else
		{
			Chatter.Add(UI.CreateSpeech(1, 5, "YOU CAME FROM THE WILDERNESS*RIGHT?", "BELLE", 8));
			Chatter.Add(UI.CreateSpeech(54, 0, "WE DID YEAH.*THAT DUMB SARIAH LADY SMUGGLED*US OUT.", "FALCON", 5));
			Chatter.Add(UI.CreateSpeech(ID, 3, "FALCON DON'T INTERUPT AND DON'T*BE RUDE ABOUT SARIAH.", NameString, 3));
			Chatter.Add(UI.CreateSpeech(54, 0, "WHATEVER.", "FALCON", 5));
			Chatter.Add(UI.CreateSpeech(1, 5, "WHAT WAS IT LIKE UP THERE?", "BELLE", 8));
			Chatter.Add(UI.CreateSpeech(ID, 0, "UH. . .*WILD?*LESS STRUCTURED.*YOU DIDN'T HAVE TO WORRY*ABOUT AS MUCH.*JUST HUNTING, EATING, AND*NOT GETTING KILLED BY*SOMETHING.", NameString, 3));
			Chatter.Add(UI.CreateSpeech(1, 0, "SOUNDS TOUGH.", "BELLE", 8));
			Chatter.Add(UI.CreateSpeech(ID, 0, "YEAH.*EASIER IN ITS OWN WAYS THOUGH.", NameString, 3));
		}
		GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
	}
	/// <summary>
	/// Generic loop statements fired when no event fires.
	/// </summary>
	public void NormalLoop()
	{
		if (DICE >= 66)
		{
			Chatter.Add(UI.CreateSpeech(1, 4, "HEY HAWK.", "BELLE", 8));
			Chatter.Add(UI.CreateSpeech(ID, 1, "OH!*BELLE I DIDN'T SEE YOU*THERE.*HEY.", NameString, 3));
			Chatter.Add(UI.CreateSpeech(1, 7, "DID YOU JUST WINK AT ME?", "BELLE", 8));
			Chatter.Add(UI.CreateSpeech(ID, 2, "WHAT?!*NO THAT'D BE LAME.*I JUST GOT SOMETHING IN MY EYE*I THINK.*TRYING TO BLINK IT OUT.", NameString, 3));
		}
		else if (DICE >= 33)
		{
			Chatter.Add(UI.CreateSpeech(ID, 0, "BELLE!*HEY,*HOW ARE YOU?", NameString, 3));
			Chatter.Add(UI.CreateSpeech(1, 4, "PRETTY GOOD.*YOU?", "BELLE", 8));
			Chatter.Add(UI.CreateSpeech(ID, 0, "BETTER NOW.", NameString, 3));
			Chatter.Add(UI.CreateSpeech(1, 5, "REALLY?*THAT'S GREAT!*WHY?", "BELLE", 8));
			Chatter.Add(UI.CreateSpeech(ID, 2, "CAUSE YOU UH. . .", NameString, 3));
			Chatter.Add(UI.CreateSpeech(1, 7, "I WHAT HAWK?", "BELLE", 8));
			Chatter.Add(UI.CreateSpeech(ID, 2, "UNITY!*WE JUST HAD A STAFF MEETING*AND IT REALLY FEELS LIKE WE*ARE UNITED.*YA KNOW.*TEAM SPIRIT AND ALL THAT.", NameString, 3));
			Chatter.Add(UI.CreateSpeech(1, 0, "HA HA!*YOU'RE SUCH A DORK HAWK.", "BELLE", 8));
			Chatter.Add(UI.CreateSpeech(ID, 4, "I KNOW. . .", NameString, 3));
		}
		else
		{
			Chatter.Add(UI.CreateSpeech(ID, 0, "BELLE I NEED TO TELL YOU*SOMETHING.", NameString, 3));
			Chatter.Add(UI.CreateSpeech(1, 5, "DID MY SUIT TEAR AGAIN?*DARNIT I KNEW I NEEDED*SOMETHING MORE DURABLE.", "BELLE", 8));
			Chatter.Add(UI.CreateSpeech(ID, 0, "NO IT'S NOT RIPPED.*I NEEDED TO TELL YOU THE*TRUTH.", NameString, 3));
			Chatter.Add(UI.CreateSpeech(1, 4, "ARE YOU OK?*DO YOU NEED HELP?*CAUSE YOU KNOW WE ARE FRIENDS*RIGHT?*I GOT YOUR BACK!*THIN OR THICK.*THICK AND THIN!", "BELLE", 8));
			Chatter.Add(UI.CreateSpeech(ID, 4, ". . .YOU'RE RIGHT.*WE ARE FRIENDS.", NameString, 3));
			Chatter.Add(UI.CreateSpeech(1, 5, "WHAT'S UP?", "BELLE", 8));
			Chatter.Add(UI.CreateSpeech(ID, 4, "FORGET IT.*I'M JUST MISREMEMBERING*SOMETHING.", NameString, 3));
		}
		GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
	}
	public void Meet()
	{
		// Marks this character as met before the lines are shown, so the introduction plays once
		// per save slot value rather than once per scene.
		GameMaster.GM.Save.Data.Quests[ID] = Quest.STAGE0;
		Chatter.Add(UI.CreateSpeech(ID, 0, "WELCOME TO THE HEARTHINN*WHERE-*HI.*I'M HAWK.", NameString, 3));
		Chatter.Add(UI.CreateSpeech(1, 4, "I'M BELLE.*NICE TO MEET YA HAWK.*. . .*YOU OK?", "BELLE", 8));
		Chatter.Add(UI.CreateSpeech(ID, 2, "WHAT?*OH YEA SORRY.*I UH. . .*WAS JUST REMEMBERING I NEEDED*TO GET SOMETHING FOR SARIAH.*GOTTA RUN.", NameString, 3));
		Chatter.Add(UI.CreateSpeech(1, 7, "OK?", "BELLE", 8));
		GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
	}
	public void ReactEmote()
	{
		// Only turns to the player; it queues no lines and leaves Chatter untouched.
		NPCSettings.FacePlayer();
	}
	#region EVENT
	private bool EventCheck()
	{
		// A reset E_STATE lets this check pass again on the next talk, since FireEvent ends by
		// setting it to OPEN.
		if (E_STATE == EVENT_STATUS.EVENTED)
		{
			return false;
		}
		// The event depends on quest slot 21, not this character's own slot; only STAGE3 and
		// STAGE4 trigger it.
		switch (GameMaster.GM.Save.Data.Quests[21])
		{
			case Quest.STAGE3:
				return true;
			case Quest.STAGE4:
				return true;
			default:
				return false;
		}
	}
	private void FireEvent()
	{
		// E_STATE is always OPEN on arrival from Chat, because EventCheck returned true and that
		// requires it not to be EVENTED.
		if (E_STATE == EVENT_STATUS.OPEN)
		{
			switch (GameMaster.GM.Save.Data.Quests[21])
			{
				case Quest.STAGE3:
					E_STATE = EVENT_STATUS.EVENTED;
					// Advancing slot 21 to STAGE4 before the talk means the date scene plays once;
					// the next inn talk sees STAGE4 and plays SHIFT_COVERAGE.
					GameMaster.GM.Save.Data.Quests[21] = Quest.STAGE4;
					WILLOW_TALK();
					break;
				case Quest.STAGE4:
					E_STATE = EVENT_STATUS.EVENTED;
					// Slot 21 is left at STAGE4 here, so each later inn talk passes EventCheck and
					// replays this scene until that slot changes elsewhere.
					SHIFT_COVERAGE();
					break;
			}
		}
		// Resetting to OPEN after either case undoes the EVENTED set above, so EventCheck judges
		// the next talk by slot 21 alone.
		E_STATE = EVENT_STATUS.OPEN;
	}
	private void WILLOW_TALK()
	{
		Chatter.Add(UI.CreateSpeech(1, 4, "HEY HAWK!", "BELLE", 8));
		Chatter.Add(UI.CreateSpeech(ID, 0, "WHAT'S UP BELLE?", NameString, 3));
		Chatter.Add(UI.CreateSpeech(1, 5, "WANNA GO ON A DATE?", "BELLE", 8));
		Chatter.Add(UI.CreateSpeech(ID, 2, "WHAT!?*ABSOLUTELY.*I MEAN IT'S A BIT SUDDEN BUT-", NameString, 3));
		Chatter.Add(UI.CreateSpeech(1, 4, "REALLY!*WILLOW WILL BE SO EXCITED.", "BELLE", 8));
		Chatter.Add(UI.CreateSpeech(ID, 2, "WILLOW?", NameString, 3));
		Chatter.Add(UI.CreateSpeech(1, 0, "YEAH SHE ASKED ME TO SEE IF*YOU WERE INTERESTED IN HER.*SHE WANTS TO TAKE YOU ON A*DATE YOU HANDSOME DEVIL.", "BELLE", 8));
		Chatter.Add(UI.CreateSpeech(ID, 4, "OH.*OK.*YEAH SURE.*JUST NEED SOMEONE TO COVER*MY SHIFT.", NameString, 3));
		Chatter.Add(UI.CreateSpeech(1, 0, "AWESOME!*I'LL FIND SOMEONE.*YOU OK?", "BELLE", 8));
		Chatter.Add(UI.CreateSpeech(1, 7, "YOU LOOK STRANGELY*DISAPPOINTED FOR A GUY THAT*JUST GOT A DATE.", "BELLE", 8));
		Chatter.Add(UI.CreateSpeech(ID, 4, "IT'S NOTHING JUST GOT*DISTRACTED BY SOMETHING IS*ALL.", NameString, 3));
		GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
	}
	private void SHIFT_COVERAGE()
	{
		Chatter.Add(UI.CreateSpeech(1, 0, "HEY.*STILL TRYING TO FIND SOMEONE*TO COVER YOUR SHIFT.", "BELLE", 8));
		Chatter.Add(UI.CreateSpeech(ID, 0, "THE MAIN JOB I HANDLE FOR*SARIAH IS KEEPING PEOPLE FROM*GETTING TOO ROWDY.*ANY GUY THAT CAN FIGHT WILL*WORK.*SARIAH DOESN'T LIKE MAGES*FIGHTING MAGES.*CAUSES MORE COLLATERAL DAMAGE*OR SOMETHING.", NameString, 3));
		Chatter.Add(UI.CreateSpeech(1, 0, "ALRIGHTY.", "BELLE", 8));
		GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL);
	}
	#endregion
	#region REPLY
	public void Reply(bool Yes)
	{
		Chatter.Clear();
		// Question has only a default case, so every answer goes to the flags whatever question
		// was asked.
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
				// Returns without calling InitiateChat, so the cleared Chatter is not shown and no
				// follow-up lines play.
				return;
		}
	}
	#endregion

	public void SpawnCheck()
	{

	}
}
