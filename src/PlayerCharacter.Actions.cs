/*
 * Turns player input and world contacts into movement-state changes for the controlled character.
 * It covers jumps chosen by active character and PSTATUS, vaults, attaching to hang points,
 * tightropes and ladders, key carrying, timed food power-ups, and bounces off the ball. The
 * methods share one set of fields: PSTATUS, YSpeed, ForcedXSpeed and ForcedYSpeed, Grounded,
 * WILLE, CurInt, the transform parent and the animator parameters. The attach methods (Hang,
 * Tight_Rope, Climb) parent the player to an Interactable and store it in CurInt. Jump undoes that
 * by clearing the parent and releasing CurInt through CD or LADDER_RESET. Vault and the attach
 * methods also refill a drained grave mask, which a midair Jump spends.
 */
using System;
using UnityEngine;

public partial class PlayerCharacter : MonoBehaviour
{
	/// <summary>
	/// Picks a launch by active character first and then by PSTATUS; a status with no case does
	/// nothing, and KAILANI never jumps. Jumps that leave a surface clear the transform parent so
	/// the player stops riding a moving object, and zero WILLE. A positive WILLE also permits the
	/// jump while airborne; Vault sets it to 9. Random.Range(3, 5) with ints picks sound 3 or 4.
	/// </summary>
	private void Jump()
	{
		AnimInt("SWINGMOD", 0);
		ANIM_MODS = ANIMATION_MODS.NORMAL;
		switch (ACTIVE_CHARACTER)
		{
		// EMA has only NORMAL and CROUCH jumps, giving 4 and 5 upward speed, and both need
		// Grounded or a positive WILLE.
		case CHARACTER.EMA:
			switch (PSTATUS)
			{
			case STATUS.NORMAL:
				if (Grounded || WILLE > 0)
				{
					PlaySFX(UnityEngine.Random.Range(3, 5));
					base.transform.parent = null;
					WILLE = 0;
					ANIM.Play("EMA_JUMP");
					YSpeed = 4f;
					ANIM.SetBool("GROUNDED", value: false);
					Grounded = false;
					break;
				}
				break;
			case STATUS.CROUCH:
				if (Grounded || WILLE > 0)
				{
					PlaySFX(UnityEngine.Random.Range(3, 5));
					base.transform.parent = null;
					WILLE = 0;
					ANIM.Play("EMA_JUMP");
					YSpeed = 5f;
					ANIM.SetBool("GROUNDED", value: false);
					Grounded = false;
				}
				break;
			}
			break;
		case CHARACTER.BELLE:
			switch (PSTATUS)
			{
			// The default branch acts only for BATHING; any other status not listed falls through
			// and breaks. Leaving the bath also tells the ball to stop bathing, plays a splash
			// sound and spawns a splash 10 units below the player.
			default:
				if (PSTATUS != STATUS.BATHING)
				{
					break;
				}
				Hide(false);
				CHANGE_PSTATE(STATUS.NORMAL);
				PlaySFX(UnityEngine.Random.Range(3, 5));
				base.transform.parent = null;
				WILLE = 0;
				ANIM.SetTrigger("JUMP");
				if (POCKET == POCKET_ITEM.HEARTH_BOOT)
				{
					YSpeed = 4.5f;
				}
				else
				{
					YSpeed = 4.5f;
				}
				GameMaster.GM.PC.Ball.BATH(false);
				PlaySFX(6);
				OBJ_SPAWNER.MainSpawner.SpawnFromPool("BIG_SPLASH", new Vector3(base.transform.position.x, base.transform.position.y - 10f, 0f));
				ANIM.SetBool("GROUNDED", value: false);
				Grounded = false;
				break;
			case STATUS.SLEEPING:
				Hide(false);
				CHANGE_PSTATE(STATUS.NORMAL);
				PlaySFX(UnityEngine.Random.Range(3, 5));
				base.transform.parent = null;
				WILLE = 0;
				ANIM.SetTrigger("JUMP");
				if (POCKET == POCKET_ITEM.HEARTH_BOOT)
				{
					YSpeed = 4.5f;
				}
				else
				{
					YSpeed = 4.5f;
				}
				ANIM.SetBool("GROUNDED", value: false);
				Grounded = false;
				break;
			// Both crouch jumps need RISE_CHECK to pass; if it fails nothing happens. A nonzero
			// ForcedXSpeed picks the long jump: 3 up and 6 sideways in the facing direction.
			// Otherwise a feet-first high jump is used, at 5.75 with the hearth boot and 5.5
			// without.
			case STATUS.CROUCH:
				if (ForcedXSpeed != 0f && RISE_CHECK())
				{
					CHANGE_PSTATE(STATUS.NORMAL);
					PlaySFX(UnityEngine.Random.Range(3, 5));
					base.transform.parent = null;
					WILLE = 0;
					YSpeed = 3f;
					if (FACING == MotherBrain.DIRECTION.LEFT)
					{
						ForcedXSpeed = -6f;
					}
					else
					{
						ForcedXSpeed = 6f;
					}
					ANIM.SetBool("GROUNDED", value: false);
					Grounded = false;
					ANIM.ResetTrigger("CROUCH");
					ANIM.SetTrigger("LONGJUMP");
					if ((bool)GameMaster.GM.LEVEL)
					{
						GameMaster.GM.LEVEL.GhostFlip();
					}
				}
				else if (RISE_CHECK())
				{
					CHANGE_PSTATE(STATUS.NORMAL);
					PlaySFX(UnityEngine.Random.Range(3, 5));
					base.transform.parent = null;
					WILLE = 0;
					ANIM_MODS = ANIMATION_MODS.FEET_FIRST;
					ANIM.SetBool("GROUNDED", value: false);
					Grounded = false;
					ANIM.ResetTrigger("CROUCH");
					ANIM.SetTrigger("HIGHJUMP");
					if (POCKET == POCKET_ITEM.HEARTH_BOOT)
					{
						YSpeed = 5.75f;
					}
					else
					{
						YSpeed = 5.5f;
					}
					if ((bool)GameMaster.GM.LEVEL)
					{
						GameMaster.GM.LEVEL.GhostFlip();
					}
				}
				break;
			// On the floor or with WILLE, a swim-up of 2.5 is used. In open water a stroke of 2 is
			// allowed only while SWIM_CHECK passes and upward speed has fallen to 0.75 or less, so
			// strokes can't stack while still rising fast.
			case STATUS.WATER:
				if (Grounded || WILLE > 0)
				{
					PlaySFX(UnityEngine.Random.Range(3, 5));
					base.transform.parent = null;
					WILLE = 0;
					ANIM.SetBool("GROUNDED", value: false);
					ANIM.SetTrigger("SWIM");
					YSpeed = 2.5f;
					Grounded = false;
					if ((bool)GameMaster.GM.LEVEL)
					{
						GameMaster.GM.LEVEL.GhostFlip();
					}
				}
				else if (SWIM_CHECK() && YSpeed <= 0.75f)
				{
					PlaySFX(12);
					YSpeed = 2f;
					ANIM.SetTrigger("SWIM");
					Grounded = false;
				}
				break;
			case STATUS.CANNON:
				break;
			// With wings, each press flaps for a fixed 3 upward speed, with no ground check, so
			// the player can flap repeatedly in the air.
			case STATUS.WINGS:
				YSpeed = 3f;
				ANIM.SetTrigger("FLAP");
				Grounded = false;
				break;
			// Mirrors the CROUCH long and high jumps at reduced strength: 1 up and ±3 sideways, or
			// 3 up. PSTATUS is assigned directly to WATER instead of going through CHANGE_PSTATE.
			case STATUS.CROUCH_WATER:
				if (ForcedXSpeed != 0f && RISE_CHECK())
				{
					PSTATUS = STATUS.WATER;
					PlaySFX(UnityEngine.Random.Range(3, 5));
					base.transform.parent = null;
					WILLE = 0;
					YSpeed = 1f;
					if (FACING == MotherBrain.DIRECTION.LEFT)
					{
						ForcedXSpeed = -3f;
					}
					else
					{
						ForcedXSpeed = 3f;
					}
					ANIM.SetBool("GROUNDED", value: false);
					Grounded = false;
					ANIM.ResetTrigger("CROUCH");
					ANIM.SetTrigger("JUMP");
					if ((bool)GameMaster.GM.LEVEL)
					{
						GameMaster.GM.LEVEL.GhostFlip();
					}
				}
				else if (RISE_CHECK())
				{
					PSTATUS = STATUS.WATER;
					PlaySFX(UnityEngine.Random.Range(3, 5));
					base.transform.parent = null;
					WILLE = 0;
					ANIM_MODS = ANIMATION_MODS.FEET_FIRST;
					YSpeed = 3f;
					ANIM.SetBool("GROUNDED", value: false);
					Grounded = false;
					ANIM.ResetTrigger("CROUCH");
					ANIM.SetTrigger("HIGHJUMP");
					if ((bool)GameMaster.GM.LEVEL)
					{
						GameMaster.GM.LEVEL.GhostFlip();
					}
				}
				break;
			// Leaving a ladder while holding down drops off with zero upward speed; otherwise the
			// player jumps at 4.5. Facing follows horizontal input and turns right when there is
			// no horizontal input. CurInt is checked before LADDER_RESET because it may already be
			// empty.
			case STATUS.CLIMB:
				GameMaster.GM.PC.transform.parent = null;
				PlaySFX(UnityEngine.Random.Range(3, 5));
				WILLE = 0;
				CHANGE_PSTATE(STATUS.NORMAL);
				ANIM.SetTrigger("JUMP");
				if (InputVertical < 0f)
				{
					YSpeed = 0f;
				}
				else
				{
					YSpeed = 4.5f;
				}
				ANIM.SetBool("GROUNDED", value: false);
				Grounded = false;
				if ((bool)CurInt)
				{
					CurInt.LADDER_RESET();
					CurInt = null;
				}
				if ((bool)GameMaster.GM.LEVEL)
				{
					GameMaster.GM.LEVEL.GhostFlip();
				}
				if (InputHorizontal < 0f)
				{
					ANIM_FACE(MotherBrain.DIRECTION.LEFT);
					FACING = MotherBrain.DIRECTION.LEFT;
				}
				else
				{
					ANIM_FACE(MotherBrain.DIRECTION.RIGHT);
					FACING = MotherBrain.DIRECTION.RIGHT;
				}
				break;
			// Jumping ends the float early: the food music is stopped and the ball's float ends
			// before the normal jump.
			case STATUS.FLOATING:
				GameMaster.GM.BGM.PLAY_FOOD(0, go: false);
				PlaySFX(UnityEngine.Random.Range(3, 5));
				Ball.Float_Over();
				WILLE = 0;
				CHANGE_PSTATE(STATUS.NORMAL);
				ANIM.SetTrigger("JUMP");
				YSpeed = 4.5f;
				ANIM.SetBool("GROUNDED", value: false);
				Grounded = false;
				if ((bool)GameMaster.GM.LEVEL)
				{
					GameMaster.GM.LEVEL.GhostFlip();
				}
				break;
			// CurInt is used without a check, so this case relies on Tight_Rope having set it.
			case STATUS.TIGHTROPE:
				base.transform.parent = null;
				PlaySFX(UnityEngine.Random.Range(3, 5));
				CurInt.CD();
				CurInt = null;
				WILLE = 0;
				CHANGE_PSTATE(STATUS.NORMAL);
				ANIM.SetTrigger("JUMP");
				if (InputVertical < 0f)
				{
					YSpeed = 0f;
				}
				else
				{
					YSpeed = 4.5f;
				}
				ANIM.SetBool("GROUNDED", value: false);
				Grounded = false;
				if ((bool)GameMaster.GM.LEVEL)
				{
					GameMaster.GM.LEVEL.GhostFlip();
				}
				break;
			// Like the tightrope case, this relies on Hang having stored CurInt.
			case STATUS.HANG:
				base.transform.parent = null;
				PlaySFX(UnityEngine.Random.Range(3, 5));
				CurInt.CD();
				CurInt = null;
				WILLE = 0;
				CHANGE_PSTATE(STATUS.NORMAL);
				ANIM.SetTrigger("JUMP");
				YSpeed = 4.5f;
				ANIM.SetBool("GROUNDED", value: false);
				Grounded = false;
				if ((bool)GameMaster.GM.LEVEL)
				{
					GameMaster.GM.LEVEL.GhostFlip();
				}
				break;
			// When airborne with no WILLE, a charged grave mask gives one extra jump and is
			// swapped for the drained mask. Vault, Hang, Tight_Rope and Climb swap it back.
			case STATUS.NORMAL:
				if (Grounded || WILLE > 0)
				{
					PlaySFX(UnityEngine.Random.Range(3, 5));
					base.transform.parent = null;
					WILLE = 0;
					ANIM.SetTrigger("JUMP");
					if (POCKET == POCKET_ITEM.HEARTH_BOOT)
					{
						YSpeed = 4.75f;
					}
					else
					{
						YSpeed = 4.5f;
					}
					ANIM.SetBool("GROUNDED", value: false);
					Grounded = false;
					if ((bool)GameMaster.GM.LEVEL)
					{
						GameMaster.GM.LEVEL.GhostFlip();
					}
				}
				else if (POCKET == POCKET_ITEM.GRAVE_MASK)
				{
					EQUIP_POCKET(POCKET_ITEM.DRAINED_GRAVE_MASK);
					PlaySFX(UnityEngine.Random.Range(3, 5));
					base.transform.parent = null;
					WILLE = 0;
					ANIM.Play("JESTER_JUMP");
					YSpeed = 4.5f;
					ANIM.SetBool("GROUNDED", value: false);
					Grounded = false;
					if ((bool)GameMaster.GM.LEVEL)
					{
						GameMaster.GM.LEVEL.GhostFlip();
					}
				}
				break;
			}
			break;
		// BONNIE's jumps are weaker: 3.5 from normal, ladder and hang, and 4.5 for the high jump.
		// The crouch long jump launches sideways at ±6 with zero upward speed.
		case CHARACTER.BONNIE:
			switch (PSTATUS)
			{
			case STATUS.CROUCH:
				if (ForcedXSpeed != 0f && RISE_CHECK())
				{
					CHANGE_PSTATE(STATUS.NORMAL);
					PlaySFX(UnityEngine.Random.Range(3, 5));
					base.transform.parent = null;
					WILLE = 0;
					YSpeed = 0f;
					if (FACING == MotherBrain.DIRECTION.LEFT)
					{
						ForcedXSpeed = -6f;
					}
					else
					{
						ForcedXSpeed = 6f;
					}
					ANIM.SetBool("GROUNDED", value: false);
					Grounded = false;
					ANIM.ResetTrigger("CROUCH");
					ANIM.SetTrigger("LONGJUMP");
					if ((bool)GameMaster.GM.LEVEL)
					{
						GameMaster.GM.LEVEL.GhostFlip();
					}
				}
				else if (RISE_CHECK())
				{
					CHANGE_PSTATE(STATUS.NORMAL);
					PlaySFX(UnityEngine.Random.Range(3, 5));
					base.transform.parent = null;
					WILLE = 0;
					ANIM_MODS = ANIMATION_MODS.FEET_FIRST;
					ANIM.SetBool("GROUNDED", value: false);
					Grounded = false;
					ANIM.ResetTrigger("CROUCH");
					ANIM.SetTrigger("HIGHJUMP");
					YSpeed = 4.5f;
					if ((bool)GameMaster.GM.LEVEL)
					{
						GameMaster.GM.LEVEL.GhostFlip();
					}
				}
				break;
			case STATUS.CLIMB:
				GameMaster.GM.PC.transform.parent = null;
				PlaySFX(UnityEngine.Random.Range(3, 5));
				WILLE = 0;
				CHANGE_PSTATE(STATUS.NORMAL);
				ANIM.SetTrigger("JUMP");
				YSpeed = 3.5f;
				ANIM.SetBool("GROUNDED", value: false);
				Grounded = false;
				if ((bool)CurInt)
				{
					CurInt.LADDER_RESET();
					CurInt = null;
				}
				if ((bool)GameMaster.GM.LEVEL)
				{
					GameMaster.GM.LEVEL.GhostFlip();
				}
				break;
			case STATUS.HANG:
				base.transform.parent = null;
				PlaySFX(UnityEngine.Random.Range(3, 5));
				CurInt.CD();
				CurInt = null;
				WILLE = 0;
				CHANGE_PSTATE(STATUS.NORMAL);
				ANIM.SetTrigger("JUMP");
				YSpeed = 3.5f;
				ANIM.SetBool("GROUNDED", value: false);
				Grounded = false;
				if ((bool)GameMaster.GM.LEVEL)
				{
					GameMaster.GM.LEVEL.GhostFlip();
				}
				break;
			case STATUS.NORMAL:
				if (Grounded || WILLE > 0)
				{
					PlaySFX(UnityEngine.Random.Range(3, 5));
					base.transform.parent = null;
					WILLE = 0;
					ANIM.SetTrigger("JUMP");
					YSpeed = 3.5f;
					ANIM.SetBool("GROUNDED", value: false);
					Grounded = false;
					if ((bool)GameMaster.GM.LEVEL)
					{
						GameMaster.GM.LEVEL.GhostFlip();
					}
				}
				else if (POCKET == POCKET_ITEM.GRAVE_MASK)
				{
					EQUIP_POCKET(POCKET_ITEM.DRAINED_GRAVE_MASK);
					PlaySFX(UnityEngine.Random.Range(3, 5));
					base.transform.parent = null;
					WILLE = 0;
					ANIM.SetTrigger("JUMP");
					YSpeed = 3.5f;
					ANIM.SetBool("GROUNDED", value: false);
					Grounded = false;
					if ((bool)GameMaster.GM.LEVEL)
					{
						GameMaster.GM.LEVEL.GhostFlip();
					}
				}
				break;
			}
			break;
		case CHARACTER.KAILANI:
			break;
		}
	}

	/// <summary>
	/// Vaulting and dead players are ignored. Every other status is switched to VAULTING with
	/// speeds zeroed and WILLE set to 9, which lets Jump fire once while still airborne. Sound is
	/// one of 9, 10 or 11. The star prefab is STAR1 to STAR3, placed 24 units below the player and
	/// offset by -1 or 0 on x, since the int Range excludes its upper bound.
	/// </summary>
	public void Vault()
	{
		switch (PSTATUS)
		{
		default:
			WILLE = 9;
			YSpeed = 0f;
			ForcedYSpeed = 0f;
			PlaySFX(UnityEngine.Random.Range(9, 12));
			if (SPECIALSTATE != SPECIAL.GHOSTING)
			{
				// A 30-frame immunity window is given, unless ghosting already makes the player
				// invulnerable.
				IMMUNE_TIME(30);
			}
			// Wings are ended before PSTATUS is overwritten, so the wings state is cleaned up
			// first.
			if (PSTATUS == STATUS.WINGS)
			{
				END_WINGS();
			}
			PSTATUS = STATUS.VAULTING;
			OBJ_SPAWNER.MainSpawner.SpawnFromPool("STAR" + UnityEngine.Random.Range(1, 4).ToString(), new Vector3(base.transform.position.x + (float)UnityEngine.Random.Range(-1, 1), base.transform.position.y - 24f, 0f));
			// Feet-first animations always use bounce variant 2; otherwise variant 1, 2 or 3 is
			// chosen.
			if (ANIM_MODS == ANIMATION_MODS.FEET_FIRST)
			{
				ANIM.SetInteger("RNG", 2);
			}
			else
			{
				ANIM.SetInteger("RNG", UnityEngine.Random.Range(1, 4));
			}
			ANIM.SetTrigger("BOUNCE");
			ANIM.SetBool("GROUNDED", value: false);
			if (POCKET == POCKET_ITEM.DRAINED_GRAVE_MASK)
			{
				EQUIP_POCKET(POCKET_ITEM.GRAVE_MASK);
			}
			break;
		case STATUS.VAULTING:
		case STATUS.DEAD:
			break;
		}
	}

	/// <summary>
	/// Only one key is held: a key already carried is reset before the new one replaces it.
	/// Parenting the pickup to the player makes it follow the player's movement.
	/// </summary>
	public void GetKey(Pickup K)
	{
		if (Key != null)
		{
			Key.KEY_RESET();
		}
		Key = K;
		Key.transform.parent = base.transform;
	}

	/// <summary>
	/// Destroys the held key's object when there is one, and always clears the reference.
	/// </summary>
	public void USE_KEY()
	{
		if (Key != null)
		{
			UnityEngine.Object.Destroy(Key.gameObject);
		}
		Key = null;
	}

	public void SLOT_INT(Interactable I)
	{
		CurInt = I;
	}

	/// <summary>
	/// Clears every velocity the player holds and the animator's speed readouts, and resets the
	/// JUMP trigger. This keeps a queued jump animation from firing after the player is attached to
	/// something.
	/// </summary>
	public void HALT_SPEED()
	{
		ANIM.ResetTrigger("JUMP");
		ForcedXSpeed = 0f;
		ForcedYSpeed = 0f;
		YSpeed = 0f;
		ANIM.SetFloat("XSPEED", 0f);
		ANIM.SetFloat("YSPEED", 0f);
	}

	/// <summary>
	/// During a cutscene PSTATUS is kept, but the player is still snapped onto and parented to the
	/// hang point, so it moves with it.
	/// </summary>
	public void Hang(Interactable I)
	{
		PlaySFX(8);
		if (PSTATUS != STATUS.CUTSCENE)
		{
			PSTATUS = STATUS.HANG;
		}
		HALT_SPEED();
		base.transform.parent = I.transform;
		base.transform.position = I.transform.position;
		CurInt = I;
		Grounded = false;
		ANIM.SetBool("GROUNDED", value: false);
		ANIM.SetBool("MOVING", value: false);
		ANIM.SetTrigger("HANG");
		if (POCKET == POCKET_ITEM.DRAINED_GRAVE_MASK)
		{
			EQUIP_POCKET(POCKET_ITEM.GRAVE_MASK);
		}
	}

	/// <summary>
	/// While floating or winged the rope is refused and released through CD. Otherwise x is clamped
	/// into [M, Mx] and y snapped to the rope. For example, M = 10, Mx = 50 and x = 62 places the
	/// player at x = 50.
	/// </summary>
	public void Tight_Rope(Interactable I, int M, int Mx)
	{
		switch (PSTATUS)
		{
		case STATUS.FLOATING:
		case STATUS.WINGS:
			I.CD();
			break;
		default:
			PlaySFX(8);
			Min_X = M;
			Max_X = Mx;
			base.transform.position = new Vector3(Mathf.Clamp(base.transform.position.x, Min_X, Max_X), I.transform.position.y, 0f);
			PSTATUS = STATUS.TIGHTROPE;
			HALT_SPEED();
			CurInt = I;
			YSpeed = 0f;
			ForcedYSpeed = 0f;
			ANIM.SetTrigger("TIGHT_ROPE");
			if (POCKET == POCKET_ITEM.DRAINED_GRAVE_MASK)
			{
				EQUIP_POCKET(POCKET_ITEM.GRAVE_MASK);
			}
			break;
		}
	}

	/// <summary>
	/// Acts only when an interactable is slotted in CurInt. It releases it and returns to NORMAL in
	/// the air.
	/// </summary>
	public void Float_Hang_Check(Interactable I)
	{
		if ((bool)(I = CurInt))
		{
			CurInt.CD();
			CurInt = null;
			CHANGE_PSTATE(STATUS.NORMAL);
			Grounded = false;
		}
	}

	/// <summary>
	/// Only NORMAL and BLAZING chime modes accept food; other modes ignore every pickup. In those
	/// modes books, oathblades and star espresso do nothing. Each food hides the ball and starts
	/// EatTime, which applies the effect later.
	/// </summary>
	public void Eat(Pickup.PType P)
	{
		switch (Ball.CHIME_MODE)
		{
		case JesterBall.MODE.NORMAL:
			switch (P)
			{
			case Pickup.PType.BOOK:
			case Pickup.PType.OATHBLADE:
			case Pickup.PType.STAR_ESPRESSO:
				break;
			case Pickup.PType.COOKIE:
				ANIM.SetTrigger("COOKIE");
				Ball.Hide(true);
				StartCoroutine(EatTime(Pickup.PType.COOKIE));
				break;
			case Pickup.PType.CUPCAKE:
				ANIM.SetTrigger("CUPCAKE");
				Ball.Hide(true);
				StartCoroutine(EatTime(Pickup.PType.CUPCAKE));
				break;
			case Pickup.PType.PANCAKE:
				ANIM.SetTrigger("PANCAKE");
				Ball.Hide(true);
				StartCoroutine(EatTime(Pickup.PType.PANCAKE));
				break;
			case Pickup.PType.PHANTOM_FLAN:
				ANIM.SetTrigger("FLAN");
				Ball.Hide(true);
				StartCoroutine(EatTime(Pickup.PType.PHANTOM_FLAN));
				break;
			}
			break;
		case JesterBall.MODE.BLAZING:
			switch (P)
			{
			case Pickup.PType.COOKIE:
				ANIM.SetTrigger("COOKIE");
				Ball.Hide(true);
				StartCoroutine(EatTime(Pickup.PType.COOKIE));
				break;
			case Pickup.PType.CUPCAKE:
				ANIM.SetTrigger("CUPCAKE");
				Ball.Hide(true);
				StartCoroutine(EatTime(Pickup.PType.CUPCAKE));
				break;
			case Pickup.PType.PANCAKE:
				ANIM.SetTrigger("PANCAKE");
				Ball.Hide(true);
				StartCoroutine(EatTime(Pickup.PType.PANCAKE));
				break;
			case Pickup.PType.PHANTOM_FLAN:
				ANIM.SetTrigger("FLAN");
				Ball.Hide(true);
				StartCoroutine(EatTime(Pickup.PType.PHANTOM_FLAN));
				break;
			case Pickup.PType.BOOK:
			case Pickup.PType.OATHBLADE:
			case Pickup.PType.STAR_ESPRESSO:
				break;
			}
			break;
		}
	}

	/// <summary>
	/// Waits until the player lands, then locks PSTATUS so input can't change state during the 1.3
	/// second eating pause. The cupcake starts its music before this pause. Each food then waits
	/// again, 0.6 s for the cookie and 0.2 s for the others, before granting its effect.
	/// </summary>
	private System.Collections.IEnumerator EatTime(Pickup.PType P)
	{
		while (!Grounded)
		{
			yield return null;
		}
		if (P == Pickup.PType.CUPCAKE)
		{
			GameMaster.GM.BGM.PLAY_FOOD(54, go: true);
		}
		PSTATUS = STATUS.LOCKED;
		PlaySFX(22);
		yield return new WaitForSeconds(1.3f);
		switch (P)
		{
		// Cookie: about 1.9 s after landing the player launches at 5 upward speed into the wings
		// state, detached from any parent.
		case Pickup.PType.COOKIE:
			GameMaster.GM.BGM.PLAY_FOOD(53, go: true);
			yield return new WaitForSeconds(0.6f);
			YSpeed = 5f;
			Grounded = false;
			ForcedYSpeed = 0f;
			PSTATUS = STATUS.WINGS;
			base.transform.parent = null;
			break;
		case Pickup.PType.CUPCAKE:
			yield return new WaitForSeconds(0.2f);
			Ball.StartFire();
			CHANGE_PSTATE(STATUS.NORMAL);
			break;
		case Pickup.PType.PANCAKE:
			yield return new WaitForSeconds(0.2f);
			HALT_SPEED();
			GameMaster.GM.BGM.PLAY_FOOD(46, go: true);
			PSTATUS = STATUS.FLOATING;
			base.transform.parent = null;
			break;
		// Phantom flan sets I_FRAMES to 1200, switches the player colour to the ghost preference
		// and sets GHOSTING. Vault checks that state to skip its own immunity window.
		case Pickup.PType.PHANTOM_FLAN:
			yield return new WaitForSeconds(0.2f);
			GameMaster.GM.BGM.PLAY_FOOD(55, go: true);
			I_FRAMES = 1200;
			GameMaster.GM.C_CNTRL.SET_PLAYER(SaveSystem.COLOR_PREF.GHOST);
			Ball.Hide(false);
			Ball.ANIM_TRIGGER("CHOMP");
			SPECIALSTATE = SPECIAL.GHOSTING;
			CHANGE_PSTATE(STATUS.NORMAL);
			break;
		}
	}

	/// <summary>
	/// Stores the ladder's half-extents and clamps the player into a box of ±LAD_X by ±LAD_Y around
	/// the ladder. For example, a ladder at x = 100 with LAD_X = 4 moves a player at x = 110 to x =
	/// 104. The player is parented to the ladder so it moves with it.
	/// </summary>
	public void Climb(Interactable I, int LAD_X, int LAD_Y)
	{
		PlaySFX(8);
		ANIM.ResetTrigger("JUMP");
		LADDER_X = LAD_X;
		LADDER_Y = LAD_Y;
		CurInt = I;
		base.transform.position = new Vector3(Mathf.Clamp(base.transform.position.x, CurInt.transform.position.x - (float)LAD_X, CurInt.transform.position.x + (float)LAD_X), Mathf.Clamp(base.transform.position.y, CurInt.transform.position.y - (float)LAD_Y, CurInt.transform.position.y + (float)LAD_Y), 0f);
		PSTATUS = STATUS.CLIMB;
		YSpeed = 0f;
		base.transform.parent = I.transform;
		Grounded = false;
		ForcedYSpeed = 0f;
		ANIM.SetBool("GROUNDED", value: false);
		ANIM.SetBool("LADDER", value: true);
		if (POCKET == POCKET_ITEM.DRAINED_GRAVE_MASK)
		{
			EQUIP_POCKET(POCKET_ITEM.GRAVE_MASK);
		}
	}

	/// <summary>
	/// DIR is not used. Floating and winged players are unaffected; otherwise the launch comes
	/// entirely from ForcedYSpeed set to STR, with YSpeed zeroed.
	/// </summary>
	public void Bounce(MotherBrain.DIRECTION DIR, float STR)
	{
		STATUS status = PSTATUS;
		if (status != STATUS.FLOATING && status != STATUS.WINGS)
		{
			ANIM.Play("JESTER_JUMP");
			ANIM_MODS = ANIMATION_MODS.NORMAL;
			WILLE = 0;
			YSpeed = 0f;
			ForcedYSpeed = STR;
			base.transform.parent = null;
			ANIM.SetBool("GROUNDED", value: false);
			Grounded = false;
		}
	}

	/// <summary>
	/// A dead player only catches the ball. On the ground the ball is caught without any launch. In
	/// the air the catch comes first, so it also happens when a scythe state later cancels the
	/// launch.
	/// </summary>
	public void BallBounce(MotherBrain.DIRECTION DIR)
	{
		if (PSTATUS == STATUS.DEAD)
		{
			Ball.Catch();
			return;
		}
		if (!Grounded)
		{
			ANIM_MODS = ANIMATION_MODS.NORMAL;
			if (Ball.CHIME_MODE == JesterBall.MODE.SCYTHE)
			{
				Play_PRIO_SFX(8);
			}
			else
			{
				PlaySFX(15);
			}
			Ball.Catch();
			WILLE = 0;
			// Bounces are weaker in water (4) than elsewhere (5.5). For example, UPLEFT out of
			// water gives ForcedXSpeed -5.5 and ForcedYSpeed 5.5.
			float bounceSpeed = PSTATUS switch
			{
				STATUS.WATER => 4f, 
				STATUS.CROUCH_WATER => 4f, 
				_ => 5.5f, 
			};
			switch (Ball.STATUS)
			{
			case JesterBall.STATE.SCYTHE:
			case JesterBall.STATE.SCYTHE_THROWN:
			case JesterBall.STATE.SCYTHE_RETURNING:
			case JesterBall.STATE.SCYTHE_SUNK:
				return;
			}
			// Only UP, UPLEFT and UPRIGHT launch the player; any other direction leaves speeds
			// unchanged after the catch.
			switch (DIR)
			{
			case MotherBrain.DIRECTION.UP:
				ForcedYSpeed = bounceSpeed;
				YSpeed = 0f;
				ForcedXSpeed = 0f;
				base.transform.parent = null;
				ANIM.SetFloat("YSPEED", 6f);
				ANIM.SetBool("GROUNDED", value: false);
				Grounded = false;
				ANIM.SetTrigger("JUMP");
				break;
			case MotherBrain.DIRECTION.UPLEFT:
				ForcedYSpeed = bounceSpeed;
				ForcedXSpeed = 0f - bounceSpeed;
				YSpeed = 0f;
				base.transform.parent = null;
				ANIM.SetFloat("YSPEED", 6f);
				ANIM.SetBool("GROUNDED", value: false);
				Grounded = false;
				ANIM.SetTrigger("JUMP");
				break;
			case MotherBrain.DIRECTION.UPRIGHT:
				ForcedYSpeed = bounceSpeed;
				ForcedXSpeed = bounceSpeed;
				YSpeed = 0f;
				base.transform.parent = null;
				ANIM.SetFloat("YSPEED", 6f);
				ANIM.SetBool("GROUNDED", value: false);
				Grounded = false;
				ANIM.SetTrigger("JUMP");
				break;
			}
		}
		else
		{
			if (Ball.CHIME_MODE == JesterBall.MODE.SCYTHE)
			{
				Play_PRIO_SFX(8);
			}
			Ball.Catch();
		}
	}
}
