/*
 * Handles the in-game menu buttons: most handlers play a click through audioSource, then change a
 * stored switch, Time.timeScale or the loaded scene. Saved switches live in PlayerPrefs under
 * "JOYS", "BGM", "SFX" and "VisualFX". For each of them, 0 means on, and 0 is also what GetInt
 * returns for a missing key. Start applies the joystick, SFX and BGM switches once. isPause is
 * true while the game runs at timeScale 1 and false while it is frozen, and WindManager reads it
 * through the static Instance before firing any wind.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainUI : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null until this component's Start has run; other scripts
    /// reach isPause and the handlers through it.
    /// </summary>
    public static MainUI Instance { get; private set; }

    private PanelManager panelManager;
    private Fadeinout fadeInout;
    private AudioManager windHitPoint;
    private LastPolygonM lastPolygonM;

    public AudioClip sfx;
    public AudioSource audioSource;
    public GameObject joyStick;
    public Collider2D circleWindButton;

    /// <summary>
    /// True means running at timeScale 1; each pause handler below inverts it together with
    /// timeScale.
    /// </summary>
    public bool isPause = true;
    public float clickTimer = 0.5f;
    private int counter = 0;
    public UnityEngine.UI.Button ClickPanel;
    private int _counter;

    private float sfxvolume;
    public AudioSource audio;

    // Start is called before the first frame update
    void Start()
    {
        Instance = this;

        // These components are looked up on this same GameObject, and GetComponent yields null for
        // any that is not attached there.
        panelManager = GetComponent<PanelManager>();
        windHitPoint = GetComponent<AudioManager>();
        lastPolygonM = GetComponent<LastPolygonM>();

        // A missing "sfxvol" key yields 0, so the click source starts silent until a volume has
        // been saved.
        sfxvolume = PlayerPrefs.GetFloat("sfxvol", 0);
        audioSource.volume = sfxvolume;

        StartjoyStick();
        StartSFX();
        StartBGM();

    }

    //　スティックのオンオフ
    public void StartjoyStick()
    {
        audioSource.PlayOneShot(sfx, 0.1f);
        if (PlayerPrefs.GetInt("JOYS") == 0)
        {
            joyStick.SetActive(true);
        }
        else
        {
            joyStick.SetActive(false);
        }
    }
    public void OnjoyStick()
    {
        audioSource.PlayOneShot(sfx, 0.1f);
        if (PlayerPrefs.GetInt("JOYS") == 0)
        {
            PlayerPrefs.SetInt("JOYS", 1);
            joyStick.SetActive(false);
        }
        else
        {
            PlayerPrefs.SetInt("JOYS", 0);
            joyStick.SetActive(true);
        }
    }

    public void OnOverBackButton()
    {
        audioSource.PlayOneShot(sfx, 0.1f);
        Scoreboard.Instance.Score = 0;
        SceneManager.LoadScene("Main");
    }

    public void OnPauseButtonClick()
    {
        audioSource.PlayOneShot(sfx, 0.1f);
        // When running, this freezes time and disables the circle-wind collider; when frozen, it
        // undoes both. The pause panel is shown in either case.
        if (isPause)
        {
            circleWindButton.enabled = false;
            Time.timeScale = 0;
            isPause = false;

        }
        else
        {
            circleWindButton.enabled = true;
            Time.timeScale = 1;
            isPause = true;
        }
        panelManager.ShowPause();
    }

    public void OnPauseBackButtonClick()
    {
        audioSource.PlayOneShot(sfx, 0.1f);
        // Flips isPause and timeScale like the pause button does. From the frozen state (isPause
        // false) this restores timeScale 1, which matters because timeScale is global and carries
        // over into the scene loaded below.
        if (isPause)
        {
            Time.timeScale = 0;
            isPause = false;
        }
        else
        {
            Time.timeScale = 1;
            isPause = true;
        }
        Scoreboard.Instance.Score = 0;
        SceneManager.LoadScene("Main");
    }

    /// <summary>
    /// Hides the pause panel and flips the pause state; only the resume branch re-enables
    /// circleWindButton.
    /// </summary>
    public void OnPausePanelClick()
    {
        panelManager.Pause.SetActive(false);
        if (isPause)
        {
            Time.timeScale = 0;
            isPause = false;
        }
        else
        {
            circleWindButton.enabled = true;
            Time.timeScale = 1;
            isPause = true;
        }
    }

    public void OnRestartButtonClick()
    {
        audioSource.PlayOneShot(sfx, 0.1f);
        Scoreboard.Instance.Score = 0;
        SceneManager.LoadScene("Game");
    }

    public void OnPauseRestartButtonClick()
    {
        // Same flip as OnPauseBackButtonClick before reloading "Game"; here the click plays after
        // the flip.
        if (isPause)
        {
            Time.timeScale = 0;
            isPause = false;
        }
        else
        {
            Time.timeScale = 1;
            isPause = true;
        }
        audioSource.PlayOneShot(sfx, 0.1f);
        Scoreboard.Instance.Score = 0;
        SceneManager.LoadScene("Game");
    }

    //　BGM のオンオフ
    public void StartBGM()
    {
        // Runs once from Start; 0 or a missing key enables the music AudioSource.
        if (PlayerPrefs.GetInt("BGM")==0)
        {
            audio.enabled = true;
        }
        else
        {
            audio.enabled = false;
        }
    }
    public void OnBGM_ButtonClick()
    {
        audioSource.PlayOneShot(sfx, 0.1f);
        // Writes the inverted value back so the choice persists; turning music on also calls
        // SoundManager's StartRandomly.
        if (PlayerPrefs.GetInt("BGM") == 0)
        {
            PlayerPrefs.SetInt("BGM", 1);
            audio.enabled = false;
        }
        else
        {
          PlayerPrefs.SetInt("BGM", 0);
            audio.enabled = true;
            SoundManager.Instance.StartRandomly();
        }
    }

    //　VisualFX のオンオフ
    public void OnVisualButtonClick()
    {
        audioSource.PlayOneShot(sfx, 0.1f);
        // The key is only read here: EnableVisualFX runs for 0 or a missing key, and
        // DisableVisualFX runs for any other value.
        if (PlayerPrefs.GetInt("VisualFX") == 0)
        {         
            PlayArea.Instance.EnableVisualFX();
        }
        else
        {
            PlayArea.Instance.DisableVisualFX();
        }
    }

    // SFX のオンオフ
    public void StartSFX()
    {
        if (PlayerPrefs.GetInt("SFX") == 0)
        {
            audioSource.enabled = true;
        }
        else
        {
            audioSource.enabled = false;
        }
    }
    public void OnSFX_ButtonClick()
    {
        // Only the AudioSource is switched, against the stored "SFX" value; the key is read but
        // not written.
        if (PlayerPrefs.GetInt("SFX") == 0)
        {
            audioSource.enabled = false;
        }
        else
        {
            audioSource.enabled = true;
        }
    }
}
