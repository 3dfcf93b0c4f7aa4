/*
 * Publishes itself as Instance in Awake and starts the music there: the tutorial track unless the
 * "DoneTutorial" flag is 1, otherwise the background track from one of seven fixed start points.
 * Start then applies the saved background volume.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance { get; private set; }
    public AudioSource backAudio;
    public AudioSource tutorialBgm;

    private float backvolume;

    void Awake()
    {
        Instance = this;

        if(PlayerPrefs.GetInt("DoneTutorial") == 1)
        {
            StartRandomly();
        }
        else
        {
            tutorialBgm.Play();
        }
    }
    public void StartRandomly()
    {
        // With int arguments Random.Range excludes the upper bound, so it returns 0 to 6, each
        // matching one case.
        switch (UnityEngine.Random.Range(0,7))
        {
            case 0: 
                backAudio.time = 0f;
                break;
            case 1:
                backAudio.time = 22.48f;
                break;
            case 2:
                backAudio.time = 38.48f;
                break;
            case 3:
                backAudio.time = 57.63f;
                break;
            case 4:
                backAudio.time = 96.05f;
                break;
            case 5:
                backAudio.time = 115.25f;
                break;
            case 6:
                backAudio.time = 140.86f;
                break;
        }

        backAudio.Play();
    }

    void Start()
    {
        // A missing "backvol" key gives 0.
        backvolume = PlayerPrefs.GetFloat("backvol", 0f);
        backAudio.volume = backvolume;
    }
}
