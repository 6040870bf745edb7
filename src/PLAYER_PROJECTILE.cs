using UnityEngine;

public class PLAYER_PROJECTILE : MonoBehaviour
{
  public MotherBrain.DIRECTION DIR;
  MotherBrain.DIRECTION SEND_DIR;
  enum STATUS { NULL, MOVING, DEAD, AIMED, BG, POST_BG, POP }; STATUS STATE;
      SpriteRenderer SpriteRen;
  int Bounces;
  int LIFETIME;
  int ToMove;
  void Awake()
  {
    SpriteRen = GetComponent<SpriteRenderer>();
    LIFETIME = 800;
  }
  /// <summary>
  /// MOVING is set before MovePrep, so a shot fired into a wall pops at once and stays popped.
  /// </summary>
  public void FIRE(MotherBrain.DIRECTION D)
  {
    DIR = D;
    switch (D)
    {
      case MotherBrain.DIRECTION.LEFT:
        GetComponent<SpriteRenderer>().flipX = true;
        break;
      case MotherBrain.DIRECTION.RIGHT:


        break;



    }
    STATE = STATUS.MOVING;
    MovePrep();
  }

  void FixedUpdate()
  {
    switch (STATE)
    {
      case STATUS.MOVING:
        // The countdown uses the rounded step while the position uses the exact one. At TimeMulti
        // 1 both are 4, so an 8-unit segment takes two steps before the next check.
        ToMove -= Mathf.RoundToInt(4 * GameMaster.GM.TimeMulti);
        switch (DIR)
        {
          case MotherBrain.DIRECTION.LEFT: this.transform.position -= Vector3.right * (4 * GameMaster.GM.TimeMulti); break;
          case MotherBrain.DIRECTION.RIGHT: this.transform.position += Vector3.right * (4 * GameMaster.GM.TimeMulti); break;
        }

        if (ToMove <= 0) { MovePrep(); }
        return;
      case STATUS.DEAD:
        ToMove -= Mathf.RoundToInt(GameMaster.GM.TimeMulti);
        if (ToMove <= 0) { Destroy(this.gameObject); }
        return;
    }
  }

  /// <summary>
  /// Checks hits first, then whether 8 units ahead in DIR are clear. If clear it grants another
  /// 8-unit segment, otherwise it pops.
  /// </summary>
  void MovePrep()
  {
    MotherBrain.MB.Player_Proj_Check(this);

    if (MotherBrain.MB.MoveCheck(this.transform.position, DIR, false, 8))
    {
      ToMove = 8;
      return;
    }

    else { Pop(); }


  }

  /// <summary>
  /// Disabling the collider stops further hits. DEAD then counts 16 time-scaled ticks so the POP
  /// animation can play before destruction.
  /// </summary>
  public void Pop()
  {

    STATE = STATUS.DEAD;
    ToMove = 16;
    this.GetComponent<Collider2D>().enabled = false;
    this.GetComponent<Animator>().SetTrigger("POP");
  }
  void HIT_CHECK()
  {
  }
}
