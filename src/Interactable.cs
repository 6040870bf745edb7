/*
 * Dispatches player, ball, fire and dialogue events to per-kind behaviour for one game object,
 * with the kind chosen by the public Type field. Awake caches the Animator, BoxCollider2D and
 * AudioSource only for the kinds that use them, and it can deactivate the object outright. The
 * entry points Contact, Climb_Contact, Interact, BallHit, FIREHIT, COMMAND and Reply each switch
 * on Type, act on companion components or GameMaster.GM, and often call CD to start a cooldown.
 * FixedUpdate then counts CDTIME down once per physics tick and restores the collider at zero. It
 * also drives the dog blink timer and the bubble's rise-and-pop cycle.
 */
using System.Collections.Generic;
using UnityEngine;

public class Interactable : MonoBehaviour
{
	//Types
	public enum Int
	{
		BALL, STATICBALL, INSPECT, DOG, NPC, LEVELSLOT, CHECKPOINT, HANG, WARP, CANNON, PICKUP, ANGLE, SWITCH,
		FINISH, ITEM, EXIT, DELETE, ROOM, LADDER, DOOR, BUBBLE, WIND_ZONE, LIBRARY_BOOK, GRAND_BLADE,
		WARP_ZONE, LEVEL_DOOR, ELEVATOR, MAILBOX, LEVEL_TRANSITION, BOSS_TRIGGER, TIGHT_ROPE, CHEST, SECRET, CHIME_SWITCH,
		REACTIVE_FLOOR, BUMPER, BOOSTER, SPRING, BAKING_STALL, OATHSWORD, ROSE_BUD, DK_AXE, GUITAR, AIR_SWITCH, TARGET, BOOK,
		CUTSCENE_TRIGGER, CARD_GAME, LOOTBOX, MANHOLE, MAP_CROSSFADE, ROCK_HAND, SKULL_BARRIER, ARTIFACT, ASTRAL_GATE, WORLD_DOOR,
		SECRET_EXIT, TOUCH_INT, MEDAL_BOX, BED, SKIP_CANNON, ROOM_LOADER, WINSTON, SPECIAL_ZEAL, TRASH_CAN, CHEAT_BELL, SOAP
	}
	/// <summary>
	/// Internal phase shared by every kind. Because NULL is the first member, it is the default, so
	/// kinds that Awake gives no state keep NULL and are ignored by FixedUpdate until CD or a
	/// handler sets COOLDOWN or HOLDING.
	/// </summary>
	private enum STATUS
	{
		NULL, INACTIVE, ACTIVE, CHASING, CONFUSED, COOLDOWN, DEAD, MOVING, RECHARGING, HOLDING
	}

	public Int Type;
	private STATUS STATE;
	/// <summary>
	/// Shared countdown in fixed ticks. It measures the cooldown length in COOLDOWN and each bubble
	/// phase in ACTIVE, MOVING, DEAD and RECHARGING.
	/// </summary>
	private int CDTIME;
	/// <summary>
	/// Speech lines for the GRAND_BLADE answer. Interact clears the list on every call, so lines do
	/// not pile up across interactions.
	/// </summary>
	List<UI.Speech> Chatter = new List<UI.Speech>();

	//Refs
	private BoxCollider2D COLL;
	private Animator ANIM;
	/// <summary>
	/// Besides the dog blink timer, FINISH sets this to 3 and OATH_CHECK reuses it as its loop
	/// counter.
	/// </summary>
	private int HP;//for dogs
	private AudioSource SFX;

    /// <summary>
    /// Runs once before the first FixedUpdate, so Type must already be set. References are cached
    /// only in the listed cases; kinds without a case keep COLL, ANIM and SFX null.
    /// </summary>
    private void Awake()
    {
        switch (Type)
        {
			case Int.LEVELSLOT: break;
			case Int.CHECKPOINT: break;
			case Int.CHEAT_BELL: ANIM = GetComponent<Animator>();COLL = GetComponent<BoxCollider2D>(); break;
			case Int.MANHOLE:
				//Get child object's collider instead
				COLL = transform.GetChild(0).GetComponent<BoxCollider2D>();
				ANIM = GetComponent<Animator>(); COLL.enabled = true; break;
			// EXIT objects stay active only in the three ADVENTURE game modes and are switched off
			// in every other mode.
			case Int.EXIT:
				if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ADVENTURE
					|| GameMaster.GM.GMODE == GameMaster.GAME_MODE.ADVENTURE_MALICE
					|| GameMaster.GM.GMODE == GameMaster.GAME_MODE.ADVENTURE_NIGHTMARE)
				{ }
				else
				{ gameObject.SetActive(false); }
				break;
			case Int.DELETE: break;
			case Int.TRASH_CAN:
				COLL = GetComponent<BoxCollider2D>();
				ANIM = GetComponent<Animator>();
				break;
			case Int.ROOM: break;
			case Int.ROOM_LOADER: COLL = GetComponent<BoxCollider2D>(); break;
			case Int.SPECIAL_ZEAL: COLL = GetComponent<BoxCollider2D>();
				ANIM = GetComponent<Animator>();
				break;
			case Int.TARGET: COLL = GetComponent<BoxCollider2D>(); ANIM = GetComponent<Animator>(); break;
			case Int.FINISH: HP = 3;
				COLL = GetComponent<BoxCollider2D>();
				ANIM = GetComponent<Animator>(); break;
			case Int.BOOK: COLL = GetComponent<BoxCollider2D>();
				ANIM = GetComponent<Animator>();break;
			case Int.AIR_SWITCH: COLL = GetComponent<BoxCollider2D>();
				ANIM = GetComponent<Animator>(); break;
			case Int.LADDER: COLL = GetComponent<BoxCollider2D>(); break;
			case Int.GUITAR: COLL = GetComponent<BoxCollider2D>();
				break;
			case Int.SKIP_CANNON: COLL = GetComponent<BoxCollider2D>();
				break;
			case Int.STATICBALL:
				SFX = GetComponent<AudioSource>();
				ANIM = GetComponent<Animator>();
				break;
			case Int.ROSE_BUD:
				SFX = GetComponent<AudioSource>();
				COLL = GetComponent<BoxCollider2D>();
				ANIM = GetComponent<Animator>();
				break;
			case Int.SPRING:
				ANIM = GetComponent<Animator>();
				break;
			case Int.BOOSTER:
				ANIM = GetComponent<Animator>();
				break;
			case Int.BUMPER:
				ANIM = GetComponent<Animator>();
				break;
			case Int.DOG:
				// The dog blink timer starts between 200 and 299 ticks, because Random.Range with
				// ints excludes the upper bound.
				HP = Random.Range(200, 300);
				ANIM = GetComponent<Animator>();
				STATE = STATUS.INACTIVE;
				COLL = GetComponent<BoxCollider2D>();
				break;
			case Int.WARP: COLL = GetComponent<BoxCollider2D>(); break;
			case Int.ANGLE: COLL = GetComponent<BoxCollider2D>(); break;
			case Int.TIGHT_ROPE: COLL = GetComponent<BoxCollider2D>(); break;
			case Int.HANG: COLL = GetComponent<BoxCollider2D>(); break;
			case Int.DOOR: COLL = GetComponent<BoxCollider2D>(); break;
			case Int.WORLD_DOOR: COLL = GetComponent<BoxCollider2D>(); break;
			case Int.BAKING_STALL: COLL = GetComponent<BoxCollider2D>(); break;
			case Int.PICKUP: COLL = GetComponent<BoxCollider2D>(); break;
			case Int.CANNON: COLL = GetComponent<BoxCollider2D>(); break;
			case Int.NPC: COLL = GetComponent<BoxCollider2D>(); break;
			case Int.INSPECT: COLL = GetComponent<BoxCollider2D>(); break;
			case Int.SWITCH:
				ANIM = GetComponent<Animator>();
				COLL = GetComponent<BoxCollider2D>();break;
			// The bubble starts 8 units higher and waits 42 ticks in ACTIVE before it begins
			// rising.
			case Int.BUBBLE: CDTIME = 42;STATE = STATUS.ACTIVE;transform.position += Vector3.up * 8;ANIM = GetComponent<Animator>();
				COLL = GetComponent<BoxCollider2D>();break;
			case Int.SKULL_BARRIER:
			case Int.ROCK_HAND: ANIM = GetComponent<Animator>(); COLL = GetComponent<BoxCollider2D>();break;
			case Int.CHIME_SWITCH: ANIM = GetComponent<Animator>(); COLL = GetComponent<BoxCollider2D>();break;
			case Int.ARTIFACT: COLL = GetComponent<BoxCollider2D>(); break;
			case Int.ITEM: COLL = GetComponent<BoxCollider2D>(); break;
			case Int.MEDAL_BOX: COLL = GetComponent<BoxCollider2D>(); break;
			case Int.TOUCH_INT: COLL = GetComponent<BoxCollider2D>(); break;
			// The blade stays only while entry 41 of the saved quest array is 0; otherwise the
			// object is deactivated and COLL is never cached.
			case Int.GRAND_BLADE:
				//track quest 41
				if (GameMaster.GM.Save.Data.Quests[41] == 0)
				{
					COLL = GetComponent<BoxCollider2D>();
				}
				else
				{
					gameObject.SetActive(false);
				}
				break;
		}
    }

    /// <summary>
    /// Cooldowns advance only while the game state is INGAME or OVERWORLD, so they pause in any
    /// other state. The bubble cycle further down runs in every state.
    /// </summary>
    private void FixedUpdate()
    {
        switch (GameMaster.GM.GAMESTATE)
        {
			case GameMaster.STATE.INGAME:
				if (Type == Int.DOG)
				{
					// Counts the blink timer down one per tick. When it reaches 0 it rerolls
					// 200–299 and fires BLINK, so a dog blinks roughly every 4–6 seconds at the
					// default fixed step.
					if (HP > 0) { HP--; }
					else { HP = Random.Range(200, 300); ANIM.SetTrigger("BLINK"); }
				}

				switch (STATE)
				{
					case STATUS.INACTIVE:
						// Dogs switch to ACTIVE when the player is closer than 100 units and back
						// to INACTIVE beyond 100. At exactly 100 neither test passes and the state
						// holds.
						if (Type == Int.DOG && Vector2.Distance(transform.position,GameMaster.GM.PC.transform.position) < 100)
						{ STATE = STATUS.ACTIVE; ANIM.SetTrigger("DOWN"); }
						break;
					case STATUS.ACTIVE:
						if (Type == Int.DOG && Vector2.Distance(transform.position, GameMaster.GM.PC.transform.position) > 100)
						{ STATE = STATUS.INACTIVE; ANIM.SetTrigger("UP"); }
						break;
					case STATUS.COOLDOWN:
						// For example, after CD on a PICKUP sets CDTIME to 180, this branch runs
						// 180 in-game ticks before the collider comes back and Pickup.OFF_CD is
						// called.
						CDTIME--;
						if (CDTIME <= 0)
						{
							switch(Type)
							{
								case Int.DOG:STATE = STATUS.ACTIVE; COLL.enabled = true;break;
								case Int.PICKUP: STATE = STATUS.INACTIVE; COLL.enabled = true; GetComponent<Pickup>().OFF_CD(); break;
								case Int.BAKING_STALL: STATE = STATUS.INACTIVE; COLL.enabled = true; GetComponent<Pickup>().OFF_CD(); break;
								case Int.ROSE_BUD: STATE = STATUS.INACTIVE; ANIM.SetTrigger("RENEW"); COLL.enabled = true; break;
								// Undoes the MANHOLE cooldown set up in CD and BallHit: it
								// re-shows child 1, stops the SPINNING animation and re-enables
								// the child collider cached in Awake.
								case Int.MANHOLE: STATE = STATUS.INACTIVE; transform.GetChild(1).gameObject.SetActive(true); ANIM.SetBool("SPINNING", false); COLL.enabled = true; break;
								default:STATE = STATUS.INACTIVE; COLL.enabled = true; break;
							}
						}
						break;
					case STATUS.CHASING: break;
					case STATUS.CONFUSED: break;

					case STATUS.HOLDING:
						//On return
						if (Type == Int.WINSTON && GameMaster.GM.GAMESTATE == GameMaster.STATE.INGAME)
						{ COLL.enabled = true; STATE = STATUS.ACTIVE; }
						break;
				}
				break;
			case GameMaster.STATE.OVERWORLD:
				// In the overworld every kind leaves cooldown the same way: it goes INACTIVE and
				// re-enables COLL.
				if (STATE == STATUS.COOLDOWN)
				{
					CDTIME--;
					if (CDTIME <= 0)
					{
						switch (Type)
						{
							default: STATE = STATUS.INACTIVE; COLL.enabled = true; break;
						}
					}
				}
				break;
        }

		//Fixed update actions
		switch (Type)
		{
			case Int.DOG: break;
			case Int.LEVELSLOT: break;
			case Int.BUBBLE: 
				switch (STATE)
				{
					// After the 42-tick wait the bubble switches to MOVING with a 16-tick step.
					case STATUS.ACTIVE: CDTIME--;if (CDTIME <= 0) { CDTIME = 16; STATE = STATUS.MOVING; } break;
					// Rises 1 unit per tick. Every 16 ticks it asks MotherBrain whether the next
					// 16 units upward are free; if so it climbs another 16, otherwise it pops,
					// disables its collider and is destroyed 15 ticks later.
					case STATUS.MOVING: transform.position += Vector3.up;CDTIME--;
						if (CDTIME <= 0)
						{
							if (MotherBrain.MB.MoveCheck(transform.position, MotherBrain.DIRECTION.UP,false,16)) { CDTIME = 16; }
							else { ANIM.SetTrigger("POP"); CDTIME = 15; COLL.enabled = false; STATE = STATUS.DEAD; }
						}
						break;
					case STATUS.DEAD: CDTIME--;if (CDTIME <= 0) { Destroy(gameObject); } break;
					case STATUS.RECHARGING: CDTIME--;if (CDTIME <= 0) { COLL.enabled = true; STATE = STATUS.ACTIVE; } break;
				}
				break;
		}
    }

	/// <summary>
	/// Fetches ANIM and COLL itself because Awake has no WINSTON case. This must run before
	/// WINSTON_SPAWN, which uses both references without fetching them.
	/// </summary>
	public void WINSTON_HIDE()
	{ ANIM = GetComponent<Animator>(); ANIM.SetTrigger("HIDE");COLL = GetComponent<BoxCollider2D>();COLL.enabled = false; }

	/// <summary>
	/// Hides the collider and parks the object in HOLDING; FixedUpdate brings it back to ACTIVE on
	/// the next in-game tick.
	/// </summary>
	public void WINSTON_SPAWN()
	{
		COLL.enabled = false;
		ANIM.SetTrigger("SPAWN"); STATE = STATUS.HOLDING;
	}

	/// <summary>
	/// Cooldown lengths are in fixed ticks. At Unity's default fixed step of 0.02 s, 30 ticks is
	/// 0.6 s and 180 ticks is 3.6 s. FINISH, HANG, CANNON, ANGLE, DOOR and AIR_SWITCH keep their
	/// collider on during the cooldown, and FINISH's caller turns it off itself.
	/// </summary>
	public void CD()
	{
		switch (Type)
		{
			// Reverses the GUITAR Interact: it resumes the music, shows the sprite again and hides
			// child 0, then waits 60 ticks before the collider returns.
			case Int.GUITAR: GameMaster.GM.BGM.UNPAUSE(); GetComponent<SpriteRenderer>().enabled = true; COLL.enabled = false;
				CDTIME = 60; STATE = STATUS.COOLDOWN; transform.GetChild(0).gameObject.SetActive(false);
				break;
			case Int.DOG: COLL.enabled = false; CDTIME = 60; STATE = STATUS.COOLDOWN; break;
			case Int.WARP: COLL.enabled = false; CDTIME = 30; STATE = STATUS.COOLDOWN; break;
			case Int.FINISH: CDTIME = 30; STATE = STATUS.COOLDOWN;break;
			case Int.TIGHT_ROPE: COLL.enabled = false; CDTIME = 24; STATE = STATUS.COOLDOWN;break;
			case Int.HANG: GetComponent<HANG_HOOK>().CD_FIRE(); CDTIME = 30; STATE = STATUS.COOLDOWN;break;
			case Int.CANNON: CDTIME = 30; STATE = STATUS.COOLDOWN; break;
			case Int.ANGLE: CDTIME = 30; STATE = STATUS.COOLDOWN;break;
			case Int.DOOR: CDTIME = 30; STATE = STATUS.COOLDOWN;break;
			case Int.AIR_SWITCH: CDTIME = 30; STATE = STATUS.COOLDOWN; break;
			case Int.SWITCH: COLL.enabled = false; CDTIME = 30; STATE = STATUS.COOLDOWN;break;
			case Int.PICKUP: COLL.enabled = false; CDTIME = 180; STATE = STATUS.COOLDOWN;break;
			case Int.BAKING_STALL: COLL.enabled = false; CDTIME = 180; STATE = STATUS.COOLDOWN;break;
			case Int.ROSE_BUD: COLL.enabled = false; CDTIME = 180; STATE = STATUS.COOLDOWN;break;
			// Hides child 1 for the 180-tick cooldown; FixedUpdate shows it again when the
			// cooldown ends.
			case Int.MANHOLE: transform.GetChild(1).gameObject.SetActive(false); COLL.enabled = false; CDTIME = 180; STATE = STATUS.COOLDOWN;break;
			case Int.LADDER: COLL.enabled = false; CDTIME = 30; STATE = STATUS.COOLDOWN;break;
			default: COLL.enabled = false; CDTIME = 30; STATE = STATUS.COOLDOWN; break;
		}
	}

	/// <summary>
	/// Handles the touches that also happen while climbing. Each case does the same as its
	/// counterpart in Contact.
	/// </summary>
	public void Climb_Contact(PlayerCharacter PC)
	{
		switch (Type)
		{
			case Int.CHECKPOINT:
				GetComponent<CheckPoint>().MODSTATE(true);
				break;
			case Int.EXIT:
				GameMaster.GM.PC.CutsceneLock(true);
				GameMaster.GM.ReturnOverworld();
				break;
			case Int.PICKUP:
				GetComponent<Pickup>().Collect(PC);
				break;
			case Int.WINSTON:
				GetComponent<Collider2D>().enabled = false;
				ANIM.SetTrigger("POP"); GameMaster.GM.LEVEL.RECOVER_COINS();
				break;
			case Int.ROOM_LOADER: GetComponent<ROOM_LOADER>().LOAD_CHECK();CD();break;
			case Int.WARP_ZONE: GetComponent<WARP_ZONE>().TOUCH();break;
			case Int.WIND_ZONE: GetComponent<WIND_ZONE>().Apply(); break;
			case Int.ROOM: GetComponent<Room>().ActivateRoom();break;
		}
	}

	/// <summary>
	/// Only TARGET reacts to fire; it disables its collider before breaking so the hit cannot
	/// repeat.
	/// </summary>
	public void FIREHIT()
	{
		switch (Type)
		{
			case Int.TARGET: GetComponent<Collider2D>().enabled = false; GetComponent<TARGET>().BREAK(); break;
		}
	}

	/// <summary>
	/// Called when the player touches the object. Kinds without a case do nothing.
	/// </summary>
	public void Contact(PlayerCharacter PC)
	{
		switch (Type)
		{
			case Int.BALL: PC.BallBounce(GetComponent<JesterBall>().DIR); break;
			case Int.WIND_ZONE: GetComponent<WIND_ZONE>().Apply();break;
			// Random.Range(9, 11) picks sound 9 or 10, and the player is bounced up with strength
			// 4.
			case Int.STATICBALL: SFX.clip = GameMaster.GM.PullSFX(Random.Range(9, 11)); SFX.Play();
				PC.Bounce(MotherBrain.DIRECTION.UP, 4);
				ANIM.SetTrigger("BOUNCE"); break;
			// The collider is turned off before the cannon shoots, and CD for CANNON does not
			// touch it, so whatever turns it back on happens outside this method.
			case Int.CANNON: COLL.enabled = false; GetComponent<BoostCannon>().SHOOT(PC);break;
			case Int.HANG:
				switch (GameMaster.GM.PC.PSTATUS)
				{
					case PlayerCharacter.STATUS.FLOATING: CD(); break;
					case PlayerCharacter.STATUS.WINGS: CD(); break;
					default:
						// Grabbing needs the player within 8 units vertically of the hook. While
						// FLOATING or WINGS the hook only starts its cooldown.
						if (Mathf.Abs(transform.position.y - GameMaster.GM.PC.transform.position.y) <= 8)
						{ COLL.enabled = false; STATE = STATUS.HOLDING; PC.Hang(this); GetComponent<HANG_HOOK>().CONTACT();}
						break;
				}break;
			case Int.CHECKPOINT:
				GetComponent<CheckPoint>().MODSTATE(true);
				break;
			case Int.PICKUP: GetComponent<Pickup>().Collect(PC); break;
			case Int.LEVELSLOT: GetComponent<LevelSlot>().LaunchTooltip(); break;
			case Int.EXIT: GameMaster.GM.PC.CutsceneLock(true); GameMaster.GM.ReturnOverworld(); break;
			case Int.ROOM: GetComponent<Room>().ActivateRoom(); break;
				//Other
			case Int.BUBBLE: CDTIME = 15; STATE = STATUS.DEAD; COLL.enabled = false; GameMaster.GM.PC.Vault(); ANIM.SetTrigger("POP"); break;
			case Int.LEVEL_TRANSITION: GetComponent<LEVEL_DOOR>().ENTER_DOOR(); break;
			case Int.WINSTON: GetComponent<Collider2D>().enabled = false;
				ANIM.SetTrigger("POP"); GameMaster.GM.LEVEL.RECOVER_COINS();break;
			case Int.TOUCH_INT: GetComponent<Collider2D>().enabled = false; CD(); GetComponent<TOUCH_INT>().TOUCH(); break;
			case Int.TARGET:
				// Breaks only when the player is falling and more than 24 units above the target.
				// For example, with the target at y 0 and a falling player at y 30, 4 < 10 holds,
				// so the target breaks and the player vaults.
				if (transform.position.y + 4 < PC.transform.position.y - 20 && PC.GET_YSPEED() < 0)
				{ GetComponent<Collider2D>().enabled = false; GetComponent<TARGET>().BREAK(); GameMaster.GM.PC.Vault(); }
				break;
			case Int.ROOM_LOADER: GetComponent<ROOM_LOADER>().LOAD_CHECK(); CD(); break;
			case Int.SKULL_BARRIER: GetComponent<Hazard>().HurtPlayer(PC); break;
			case Int.ROCK_HAND:
				//contact from below
				if (transform.position.y + COLL.offset.y + (COLL.size.y /4) < GameMaster.GM.PC.transform.position.y - 20
					&& PC.YSPEED_DIR() && !PC.Grounded)
				{
					PC.Vault();
					CD();
				}
				else { GetComponent<Hazard>().HurtPlayer(PC); }
				break;
			case Int.CUTSCENE_TRIGGER: transform.parent.GetComponent<CUTSCENE>().FIRE();
				gameObject.SetActive(false);
				break;
			// In non-passive rooms touching the guitar while grounded starts ROCK_TIME and removes
			// the object; passive rooms use Interact instead.
			case Int.GUITAR: if (GameMaster.GM.ActiveRoom.Type != Room.RoomType.PASSIVE && PC.Grounded) { PC.ROCK_TIME(true);gameObject.SetActive(false); } break;
			//Warp Zone
			case Int.WARP_ZONE: GetComponent<WARP_ZONE>().TOUCH(); break;
			//Launchers
			case Int.SPRING: GameMaster.GM.LEVEL.LEVEL_SFX(38); ANIM.SetTrigger("FIRE");
				PC.FORCE_BOOST(0, 6); break;

				// Launches the player upward with strength 8 only when the player is more than 23
				// units above the pad. The following CD then disables the pad for 30 ticks.
				case Int.SPECIAL_ZEAL: if (GameMaster.GM.PC.transform.position.y > transform.position.y + 23)
				{ ANIM.SetTrigger("FIRE");
					PC.FORCE_BOOST(0, 8); CD(); } break;
			case Int.BOOSTER:
				// Any facing other than LEFT boosts to the right.
				if (GameMaster.GM.PC.FACING == MotherBrain.DIRECTION.LEFT)
				{ PC.FORCE_BOOST(-6, 0); }
				else { PC.FORCE_BOOST(6, 0); }
				break;
			case Int.BUMPER: PC.BallBounce(GetComponent<JesterBall>().DIR); break;
			case Int.ROSE_BUD: SFX.clip = GameMaster.GM.PullSFX(Random.Range(9, 11)); SFX.Play();
				PC.Bounce(MotherBrain.DIRECTION.UP, 4);
				ANIM.SetTrigger("BOUNCE"); COLL.enabled = false; CD(); break;

				//Tow Rope
				case Int.TIGHT_ROPE: if (Mathf.Abs(transform.position.y - GameMaster.GM.PC.transform.position.y) <= 8)
				{ COLL.enabled = false; PC.Tight_Rope(this, Mathf.RoundToInt(transform.position.x - ((transform.localScale.x * 8) - 8) ),
					Mathf.RoundToInt( transform.position.x + ((transform.localScale.x * 8) - 8)) );}
				break;
				case Int.MAP_CROSSFADE: GetComponent<MAP_CROSSFADE>().CHECK(); break;
		}
	}

	/// <summary>
	/// Reverses the SKULL_BARRIER ball hit by making it live and solid again.
	/// </summary>
	public void REVIVE_BARRIER()
	{
		ANIM.SetBool("LIVE", true);
		COLL.enabled = true;
	}

	/// <summary>
	/// Called when the player's ball hits the object. Kinds without a case let the ball pass
	/// unaffected here.
	/// </summary>
	public void BallHit(JesterBall Ball)
	{
		switch (Type)
		{
			case Int.TOUCH_INT:
				GetComponent<Collider2D>().enabled = false;
				CD(); GetComponent<TOUCH_INT>().TOUCH(); break;
			case Int.SKULL_BARRIER:
				ANIM.SetBool("LIVE", false);
				COLL.enabled = false;Ball.Reflect();break;
			case Int.MANHOLE:
				// Only balls travelling down, down-right or down-left start the spin and the
				// 180-tick cooldown; other directions are ignored.
				switch (Ball.DIR)
				{
					case MotherBrain.DIRECTION.DOWN: ANIM.SetBool("SPINNING", true);
						COLL.enabled = false; CD();break;
					case MotherBrain.DIRECTION.DOWNRIGHT: ANIM.SetBool("SPINNING", true);
						COLL.enabled = false; CD(); break;
					case MotherBrain.DIRECTION.DOWNLEFT: ANIM.SetBool("SPINNING", true);
						COLL.enabled = false; CD(); break;
				}
				break;
			case Int.ROCK_HAND: Ball.Reflect(); break;
			case Int.TARGET: GetComponent<Collider2D>().enabled = false; GetComponent<TARGET>().BREAK(); break;
			case Int.DK_AXE: GetComponent<DK_AXE>().BALL_HIT();break;
			case Int.WARP_ZONE: GetComponent<WARP_ZONE>().BALL_TOUCH(Ball); break;
			case Int.WARP: GetComponent<WarpHole>().WarpBall(Ball);break;
			case Int.CANNON: GetComponent<BoostCannon>().ShootBall(Ball);break;
			case Int.WINSTON: GetComponent<Collider2D>().enabled = false;
				ANIM.SetTrigger("POP"); GameMaster.GM.LEVEL.RECOVER_COINS();break;
			case Int.PICKUP:
				// A ball collects the pickup only when ChimeCheck passes, and the item goes to the
				// ball's owner.
				if (GetComponent<Pickup>().ChimeCheck()) { GetComponent<Pickup>().Collect(Ball.Owner); }
				break;
			case Int.ANGLE:
				// Snaps the ball to the centre before bouncing. The collider is turned off here
				// explicitly because CD's ANIGLE case would keep it on.
				Ball.transform.position = transform.position;
				GetComponent<Angle>().Bounce(Ball); COLL.enabled = false;
				CDTIME = 30;
				STATE = STATUS.COOLDOWN;
				break;
			case Int.FINISH:
				// Nothing happens while the player is dead.
				if (GameMaster.GM.PC.PSTATUS == PlayerCharacter.STATUS.DEAD) { }
				else
				{
					// A ball that has travelled more than 160 units marks the level as a long
					// shot.
					if (Ball.TRAVEL_DIST > 160) { GameMaster.GM.LEVEL.LONGSHOT = true; }
					Ball.transform.position = transform.position;
					Ball.POT_SWALLOW(this);
					CD();
					COLL.enabled = false;
					transform.GetChild(0).gameObject.SetActive(false);
					ANIM.SetTrigger("BREAK");
					GameMaster.GM.LevelComplete(false);
				}
				break;
			case Int.SWITCH:
				// As with MANHOLE, only the three downward directions flip a ground switch.
				switch (Ball.DIR)
				{
					case MotherBrain.DIRECTION.DOWN: SWITCH_HIT(false); break;
					case MotherBrain.DIRECTION.DOWNRIGHT: SWITCH_HIT(false); break;
					case MotherBrain.DIRECTION.DOWNLEFT: SWITCH_HIT(false); break;
				}
				break;
			case Int.AIR_SWITCH: Ball.Reflect();
				SWITCH_HIT(true);
				break;
			// Any chime mode except SCYTHE rings the switch. The ball is then held by this object
			// until RETURN_BALL undoes the hit.
			case Int.CHIME_SWITCH: if (GameMaster.GM.PC.Ball.CHIME_MODE != JesterBall.MODE.SCYTHE)
				{ GameMaster.GM.LEVEL.LEVEL_SFX(56);ANIM.SetTrigger("HIT");CD();
				transform.GetChild(0).gameObject.SetActive(true);
				GetComponent<Switch>().Flip();
				Ball.STEAL(this);}
				break;
			case Int.GUITAR: break;
			case Int.MAP_CROSSFADE: break;
			case Int.CHEAT_BELL: COLL.enabled = false; GetComponent<CHEAT_BELL>().CHECK_CODE(); CD(); break;
		}
	}

	/// <summary>
	/// Reverses the FINISH break by restoring the collider and child 0 and playing REVIVE.
	/// </summary>
	public void REVIVE_POT()
	{ COLL.enabled = true;transform.GetChild(0).gameObject.SetActive(true);ANIM.SetTrigger("REVIVE"); }

	/// <summary>
	/// CD already runs here, so with AIR true the collider stays as CD leaves it, which for
	/// AIR_SWITCH is on.
	/// </summary>
	private void SWITCH_HIT(bool AIR)
	{
		ANIM.SetTrigger("HIT");
		CD();
		GetComponent<Switch>().Flip();
		if (!AIR)
		{ COLL.enabled = false; }
	}

	/// <summary>
	/// Calls with any Type other than LADDER are ignored.
	/// </summary>
	public void LADDER_RESET()
	{ if (Type == Int.LADDER) { CD(); GetComponent<LADDER>().RESET(); } }

	/// <summary>
	/// Called when the player chooses to interact. Most kinds require the player to be grounded.
	/// Kinds that pose a yes/no question store this object in GameMaster.GM.HeldInt first, and
	/// Reply handles the answer.
	/// </summary>
	public void Interact(PlayerCharacter PC)
	{
		Chatter.Clear();
		switch (Type)
        {
			case Int.ITEM:if (GameMaster.GM.PC.Grounded)
				{ GetComponent<ShopItem>().AskToBuy();
					CD(); } break;
			case Int.INSPECT: if (PC.Grounded) { PC.CutsceneLock(true); GetComponent<Inspect>().InspectObject();
					COLL.enabled = false; CDTIME = 30;STATE = STATUS.COOLDOWN; } break;
			// The question is asked whether or not the player is grounded.
			case Int.TRASH_CAN:
				GameMaster.GM.HeldInt = this;
				GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
				GameMaster.GM.UI.HELD_QUESTION = "EMPTY YOUR POCKET?";
				GameMaster.GM.UI.ASK(UI.QuestionType.INTERACT);
				break;
			case Int.MAILBOX: if (GameMaster.GM.PC.Grounded) { GetComponent<MAILBOX>().CHECK_MAIL(); } break;
			case Int.DOG: if (PC.Grounded) {
					GameMaster.GM.LEVEL.LEVEL_SFX(40);
					PC.ANIMATION_LOCK(0.7f);
					PC.AnimTrigger("PET");
					ANIM.SetTrigger("PET");
					CD();} break;
			case Int.ELEVATOR: if (PC.Grounded) { GetComponent<ELEVATOR>().BEGIN(); } break;
			case Int.SPECIAL_ZEAL: if (PC.Grounded) { PC.CutsceneLock(true);
					GameMaster.GM.HeldInt = this;
					GetComponent<NPC>().Talk();
					COLL.enabled = false; CDTIME = 30; STATE = STATUS.COOLDOWN;
				}break;
			case Int.NPC: if (PC.Grounded)
				{ PC.CutsceneLock(true);
					GameMaster.GM.HeldInt = this;
					GetComponent<NPC>().Talk();
					COLL.enabled = false; CDTIME = 30; STATE = STATUS.COOLDOWN; } break;
			case Int.LEVELSLOT: GetComponent<LevelSlot>().LaunchLevel(); break;
			case Int.LEVEL_DOOR: if (PC.Grounded) { GetComponent<LEVEL_DOOR>().ENTER_DOOR(); } break;
			case Int.GRAND_BLADE:if (GameMaster.GM.PC.Grounded) {
					GameMaster.GM.HeldInt = this;
					GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
					GameMaster.GM.UI.HELD_QUESTION = "TOUCH THE BLADE?";
					GameMaster.GM.UI.ASK(UI.QuestionType.INTERACT);
				}break;
			case Int.LIBRARY_BOOK: if (PC.Grounded) {GameMaster.GM.HeldInt = this;
					GetComponent<BOOK>().AskToRead(); } break;
			case Int.LADDER:GetComponent<LADDER>().PLAYER_GRAB(); break;
			case Int.DOOR:
				// During a cutscene the door opens without a ground check and without starting a
				// cooldown.
				if (GameMaster.GM.GAMESTATE == GameMaster.STATE.CUTSCENE) { transform.parent.GetComponent<BUILDING>().DOOR(); }
				else { if (GameMaster.GM.PC.Grounded) { transform.parent.GetComponent<BUILDING>().DOOR();
					COLL.enabled = false; CDTIME = 30; STATE = STATUS.COOLDOWN; } }
				break;
			// World doors do nothing when the deploy platform is DEMO.
			case Int.WORLD_DOOR: if (GameMaster.GM.DEPLOY_PLATFORM != GameMaster.PLATFORM.DEMO) { transform.parent.GetComponent<BUILDING>().OVERWORLD_DOOR();
					COLL.enabled = false; CDTIME = 30; STATE = STATUS.COOLDOWN; }
						break;
			case Int.SKIP_CANNON: if (GameMaster.GM.PC.Grounded)
				{ GetComponent<Collider2D>().enabled = false; GetComponent<SKIP_CANNON>().TOUCH(); CDTIME = 30; STATE = STATUS.COOLDOWN; }
				break;
			case Int.BOOK: if (PC.Grounded) { GetComponent<LOST_BOOK>().COLLECT(); COLL.enabled = false; } break;
			case Int.ARTIFACT:
				if (GameMaster.GM.PC.Grounded) { GetComponent<ARTIFACT>().EQUIP();CD(); } break;
			case Int.SECRET_EXIT: if (GameMaster.GM.PC.Grounded)
				{ GetComponent<Collider2D>().enabled = false; GetComponent<SECRET_EXIT>().TOUCH(); }
				break;
			case Int.ASTRAL_GATE:
				// In the overworld the gate opens without a ground check.
				if (GameMaster.GM.GAMESTATE == GameMaster.STATE.OVERWORLD)
				{ GetComponent<ASTRAL_GATE>().TOUCH(); }
				else
				{ if (GameMaster.GM.PC.Grounded) { GetComponent<ASTRAL_GATE>().TOUCH(); } }
				break;
			case Int.LOOTBOX: if (GameMaster.GM.PC.Grounded) { GameMaster.GM.HeldInt = this; GetComponent<LOOT_GAME>().INT(); } break;
			case Int.CHEST: if (GameMaster.GM.PC.Grounded) { GetComponent<CHEST>().OPEN(); } break;
			case Int.MEDAL_BOX: if (GameMaster.GM.PC.Grounded) { GetComponent<MEDAL_BOX>().OPEN_BOX(); } break;
			case Int.CARD_GAME: if (GameMaster.GM.PC.Grounded) { GetComponent<CARD_PLAYER>().REQUEST(); } break;
			case Int.BED: if (GameMaster.GM.PC.Grounded) {
					GameMaster.GM.HeldInt = this;
					GameMaster.GM.UI.QUE_QUESTION_TEXT = true;
					GameMaster.GM.UI.HELD_QUESTION = "TAKE A NAP?";
					GameMaster.GM.UI.ASK(UI.QuestionType.INTERACT);} break;
			// Only in passive rooms: it pauses the music, hides the guitar and shows child 0. CD
			// for GUITAR later restores all of this.
			case Int.GUITAR: if (GameMaster.GM.ActiveRoom.Type == Room.RoomType.PASSIVE && PC.Grounded)
				{ GameMaster.GM.BGM.Pause();GameMaster.GM.HeldInt = this;PC.ROCK_TIME(true);GetComponent<Collider2D>().enabled = false;
					GetComponent<SpriteRenderer>().enabled = false;transform.GetChild(0).gameObject.SetActive(true); } break;
			case Int.SOAP:
				if (PC.Grounded)
				{ GameMaster.GM.HeldInt = this; GetComponent<SOAP>().CHECK_SOAP(); }
				break;
			case Int.OATHSWORD: if (GameMaster.GM.PC.Grounded) { GetComponent<OATHSWORD>().TOUCH(); } break;
			case Int.BAKING_STALL: if (GameMaster.GM.PC.Grounded)
				{ PC.Ball.Catch(); GetComponent<Pickup>().Collect(PC); }
				break;
		}
	}

	public void COMMAND()
	{
		switch (Type)
		{
			case Int.CANNON: GetComponent<BoostCannon>().FIRECOMMAND(); break;
		}
	}

    /// <summary>
    /// Handles the yes/no answer for the kinds that asked a question in Interact. For most of them
    /// a no answer just closes the question.
    /// </summary>
    public void Reply(bool ANSWER)
	{
		switch(Type)
        {
			// The trash can starts its cooldown on either answer; yes empties the pocket by
			// equipping NULL.
			case Int.TRASH_CAN:CD();if (ANSWER) { GameMaster.GM.PC.EQUIP_POCKET(PlayerCharacter.POCKET_ITEM.NULL);ANIM.SetTrigger("CONTENT"); } else { GameMaster.GM.UI.QUESTION_CLOSE(); } break;
			case Int.MAILBOX: if (ANSWER) { GetComponent<MAILBOX>().CLOSE_LETTER(); } else { GetComponent<MAILBOX>().RESUME_READING(); } break;
			case Int.LOOTBOX: if (ANSWER) { GetComponent<LOOT_GAME>().Reply(ANSWER); } else { GameMaster.GM.UI.QUESTION_CLOSE(); } break;
			case Int.CARD_GAME: if (ANSWER) { GetComponent<CARD_PLAYER>().CHALLENGE(); } else { GameMaster.GM.UI.QUESTION_CLOSE(); } break;
			case Int.BED: if (ANSWER) { GetComponent<BED>().SLEEPY_TIME(); } else { GameMaster.GM.UI.QUESTION_CLOSE(); } break;
			case Int.GRAND_BLADE: if (ANSWER) {
					// The blade ignites only when every sword is owned; otherwise one speech line
					// is added to the freshly cleared Chatter and shown.
					if(OATH_CHECK())
					{
						GetComponent<SHAKE_OBJECT>().SHAKE(1, 120);
						GameMaster.GM.OATHBIND_IGNITE(transform.parent);
					}
					else { Chatter.Add(UI.CreateSpeech(0, 0, "NOTHING SEEMS TO HAPPEN. . ." +
						"*THE BLADE FEELS WARM.", "", 0)); GameMaster.GM.UI.InitiateChat(Chatter, UI.QuestionType.NULL); }
				}else { GameMaster.GM.UI.QUESTION_CLOSE(); } break;
			case Int.LIBRARY_BOOK: if (ANSWER) { GetComponent<BOOK>().Read(); } else { GameMaster.GM.UI.QUESTION_CLOSE(); } break;
			case Int.SOAP: if (ANSWER) { GetComponent<SOAP>().PICK_SOAP(); } else { GameMaster.GM.UI.QUESTION_CLOSE(); } break;
			case Int.NPC: GetComponent<NPC>().Reply(ANSWER); break;
        }
	}

	/// <summary>
	/// Returns false at the first of the 25 SWORDS entries that is false. Because HP is the loop
	/// counter, HP ends as that index, or 25 when all are true.
	/// </summary>
	private bool OATH_CHECK()
	{ for (HP = 0; HP < 25; HP++)
		{ if (GameMaster.GM.Save.Data.SWORDS[HP] == false) { return false; } } return true; }

	/// <summary>
	/// Reverses the CHIME_SWITCH hit: it hides child 0 again, plays RESET and flips the Switch a
	/// second time.
	/// </summary>
	public void RETURN_BALL()
	{
		GameMaster.GM.LEVEL.LEVEL_SFX(56);
		transform.GetChild(0).gameObject.SetActive(false);
		ANIM.SetTrigger("RESET");GetComponent<Switch>().Flip();
	}
}
