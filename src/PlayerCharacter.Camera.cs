/*
 * Moves a camera aim point, CAM_TAR, toward a spot chosen from the player's state, then hands it
 * to the main camera's SEEK_BOUNDS each time CAM_UPDATE runs. In the core game the spot depends on
 * PSTATUS, on running or walking, on moving or standing still, on the facing and on the saved
 * look-ahead setting. The aim moves at most GameMaster.GM.TimeMulti units per call. LOOK_TIMER and
 * LOOK_DIR are fields kept between calls, so a look-up or look-down appears only after repeated
 * calls. CAM_BOUND separately pushes this object's own position away from camera-bounds colliders
 * found by four raycasts.
 */
using UnityEngine;

public partial class PlayerCharacter : MonoBehaviour
{
    /// <summary>
    /// Each call moves the aim one step and, while up or down is held, takes one off LOOK_TIMER, so
    /// every timing here counts calls, not seconds. Game states other than INGAME and OVERWORLD
    /// leave CAM_TAR untouched and skip SEEK_BOUNDS.
    /// </summary>
    private void CAM_UPDATE()
    {
        switch (GameMaster.GM.GAMESTATE)
        {
            case GameMaster.STATE.INGAME: //Are we playing the core game at the moment?
                // This reset runs before the status switch, so any movement cancels a look-up or
                // look-down in every status. A held up or down input must then count down a fresh
                // 60 before it takes effect again. It is also the only place in this method that a
                // crouch look-down is cleared.
                if (MOVEMENT == MOVING_CHECK.MOVING)
                {
                    LOOK_TIMER = 60;
                    LOOK_DIR = MotherBrain.DIRECTION.NULL;
                }

                // Each status sets the aim for this call only. A PSTATUS value with no case here
                // leaves CAM_TAR where it was, and SEEK_BOUNDS below still receives it.
                switch (PSTATUS)
                {
                    case STATUS.CANNON:
                        // The cannon's own DIR sets the target, 48 units along each axis it points
                        // on. A diagonal target is therefore 48 units across and 48 up or down,
                        // about 67.9 units in a straight line. A DIR with no case here, such as
                        // NULL, leaves the aim where it is. If CurInt has no BoostCannon
                        // component, GetComponent returns null and reading DIR throws.
                        switch (CurInt.GetComponent<BoostCannon>().DIR) //Determines where we're looking
                        {
                            case MotherBrain.DIRECTION.LEFT:
                                // MoveTowards moves the aim at most TimeMulti units toward the
                                // target and never overshoots. With a TimeMulti of 1, an aim
                                // starting on the player reaches this 48-unit offset after 48
                                // calls.
                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + Vector3.left * 48.0f,
                                    GameMaster.GM.TimeMulti * 1.0f);
                                break;
                            case MotherBrain.DIRECTION.RIGHT:
                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + Vector3.right * 48.0f,
                                    GameMaster.GM.TimeMulti * 1.0f);
                                break;
                            case MotherBrain.DIRECTION.UP:
                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + Vector3.up * 48.0f,
                                    GameMaster.GM.TimeMulti * 1.0f);
                                break;
                            case MotherBrain.DIRECTION.DOWN:
                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + Vector3.down * 48.0f,
                                    GameMaster.GM.TimeMulti * 1.0f);
                                break;
                            case MotherBrain.DIRECTION.UPLEFT:
                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, 
                                    transform.position + Vector3.left * 48.0f + Vector3.up * 48.0f,
                                    GameMaster.GM.TimeMulti * 1.0f);
                                break;
                            case MotherBrain.DIRECTION.UPRIGHT:
                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position,
                                    transform.position + Vector3.right * 48.0f + Vector3.up * 48.0f,
                                    GameMaster.GM.TimeMulti * 1.0f);
                                break;
                            case MotherBrain.DIRECTION.DOWNLEFT:
                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position,
                                    transform.position + Vector3.left * 48.0f + Vector3.down * 48.0f,
                                    GameMaster.GM.TimeMulti * 1.0f);
                                break;
                            case MotherBrain.DIRECTION.DOWNRIGHT:
                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position,
                                    transform.position + Vector3.right * 48.0f + Vector3.down * 48.0f,
                                    GameMaster.GM.TimeMulti * 1.0f);
                                break;
                        }
                        break;
                    case STATUS.NORMAL:
                        // A running player who is moving gets a look-ahead in the facing
                        // direction. A running player who is still can look up after holding up.
                        // The walking branch gives no look-ahead.
                        if (MSTATUS == MovementState.RUNNING) //Are we running in the spot?
                        {
                            switch (MOVEMENT) //Seek towards look-ahead
                            {
                                case MOVING_CHECK.MOVING:
                                    // Moving cancels the look-up pose here; LOOK_DIR was already
                                    // cleared by the reset at the top.
                                    ANIM.SetBool("LOOKUP", false);
                                    // Only LEFT and RIGHT facings are handled. Any other FACING
                                    // value leaves the aim unmoved this call.
                                    switch (FACING)
                                    {
                                        case MotherBrain.DIRECTION.LEFT:
                                            // The saved camera setting picks the look-ahead
                                            // distance in 16-unit steps: TILE0 is 0, TILE1 is 16,
                                            // and so on up to 80 for TILE5. Facing left subtracts
                                            // this distance along x, so with TILE3 and the player
                                            // at x = 200 the target x is 152. A setting outside
                                            // these six leaves the aim unmoved.
                                            switch (GameMaster.GM.Save.PlayerOptions.CAM)
                                            {
                                                case SaveSystem.CAMERA_SETTING.TILE0:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE1:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position - Vector3.right * 16.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE2:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position - Vector3.right * 32.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE3:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position - Vector3.right * 48.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE4:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position - Vector3.right * 64.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE5:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position - Vector3.right * 80.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                            }
                                            break;
                                        // Mirrors the LEFT case but adds the offset, so TILE3 at x
                                        // = 200 gives a target x of 248.
                                        case MotherBrain.DIRECTION.RIGHT:
                                            switch (GameMaster.GM.Save.PlayerOptions.CAM)
                                            {
                                                case SaveSystem.CAMERA_SETTING.TILE0:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE1:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + Vector3.right * 16.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE2:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + Vector3.right * 32.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE3:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + Vector3.right * 48.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE4:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + Vector3.right * 64.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE5:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + Vector3.right * 80.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                            }
                                            break;
                                    }
                                    break;
                                // Hold to look up. While LOOK_DIR is not UP, each call that is
                                // grounded with Y above zero takes one off LOOK_TIMER. Starting
                                // from 60, the 60th such call reaches 0 and sets LOOK_DIR to UP.
                                // Any call without that input resets the count, so the hold must
                                // be unbroken.
                                case MOVING_CHECK.STATIC:
                                    // Once the player is looking up, the timer is no longer
                                    // counted and the aim eases to 48 units above the player.
                                    if (LOOK_DIR == MotherBrain.DIRECTION.UP)
                                    {
                                        CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + Vector3.up * 48.0f,
                                            GameMaster.GM.TimeMulti * 1.0f);

                                        // Releasing up (Y at or below zero) or leaving the ground
                                        // ends the look-up and restores the full 60-call wait.
                                        if (InputManager.IM.Y <= 0.0f || !Grounded) //No longer on the ground or looking up
                                        {
                                            ANIM.SetBool("LOOKUP", false);
                                            LOOK_TIMER = 60;
                                            LOOK_DIR = MotherBrain.DIRECTION.NULL;
                                        }
                                    }
                                    else
                                    {
                                        // During the countdown the aim eases back onto the player,
                                        // so a still player is centred until the look-up starts.
                                        CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position,
                                            GameMaster.GM.TimeMulti * 1.0f);

                                        if (InputManager.IM.Y > 0.0f && Grounded) //Looking up and on ground
                                        {
                                            LOOK_TIMER -= 1;
                                            // The <= test also catches a timer that is already at
                                            // or below zero when this branch starts, which turns
                                            // the look-up on at once.
                                            if (LOOK_TIMER <= 0)
                                            {
                                                ANIM.SetBool("LOOKUP", true);
                                                LOOK_DIR = MotherBrain.DIRECTION.UP;
                                            }
                                        }
                                        else
                                        {
                                            // Clearing LOOK_DIR here also drops any other
                                            // direction it held, such as DOWN, once a still player
                                            // is not holding up on the ground.
                                            ANIM.SetBool("LOOKUP", false);
                                            LOOK_DIR = MotherBrain.DIRECTION.NULL;
                                            LOOK_TIMER = 60;
                                        }
                                    }
                                    break;
                            }
                        }
                        else //Walking
                        {
                            // Walking uses the same look-up rules as running when the player is
                            // still. A walker who is moving gets no look-ahead, and the aim simply
                            // eases back onto the player.
                            switch (MOVEMENT) //Return to normal view
                            {
                                case MOVING_CHECK.STATIC:
                                    if (LOOK_DIR == MotherBrain.DIRECTION.UP)
                                    {
                                        CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + Vector3.up * 48.0f,
                                            GameMaster.GM.TimeMulti * 1.0f);
                                        if (InputManager.IM.Y <= 0.0f || !Grounded) //No longer on the ground or looking up
                                        {
                                            ANIM.SetBool("LOOKUP", false);
                                            LOOK_TIMER = 60;
                                            LOOK_DIR = MotherBrain.DIRECTION.NULL;
                                        }
                                    }
                                    else
                                    {
                                        CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position,
                                            GameMaster.GM.TimeMulti * 1.0f);
                                        if (InputManager.IM.Y > 0.0f && Grounded) //Looking up and on ground
                                        {
                                            LOOK_TIMER -= 1;
                                            if (LOOK_TIMER <= 0)
                                            {
                                                ANIM.SetBool("LOOKUP", true);
                                                LOOK_DIR = MotherBrain.DIRECTION.UP;
                                            }
                                        }
                                        else
                                        {
                                            ANIM.SetBool("LOOKUP", false);
                                            LOOK_DIR = MotherBrain.DIRECTION.NULL;
                                            LOOK_TIMER = 60;
                                        }
                                    }
                                    break;
                                case MOVING_CHECK.MOVING:
                                    ANIM.SetBool("LOOKUP", false);
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position,
                                        GameMaster.GM.TimeMulti * 1.0f);
                                    break;
                            }
                        }
                        break;
                    case STATUS.TIGHTROPE:
                        // On a tightrope, running reverses the NORMAL layout: standing still keeps
                        // the aim centred with no look-up, while moving gets the facing
                        // look-ahead.
                        if (MSTATUS == MovementState.RUNNING) //Running on a line
                        {
                            switch (MOVEMENT) //Return to center
                            {
                                case MOVING_CHECK.STATIC: //Hold center position during idle while running
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position,
                                        GameMaster.GM.TimeMulti * 1.0f);
                                    break;
                                case MOVING_CHECK.MOVING:
                                    // Uses the same table as the NORMAL run case: 16 units per
                                    // TILE step, subtracted for LEFT and added for RIGHT. Other
                                    // facings leave the aim unmoved.
                                    switch (FACING)
                                    {
                                        case MotherBrain.DIRECTION.LEFT:
                                            switch (GameMaster.GM.Save.PlayerOptions.CAM)
                                            {
                                                case SaveSystem.CAMERA_SETTING.TILE0:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE1:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position - Vector3.right * 16.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE2:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position - Vector3.right * 32.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE3:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position - Vector3.right * 48.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE4:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position - Vector3.right * 64.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE5:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position - Vector3.right * 80.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                            }
                                            break;
                                        case MotherBrain.DIRECTION.RIGHT:
                                            switch (GameMaster.GM.Save.PlayerOptions.CAM)
                                            {
                                                case SaveSystem.CAMERA_SETTING.TILE0:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE1:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + Vector3.right * 16.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE2:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + Vector3.right * 32.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE3:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + Vector3.right * 48.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE4:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + Vector3.right * 64.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE5:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + Vector3.right * 80.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                            }
                                            break;
                                    }
                                    break;
                            }
                        }
                        else //Walking
                        {
                            // Walking on a tightrope allows the look-up while the player stands
                            // still, with a different cancel rule from NORMAL.
                            switch (MOVEMENT) //Return to center
                            {
                                case MOVING_CHECK.STATIC:
                                    if (LOOK_DIR == MotherBrain.DIRECTION.UP)
                                    {
                                        CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + Vector3.up * 48.0f,
                                            GameMaster.GM.TimeMulti * 1.0f);
                                        // Unlike NORMAL, the look-up ends only when up is released
                                        // while Grounded is true. Leaving the ground during a
                                        // look-up keeps the raised aim until the player lands
                                        // without holding up, or moves.
                                        if (InputManager.IM.Y <= 0.0f && Grounded) //Stopped looking up while on the ground
                                        {
                                            ANIM.SetBool("LOOKUP", false);
                                            LOOK_TIMER = 60;
                                            LOOK_DIR = MotherBrain.DIRECTION.NULL;
                                        }
                                    }
                                    else
                                    {
                                        CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position,
                                            GameMaster.GM.TimeMulti * 1.0f);
                                        // Same grounded 60-call countdown as in NORMAL.
                                        if (InputManager.IM.Y > 0.0f && Grounded) //Looking up and on ground
                                        {
                                            LOOK_TIMER -= 1;
                                            if (LOOK_TIMER <= 0)
                                            {
                                                ANIM.SetBool("LOOKUP", true);
                                                LOOK_DIR = MotherBrain.DIRECTION.UP;
                                            }
                                        }
                                        else
                                        {
                                            // This branch resets only the timer. LOOK_DIR and the
                                            // LOOKUP animator flag are left as they are.
                                            LOOK_TIMER = 60;
                                        }
                                    }
                                    break;
                                case MOVING_CHECK.MOVING:
                                    ANIM.SetBool("LOOKUP", false);
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position,
                                        GameMaster.GM.TimeMulti * 1.0f);
                                    break;
                            }
                        }
                        break;
                    case STATUS.WATER:
                        // Running in water follows NORMAL: a player who is moving gets the facing
                        // look-ahead, and a player who is still can look up.
                        if (MSTATUS == MovementState.RUNNING) //Are we running in the spot?
                        {
                            switch (MOVEMENT) //Seek towards look-ahead
                            {
                                case MOVING_CHECK.MOVING:
                                    ANIM.SetBool("LOOKUP", false);
                                    // Same 16-unit look-ahead table as on land, chosen by FACING
                                    // and the saved CAM setting.
                                    switch (FACING)
                                    {
                                        case MotherBrain.DIRECTION.LEFT:
                                            switch (GameMaster.GM.Save.PlayerOptions.CAM)
                                            {
                                                case SaveSystem.CAMERA_SETTING.TILE0:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE1:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position - Vector3.right * 16.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE2:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position - Vector3.right * 32.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE3:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position - Vector3.right * 48.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE4:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position - Vector3.right * 64.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE5:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position - Vector3.right * 80.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                            }
                                            break;
                                        case MotherBrain.DIRECTION.RIGHT:
                                            switch (GameMaster.GM.Save.PlayerOptions.CAM)
                                            {
                                                case SaveSystem.CAMERA_SETTING.TILE0:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE1:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + Vector3.right * 16.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE2:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + Vector3.right * 32.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE3:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + Vector3.right * 48.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE4:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + Vector3.right * 64.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                                case SaveSystem.CAMERA_SETTING.TILE5:
                                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + Vector3.right * 80.0f,
                                                        GameMaster.GM.TimeMulti * 1.0f);
                                                    break;
                                            }
                                            break;
                                    }
                                    break;
                                // Once the 60-count sets LOOK_DIR to UP the aim eases 48 units
                                // up; releasing up or leaving the ground cancels it, as on land.
                                case MOVING_CHECK.STATIC:
                                    // The target is picked inline, so a single MoveTowards covers
                                    // both the raised and the centred aim.
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + (LOOK_DIR == MotherBrain.DIRECTION.UP ? Vector3.up * 48.0f : Vector3.zero),
                                            GameMaster.GM.TimeMulti * 1.0f);
                                    // In this form, after LOOK_DIR becomes UP the timer keeps
                                    // counting below zero for as long as up is held. It goes back
                                    // to 60 only when the hold ends.
                                    if (InputManager.IM.Y > 0.0f && Grounded) //Looking up and on ground
                                    {
                                        LOOK_TIMER -= 1;
                                        if (LOOK_TIMER <= 0)
                                        {
                                            ANIM.SetBool("LOOKUP", true);
                                            LOOK_DIR = MotherBrain.DIRECTION.UP;
                                        }
                                    }
                                    else
                                    {
                                        // Releasing up or leaving the ground clears LOOK_DIR and
                                        // the pose at once and restores the 60-call wait.
                                        ANIM.SetBool("LOOKUP", false);
                                        LOOK_DIR = MotherBrain.DIRECTION.NULL;
                                        LOOK_TIMER = 60;
                                    }
                                    break;
                            }
                        }
                        else //Swimming
                        {
                            // Swimming uses the tightrope-walk rules: a look-up is available while
                            // the player is still, and moving recentres the aim.
                            switch (MOVEMENT) //Return to normal view
                            {
                                case MOVING_CHECK.STATIC:
                                    if (LOOK_DIR == MotherBrain.DIRECTION.UP)
                                    {
                                        CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + Vector3.up * 48.0f,
                                            GameMaster.GM.TimeMulti * 1.0f);
                                        // As on the tightrope, the look-up ends only when up is
                                        // released while grounded; leaving the ground keeps it.
                                        if (InputManager.IM.Y <= 0.0f && Grounded) //Stopped looking up while on the ground
                                        {
                                            ANIM.SetBool("LOOKUP", false);
                                            LOOK_TIMER = 60;
                                            LOOK_DIR = MotherBrain.DIRECTION.NULL;
                                        }
                                    }
                                    else
                                    {
                                        CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position,
                                            GameMaster.GM.TimeMulti * 1.0f);
                                        if (InputManager.IM.Y > 0.0f && Grounded) //Looking up and on ground
                                        {
                                            LOOK_TIMER -= 1;
                                            if (LOOK_TIMER <= 0)
                                            {
                                                ANIM.SetBool("LOOKUP", true);
                                                LOOK_DIR = MotherBrain.DIRECTION.UP;
                                            }
                                        }
                                        else
                                        {
                                            LOOK_TIMER = 60;
                                        }
                                    }
                                    break;
                                case MOVING_CHECK.MOVING:
                                    ANIM.SetBool("LOOKUP", false);
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position,
                                        GameMaster.GM.TimeMulti * 1.0f);
                                    break;
                            }
                        }
                        break;
                    // Floating always aims 48 units above the player. No input or timer is
                    // involved, and LOOK_DIR and LOOK_TIMER are untouched.
                    case STATUS.FLOATING:
                        CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position + Vector3.up * 48.0f,
                                            GameMaster.GM.TimeMulti * 1.0f);
                        break;
                    // Crouching mirrors the look-up with a look-down. A still player holding down
                    // (Y below zero) for 60 calls sets LOOK_DIR to DOWN, and the aim eases 48
                    // units below. Grounded is not checked, and the LOOKUP animator flag is not
                    // set in this status.
                    case STATUS.CROUCH:
                        switch (MOVEMENT)
                        {
                            case MOVING_CHECK.STATIC:
                                // Once LOOK_DIR is DOWN this branch reads no input, so the lowered
                                // aim holds for as long as the player stays still in this status.
                                if (LOOK_DIR == MotherBrain.DIRECTION.DOWN)
                                {
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position - Vector3.up * 48.0f,
                                        GameMaster.GM.TimeMulti * 1.0f);
                                }
                                else
                                {
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position,
                                        GameMaster.GM.TimeMulti * 1.0f);
                                    // Any call without down held puts the count back to 60, so the
                                    // hold must be unbroken.
                                    if (InputManager.IM.Y < 0.0f)
                                    {
                                        LOOK_TIMER -= 1;
                                        if (LOOK_TIMER <= 0)
                                        {
                                            LOOK_DIR = MotherBrain.DIRECTION.DOWN;
                                        }
                                    }
                                    else
                                    {
                                        LOOK_TIMER = 60;
                                    }
                                }
                                break;
                            case MOVING_CHECK.MOVING:
                                // Moving while crouched eases the aim back onto the player.
                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position,
                                    GameMaster.GM.TimeMulti * 1.0f);
                                break;
                        }
                        break;
                    // Same 60-call look-down as CROUCH, with one difference in how a still player
                    // is handled.
                    case STATUS.CROUCH_WATER:
                        switch (MOVEMENT)
                        {
                            case MOVING_CHECK.STATIC:
                                // Unlike CROUCH, a still player who is not looking down gets no
                                // MoveTowards call. The aim stays wherever it was left until the
                                // player moves or the look-down starts.
                                if (LOOK_DIR == MotherBrain.DIRECTION.DOWN)
                                {
                                    CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position - Vector3.up * 48.0f,
                                        GameMaster.GM.TimeMulti * 1.0f);
                                }
                                else if (InputManager.IM.Y < 0.0f)
                                {
                                    // Counts down only while down is held; the else branch below
                                    // resets the count to 60 on any call without it.
                                    LOOK_TIMER -= 1;
                                    if (LOOK_TIMER <= 0)
                                    {
                                        LOOK_DIR = MotherBrain.DIRECTION.DOWN;
                                    }
                                }
                                else
                                {
                                    LOOK_TIMER = 60;
                                }
                                break;
                            case MOVING_CHECK.MOVING:
                                CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position,
                                    GameMaster.GM.TimeMulti * 1.0f);
                                break;
                        }
                        break;
                    // Flying with wings always eases the aim back onto the player; no look-ahead
                    // or look direction applies.
                    case STATUS.WINGS:
                        CAM_TAR.position = Vector3.MoveTowards(CAM_TAR.position, transform.position,
                            GameMaster.GM.TimeMulti * 1.0f);
                        break;
                }
                // Runs after every INGAME status, including any without a case above, so the
                // camera receives CAM_TAR on every call in this state.
                GameMaster.GM.MainCamera.SEEK_BOUNDS(CAM_TAR); //Attempt to look at the right spot
                break;
            case GameMaster.STATE.OVERWORLD: //We're in the overworld
                // The overworld aim is set outright instead of eased, so it jumps to 23 units
                // below this object on each call. With the object at y = 100, the aim is at y =
                // 77. LOOK_TIMER and LOOK_DIR are not touched in this state.
                CAM_TAR.position = transform.position - Vector3.up * 23.0f;
                GameMaster.GM.MainCamera.SEEK_BOUNDS(CAM_TAR); //Attempt to look at the right spot
                break;
        }
    }

    /// <summary>
    /// Pushes this object so that camera-bounds colliders within fixed ranges end up exactly at
    /// those ranges: 128 units to the left or right, 56 above and 72 below. Each adjustment
    /// rebuilds the position with z forced to -1. The four hits are stored in the Ray1, Ray2, RayL
    /// and RayR fields.
    /// </summary>
    private void CAM_BOUND()
    {
        // The layer mask is MotherBrain.MB.CAMERA_BOUNDS cast to int, so only colliders on those
        // layers are hit. A RaycastHit2D whose collider is null means nothing was found within
        // range.
        Ray1 = Physics2D.Raycast(transform.position, -Vector2.right, 128.0f, (int)MotherBrain.MB.CAMERA_BOUNDS);
        Ray2 = Physics2D.Raycast(transform.position, Vector2.right, 128.0f, (int)MotherBrain.MB.CAMERA_BOUNDS);
        // RayL is cast upward 56 units and RayR downward 72 units, so the vertical margins differ
        // above and below.
        RayL = Physics2D.Raycast(transform.position, Vector2.up, 56.0f, (int)MotherBrain.MB.CAMERA_BOUNDS);
        RayR = Physics2D.Raycast(transform.position, -Vector2.up, 72.0f, (int)MotherBrain.MB.CAMERA_BOUNDS);

        // x is corrected only when exactly one side hits. With a bound at x = 60 to the left and
        // nothing to the right, x becomes 188, leaving 128 units clear of the bound. When both
        // sides hit, the walls are under 256 units apart and x is left unchanged.
        if (Ray1.collider != null && Ray2.collider == null)
        {
            // Ray1 reports the nearest bound on the left, so adding 128 places the object exactly
            // 128 units to its right.
            transform.position = new Vector3(Ray1.point.x + 128.0f, transform.position.y, -1.0f);
        }
        else if (Ray2.collider != null && Ray1.collider == null)
        {
            // Ray2 reports the nearest bound on the right; subtracting 128 places the object 128
            // units to its left.
            transform.position = new Vector3(Ray2.point.x - 128.0f, transform.position.y, -1.0f);
        }

        // The upward hit takes priority: if both vertical rays hit, only this ceiling rule
        // applies. With a ceiling hit at y = 300, y becomes 244.
        if (RayL.collider != null)
        {
            transform.position = new Vector3(transform.position.x, RayL.point.y - 56.0f, -1.0f);
        }
        else if (RayR.collider != null && GameMaster.GM.PC.transform.position.y > RayR.point.y)
        {
            // The floor rule applies only while GameMaster.GM.PC is above the hit point, comparing
            // the PC's y rather than this object's. With a floor hit at y = 10 and the player
            // above it, y becomes 82.
            transform.position = new Vector3(transform.position.x, RayR.point.y + 72.0f, -1.0f);
        }
    }
}
