using UnityEngine;

// A card of the card game (a UIButton of type CARD); each element beats the next: FIRE > EARTH > WATER > FIRE.
public class ELEMENTAL_CARD : MonoBehaviour
{
    public enum ELEMENT { FIRE, EARTH, WATER }
    public ELEMENT TYPE;

    public static bool BEATS(ELEMENT A, ELEMENT B) { return (int)B == ((int)A + 1) % 3; }
}
