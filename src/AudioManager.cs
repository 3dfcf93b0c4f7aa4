/*
 * Holds the game's sound-effect sources and applies the saved effects volume and on/off setting to
 * three of them when the object wakes. Other scripts reach it through the static Instance and its
 * read-only properties. The on/off state lives in the "SFX" preference, where 0 means enabled.
 * startSound applies the stored state, and sFxSound flips it and applies the new value.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    [SerializeField]
    private AudioSource sound;

    [SerializeField]
    private AudioSource clear;

    [SerializeField]
    private AudioSource gameOver;

    [SerializeField]
    private AudioSource gameOverShow;

    [SerializeField]
    private AudioSource gold;

    [SerializeField]
    private float interval;

    private float sfxVolume;

    private int counter;

    private int sFx;

    public static AudioManager Instance { get; private set; }

    public AudioSource Sound
    {
        get
        {
            return this.sound;
        }
    }

    public AudioSource Clear
    {
        get
        {
            return this.clear;
        }
    }

    public AudioSource GameOver
    {
        get
        {
            return this.gameOver;
        }
    }

    public AudioSource GameOverShow
    {
        get
        {
            return this.gameOverShow;
        }
    }

    public AudioSource Gold
    {
        get
        {
            return this.gold;
        }
    }

    public float Interval
    {
        get
        {
            return this.interval;
        }
    }

    private void Awake()
    {
        // The last AudioManager to wake becomes Instance. Awake sets Instance before any Start
        // runs, so other scripts should use it from Start onward.
        Instance = this;
        // An unset "sfxvol" key reads as 0, so a fresh install starts with these sources silent.
        sfxVolume = PlayerPrefs.GetFloat("sfxvol");
        Sound.volume = sfxVolume;
        Clear.volume = sfxVolume;
        Gold.volume = sfxVolume;
        startSound();
    }

    public void startSound()
    {
        // An unset "SFX" key reads as 0, so effects are enabled by default.
        if (PlayerPrefs.GetInt("SFX") == 0)
        {
            Sound.enabled = true;
            Clear.enabled = true;
            Gold.enabled = true;
        }
        else
        {
            Sound.enabled = false;
            Clear.enabled = false;
            Gold.enabled = false;
        }
    }

    /// <summary>
    /// Writes the flipped preference before changing the sources, so a later startSound call gives
    /// the same result.
    /// </summary>
    public void sFxSound()
    {
        if (PlayerPrefs.GetInt("SFX") == 0)
        {
            PlayerPrefs.SetInt("SFX", 1);
            Sound.enabled = false;
            Clear.enabled = false;
            Gold.enabled = false;
        }
        else
        {
            PlayerPrefs.SetInt("SFX", 0);
            Sound.enabled = true;
            Clear.enabled = true;
            Gold.enabled = true;
        }
    }
}
