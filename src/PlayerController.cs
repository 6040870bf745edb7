// Named player sounds: each value is an index into PlayerCharacter.SOUNDS for PlaySFX.
public class PlayerController
{
    // SOLID is the un-petrify sound; Coal, VIVIAN and WATER play the same moment as PlaySFX(13).
    public enum SPEAK { SOLID = 13 }
}
