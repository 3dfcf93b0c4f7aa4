using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Volume settings of the main screen. The sliders start from the saved "backvol" and "sfxvol" and
/// save them when moved; the menu music follows the background volume.
/// </summary>
public class BackMusic : MonoBehaviour
{
    public Slider backVolume;
    public Slider sfxVolume;

    [SerializeField]
    private AudioSource music;

    private void Awake()
    {
        // An unsaved key keeps the slider where it was placed.
        backVolume.value = PlayerPrefs.GetFloat("backvol", backVolume.value);
        sfxVolume.value = PlayerPrefs.GetFloat("sfxvol", sfxVolume.value);
        music.volume = backVolume.value;
    }

    private void Update()
    {
        if (backVolume.value != PlayerPrefs.GetFloat("backvol", -1f))
        {
            PlayerPrefs.SetFloat("backvol", backVolume.value);
            music.volume = backVolume.value;
        }

        if (sfxVolume.value != PlayerPrefs.GetFloat("sfxvol", -1f))
        {
            PlayerPrefs.SetFloat("sfxvol", sfxVolume.value);
        }
    }
}
