/*
 * Handles main-menu buttons: most play the shared click sound, then switch panels through
 * Main_PanelManager, toggle a PlayerPrefs flag, open a web page or load another scene. Update ties
 * the click volume to the BackMusic effects slider every frame and re-reads the saved "page"
 * value. OnPlayButton turns that value into an "Area" setting, then fades out before loading the
 * Game scene. Escape quits the application.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Diagnostics;

public class Main_MainUI : MonoBehaviour
{
    Main_PanelManager panelManager;
    Fadeinout fadeInout;
    BackMusic backMusic;

    public AudioClip sfx;
    public AudioSource audioSource;

    public GameObject Couponpage;
    public GameObject CouponButton;

    Stopwatch stopwatch = new Stopwatch();

    int page;

    void Start()
    {
        panelManager = GetComponent<Main_PanelManager>();
        fadeInout = GetComponent<Fadeinout>();
        backMusic = GetComponent<BackMusic>();
    }

    void Update()
    {
        // Copying the slider value every frame means a slider change applies from the next frame.
        audioSource.volume = backMusic.sfxVolume.value;

        // Read every frame so OnPlayButton uses the latest stored page; a missing key reads as 0.
        page = PlayerPrefs.GetInt("page", 0);
        BackButton();
    }

    private void BackButton()
    {
        // GetKeyUp is true only on the frame the key is released, so one press quits once.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    IEnumerator OnPlay()
    {
        audioSource.PlayOneShot(sfx, 0.1f);
        fadeInout.FadeOut();

        // The 0.5 s wait matches FadeOut's duration, so the scene loads after the fade ends.
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("Game");
    }

    public void OnVisualButtonClick()
    {
        SoundButton();

        // A missing key reads as 0, so the first click turns the flag on; JOYS below works the
        // same way.
        if (PlayerPrefs.GetInt("VisualFX") == 1)
        {
            PlayerPrefs.SetInt("VisualFX", 0);
        }
        else
        {
            PlayerPrefs.SetInt("VisualFX", 1);
        }
    }

    public void OnJoystickButtonClick()
    {
        SoundButton();

        if (PlayerPrefs.GetInt("JOYS") == 1)
        {
            PlayerPrefs.SetInt("JOYS", 0);
        }
        else
        {
            PlayerPrefs.SetInt("JOYS", 1);
        }
    }

    public void OnPlayButton()
    {
        // Pages 0 to 3 become Area 3, 5, 7 and 0; any other page leaves Area unchanged, and the
        // game still starts.
        if(page == 0)
        {
            PlayerPrefs.SetInt("Area", 3);
        }
        else if(page == 1)
        {
            PlayerPrefs.SetInt("Area", 5);
        }
        else if(page == 2)
        {
            PlayerPrefs.SetInt("Area", 7);
        }
        else if(page == 3)
        {
            PlayerPrefs.SetInt("Area", 0);
        }

        StartCoroutine(OnPlay());
    }
   
    public void OnBackButtonClick()
    {
        audioSource.PlayOneShot(sfx, 0.1f);
        panelManager.ShowMain();
    }

    public void OnCreditButtonClick()
    {
        audioSource.PlayOneShot(sfx, 0.1f);
        panelManager.ShowCredit();
    }

    public void OnLanguageButtonClick()
    {
        audioSource.PlayOneShot(sfx, 0.1f);
        SceneManager.LoadScene("Language");
    }

    public void SoundButton()
    {
        audioSource.PlayOneShot(sfx, 0.1f);
    }

    /// <summary>
    /// These link methods open fixed web pages and, unlike the menu buttons, play no click sound.
    /// </summary>
    public void sns_Sarahkang()
    {
        Application.OpenURL("https://www.youtube.com/channel/UCyAO3_xJ5YAu5bElz0PVy_A");
    }

    public void video_Sarahkang()
    {
        Application.OpenURL("https://www.youtube.com/watch?v=aiqG32QPCDE");
    }

    public void sns_Starbound()
    {
        Application.OpenURL("https://soundcloud.com/itro");
    }

    public void video_Startbound()
    {
        Application.OpenURL("https://www.youtube.com/watch?v=2hz668UNTE4");
    }

    public void sns_Dancefloor()
    {
        Application.OpenURL("https://soundcloud.com/3rdPrototype");
    }

    public void video_Dancefloor()
    {
        Application.OpenURL("https://www.youtube.com/watch?v=ZLohS_HScwc");
    }

    public void Couponpagebutton()
    {
        // The coupon page and its opening button are always swapped together; CouponpageClose
        // reverses both.
        Couponpage.SetActive(true);
        CouponButton.SetActive(false);
    }

    public void CouponpageClose()
    {
        Couponpage.SetActive(false);
        CouponButton.SetActive(true);
    }
}
