using UnityEngine;

// Playback shared by the music (BGMControl) and the enemy sounds (MotherBrain);
// GameMaster.StoryCutscenes.cs imports it.
public static class AudioManager
{
    public static void PLAY_CLIP(AudioSource S, AudioClip C, bool LOOP)
    {
        S.clip = C;
        S.loop = LOOP;
        S.Play();
    }
}
