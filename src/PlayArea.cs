/*
 * Runs the play field's waves: it picks a polygon arena, plays the "wave" banner, and then has
 * PointManager start a random pattern for that polygon. A new session either begins the tutorial
 * or restores the saved area. Waves then advance through StartNextPolygon, which runs directly
 * when VisualFX is off, or from NextPolygon after the polygon's exit animation when it is on. The
 * Polygon property is shared state: the Start*Pattern coroutines set it, and DisablePolygon,
 * DeactivePolygon and StartNextPolygon read it to find the current arena. The arrays follow one
 * index order: 0 triangle, 1 pentagon, 2 heptagon, 3 circle.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PlayArea : MonoBehaviour {
    [SerializeField]
    private Fade fade;
    [SerializeField]
    private TutorialManager tutorial;

    [Header("Polygon"), SerializeField]
    private GameObject[] polygonObjects;
    [SerializeField]
    private Sprite[] polygonSprites;
    [SerializeField]
    private Animator[] polygonAnimators;

    [Header("Wave"), SerializeField]
    private Image wave;
    [SerializeField]
    private Text waveNum;
    [SerializeField]
    private float waveSpeed;
    /// <summary>
    /// Incremented before each banner, so the first wave shows 1.
    /// </summary>
    private int waveCount;
    /// <summary>
    /// Cached so the one-second hold between banner slide-in and slide-out doesn't allocate each
    /// wave.
    /// </summary>
    private WaitForSeconds delay = new WaitForSeconds(1f);

    public static PlayArea Instance {
        get;
        private set;
    }

    public Polygon Polygon {
        get;
        set;
    }

    private void Awake() {
        Instance = this;
    }

    /// <summary>
    /// The fade-in here covers only the tutorial path.
    /// </summary>
    private void Start() {
        if(PlayerPrefs.GetInt("DoneTutorial") == 0) {
            fade.StartCoroutine(fade.FadeIn());
        }
    }

    /// <summary>
    /// When the tutorial is finished, Escape goes through MainUI's pause handlers; during the
    /// tutorial it quits the application.
    /// </summary>
    private void Update() {
        if(Input.GetKeyUp(KeyCode.Escape)) {
            if(PlayerPrefs.GetInt("DoneTutorial") == 1) {
                if(MainUI.Instance.isPause) {
                    MainUI.Instance.OnPauseButtonClick(); 
                } else {
                    MainUI.Instance.OnPauseBackButtonClick();
                }
            } else {
                Application.Quit();
            }
        }
    }

    /// <summary>
    /// VisualFX defaults to on when never saved, and DoneTutorial defaults to 0, so a first run
    /// starts the tutorial.
    /// </summary>
    private void OnEnable() {
        if(PlayerPrefs.GetInt("VisualFX", 1) == 1) {
            EnableVisualFX();
        } else {
            DisableVisualFX();
        }

        if(PlayerPrefs.GetInt("DoneTutorial", 0) == 1) {
            StartCoroutine(Active());
        } else {
            StartCoroutine(tutorial.StartTutorial());
        }
    }

    /// <summary>
    /// These wrappers run the TutorialManager coroutines on this component, so they live as long as
    /// PlayArea does.
    /// </summary>
    public void StartHapTutorial() {
        StartCoroutine(tutorial.StartHapTutorial());
    }

    public void StartCircleWindTutorial() {
        StartCoroutine(tutorial.StartCircleWindTutorial());
    }

    public void EndTutorial() {
        StartCoroutine(tutorial.EndTutorial());
    }

    public void ReallyEndTutorial() {
        StartCoroutine(tutorial.ReallyEndTutorial());
    }

    /// <summary>
    /// Saves the setting and swaps already fully coloured points to the neon sprite; uncoloured
    /// points keep their sprite.
    /// </summary>
    public void EnableVisualFX() {
        PlayerPrefs.SetInt("VisualFX", 1);

        foreach(var point in PointManager.Instance.Points) {
            if(point.MaxColorProgress <= point.ColorProgress) {
                point.Renderer.sprite = PointManager.Instance.NeonPoint;
            }
        }

        foreach(var polygon in polygonAnimators) {
            polygon.enabled = true;
        }
    }

    /// <summary>
    /// Turns off each polygon's Animator and puts the static sprite on its "PlayArea" child.
    /// polygonAnimators and polygonSprites must be at least as long as polygonObjects.
    /// </summary>
    public void DisableVisualFX() {
        PlayerPrefs.SetInt("VisualFX", 0);

        foreach(var point in PointManager.Instance.Points) {
            if(point.MaxColorProgress <= point.ColorProgress) {
                point.Renderer.sprite = PointManager.Instance.VisualOffNeonPoint;
            }
        }

        for(int i = 0; i < polygonObjects.Length; i++) {
            polygonAnimators[i].enabled = false;
            polygonObjects[i].transform.Find("PlayArea").GetComponent<SpriteRenderer>().sprite = polygonSprites[i];
        }
    }

    /// <summary>
    /// Reads and starts the saved arena one frame after OnEnable, so the arena choice happens after
    /// the scene's Start calls.
    /// </summary>
    public IEnumerator Active() {
        yield return null;

        // Saved values 0, 3, 5 and 7 match the numbers ActivePolygon writes to "LastPolygon"; any
        // other value leaves Polygon unchanged.
        switch(PlayerPrefs.GetInt("Area")) {
            case 0:
                Polygon = Polygon.Circle;
                break;
            case 3:
                Polygon = Polygon.Triangle;
                break;
            case 5:
                Polygon = Polygon.Pentagon;
                break;
            case 7:
                Polygon = Polygon.Heptagon;
                break;
        }

        ActivePolygon(Polygon);
    }

    /// <summary>
    /// Shows the pentagon arena without starting a pattern or a banner.
    /// </summary>
    public void ActiveTutorial() {
        Polygon = Polygon.Pentagon;
        polygonObjects[1].SetActive(true);
    }

    /// <summary>
    /// Records the chosen arena in "LastPolygon" and starts its wave coroutine; a value with no
    /// case does nothing.
    /// </summary>
    public void ActivePolygon(Polygon polygon) {
        switch(polygon) {
            case Polygon.Circle:
                PlayerPrefs.SetInt("LastPolygon", 0);
                StartCoroutine(StartCirclePattern());
                break;
            case Polygon.Heptagon:
                PlayerPrefs.SetInt("LastPolygon", 7);
                StartCoroutine(StartHeptagonPattern());
                break;
            case Polygon.Pentagon:
                PlayerPrefs.SetInt("LastPolygon", 5);
                StartCoroutine(StartPentagonPattern());
                break;
            case Polygon.Triangle:
                PlayerPrefs.SetInt("LastPolygon", 3);
                StartCoroutine(StartTrianglePattern());
                break;
        }
    }

    /// <summary>
    /// Hides only the current arena's object, using the shared index order.
    /// </summary>
    private void DisablePolygon() {
        switch(Polygon) {
            case Polygon.Circle:
                polygonObjects[3].SetActive(false);
                break;
            case Polygon.Heptagon:
                polygonObjects[2].SetActive(false);
                break;
            case Polygon.Pentagon:
                polygonObjects[1].SetActive(false);
                break;
            case Polygon.Triangle:
                polygonObjects[0].SetActive(false);
                break;
        }
    }

    /// <summary>
    /// With VisualFX on, clearing "isPlay" lets the arena's Animator leave its play state, and
    /// NextPolygon advances the wave from there. With it off, there is no animation, so the next
    /// wave starts at once.
    /// </summary>
    public void DeactivePolygon() {
        if(PlayerPrefs.GetInt("VisualFX") == 1) {
            switch(Polygon) {
                case Polygon.Triangle:
                    polygonAnimators[0].SetBool("isPlay", false);
                    break;
                case Polygon.Pentagon:
                    polygonAnimators[1].SetBool("isPlay", false);
                    break;
                case Polygon.Heptagon:
                    polygonAnimators[2].SetBool("isPlay", false);
                    break;
                case Polygon.Circle:
                    polygonAnimators[3].SetBool("isPlay", false);
                    break;
            }
        } else {
            StartNextPolygon();
        }
    }

    public void StartNextPolygon() {
        DisablePolygon();
        if(PointManager.Instance.IsExtreme) {
            StartExtremePattern();
        } else {
            // Enum arithmetic picks the member whose underlying value is one higher than the
            // current one.
            ActivePolygon(Polygon + 1);
        }
    }

    /// <summary>
    /// Slides the banner in from x = -1081 to 0, holds it one second, then slides it out to x =
    /// 1081.
    /// </summary>
    private IEnumerator ShowWave() {
        waveNum.text = waveCount.ToString();
        wave.rectTransform.anchoredPosition = new Vector2(-1081f, 0f);
        wave.color = new Color(1f, 1f, 1f, 0f);
        waveNum.color = new Color(1f, 1f, 1f, 0f);

        while(true) {
            // Each frame moves a fixed fraction of the remaining gap. With waveSpeed 5 at 60 fps
            // that is about 0.083, so the gap shrinks by about 8% per frame. It would never reach
            // the target exactly, hence the snap thresholds below.
            wave.rectTransform.anchoredPosition = Vector2.Lerp(wave.rectTransform.anchoredPosition, Vector2.zero, Time.deltaTime * waveSpeed);
            wave.color = Color.Lerp(wave.color, Color.white, Time.deltaTime * waveSpeed);
            waveNum.color = Color.Lerp(wave.color, Color.white, Time.deltaTime * waveSpeed);

            // Snaps to the target once within half a unit and leaves the loop.
            if(wave.rectTransform.anchoredPosition.x > -0.5f) {
                wave.rectTransform.anchoredPosition = Vector2.zero;
                break;
            }

            yield return null;
        }

        yield return delay;

        while(true) {
            wave.rectTransform.anchoredPosition = Vector2.Lerp(wave.rectTransform.anchoredPosition, new Vector2(1081f, 0f), Time.deltaTime * waveSpeed);
            wave.color = Color.Lerp(wave.color, new Color(1f, 1f, 1f, 0f), Time.deltaTime * waveSpeed);
            waveNum.color = Color.Lerp(wave.color, new Color(1f, 1f, 1f, 0f), Time.deltaTime * waveSpeed);

            // Same half-unit snap on the way out, against x = 1081.
            if(wave.rectTransform.anchoredPosition.x > 1080.5f) {
                wave.rectTransform.anchoredPosition = new Vector2(1081f, 0f);
                break;
            }

            yield return null;
        }
    }

    /// <summary>
    /// The four Start*Pattern coroutines differ only in the polygon, the object index and the
    /// PointManager call.
    /// </summary>
    public IEnumerator StartTrianglePattern() {
        waveCount += 1;
        PointManager.Instance.PatternCount = 0;
        // Stops whatever pattern PointManager was still running before a new one is chosen.
        PointManager.Instance.StopAllCoroutines();
        Polygon = Polygon.Triangle;
        polygonObjects[0].SetActive(true);
        // The pattern begins only after the banner has fully left the screen.
        yield return StartCoroutine(ShowWave());
        PointManager.Instance.CallRandomTrianglePattern();
    }

    public IEnumerator StartPentagonPattern() {
        waveCount += 1;
        PointManager.Instance.PatternCount = 0;
        PointManager.Instance.StopAllCoroutines();
        Polygon = Polygon.Pentagon;
        polygonObjects[1].SetActive(true);
        yield return StartCoroutine(ShowWave());
        PointManager.Instance.CallRandomPentagonPattern();
    }

    public IEnumerator StartHeptagonPattern() {
        waveCount += 1;
        PointManager.Instance.PatternCount = 0;
        PointManager.Instance.StopAllCoroutines();
        Polygon = Polygon.Heptagon;
        polygonObjects[2].SetActive(true);
        yield return StartCoroutine(ShowWave());
        PointManager.Instance.CallRandomHeptagonPattern();
    }

    public IEnumerator StartCirclePattern() {
        waveCount += 1;
        PointManager.Instance.PatternCount = 0;
        PointManager.Instance.StopAllCoroutines();
        Polygon = Polygon.Circle;
        polygonObjects[3].SetActive(true);
        yield return StartCoroutine(ShowWave());
        PointManager.Instance.CallRandomCirclePattern();
    }

    /// <summary>
    /// Redraws Random.Range(0, 4) until it differs from the current polygon, so an extreme run
    /// never repeats an arena twice in a row. The integer overload excludes 4, giving values 0 to
    /// 3.
    /// </summary>
    private void StartExtremePattern() {
        while(true) {
            Polygon next = (Polygon)Random.Range(0, 4);

            if(next != Polygon) {
                Polygon = next;
                break;
            }
        }

        ActivePolygon(Polygon);
    }
}
