using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The music. TUNES holds every tune, jingle and food theme by ID. The object carries three AudioSources, in
// order: the tune, the food theme that plays over it while a power-up lasts, and the jingles.
public class BGMControl : MonoBehaviour
{
    public List<AudioClip> TUNES = new List<AudioClip>();
    // The boss cutscenes start tunes 5, 14 and 15, and MALICE starts 58.
    public List<int> BOSS_TUNES = new List<int> { 5, 14, 15, 58 };
    public float VOLUME = 1f;
    public int CURRENT = -1;
    public int LEVEL_TUNE = -1;

    private AudioSource MUSIC, FOOD, JINGLE;
    private bool PAUSED, FOOD_ON, DUCKED;
    private float JINGLE_LEFT;
    private IEnumerator FADE;

    void Awake()
    {
        AudioSource[] S = GetComponents<AudioSource>();
        MUSIC = S[0]; FOOD = S[1]; JINGLE = S[2];
    }

    void Update()
    {
        // A jingle holds the music for the clip's length, then the music picks up again.
        if (JINGLE_LEFT > 0)
        {
            JINGLE_LEFT -= Time.unscaledDeltaTime;
            if (JINGLE_LEFT <= 0) { JINGLE.Stop(); if (!PAUSED) { RESUME(); } }
        }
    }

    public void PlayTune(int ID)
    {
        STOP_FADE();
        JINGLE_LEFT = 0; JINGLE.Stop();
        FOOD_ON = false; FOOD.Stop();
        PAUSED = false;
        if (!BOSS_TUNES.Contains(ID)) { LEVEL_TUNE = ID; }
        if (ID == CURRENT && MUSIC.isPlaying) { return; }
        CURRENT = ID;
        Debug.Log("[BGM] tune " + ID);
        AudioManager.PLAY_CLIP(MUSIC, TUNES[ID], true);
    }

    public void PlayJingle(int ID)
    {
        MUSIC.Pause(); FOOD.Pause();
        AudioManager.PLAY_CLIP(JINGLE, TUNES[ID], false);
        JINGLE_LEFT = TUNES[ID].length;
    }

    // The level is cleared: the music stops for the clear jingle (2, as the other dances use) and stays off.
    public void END_LEVEL()
    {
        PlayJingle(2);
        PAUSED = true;
        FOOD_ON = false; FOOD.Stop(); MUSIC.Stop();
    }

    // Back from a death: a boss theme gives way to the level's tune (the boss starts its own again); otherwise
    // the level's music goes on. A food theme ends with the death.
    public void BOSS_DEATH_CHECK()
    {
        FOOD_ON = false; FOOD.Stop();
        PAUSED = false;
        if (BOSS_TUNES.Contains(CURRENT) && LEVEL_TUNE >= 0) { PlayTune(LEVEL_TUNE); }
        else if (JINGLE_LEFT <= 0) { RESUME(); }
    }

    // The pause menu turns the music down to half while it is open.
    public void GAME_PAUSED(bool ON)
    {
        DUCKED = ON;
        MUSIC.volume = FOOD.volume = JINGLE.volume = CURRENT_VOLUME();
    }

    // A food power-up plays its theme over the paused tune; go false ends it and the tune resumes.
    public void PLAY_FOOD(int ID, bool go)
    {
        if (go)
        {
            FOOD_ON = true;
            MUSIC.Pause();
            AudioManager.PLAY_CLIP(FOOD, TUNES[ID], true);
        }
        else if (FOOD_ON)
        {
            FOOD_ON = false;
            FOOD.Stop();
            if (!PAUSED && JINGLE_LEFT <= 0) { MUSIC.UnPause(); }
        }
    }

    public void Pause()
    {
        STOP_FADE();
        PAUSED = true;
        MUSIC.Pause(); FOOD.Pause();
    }

    public void UNPAUSE()
    {
        PAUSED = false;
        if (JINGLE_LEFT <= 0) { RESUME(); }
    }

    // Fades the music out over a second, then starts tune ID, rising from silence when FADE_IN is set.
    public void Transition(int ID, bool FADE_IN)
    {
        STOP_FADE();
        FADE = FADING(ID, FADE_IN);
        StartCoroutine(FADE);
    }

    private IEnumerator FADING(int ID, bool FADE_IN)
    {
        float V = MUSIC.volume;
        for (float T = 1f; T > 0 && MUSIC.isPlaying; T -= Time.unscaledDeltaTime)
        {
            MUSIC.volume = V * T;
            yield return null;
        }
        FADE = null;
        PlayTune(ID);
        if (FADE_IN)
        {
            FADE = RISING();
            StartCoroutine(FADE);
        }
    }

    private IEnumerator RISING()
    {
        for (float T = 0f; T < 1f; T += Time.unscaledDeltaTime)
        {
            MUSIC.volume = CURRENT_VOLUME() * T;
            yield return null;
        }
        FADE = null;
        MUSIC.volume = CURRENT_VOLUME();
    }

    private void STOP_FADE()
    {
        if (FADE != null) { StopCoroutine(FADE); FADE = null; }
        MUSIC.volume = CURRENT_VOLUME();
    }

    private float CURRENT_VOLUME()
    {
        return DUCKED ? VOLUME / 2f : VOLUME;
    }

    private void RESUME()
    {
        if (FOOD_ON) { FOOD.UnPause(); } else { MUSIC.UnPause(); }
    }
}
