using UnityEngine;
using static MotherBrain;

public partial class PlayerCharacter : MonoBehaviour
{

	/// <summary>
	/// Sets MOVEMENT_DIR from FACING and the results of ANGLE_CHECK. Mod is passed unchanged to
	/// every call. A facing outside the eight directions, such as NULL, reaches the default and
	/// returns without writing MOVEMENT_DIR, so the previous value stays.
	/// </summary>
	private void OVERWORLD_CHECK(int Mod)
	{
		// A straight facing takes the single check result as the movement, whatever it is, NULL
		// included.
		switch (FACING)
		{
			case MotherBrain.DIRECTION.UP:
				MOVEMENT_DIR = ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod); break;
			case MotherBrain.DIRECTION.DOWN:
				MOVEMENT_DIR = ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod); break;
			case MotherBrain.DIRECTION.LEFT:
				MOVEMENT_DIR = ANGLE_CHECK(MotherBrain.DIRECTION.LEFT, Mod); break;
			case MotherBrain.DIRECTION.RIGHT:
				MOVEMENT_DIR = ANGLE_CHECK(MotherBrain.DIRECTION.RIGHT, Mod); break;
			case MotherBrain.DIRECTION.UPLEFT:
				// A diagonal facing is resolved in two steps. The horizontal axis is checked
				// first, and its result picks which rules apply to the vertical check. Swapping
				// the order changes which slope wins when both axes report one.
				switch (ANGLE_CHECK(MotherBrain.DIRECTION.LEFT, Mod))
				{
					case DIRECTION.UPLEFT:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
						{
							case DIRECTION.UP:
								// Both axes report here, and a clear upward check wins over the
								// diagonal, so the character moves straight up.
								MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
							case DIRECTION.UPLEFT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UPLEFT; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break;
						}
						break;
					case DIRECTION.LEFT:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
						{
							case DIRECTION.UPLEFT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UPLEFT; break;
							case DIRECTION.UPRIGHT:
								// The left side is free but the vertical check leans right, so
								// only the horizontal part is kept. For example, facing up-left
								// with a left check of LEFT and an up check of UPRIGHT gives LEFT.
								MOVEMENT_DIR = MotherBrain.DIRECTION.LEFT; break;
							case DIRECTION.UP:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UPLEFT; break;
							default:
								// Any other vertical result, NULL included, keeps the horizontal
								// move instead of stopping.
								MOVEMENT_DIR = MotherBrain.DIRECTION.LEFT; break;
						}
						break;
					case DIRECTION.UP:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
						{
							case DIRECTION.UP:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
							case DIRECTION.UPRIGHT:
								// A slope leaning away from the facing on the vertical check is
								// flattened to a straight UP instead of stopping the character.
								MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break;
						}
						break;
					case DIRECTION.NULL:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
						{
							case DIRECTION.UP:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
							case DIRECTION.UPRIGHT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break;
						}
						break;
					// Any horizontal result without its own case leaves only a straight UP from
					// the vertical check. Every other vertical result stops the character with
					// NULL.
					default:
						if (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod) == MotherBrain.DIRECTION.UP)
						{
							MOVEMENT_DIR = MotherBrain.DIRECTION.UP;
						}
						else
						{
							MOVEMENT_DIR = MotherBrain.DIRECTION.NULL;
						}
						break;
				}
				break;
			case MotherBrain.DIRECTION.UPRIGHT:
				switch (ANGLE_CHECK(MotherBrain.DIRECTION.RIGHT, Mod))
				{
					case DIRECTION.RIGHT:
						// Facing up-right with the right side free, a clear UP or an UPRIGHT slope
						// keeps the diagonal. Any other vertical result reduces the move to RIGHT,
						// as in the up-left branch.
						MotherBrain.DIRECTION upCheck = ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod);
						if (upCheck == MotherBrain.DIRECTION.UP || upCheck == MotherBrain.DIRECTION.UPRIGHT)
						{
							MOVEMENT_DIR = MotherBrain.DIRECTION.UPRIGHT;
						}
						else
						{
							MOVEMENT_DIR = MotherBrain.DIRECTION.RIGHT;
						}
						break;
					case DIRECTION.UPRIGHT:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
						{
							case DIRECTION.UP:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
							case DIRECTION.UPRIGHT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UPRIGHT; break;
							case DIRECTION.UPLEFT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break;
						}
						break;
					case DIRECTION.NULL:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
						{
							case DIRECTION.UP:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
							case DIRECTION.UPLEFT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break;
						}
						break;
					case DIRECTION.UP:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
						{
							case DIRECTION.UP:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
							case DIRECTION.UPLEFT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break;
						}
						break;
					default:
						if (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod) == MotherBrain.DIRECTION.UP)
						{
							MOVEMENT_DIR = MotherBrain.DIRECTION.UP;
						}
						else
						{
							MOVEMENT_DIR = MotherBrain.DIRECTION.NULL;
						}
						break;
				}
				break;
			case MotherBrain.DIRECTION.DOWNLEFT:
				switch (ANGLE_CHECK(MotherBrain.DIRECTION.LEFT, Mod))
				{
					case DIRECTION.DOWNLEFT:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
						{
							case DIRECTION.DOWN:
								// Facing down-left, a clear DOWN on the second check gives straight
								// down, as in the other three diagonals.
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break;
							case DIRECTION.DOWNLEFT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNLEFT; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break;
						}
						break;
					case DIRECTION.LEFT:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
						{
							case DIRECTION.DOWNLEFT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNLEFT; break;
							case DIRECTION.DOWNRIGHT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.LEFT; break;
							case DIRECTION.DOWN:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNLEFT; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.LEFT; break;
						}
						break;
					case DIRECTION.DOWN:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
						{
							case DIRECTION.DOWN:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break;
							case DIRECTION.DOWNRIGHT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break;
						}
						break;
					case DIRECTION.NULL:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
						{
							case DIRECTION.DOWN:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break;
							case DIRECTION.DOWNRIGHT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break;
						}
						break;
					default:
						if (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod) == MotherBrain.DIRECTION.DOWN)
						{
							MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN;
						}
						else
						{
							MOVEMENT_DIR = MotherBrain.DIRECTION.NULL;
						}
						break;
				}
				break;
			case MotherBrain.DIRECTION.DOWNRIGHT:
				switch (ANGLE_CHECK(MotherBrain.DIRECTION.RIGHT, Mod))
				{
					case DIRECTION.DOWNRIGHT:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
						{
							case DIRECTION.DOWN:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break;
							case DIRECTION.DOWNRIGHT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNRIGHT; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break;
						}
						break;
					case DIRECTION.RIGHT:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
						{
							case DIRECTION.DOWN:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNRIGHT; break;
							case DIRECTION.DOWNRIGHT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNRIGHT; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.RIGHT; break;
						}
						break;
					case DIRECTION.DOWN:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
						{
							case DIRECTION.DOWN:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break;
							case DIRECTION.DOWNLEFT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break;
						}
						break;
					case DIRECTION.NULL:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
						{
							case DIRECTION.DOWN:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break;
							case DIRECTION.DOWNLEFT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break;
						}
						break;
					default:
						if (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod) == MotherBrain.DIRECTION.DOWN)
						{
							MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN;
						}
						else
						{
							MOVEMENT_DIR = MotherBrain.DIRECTION.NULL;
						}
						break;
				}
				break;
			default:
				return;
		}
	}

	/// <summary>
	/// Rules used while dying. Only the four diagonal facings are handled. A straight facing, or a
	/// horizontal result with no case below, returns early and leaves MOVEMENT_DIR at the value it
	/// already held.
	/// </summary>
	private void DIE(int Mod)
	{
		switch (FACING)
		{
			case MotherBrain.DIRECTION.UPLEFT:
				switch (ANGLE_CHECK(MotherBrain.DIRECTION.LEFT, Mod))
				{
					case DIRECTION.UPLEFT:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
						{
							case DIRECTION.UP:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UPLEFT; break;
							case DIRECTION.UPRIGHT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
							case DIRECTION.UPLEFT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UPLEFT; break;
							default:
								// While dying, a vertical check that matches no case still lets
								// the character keep the horizontal part of the move. The
								// overworld rules would stop it with NULL here.
								MOVEMENT_DIR = MotherBrain.DIRECTION.LEFT; break;
						}
						break;
					case DIRECTION.DOWNLEFT:
						// The horizontal check reported the opposite vertical slope. The vertical
						// check is skipped and the move is set straight up.
						MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
					case DIRECTION.LEFT:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
						{
							case DIRECTION.UPLEFT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UPLEFT; break;
							case DIRECTION.UPRIGHT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
							case DIRECTION.UP:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UPLEFT; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.LEFT; break;
						}
						break;
					// While dying, either upward slope on the vertical check is flattened to UP.
					// Only a result outside the three upward directions stops the character.
					case DIRECTION.UP:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
						{
							case DIRECTION.UPLEFT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
							case DIRECTION.UPRIGHT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
							case DIRECTION.UP:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break;
						}
						break;
					case DIRECTION.NULL:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
						{
							case DIRECTION.UP:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
							case DIRECTION.UPLEFT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
							case DIRECTION.UPRIGHT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break;
						}
						break;
					// A horizontal result with no case here, such as RIGHT or DOWN, returns early,
					// and MOVEMENT_DIR keeps its earlier value.
					default:
						return;
				}
				break;
			case MotherBrain.DIRECTION.UPRIGHT:
				switch (ANGLE_CHECK(MotherBrain.DIRECTION.RIGHT, Mod))
				{
					case DIRECTION.UPRIGHT:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
						{
							case DIRECTION.UP:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UPRIGHT; break;
							case DIRECTION.UPRIGHT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UPRIGHT; break;
							case DIRECTION.UPLEFT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.RIGHT; break;
						}
						break;
					case DIRECTION.UP:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
						{
							case DIRECTION.UPLEFT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
							case DIRECTION.UPRIGHT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
							case DIRECTION.UP:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break;
						}
						break;
					// Facing up-right with RIGHT free, an UPLEFT vertical result turns the move
					// straight up. UP or UPRIGHT keeps the diagonal.
					case DIRECTION.RIGHT:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
						{
							case DIRECTION.UPLEFT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
							case DIRECTION.UPRIGHT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UPRIGHT; break;
							case DIRECTION.UP:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UPRIGHT; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.RIGHT; break;
						}
						break;
					case DIRECTION.NULL:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.UP, Mod))
						{
							case DIRECTION.UP:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
							case DIRECTION.UPLEFT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
							case DIRECTION.UPRIGHT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break;
						}
						break;
					// Facing up-right, a falling slope on the right check sends the character
					// straight up, with no vertical check.
					case DIRECTION.DOWNRIGHT:
						MOVEMENT_DIR = MotherBrain.DIRECTION.UP; break;
					default:
						return;
				}
				break;
			case MotherBrain.DIRECTION.DOWNLEFT:
				switch (ANGLE_CHECK(MotherBrain.DIRECTION.LEFT, Mod))
				{
					case DIRECTION.DOWNLEFT:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
						{
							case DIRECTION.DOWN:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNLEFT; break;
							case DIRECTION.DOWNLEFT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNLEFT; break;
							case DIRECTION.DOWNRIGHT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.LEFT; break;
						}
						break;
					case DIRECTION.LEFT:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
						{
							case DIRECTION.DOWNLEFT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNLEFT; break;
							case DIRECTION.DOWNRIGHT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break;
							case DIRECTION.DOWN:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNLEFT; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.LEFT; break;
						}
						break;
					// Both downward slopes on the vertical check are flattened to DOWN, as in the
					// upward branches.
					case DIRECTION.DOWN:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
						{
							case DIRECTION.DOWNLEFT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break;
							case DIRECTION.DOWNRIGHT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break;
							case DIRECTION.DOWN:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break;
						}
						break;
					case DIRECTION.NULL:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
						{
							case DIRECTION.DOWN:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break;
							case DIRECTION.DOWNLEFT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break;
							case DIRECTION.DOWNRIGHT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break;
						}
						break;
					case DIRECTION.UPLEFT:
						// This mirrors the up-left rule. A rising slope while facing down-left
						// sends the character straight down, with no second check.
						MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break;
					default:
						return;
				}
				break;
			case MotherBrain.DIRECTION.DOWNRIGHT:
				switch (ANGLE_CHECK(MotherBrain.DIRECTION.RIGHT, Mod))
				{
					case DIRECTION.DOWNRIGHT:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
						{
							case DIRECTION.DOWN:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNRIGHT; break;
							case DIRECTION.DOWNRIGHT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNRIGHT; break;
							case DIRECTION.DOWNLEFT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.RIGHT; break;
						}
						break;
					case DIRECTION.RIGHT:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
						{
							case DIRECTION.DOWNLEFT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break;
							case DIRECTION.DOWNRIGHT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNRIGHT; break;
							case DIRECTION.DOWN:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWNRIGHT; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.RIGHT; break;
						}
						break;
					case DIRECTION.DOWN:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
						{
							case DIRECTION.DOWNLEFT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break;
							case DIRECTION.DOWNRIGHT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break;
							case DIRECTION.DOWN:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break;
						}
						break;
					case DIRECTION.NULL:
						switch (ANGLE_CHECK(MotherBrain.DIRECTION.DOWN, Mod))
						{
							case DIRECTION.DOWN:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break;
							case DIRECTION.DOWNLEFT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break;
							case DIRECTION.DOWNRIGHT:
								MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break;
							default:
								MOVEMENT_DIR = MotherBrain.DIRECTION.NULL; break;
						}
						break;
					// Facing down-right, a rising slope on the right check sends the character
					// straight down.
					case DIRECTION.UPRIGHT:
						MOVEMENT_DIR = MotherBrain.DIRECTION.DOWN; break;
					default:
						return;
				}
				break;
			default:
				return;
		}
	}
}
