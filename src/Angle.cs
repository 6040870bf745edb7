/*
 * Redirects a JesterBall off a diagonal surface whose facing is set by DIR. Bounce reads the
 * ball's current direction and either forces a new one with ForceBounce or falls back to the
 * ball's own Reflect. Only the four diagonal facings act; a straight or NULL facing leaves the
 * ball untouched.
 */
using UnityEngine;

public class Angle : MonoBehaviour
{
    public MotherBrain.DIRECTION DIR;
    /// <summary>
    /// For each diagonal facing, three incoming directions get a fixed result: for UPRIGHT, DOWN
    /// becomes RIGHT, LEFT becomes UP, and DOWNLEFT is sent back as UPRIGHT. Every other ball
    /// direction goes to Reflect.
    /// </summary>
    public void Bounce(JesterBall Ball)
    {
        switch (DIR)
        {
            case MotherBrain.DIRECTION.NULL:
                break;
            case MotherBrain.DIRECTION.UP:
                break;
            case MotherBrain.DIRECTION.DOWN:
                break;
            case MotherBrain.DIRECTION.LEFT:
                break;
            case MotherBrain.DIRECTION.RIGHT:
                break;
            case MotherBrain.DIRECTION.UPRIGHT:
                // default is written first, but C# matches the listed cases first and uses default
                // only when none fits; example: a ball moving LEFT into an UPRIGHT surface leaves
                // moving UP.
                switch (Ball.DIR)
                {
                    default:
                        Ball.Reflect();
                        break;
                    case MotherBrain.DIRECTION.DOWN:
                        Ball.ForceBounce(MotherBrain.DIRECTION.RIGHT);
                        break;
                    case MotherBrain.DIRECTION.LEFT:
                        Ball.ForceBounce(MotherBrain.DIRECTION.UP);
                        break;
                    case MotherBrain.DIRECTION.DOWNLEFT:
                        Ball.ForceBounce(MotherBrain.DIRECTION.UPRIGHT);
                        break;
                }
                break;
            case MotherBrain.DIRECTION.UPLEFT:
                switch (Ball.DIR)
                {
                    default:
                        Ball.Reflect();
                        break;
                    case MotherBrain.DIRECTION.DOWN:
                        Ball.ForceBounce(MotherBrain.DIRECTION.LEFT);
                        break;
                    case MotherBrain.DIRECTION.RIGHT:
                        Ball.ForceBounce(MotherBrain.DIRECTION.UP);
                        break;
                    case MotherBrain.DIRECTION.DOWNRIGHT:
                        Ball.ForceBounce(MotherBrain.DIRECTION.UPLEFT);
                        break;
                }
                break;
            // Same pattern: with a DOWNLEFT facing, a ball moving RIGHT turns DOWN, one moving UP
            // turns LEFT, and one moving UPRIGHT is sent back as DOWNLEFT.
            case MotherBrain.DIRECTION.DOWNLEFT:
                switch (Ball.DIR)
                {
                    default:
                        Ball.Reflect();
                        break;
                    case MotherBrain.DIRECTION.UP:
                        Ball.ForceBounce(MotherBrain.DIRECTION.LEFT);
                        break;
                    case MotherBrain.DIRECTION.RIGHT:
                        Ball.ForceBounce(MotherBrain.DIRECTION.DOWN);
                        break;
                    case MotherBrain.DIRECTION.UPRIGHT:
                        Ball.ForceBounce(MotherBrain.DIRECTION.DOWNLEFT);
                        break;
                }
                break;
            case MotherBrain.DIRECTION.DOWNRIGHT:
                switch (Ball.DIR)
                {
                    default:
                        Ball.Reflect();
                        break;
                    case MotherBrain.DIRECTION.UP:
                        Ball.ForceBounce(MotherBrain.DIRECTION.RIGHT);
                        break;
                    case MotherBrain.DIRECTION.LEFT:
                        Ball.ForceBounce(MotherBrain.DIRECTION.DOWN);
                        break;
                    case MotherBrain.DIRECTION.UPLEFT:
                        Ball.ForceBounce(MotherBrain.DIRECTION.DOWNRIGHT);
                        break;
                }
                break;
        }
    }
}
