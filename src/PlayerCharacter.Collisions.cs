/*
 * Keeps the player's body out of level geometry and reacts to what it touches, using Physics2D box
 * and ray queries against layer masks taken from MotherBrain.MB. MoveCheck, RISE_CHECK and
 * SWIM_CHECK only answer whether a spot is free. CollisionChecks, WallCheck, WALL_NUDGE,
 * PUSH_CHECK and GROUND_ON also change speeds, state, position, parenting or health. The queries
 * write their results into shared fields (Struck, RayL, RayR, Ray1, Ray2), so each result is read
 * right after the query that filled it. WallCheck always ends by calling WALL_NUDGE, and GROUND_ON
 * relies on Grounded keeping its previous value until its last line.
 */
using UnityEngine;

public partial class PlayerCharacter : MonoBehaviour
{
	//--RESOLVE COLLISION CHECKS--//
	//^vvvvvvvv Check COLLISIONS FOR MOVEMENT vvvvvvvvv^//
	bool MoveCheck(MotherBrain.DIRECTION DIR)
    {

		//NOTE: This check is basically identical for all cases.
		if (PSTATUS == STATUS.OVERWORLD)
		{
			// Each BoxCastAll here uses a zero direction and zero distance, so it acts as an
			// overlap test that returns every WALL-layer collider touching a box near the feet. In
			// the overworld the box is 3 by 3. It is centred 15 below the origin for up, 23 below
			// for down and 20 below for sideways moves, and shifted 4 left or right for those. For
			// example, a DOWN check with the player at (10, 50) tests a box centred on (10, 27).
			// Only this branch has cases for the four diagonals.
			switch (DIR)
			{
				case MotherBrain.DIRECTION.DOWN:
					Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y - 23), new Vector2(3, 3), 0.0f, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
					break;
				case MotherBrain.DIRECTION.UP:
					Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y - 15), new Vector2(3, 3), 0.0f, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
					break;
				case MotherBrain.DIRECTION.RIGHT:
					Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x + 4, transform.position.y - 20), new Vector2(3, 3), 0.0f, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
					break;
				case MotherBrain.DIRECTION.LEFT:
					Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x - 4, transform.position.y - 20), new Vector2(3, 3), 0.0f, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
					break;
				case MotherBrain.DIRECTION.UPLEFT:
					Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x - 4, transform.position.y - 15), new Vector2(3, 3), 0.0f, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
					break;
				case MotherBrain.DIRECTION.UPRIGHT:
					Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x + 4, transform.position.y - 15), new Vector2(3, 3), 0.0f, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
					break;
				case MotherBrain.DIRECTION.DOWNLEFT:
					Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x - 4, transform.position.y - 23), new Vector2(3, 3), 0.0f, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
					break;
				case MotherBrain.DIRECTION.DOWNRIGHT:
					Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x + 4, transform.position.y - 23), new Vector2(3, 3), 0.0f, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
					break;
			}
			//Check STRUCK results for collision.
			if (Struck.Length != 0)
			{
				// Any overlap blocks the move. An empty result means the target spot is free, and
				// true lets the caller move.
				return false;
			}
			else
			{
				return true;
			}
		}
		else if (PSTATUS == STATUS.CROUCH)
		{
			// Crouching tests a larger 8 by 8 box, 16 units above or below the origin for vertical
			// moves, and 7 to either side at the low height of y - 16 for horizontal moves.
			switch (DIR)
			{
				case MotherBrain.DIRECTION.DOWN:
					Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y - 16), new Vector2(8, 8), 0.0f, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
					break;
				case MotherBrain.DIRECTION.UP:
					Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y + 16), new Vector2(8, 8), 0.0f, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
					break;
				case MotherBrain.DIRECTION.RIGHT:
					Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x + 7, transform.position.y - 16), new Vector2(8, 8), 0.0f, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
					break;
				case MotherBrain.DIRECTION.LEFT:
					Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x - 7, transform.position.y - 16), new Vector2(8, 8), 0.0f, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
					break;
			}
			//Check STRUCK results for collision.
			if (Struck.Length != 0)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		else if (PSTATUS == STATUS.CROUCH_WATER)
        {
			// Crouching in water tests exactly the same boxes as the dry crouch branch.
			switch (DIR)
			{
				case MotherBrain.DIRECTION.DOWN:
					Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y - 16), new Vector2(8, 8), 0.0f, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
					break;
				case MotherBrain.DIRECTION.UP:
					Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y + 16), new Vector2(8, 8), 0.0f, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
					break;
				case MotherBrain.DIRECTION.RIGHT:
					Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x + 7, transform.position.y - 16), new Vector2(8, 8), 0.0f, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
					break;
				case MotherBrain.DIRECTION.LEFT:
					Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x - 7, transform.position.y - 16), new Vector2(8, 8), 0.0f, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
					break;
			}
			//Check STRUCK results for collision.
			if (Struck.Length != 0)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		else
		{
			// In every other state the vertical boxes match the crouch ones, but the horizontal
			// boxes sit higher, at y - 8. Diagonal directions have no case in this branch or in
			// the two crouch branches.
			switch (DIR)
			{
				case MotherBrain.DIRECTION.DOWN:
					Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y - 16), new Vector2(8, 8), 0.0f, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
					break;
				case MotherBrain.DIRECTION.UP:
					Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y + 16), new Vector2(8, 8), 0.0f, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
					break;
				case MotherBrain.DIRECTION.RIGHT:
					Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x + 7, transform.position.y - 8), new Vector2(8, 8), 0.0f, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
					break;
				case MotherBrain.DIRECTION.LEFT:
					Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x - 7, transform.position.y - 8), new Vector2(8, 8), 0.0f, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
					break;
			}
			//Check STRUCK results for collision.
			if (Struck.Length != 0)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
	}
	//^vvvvv Check A Cieling For Rising vvvvv^//
	bool RISE_CHECK()
    {
		// The box is centred on the player's own position, so this reports whether the space the
		// body already occupies is free of WALL colliders. It returns true when nothing overlaps.
		Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y), new Vector2(8, 8), 0.0f, Vector2.zero, 0, (int)MotherBrain.MB.WALL);
		//Check STRUCK results for collision.
		if (Struck.Length != 0)
		{
			return false;
		}
		else
		{
			return true;
		}
	}
	//^vvvvv Check Cieling For Swimming vvvvv^// - This check actually looks UP to make sure the water has some room.
	bool SWIM_CHECK()
	{
		// A thin 8 by 2 strip centred 7 units above the origin is tested against the CIELING
		// layer, so true means there is headroom above the player.
		Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y + 7), new Vector2(8, 2), 0.0f, Vector2.zero, 0, (int)MotherBrain.MB.CIELING);
		//Check STRUCK results for collision.
		if (Struck.Length != 0)
		{
			return false;
		}
		else
		{
			return true;
		}
	}
	
	//^vvvvvvv Do Upwards and Downwards COLLISIONS vvvvvvvvv^//
	void CollisionChecks()
	{
		//^vvvvvvvvv Handle CIELING CHECKS vvvvvvv^// For normal jumps, the frame is forced.
		switch(PSTATUS)
        {
			// While floating, touching a ceiling ends the float. Hazards deal 1 damage, both
			// vertical speeds and WILLE are zeroed, the ball is told the float is over, and the
			// player returns to NORMAL in an ungrounded jump. Because a ceiling hit sets
			// ForcedYSpeed to 0, the ForcedYSpeed < 0 test below fails in that same call, and
			// GroundCheck is skipped that frame.
			case (STATUS.FLOATING):
				//Check Cieling For Woosh
				Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y + 7), new Vector2(8, 2), 0.0f, Vector2.zero, 0, (int)MotherBrain.MB.CIELING);
				//Check STRUCK results for collision.
				if (Struck.Length != 0)
				{
					// Only the first collider in the result is inspected for the HAZARD tag.
					if (Struck[0].collider.CompareTag("HAZARD"))
                    {
						TakeDMG(1, transform.position);
                    }
					GameMaster.GM.BGM.PLAY_FOOD(0, false);
					YSpeed = 0;
					ForcedYSpeed = 0;
                    Ball.Float_Over();
					WILLE = 0;
					//Return to normal mode
					CHANGE_PSTATE(STATUS.NORMAL);
					ANIM.SetTrigger("JUMP");
                    ANIM.SetBool("GROUNDED", false);
                    Grounded = false;
				}
				//^vvvvvv Handle DOWNWARDS Forces vvvvvvv^//
				if (ForcedYSpeed < 0)		//Forced Down-Facing Force MUST be negative due to being derived from RigidBody.
				{
					//There are no Forced Up-Facing forces.
					GroundCheck();
				}
				break;
			// In a cutscene the ceiling is tested only while either speed points up. A hit stops
			// vertical motion without any hazard check. A straight UP forced move ends and gives
			// control back to NORMAL, while a diagonal one keeps only its sideways part, so UPLEFT
			// becomes LEFT.
			case(STATUS.CUTSCENE):
				//^vvvvvv Check Cieling For Forced Upwards Force vvvvvvv^//
				if (YSpeed > 0 || ForcedYSpeed > 0)				//High Jump Ability
				{
					//Check Cieling
					Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y + 7), new Vector2(8, 2), 0.0f, Vector2.zero, 0, (int)MotherBrain.MB.CIELING);
					//Check STRUCK results for collision.
					if (Struck.Length != 0)
					{
						YSpeed = 0;
						ForcedYSpeed = 0;
						//Check Forced Dir
						switch (FORCEDDIR)
                        {
							case (MotherBrain.DIRECTION.UP):
								//Return to normal mode
								CHANGE_PSTATE(STATUS.NORMAL);
								FORCEDDIR = MotherBrain.DIRECTION.NULL;
								break;
							case (MotherBrain.DIRECTION.UPLEFT):
								FORCEDDIR = MotherBrain.DIRECTION.LEFT;
								break;
							case (MotherBrain.DIRECTION.UPRIGHT):
								FORCEDDIR = MotherBrain.DIRECTION.RIGHT;
								break;
						}
					}
				}
				else
				{
					//^vvvvvv Handle DOWNWARDS Forces vvvvvvv^//
					GroundCheck();
				}
				break;
			// Normal play follows the cutscene rule and also deals 1 damage when the first ceiling
			// collider is tagged HAZARD. When both speeds are at most 0, GroundCheck runs instead.
			case(STATUS.NORMAL):
				//^vvvvvv Check Cieling For Forced Upwards Force vvvvvvv^//
				if (YSpeed > 0 || ForcedYSpeed > 0)				//High Jump Ability
				{
					//Check Cieling
					Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y + 7), new Vector2(8, 2), 0.0f, Vector2.zero, 0, (int)MotherBrain.MB.CIELING);
					//Check STRUCK results for collision.
					if (Struck.Length != 0)
					{
						if (Struck[0].collider.CompareTag("HAZARD"))
						{
							TakeDMG(1, transform.position);
						}
						YSpeed = 0;
						ForcedYSpeed = 0;
						//Check Forced Dir
						switch (FORCEDDIR)
						{
							case (MotherBrain.DIRECTION.UP):
								//Return to normal mode
								CHANGE_PSTATE(STATUS.NORMAL);
								FORCEDDIR = MotherBrain.DIRECTION.NULL;
								break;
							case (MotherBrain.DIRECTION.UPLEFT):
								FORCEDDIR = MotherBrain.DIRECTION.LEFT;
								break;
							case (MotherBrain.DIRECTION.UPRIGHT):
								FORCEDDIR = MotherBrain.DIRECTION.RIGHT;
								break;
						}
					}
				}
				else
				{
					//^vvvvvv Handle DOWNWARDS Forces vvvvvvv^//
					GroundCheck();
				}
				break;
			// Rebounding looks only at ForcedYSpeed when deciding whether to test the ceiling. On
			// a hit YSpeed is zeroed at once, but ForcedYSpeed is cleared only for UP, UPLEFT and
			// UPRIGHT; with any other FORCEDDIR it keeps its value.
			case (STATUS.REBOUNDING):
				//^vvvvvv Check Cieling For Forced Upwards Force vvvvvvv^//
				if (ForcedYSpeed > 0 || ForcedYSpeed > 0)				//Higher Jump Ability
				{
					//Check Cieling
					Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y + 7), new Vector2(8, 2), 0.0f, Vector2.zero, 0, (int)MotherBrain.MB.CIELING);
					//Check STRUCK results for collision.
					if (Struck.Length != 0)
					{
						if (Struck[0].collider.CompareTag("HAZARD"))
						{
							TakeDMG(1, transform.position);
						}
						YSpeed = 0;
						//Check Forced Dir
						switch (FORCEDDIR)
						{
							case (MotherBrain.DIRECTION.DOWN):            //NOT USED. But Here for my Sanity
								//Nothing Here
								break;
							case (MotherBrain.DIRECTION.UP):
								//Return to normal mode
								CHANGE_PSTATE(STATUS.NORMAL);
								FORCEDDIR = MotherBrain.DIRECTION.NULL;
								ForcedYSpeed = 0;
								break;
							case (MotherBrain.DIRECTION.UPLEFT):
								FORCEDDIR = MotherBrain.DIRECTION.LEFT;
								ForcedYSpeed = 0;
								break;
							case (MotherBrain.DIRECTION.UPRIGHT):
								FORCEDDIR = MotherBrain.DIRECTION.RIGHT;
								ForcedYSpeed = 0;
								break;
						}
					}
				}
				else
				{
					//^vvvvvv Handle DOWNWARDS Forces vvvvvvv^//
					GroundCheck();
				}
				break;
			// While hanging, neither the ceiling nor the ground is tested.
			case(STATUS.HANG):
				break;
			// All remaining states, such as WINGS and WATER, share this path. On a ceiling hit, UP
			// returns every state except WINGS to NORMAL. UPLEFT and UPRIGHT keep the state and
			// become sideways moves. Any other direction returns to NORMAL unless the state is
			// WINGS or WATER. In each of these cases ForcedYSpeed is cleared.
			default:
				//^vvvvvv Check Cieling For Forced Upwards Force vvvvvvv^//
				if (YSpeed > 0 || ForcedYSpeed > 0)				//High Jump Ability
				{
					//Check Cieling
					Struck = Physics2D.BoxCastAll(new Vector2(transform.position.x, transform.position.y + 7), new Vector2(8, 2), 0.0f, Vector2.zero, 0, (int)MotherBrain.MB.CIELING);
					//Check STRUCK results for collision.
					if (Struck.Length != 0)
					{
						if (Struck[0].collider.CompareTag("HAZARD"))
						{
							TakeDMG(1, transform.position);
						}
						YSpeed = 0;
						//Check Forced Dir
						switch (FORCEDDIR)
						{
							case (MotherBrain.DIRECTION.UP):
								if (PSTATUS != STATUS.WINGS)
								{
									//Return to normal mode
									CHANGE_PSTATE(STATUS.NORMAL);
								}
								FORCEDDIR = MotherBrain.DIRECTION.NULL;
								ForcedYSpeed = 0;
								break;
							case (MotherBrain.DIRECTION.UPLEFT):
								FORCEDDIR = MotherBrain.DIRECTION.LEFT;
								ForcedYSpeed = 0;
								break;
							case (MotherBrain.DIRECTION.UPRIGHT):
								FORCEDDIR = MotherBrain.DIRECTION.RIGHT;
								ForcedYSpeed = 0;
								break;
							default:
								if (PSTATUS != STATUS.WINGS && PSTATUS != STATUS.WATER)
								{
									//Return to normal mode
									CHANGE_PSTATE(STATUS.NORMAL);
								}
								FORCEDDIR = MotherBrain.DIRECTION.NULL;
								ForcedYSpeed = 0;
								break;
						}
					}
				}
				else
				{
					//^vvvvvv Handle DOWNWARDS Forces vvvvvvv^//
					GroundCheck();
				}
				break;
		}
	}


	//^vvvvvvvvvvv Check COLLISIONS Horizontally vvvvvvvvv^// These checks are the results of movement, or being pushed into a wall randomly.
	void WallCheck()
    {
        // Walls are tested only on the facing side, and only when FACING is LEFT or RIGHT; any
        // other facing goes straight to WALL_NUDGE. On a hit the origin is placed 8 units from the
        // hit point, the same distance the rays reach.
        switch (PSTATUS)
		{
			// Crouching casts one ray at y - 16, up to 8 units ahead.
			case (STATUS.CROUCH):
				switch (FACING)
				{
					case (MotherBrain.DIRECTION.LEFT):
						RayR = Physics2D.Raycast(transform.position + new Vector3(0, -16, 0), -Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
						if (RayR.collider != null)
						{
							transform.position = new Vector3(RayR.point.x + 8, transform.position.y, 0);
							if (RayR.collider.CompareTag("HAZARD"))
							{
								TakeDMG(1, transform.position);
							}
						}
						break;
					case (MotherBrain.DIRECTION.RIGHT):
						RayR = Physics2D.Raycast(transform.position + new Vector3(0, -16, 0), Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
						if (RayR.collider != null)
						{
							transform.position = new Vector3(RayR.point.x - 8, transform.position.y, 0);
							if (RayR.collider.CompareTag("HAZARD"))
							{
								TakeDMG(1, transform.position);
							}
						}
						break;
				}
				break;
			// Crouching in water uses the same single low ray as dry crouching.
			case (STATUS.CROUCH_WATER):
				switch (FACING)
				{
					case (MotherBrain.DIRECTION.LEFT):
						RayR = Physics2D.Raycast(transform.position + new Vector3(0, -16, 0), -Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
						if (RayR.collider != null)
						{
							transform.position = new Vector3(RayR.point.x + 8, transform.position.y, 0);
							if (RayR.collider.CompareTag("HAZARD"))
							{
								TakeDMG(1, transform.position);
							}
						}
						break;
					case (MotherBrain.DIRECTION.RIGHT):
						RayR = Physics2D.Raycast(transform.position + new Vector3(0, -16, 0), Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
						if (RayR.collider != null)
						{
							transform.position = new Vector3(RayR.point.x - 8, transform.position.y, 0);
							if (RayR.collider.CompareTag("HAZARD"))
							{
								TakeDMG(1, transform.position);
							}
						}
						break;
				}
				break;
			// Other states cast two rays: RayL from the origin and RayR from 16 below. A wall that
			// touches only the upper or only the lower part of the body is still found.
			default:
				switch (FACING)
				{
					case (MotherBrain.DIRECTION.LEFT):
						RayL = Physics2D.Raycast(transform.position + new Vector3(0, 0, 0), -Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
						RayR = Physics2D.Raycast(transform.position + new Vector3(0, -16, 0), -Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
						if (RayL.collider != null)
						{
							if (RayR.collider != null)
							{
								// When casting left, the nearer wall has the larger x, so that hit
								// wins. For example, with the player at x = 100, RayL hitting at
								// 93 and RayR at 96, x becomes 104 and clears both walls. Only the
								// chosen collider is checked for HAZARD.
								if (RayR.point.x > RayL.point.x)
								{
									transform.position = new Vector3(RayR.point.x + 8, transform.position.y, 0);
									if (RayR.collider.CompareTag("HAZARD"))
									{
										TakeDMG(1, transform.position);
									}
								}
								else
								{
									transform.position = new Vector3(RayL.point.x + 8, transform.position.y, 0);
									if (RayL.collider.CompareTag("HAZARD"))
									{
										TakeDMG(1, transform.position);
									}
								}
							}
							else
							{
								// With only the upper ray hitting, that hit alone sets x.
								transform.position = new Vector3(RayL.point.x + 8, transform.position.y, 0);
								if (RayL.collider.CompareTag("HAZARD"))
								{
									TakeDMG(1, transform.position);
								}
							}
						}
						else
						{
							// With only the lower ray hitting, it sets x; with no hit, the
							// position is left alone.
							if (RayR.collider != null)
							{
								transform.position = new Vector3(RayR.point.x + 8, transform.position.y, 0);
								if (RayR.collider.CompareTag("HAZARD"))
								{
									TakeDMG(1, transform.position);
								}
							}
						}
						break;
					case (MotherBrain.DIRECTION.RIGHT):
						// Facing right mirrors the left case: the rays point along +x, and the
						// player is placed 8 units left of the chosen hit.
						RayL = Physics2D.Raycast(transform.position + new Vector3(0, 0, 0), Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
						RayR = Physics2D.Raycast(transform.position + new Vector3(0, -16, 0), Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
						if (RayL.collider != null)
						{
							if (RayR.collider != null)
							{
								// Facing right the nearer hit is the smaller x.
								if (RayR.point.x < RayL.point.x)
								{
									transform.position = new Vector3(RayR.point.x - 8, transform.position.y, 0);
									if (RayR.collider.CompareTag("HAZARD"))
									{
										TakeDMG(1, transform.position);
									}
								}
								else
								{
									transform.position = new Vector3(RayL.point.x - 8, transform.position.y, 0);
									if (RayL.collider.CompareTag("HAZARD"))
									{
										TakeDMG(1, transform.position);
									}
								}
							}
							else
							{
								transform.position = new Vector3(RayL.point.x - 8, transform.position.y, 0);
								if (RayL.collider.CompareTag("HAZARD"))
								{
									TakeDMG(1, transform.position);
								}
							}
						}
						else
						{
							if (RayR.collider != null)
							{
								transform.position = new Vector3(RayR.point.x - 8, transform.position.y, 0);
								if (RayR.collider.CompareTag("HAZARD"))
								{
									TakeDMG(1, transform.position);
								}
							}
						}
						break;
				}
				break;
        }
		// WALL_NUDGE runs after every branch and checks both sides regardless of facing.
		WALL_NUDGE();
	}
	//^vvvvvvv Horizontal Checks vvvvvvv^//
	void PUSH_CHECK()
    {
		//^vvvvvv How long we've been pushing vvvvvv^//
		switch (FACING)
		{
			// PUSH_COUNTER grows by one per call while the player is grounded and moving toward
			// the facing side. It is not reset when that stops, so the count carries over between
			// calls until it reaches 2.
			case (MotherBrain.DIRECTION.LEFT):
				if (MovementVector.x < 0 && Grounded)
				{
					PUSH_COUNTER++;
				}
				break;
			case (MotherBrain.DIRECTION.RIGHT):
				if (MovementVector.x > 0 && Grounded)
				{
					PUSH_COUNTER++;
				}
				break;
		}
		// After two counted calls, a 16-unit ray looks for what is being pushed, and the counter
		// restarts at 0 whether or not anything was hit. Colliders tagged PUSH are ignored here. A
		// SPECIALFLOOR gets DOOR_PING, which needs a Floor component on it, and a HAZARD deals 1
		// damage.
		if (PUSH_COUNTER >= 2)
		{
			//^vvvvvv Can we push? vvvvvv^//
			switch (FACING)
			{
				case (MotherBrain.DIRECTION.LEFT):
					RayL = Physics2D.Raycast(transform.position, -Vector2.right, 16f, (int)MotherBrain.MB.PLAYER_WALL);
					if (RayL.collider != null && !RayL.collider.CompareTag("PUSH"))
					{
						if (RayL.collider.CompareTag("SPECIALFLOOR"))
						{
							RayL.collider.GetComponent<Floor>().DOOR_PING();
						}
                        else if (RayL.collider.CompareTag("HAZARD"))
						{
							TakeDMG(1, transform.position);
						}
					}
					break;
				case (MotherBrain.DIRECTION.RIGHT):
					RayL = Physics2D.Raycast(transform.position, Vector2.right, 16f, (int)MotherBrain.MB.PLAYER_WALL);
					if (RayL.collider != null && !RayL.collider.CompareTag("PUSH"))
					{
						if (RayL.collider.CompareTag("SPECIALFLOOR"))
						{
							RayL.collider.GetComponent<Floor>().DOOR_PING();
						}
						else if (RayL.collider.CompareTag("HAZARD"))
						{
							TakeDMG(1, transform.position);
						}
					}
					break;
			}
			PUSH_COUNTER = 0;
		}
	}

	//--DATA OPERATIONS--//
	public int GET_YSPEED()
    {
		// Returns the combined vertical speed rounded to an int. Mathf.RoundToInt sends halves to
		// the even neighbour, so 3.0 plus -0.5 gives 2.
		return Mathf.RoundToInt(YSpeed + ForcedYSpeed);
    }

	//--PHYSICS OPERATIONS--//
	void LAND_FX()
    {
		// Plays sound 7 and spawns a pooled LAND_PUFF 16 units below the origin. The crouching
		// states also fire the CROUCH trigger again.
		PlaySFX(7);
		OBJ_SPAWNER.MainSpawner.SpawnFromPool("LAND_PUFF", new Vector3(transform.position.x, transform.position.y - 16, 0));
		switch (PSTATUS)
        {
			case (STATUS.CROUCH):
				ANIM.SetTrigger("CROUCH");
				break;
			case (STATUS.CROUCH_WATER):
				ANIM.SetTrigger("CROUCH");
				break;
		}
    }
	/// <summary>
	/// Pushes the player out of walls on both sides, whatever the facing. Crouching states test
	/// only at y - 16, while other states test first at the origin and then at y - 16. A left hit
	/// sets x to the hit plus 8, and a right hit sets x to the hit minus 8. Each ray starts from
	/// the position left by the previous push, so with a wall at 95 and the player at 100 the
	/// right-hand ray starts from 103. When both sides hit, the right-hand push comes last and
	/// decides x.
	/// </summary>
	void WALL_NUDGE()
    {
		Vector3 OFFSET;
		switch (PSTATUS)
		{
			case (STATUS.CROUCH):
				OFFSET = new Vector3(0, -16, 0);
				break;
			case (STATUS.CROUCH_WATER):
				OFFSET = new Vector3(0, -16, 0);
				break;
			default:
				OFFSET = new Vector3(0, 0, 0);
				Ray2 = Physics2D.Raycast(transform.position + OFFSET, -Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
				if (Ray2.collider != null)
				{
					transform.position = new Vector3(Ray2.point.x + 8, transform.position.y, 0);
					if (Ray2.collider.CompareTag("HAZARD"))
					{
						TakeDMG(1, transform.position);
					}
				}
				Ray1 = Physics2D.Raycast(transform.position + OFFSET, Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
				if (Ray1.collider != null)
				{
					transform.position = new Vector3(Ray1.point.x - 8, transform.position.y, 0);
					if (Ray1.collider.CompareTag("HAZARD"))
					{
						TakeDMG(1, transform.position);
					}
				}
				// Switching OFFSET here makes the shared checks below run a second time at y - 16
				// for standing states.
				OFFSET = new Vector3(0, -16, 0);
				break;
		}
		Ray2 = Physics2D.Raycast(transform.position + OFFSET, -Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
		if (Ray2.collider != null)
		{
			transform.position = new Vector3(Ray2.point.x + 8, transform.position.y, 0);
			if(Ray2.collider.CompareTag("HAZARD"))
            {
				TakeDMG(1, transform.position);
            }
		}
		Ray1 = Physics2D.Raycast(transform.position + OFFSET, Vector2.right, 8, (int)MotherBrain.MB.PLAYER_WALL);
		if (Ray1.collider != null)
		{
			transform.position = new Vector3(Ray1.point.x - 8, transform.position.y, 0);
			if (Ray1.collider.CompareTag("HAZARD"))
			{
				TakeDMG(1, transform.position);
			}
		}
	}
	void END_WINGS()
    {
		// Outside WINGS this does nothing, so extra calls leave the state, music and ball
		// untouched.
		if (PSTATUS == STATUS.WINGS)
		{
            GameMaster.GM.BGM.PLAY_FOOD(0, false);
            ANIM.SetTrigger("REVIVE");
			CHANGE_PSTATE(STATUS.NORMAL);
			Ball.Hide(false);
		}
	}
	void GROUND_ON(GameObject GROUND, RaycastHit2D R)
	{
		// Landing effects, and in arcade mode the end of the combo, happen only on the first
		// contact, because Grounded stays false until the end of this method.
		if (!Grounded)
		{
			LAND_FX();
			if (GameMaster.GM.GMODE == GameMaster.GAME_MODE.ARCADE)
			{
				GameMaster.GM.LEVEL.END_COMBO();
			}
		}
		YSpeed = 0;
		// WILLE is set to 10 on every ground contact, except when ending a float below resets it
		// to 0.
		WILLE = 10;
		switch (PSTATUS)
		{
			case (STATUS.FLOATING):
				// Landing ends a float much as a ceiling hit does, but without the JUMP trigger or
				// the ungrounding.
				GameMaster.GM.BGM.PLAY_FOOD(0, false);
				YSpeed = 0;
				ForcedYSpeed = 0;
                Ball.Float_Over();
                WILLE = 0;
				//Return to normal mode
				CHANGE_PSTATE(STATUS.NORMAL);
				break;
			case (STATUS.WINGS):
				END_WINGS();
				break;
		}

		//All floors need this minimal change.
		if (GROUND.tag == "MOVINGFLOOR")
		{
			//Attach player to moving platform.
			transform.parent = GROUND.transform;
			//Moving Floors trigger colision
			if (Grounded == false)
			{
				// MOVINGFLOOR grounds become the player's parent so the player rides along. Their
				// Floor is told whether this is a first landing (LandOn) or continued standing
				// (StepOn).
				R.collider.GetComponent<Floor>().LandOn(this);
			}
			else
			{
				R.collider.GetComponent<Floor>().StepOn(this);
			}
		}
		else if (GROUND.tag == "CRUSH")
		{//Crushing platforms trigger crushing
		 //Attach player to moving platform.
			transform.parent = GROUND.transform;
			//Moving Floors trigger colision
			if (Grounded == false)
			{
				// CRUSH grounds are handled exactly like moving floors: the player is parented to
				// them, and they receive LandOn or StepOn.
				R.collider.GetComponent<Floor>().LandOn(this);
			}
			else
			{
				R.collider.GetComponent<Floor>().StepOn(this);
			}
		}
		else if (GROUND.CompareTag("HAZARD"))
		{
			// Hazard ground deals 1 damage and gets no LandOn or StepOn call, and the player's
			// parent is left as it was.
			TakeDMG(1, transform.position);
		}
		else if (GROUND.tag == "SPECIALFLOOR")
		{
			if (Grounded == false)
			{
				// Special floors receive LandOn or StepOn but keep whatever parent the player
				// already has.
				GROUND.GetComponent<Floor>().LandOn(this);
			}
			else
			{
				GROUND.GetComponent<Floor>().StepOn(this);
			}
		}
		else
		{
			//Ground is a static floor
			transform.parent = null;
			// Any other ground detaches the player from a previous moving platform. That ground
			// must carry a Floor component, because GetComponent returns null when it is missing
			// and the call below would then fail.
			if (Grounded == false)
			{
				GROUND.GetComponent<Floor>().LandOn(this);
			}
			else
			{
				GROUND.GetComponent<Floor>().StepOn(this);
			}
		}
		// Setting Grounded last lets the checks above tell a first landing (LandOn) from continued
		// standing on later calls (StepOn).
		Grounded = true;
	}
}
