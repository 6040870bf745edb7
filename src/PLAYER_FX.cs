using UnityEngine;
public class PLAYER_FX : MonoBehaviour
{
  public MotherBrain.DIRECTION DIR;
  public int DIST;
  int MOVED;
  public bool PARENT;
  public bool DESTROY;
  Transform CHILD;
  /// <summary>
  /// CHILD is only set here, so BEGIN must run before the first FixedUpdate.
  /// </summary>
  public void BEGIN()
  {
    MOVED = 0;
    CHILD = this.transform.GetChild(0);
    this.transform.position = GameMaster.GM.PC.transform.position - Vector3.up * 8;
    CHILD.transform.position = this.transform.position;
    if (PARENT)
    {
      this.transform.parent = GameMaster.GM.PC.transform;
    }
  }
  private void FixedUpdate()
  {
    switch (DIR)
    {
      case MotherBrain.DIRECTION.LEFT:
      case MotherBrain.DIRECTION.RIGHT:
      case MotherBrain.DIRECTION.DOWN:  return;
      // The child rises one unit per fixed step. It ends after DIST steps, so DIST of 0 or less
      // ends on the first step. The root is re-pinned 8 below the hero each step.
      case MotherBrain.DIRECTION.UP:
        CHILD.localPosition += Vector3.up;
        MOVED++;
        if (MOVED >= DIST)
        {
          if(DESTROY)
          {
            Destroy(this.gameObject);
          }
          else
          {
            this.gameObject.SetActive(false);
          }
        }
        this.transform.position = GameMaster.GM.PC.transform.position - Vector3.up * 8;
        return;
    }



  }
}
