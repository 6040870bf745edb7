/*
 * Runs a boss that patrols between x = -MAX_X and MAX_X, first along a high row at y 40 and then
 * along the floor at y 0. FixedUpdate runs a state machine of IDLE countdowns, MOVEMENT toward
 * MOV_TAR, a STUNNED pause after each hit, and a DEAD slide that completes the level, while a
 * separate countdown retracts the spikes. Each hit through OW costs one HP, resets the pattern to
 * two high passes, changes the chain rotation or the speed, and arms spikes that make further OW
 * calls damage the player instead.
 */
using UnityEngine;

public class MALICE1 : MonoBehaviour
{
    private Animator HAZ_ANIM;
    private int FRAMES;
    private int SPIKE_FRAMES;
    private int MAX_X = 96;
    private int HP = 6;
    private int SPEED=1;
    private Vector3 MOV_TAR;
    private enum STATUS
    {
        IDLE,
        DEAD,MOVEMENT,
        STUNNED
    }
    private Animator ANIM;
    public enum DEFENSES
    {
        OPEN,
        SPIKED
    }
    private int MOVES;
    public ROTATOR CHAIN_A, CHAIN_B;
    private Collider2D COLL;
    private SpriteRenderer SPRITE_REN;
    private STATUS ACTIVITY;
    public DEFENSES DEFENSE_STATUS;
    private void Awake() {
        ANIM = GetComponent<Animator>();
        HAZ_ANIM = transform.GetChild(0).GetComponent<Animator>();
        SPRITE_REN = GetComponent<SpriteRenderer>();
        // The first move waits 80 steps, and two high passes come before the drop to the floor.
        FRAMES = 80; MOVES = 2;
        MOV_TAR = new Vector3(transform.localPosition.x,40,0);
        ACTIVITY = STATUS.IDLE;
        GameMaster.GM.BGM.PlayTune(58);
    }
    private void FixedUpdate() {
        // Spikes count down on every step, whatever the activity. At zero the hazard plays DISP
        // and the boss can be hurt again.
        if (DEFENSE_STATUS == DEFENSES.SPIKED) { SPIKE_FRAMES --;
            if (SPIKE_FRAMES <= 0) { HAZ_ANIM.SetTrigger("DISP"); DEFENSE_STATUS = DEFENSES.OPEN; }
        }
        switch (ACTIVITY) {
            case STATUS.IDLE:
                FRAMES--;
                if (FRAMES <= 0) {
                    // With no high passes left, a boss still on the high row drops straight down
                    // at its current x. On the floor it moves to the edge opposite its last
                    // target.
                    if (MOVES <= 0) {
                        if (MOV_TAR.y <= 0) {
                            if (MOV_TAR.x <= 0) {
                                MOV_TAR = new Vector3(MAX_X,0,0);
                            } else {
                                MOV_TAR = new Vector3(-MAX_X,0,0);
                            }
                        } else MOV_TAR = new Vector3(transform.localPosition.x,0,0);
                    } else {
                        // Picks the edge opposite the last target. Starting from x ≤ 0 it goes to
                        // (96, 40) and then (-96, 40), and MOVES reaches 0.
                        if (MOV_TAR.x <= 0) {
                            MOV_TAR = new Vector3(MAX_X, 40,0);
                        } else {
                            MOV_TAR = new Vector3(-MAX_X, 40,0);
                        }
                        MOVES --;
                    }
                    CHECK_FACING();
                    ACTIVITY = STATUS.MOVEMENT;
                }
            break;
            case STATUS.STUNNED:
                FRAMES--;
                if (FRAMES <= 0) {
                    // After a stun the boss rises to y 40 at its current x. With HP at 0 it
                    // switches to DEAD instead.
                    if (HP > 0){
                        MOV_TAR = new Vector3(transform.localPosition.x,40,0);
                        ACTIVITY = STATUS.MOVEMENT;
                    } else {
                        ACTIVITY = STATUS.DEAD;
                    }
                }
            break;
            case STATUS.DEAD:
                // Slides at 6 * TimeMulti per step toward the x = 384 target set by DIE, then
                // finishes the level and disables itself.
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, MOV_TAR, GameMaster.GM.TimeMulti * 6);
                if (transform.localPosition == MOV_TAR) {
                    GameMaster.GM.LEVEL.BOSS_LONGSHOT_CHECK();
                    GameMaster.GM.LevelComplete(true);
                    gameObject.SetActive(false);
                }
            break;
            case STATUS.MOVEMENT:
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, MOV_TAR, GameMaster.GM.TimeMulti * SPEED);
                if (transform.localPosition == MOV_TAR) ARRIVED();
            break;
        }
    }
    private void ARRIVED() {
        // The integer Random.Range excludes its top value, so the next idle lasts 20 to 59 steps.
        FRAMES = Random.Range(20,60);
        ACTIVITY = STATUS.IDLE;
    }
    public void DIE() {
        FRAMES = 54; ACTIVITY = STATUS.STUNNED;
        // DIE keeps the current y and targets x = 384. The boss then stays STUNNED for 54 steps
        // before DEAD moves it there.
        MOV_TAR = new Vector3(384,transform.localPosition.y,0);
    }
    private void CHECK_FACING() {
        // Equal x, as in a straight vertical drop, counts as facing left and sets flipX.
        if (MOV_TAR.x > transform.localPosition.x) SPRITE_REN.flipX = false;
        else SPRITE_REN.flipX =true;
    }
    public void OW() {
        // While the spikes are out, the hit lands on the player for 1 damage instead.
        if (DEFENSE_STATUS == DEFENSES.SPIKED) {
            GameMaster.GM.PC.STEAL_IMMUNITY();
            GameMaster.GM.PC.TakeDMG(1, transform.position);
        } else {
            // Hits during the 54-step stun are ignored, so one stun costs at most one HP.
            if (ACTIVITY == STATUS.STUNNED) return;
            MOVES=2;
            HP--;
            // The checks run lowest HP first. At HP 5 and 4 the chains reverse. At HP 3 and 2 the
            // speed becomes 2. At HP 1 and 0 the chains reverse and double.
            if (HP <= 1) {
                CHAIN_A.RotationSpeed *= -2; CHAIN_B.RotationSpeed *= -2;
            } else if (HP <= 3) {
                SPEED = 2;
            } else {
                CHAIN_A.RotationSpeed *= -1; CHAIN_B.RotationSpeed *= -1;
            }
            ANIM.SetTrigger("OW");
            if (HP <= 0) {
                MotherBrain.MB.PLAY_ENEMY_SFX(37);
                DIE();
            }
            else{
                MotherBrain.MB.PLAY_ENEMY_SFX(53);
                FRAMES = 54;
                MOV_TAR = new Vector3(transform.localPosition.x,40,0);
                ACTIVITY = STATUS.STUNNED;
                HAZ_ANIM.SetTrigger("ACTIVATE");
                // The spikes last 120 steps, longer than the 54-step stun, so they are still out
                // while the boss rises and starts idling.
                SPIKE_FRAMES = 120;
                DEFENSE_STATUS = DEFENSES.SPIKED;
            }
            
        }
    }
}
