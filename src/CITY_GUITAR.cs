using UnityEngine;

/// <summary>
/// Child 0 of a GUITAR Interactable, shown while the player rocks out in a passive room. Each face
/// button strums its own note (PlayerCharacter A, X and B while ROCKING).
/// </summary>
public class CITY_GUITAR : MonoBehaviour
{
    // Notes for A, X and B in that order.
    public AudioClip[] NOTES;

    public void PLAY_A() { STRUM(0); }
    public void PLAY_X() { STRUM(1); }
    public void PLAY_B() { STRUM(2); }

    void STRUM(int N)
    {
        AudioSource SFX = GetComponent<AudioSource>();
        SFX.clip = NOTES[N];
        SFX.Play();
        GetComponent<Animator>().SetTrigger("STRUM");
    }
}
