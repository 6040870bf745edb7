using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.U2D.Animation;
public class PORTRAIT_CONTROL : MonoBehaviour
{
  int BLINK_COUNTER;
  SpriteRenderer SR;
  /// <summary>
  /// Mouth open or closed, crossed with eyes blinking or not.
  /// </summary>
  enum FACE {CLOSED_NORMAL, CLOSED_BLINKING, OPEN_NORMAL, OPEN_BLINK }; FACE FACE_STATE;
  Sprite OPEN_BLINK; Sprite CLOSED_BLINK;
  Sprite OPEN_MOUTH; Sprite CLOSED_MOUTH;
  void Awake()
  {
    SR = GetComponent<SpriteRenderer>();
  }

  private void FixedUpdate()
  {
    BLINK_COUNTER--;
    if (BLINK_COUNTER <= 0) { Blink(); }
  }

  /// <summary>
  /// Flips only the mouth and keeps the blink state, so talking and blinking can overlap.
  /// </summary>
  public void MOUTH_TOGGLE()
  {
    switch (FACE_STATE)
    {
      default: return;
      case FACE.CLOSED_NORMAL: FACE_STATE = FACE.OPEN_NORMAL; SR.sprite = OPEN_MOUTH; return;
      case FACE.CLOSED_BLINKING: FACE_STATE = FACE.OPEN_BLINK; SR.sprite = OPEN_BLINK; return;
      case FACE.OPEN_NORMAL:    FACE_STATE = FACE.CLOSED_NORMAL; SR.sprite = CLOSED_MOUTH; return;
      case FACE.OPEN_BLINK:     FACE_STATE = FACE.CLOSED_BLINKING; SR.sprite = CLOSED_BLINK; return;
    }
  }

  /// <summary>
  /// Random.Range on ints excludes the max. A blink lasts 10 to 13 steps, and the gap between
  /// blinks is 200 to 299 steps.
  /// </summary>
  void Blink()
  {
    switch (FACE_STATE)
    {
      default: return;
      case FACE.CLOSED_NORMAL: SR.sprite = CLOSED_BLINK; BLINK_COUNTER = Random.Range(10, 14); FACE_STATE = FACE.CLOSED_BLINKING; return;
      case FACE.CLOSED_BLINKING: SR.sprite = CLOSED_MOUTH; BLINK_COUNTER = Random.Range(200, 300); FACE_STATE = FACE.CLOSED_NORMAL; return;
      case FACE.OPEN_NORMAL: SR.sprite = OPEN_BLINK; BLINK_COUNTER = Random.Range(10, 14);  FACE_STATE = FACE.OPEN_BLINK; return;
      case FACE.OPEN_BLINK: SR.sprite = OPEN_MOUTH; BLINK_COUNTER = Random.Range(200, 300);  FACE_STATE = FACE.OPEN_NORMAL; return;
    }
  }
  [System.Serializable] public class EXPRESSION
  {
    public Sprite OPEN_BLINK;
    public Sprite CLOSED_BLINK;
    public Sprite OPEN_MOUTH;
    public Sprite CLOSED_MOUTH;
  }
  [System.Serializable] public class CHARACTER_FACES
  {
    public EXPRESSION[] EXPRESSIONS;
  }

  public CHARACTER_FACES[] CHARACTERS;







  /// <summary>
  /// IDs accepted by IGNORE_CHECK fall back to character 0, expression 0. Other IDs and EMOTE
  /// values must index the arrays or this throws. The face resets to a closed mouth with a fresh
  /// blink gap.
  /// </summary>
  public void LOAD_FACE(int ID, int EMOTE)
  {
    if(IGNORE_CHECK(ID))
    {
      OPEN_BLINK = CHARACTERS[0].EXPRESSIONS[0].OPEN_BLINK;
      CLOSED_BLINK = CHARACTERS[0].EXPRESSIONS[0].CLOSED_BLINK;
      OPEN_MOUTH = CHARACTERS[0].EXPRESSIONS[0].OPEN_MOUTH;
      CLOSED_MOUTH = CHARACTERS[0].EXPRESSIONS[0].CLOSED_MOUTH;
    }
    else
    {
      OPEN_BLINK = CHARACTERS[ID].EXPRESSIONS[EMOTE].OPEN_BLINK;
      CLOSED_BLINK = CHARACTERS[ID].EXPRESSIONS[EMOTE].CLOSED_BLINK;
      OPEN_MOUTH = CHARACTERS[ID].EXPRESSIONS[EMOTE].OPEN_MOUTH;
      CLOSED_MOUTH = CHARACTERS[ID].EXPRESSIONS[EMOTE].CLOSED_MOUTH;
    }
    FACE_STATE = FACE.CLOSED_NORMAL;
    SR.sprite = CLOSED_MOUTH;
    BLINK_COUNTER = Random.Range(200, 300);
  }

  /// <summary>
  /// Only swaps sprites. FACE_STATE and BLINK_COUNTER stay as they are, and the next toggle or
  /// blink draws from these.
  /// </summary>
  public void LOAD_FAKE(Sprite OB, Sprite CB, Sprite OM, Sprite CM)
  {
    OPEN_BLINK = OB;
    CLOSED_BLINK = CB;
    OPEN_MOUTH = OM;
    CLOSED_MOUTH = CM;
    SR.sprite = CLOSED_MOUTH;
  }

  /// <summary>
  /// Closes the mouth without touching the blink countdown.
  /// </summary>
  public void END_TALK()
  {
    FACE_STATE = FACE.CLOSED_NORMAL;
    SR.sprite = CLOSED_MOUTH;
  }

  bool IGNORE_CHECK(int ID)
    {
    if(ID == 41 || ID == 27 || ID == 42)
    {
      return true;
    }
    return false;
  }

}
