/*
 * Turns player input into wind shots: three coroutines poll the gamepad sticks, the on-screen
 * joysticks and raw touches every frame, and each picks a firing method by
 * PlayArea.Instance.Polygon. Input flows through two lanes, Primary and Secondary, each
 * rate-limited by its own Stopwatch against interval, and Count restarts a lane's stopwatch before
 * its shot. The triangle, pentagon and heptagon methods turn a direction or a tapped collider into
 * a colour index, look up a spawn point and a colour, and hand them to the first inactive Wind in
 * the winds pool. Circle mode derives the colour from the input angle, and the *CircleWindFire
 * methods fire a ring of white winds. No wind fires while MainUI.Instance.isPause is false.
 */
using System.Collections;
using System.Diagnostics;
using UnityEngine;

public class WindManager : MonoBehaviour
{
    [SerializeField] private JoyStick leftJoy;
    [SerializeField] private JoyStick rightJoy;
    [SerializeField] private bool isReverse;
    /// <summary>
    /// 風速
    /// </summary>
    [SerializeField] private float speed;
    [SerializeField] private float coloringSpeed;
    [SerializeField] private float hapColoringSpeed;
    /// <summary>
    /// 周囲攻撃の風速
    /// </summary>
    [SerializeField] private float circleWindSpeed;
    /// <summary>
    /// ミリ秒
    /// </summary>
    [SerializeField] private long interval;

    /// <summary>
    /// Index 0, 1 and 2 hold the triangle, pentagon and heptagon spawn roots; each root's children
    /// are named Color0, Color1 and so on, and their positions serve as spawn points.
    /// </summary>
    [SerializeField] private Transform[] windPositions;
    /// <summary>
    /// Fixed pool that is reused by activation: a wind counts as free while its GameObject is
    /// inactive.
    /// </summary>
    [SerializeField] private Wind[] winds;

    /// <summary>
    /// Time since each lane last fired. Both start in Awake, so the first shot in either lane comes
    /// only after interval has passed.
    /// </summary>
    private Stopwatch primary = new Stopwatch();
    private Stopwatch secondary = new Stopwatch();

    /// <summary>
    /// Colour index of the latest primary shot. ushort.MaxValue (65535) is used as a value no index
    /// matches, which lets the secondary lane fire any colour.
    /// </summary>
    private int prevPrimaryWindColorNum = ushort.MaxValue;

    public static WindManager Instance { get; private set; }

    public float Speed => speed;
    public float ColoringSpeed => coloringSpeed;
    public float HapColoringSpeed => hapColoringSpeed;
    public long Interval => interval;
    public float CircleWindSpeed => circleWindSpeed;

    /// <summary>
    /// Overwrites the Inspector values; the getters above expose the current ones to other scripts.
    /// </summary>
    public void SetColoringSpeeds(float coloringSpeed, float hapColoringSpeed)
    {
        this.coloringSpeed = coloringSpeed;
        this.hapColoringSpeed = hapColoringSpeed;
    }

    void Awake()
    {
        Instance = this;

        primary.Start();
        secondary.Start();
    }

    void Start()
    {
        StartAllCoroutines();
    }

    /// <summary>
    /// Each call starts another copy of all three polling loops, alongside any already running.
    /// </summary>
    public void StartAllCoroutines()
    {
        StartCoroutine(GamepadInput());
        StartCoroutine(JoyStickInput());
        StartCoroutine(TouchInput());
    }

    /// <summary>
    /// Linear search of the pool by Unity instance ID; returns null when no pooled wind matches.
    /// </summary>
    public Wind FindWind(int instanceID)
    {
        foreach (Wind wind in winds)
        {
            if (wind.gameObject.GetInstanceID() == instanceID)
            {
                return wind;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the first inactive wind in array order, or null when the whole pool is active.
    /// Callers use ?. on the result, so that shot is simply dropped.
    /// </summary>
    private Wind GetDisabledWind()
    {
        foreach (Wind wind in winds)
        {
            if (!wind.gameObject.activeSelf)
            {
                return wind;
            }
        }

        return null;
    }

    private void Count(Place place)
    {
        // If the primary lane has been quiet for more than 1.5 intervals, the last primary colour
        // is forgotten; for example, with interval 200 this happens after more than 300 ms. This
        // check always reads the primary stopwatch, even for a secondary shot, and it reads it
        // before any reset below.
        if (primary.ElapsedMilliseconds > interval * 1.5f)
        {
            prevPrimaryWindColorNum = ushort.MaxValue;
        }

        if (place == Place.Primary)
        {
            // Restarting the stopwatch begins the cooldown that the input loops compare against
            // interval.
            primary.Reset();
            primary.Start();
        }
        else if (place == Place.Secondary)
        {
            secondary.Reset();
            secondary.Start();
        }
    }

    /// <summary>
    /// Callers run Count first, so the lane's cooldown restarts even when no wind is spawned here
    /// because the game is frozen or the pool is empty.
    /// </summary>
    private void WindActive(Place place, Color color, int colorNum, Vector2 position, float angle)
    {
        if (MainUI.Instance.isPause)
        {
            Wind wind = GetDisabledWind();

            // A primary shot records its colour. A secondary shot is skipped when it would repeat
            // that colour.
            if (place == Place.Primary)
            {
                prevPrimaryWindColorNum = colorNum;
                wind?.Active(color, position, angle, place);
            }
            else if (place == Place.Secondary && prevPrimaryWindColorNum != colorNum)
            {
                wind?.Active(color, position, angle, place);
            }
        }
    }

    private void Raycast(Vector2 input, int polygonNum, out int colorNum, out Vector2 position)
    {
        // Casts at the point 10 units out along the input direction, with a zero direction vector,
        // so only colliders overlapping that point on layer 9 are hit.
        RaycastHit2D hit = Physics2D.Raycast(input.normalized * 10f, Vector2.zero, 1f, 1 << 9);

        if (hit.transform != null)
        {
            // The code reads the tag as ColorN: index 5 holds the digit, and subtracting 48 (the
            // character code of '0') gives N, so "Color3" gives 3. A miss falls back to index 0.
            colorNum = hit.transform.tag[5] - 48;
        }
        else
        {
            colorNum = 0;
        }

        // Find returns the child named after the index, and the spawn point is that child's world
        // position.
        position = windPositions[polygonNum].Find($"Color{colorNum}").position;
    }

    private void TriangleFire(Place place, Vector2 input)
    {
        Count(place);

        Raycast(input, 0, out int colorNum, out Vector2 position);
        Color color = GetColor(colorNum, Polygon.Triangle);
        // Takes the direction of the spawn point from the origin in degrees, then adds 270; for
        // example, a point straight above at (0, 1) gives 90 + 270 = 360.
        float angle = Mathf.Atan2(position.y, position.x) * Mathf.Rad2Deg + 270f;

        WindActive(place, color, colorNum, position, angle);
    }

    private void TriangleFire(Place place, Transform hit)
    {
        // Only the triangle's three colour tags fire. Any other tag, Rainbow included, does
        // nothing and leaves the cooldown untouched.
        if (hit.CompareTag("Color0") || hit.CompareTag("Color1") || hit.CompareTag("Color2"))
        {
            Count(place);

            int colorNum = hit.tag[5] - 48;
            Vector2 position = windPositions[0].Find($"Color{colorNum}").position;
            Color color = GetColor(colorNum, Polygon.Triangle);
            float angle = Mathf.Atan2(position.y, position.x) * Mathf.Rad2Deg + 270f;

            WindActive(place, color, colorNum, position, angle);
        }
    }

    /// <summary>
    /// Fires white ring winds at the triangle's three colour points, taken from PointManager rather
    /// than windPositions, and touches neither cooldown. Each iteration takes its own inactive
    /// wind, so a nearly full pool fires fewer than three.
    /// </summary>
    public void TriangleCircleWindFire()
    {
        for (int i = 0; i < 3; i++)
        {
            Vector2 position = PointManager.Instance.PointPositions[0].Find($"Color{i}").position;
            float angle = Mathf.Atan2(position.y, position.x) * Mathf.Rad2Deg + 270f;

            if (MainUI.Instance.isPause) GetDisabledWind()?.CircleWindActive(Color.white, position, angle);
        }
    }

    private void PentagonFire(Place place, Vector2 input)
    {
        Count(place);

        Raycast(input, 1, out int colorNum, out Vector2 position);
        Color color = GetColor(colorNum, Polygon.Pentagon);
        float angle = Mathf.Atan2(position.y, position.x) * Mathf.Rad2Deg + 270f;

        WindActive(place, color, colorNum, position, angle);
    }

    private void PentagonFire(Place place, Transform hit)
    {
        // Works like the triangle overload, with the five tags Color0 to Color4 and spawn root 1.
        if (hit.CompareTag("Color0") || hit.CompareTag("Color1") || hit.CompareTag("Color2") || hit.CompareTag("Color3") || hit.CompareTag("Color4"))
        {
            Count(place);

            int colorNum = hit.tag[5] - 48;
            Vector2 position = windPositions[1].Find($"Color{colorNum}").position;
            Color color = GetColor(colorNum, Polygon.Pentagon);
            float angle = Mathf.Atan2(position.y, position.x) * Mathf.Rad2Deg + 270f;

            WindActive(place, color, colorNum, position, angle);
        }
    }

    public void PentagonCircleWindFire()
    {
        for (int i = 0; i < 5; i++)
        {
            Vector2 position = PointManager.Instance.PointPositions[1].Find($"Color{i}").position;
            float angle = Mathf.Atan2(position.y, position.x) * Mathf.Rad2Deg + 270f;

            if (MainUI.Instance.isPause) GetDisabledWind()?.CircleWindActive(Color.white, position, angle);
        }
    }

    private void HeptagonFire(Place place, Vector2 input)
    {
        Count(place);

        Raycast(input, 2, out int colorNum, out Vector2 position);
        Color color = GetColor(colorNum, Polygon.Heptagon);
        float angle = Mathf.Atan2(position.y, position.x) * Mathf.Rad2Deg + 270f;

        WindActive(place, color, colorNum, position, angle);
    }

    private void HeptagonFire(Place place, Transform hit)
    {
        // Works like the triangle overload, with the seven tags Color0 to Color6 and spawn root 2.
        if (hit.CompareTag("Color0") || hit.CompareTag("Color1") || hit.CompareTag("Color2") || hit.CompareTag("Color3") || hit.CompareTag("Color4") || hit.CompareTag("Color5") || hit.CompareTag("Color6"))
        {
            Count(place);

            int colorNum = hit.tag[5] - 48;
            Vector2 position = windPositions[2].Find($"Color{colorNum}").position;
            Color color = GetColor(colorNum, Polygon.Heptagon);
            float angle = Mathf.Atan2(position.y, position.x) * Mathf.Rad2Deg + 270f;

            WindActive(place, color, colorNum, position, angle);
        }
    }

    public void HeptagonCircleWindFire()
    {
        for (int i = 0; i < 7; i++)
        {
            Vector2 position = PointManager.Instance.PointPositions[2].Find($"Color{i}").position;
            float angle = Mathf.Atan2(position.y, position.x) * Mathf.Rad2Deg + 270f;

            if (MainUI.Instance.isPause) GetDisabledWind()?.CircleWindActive(Color.white, position, angle);
        }
    }

    /// <summary>
    /// Maps a shape and a colour index to a colour; fractions such as 176f / 255f express 8-bit
    /// channel values in Unity's 0..1 range. An index or shape not listed returns new Color(),
    /// whose components, alpha included, are all 0.
    /// </summary>
    private Color GetColor(int colorNum, Polygon polygon)
    {
        Color color = new Color();

        switch (polygon)
        {
            case Polygon.Triangle:
                switch (colorNum)
                {
                    case 0:
                        color = new Color(1f, 0.4f, 1f);
                        break;
                    case 1:
                        color = new Color(1f, 1f, 0f);
                        break;
                    case 2:
                        color = new Color(0f, 176f / 255f, 240f / 255f);
                        break;
                    default:
                        break;
                }
                break;

            case Polygon.Pentagon:
                switch (colorNum)
                {
                    case 0:
                        color = new Color(1f, 0.4f, 1f);
                        break;
                    case 1:
                        color = new Color(1f, 1f, 0f);
                        break;
                    case 2:
                        color = new Color(0f, 1f, 0f);
                        break;
                    case 3:
                        color = new Color(0f, 176f / 255f, 240f / 255f);
                        break;
                    case 4:
                        color = new Color(0f, 0f, 1f);
                        break;
                    default:
                        break;
                }
                break;

            case Polygon.Heptagon:
                switch (colorNum)
                {
                    case 0:
                        color = new Color(1f, 0.4f, 1f);
                        break;
                    case 1:
                        color = new Color(1f, 192f / 255f, 0f);
                        break;
                    case 2:
                        color = new Color(1f, 1f, 0f);
                        break;
                    case 3:
                        color = new Color(0f, 1f, 0f);
                        break;
                    case 4:
                        color = new Color(0f, 176f / 255f, 240f / 255f);
                        break;
                    case 5:
                        color = new Color(0f, 0f, 1f);
                        break;
                    case 6:
                        color = new Color(173f / 255f, 25f / 255f, 1f);
                        break;
                    default:
                        break;
                }
                break;

            default:
                break;
        }

        return color;
    }

    /// <summary>
    /// Circle mode takes its colour from the input direction instead of from a hit tag.
    /// </summary>
    private void CircleFire(Place place, Vector2 input)
    {
        Count(place);

        // Atan2 returns radians in (-π, π], and this one angle sets position, hue and rotation.
        // The spawn point sits a fixed 460 units from the origin along the input.
        float angle = Mathf.Atan2(input.y, input.x);
        Vector2 position = 460f * input.normalized;

        // The expression -(angle / 2π - 0.5) gives a hue in [0, 1) that falls as the angle grows,
        // and the hue is then shifted by 0.75 with wrap-around. Example: input (1, 0) gives angle
        // 0 and hue 0.5; 1.25 is not below 1, so the hue becomes 0.25. Input (0, 1) gives π/2 and
        // hue 0.25; 1.0 is not below 1, so the hue wraps to 0.
        float hue = -(angle / Mathf.PI / 2f - 0.5f);
        if (hue + 0.75f < 1f) hue += 0.75f;
        else hue -= 0.25f;
        Color color = Color.HSVToRGB(hue, 1f, 1f);

        angle = angle * Mathf.Rad2Deg + 270f;

        // This bypasses WindActive, so secondary shots are not checked against the last primary
        // colour, and prevPrimaryWindColorNum is not updated.
        if (MainUI.Instance.isPause) GetDisabledWind()?.Active(color, position, angle, place);
    }

    /// <summary>
    /// Twelve directions 30 degrees apart, starting at (1, 0). The positions are unit vectors, so
    /// these winds start 1 unit from the origin.
    /// </summary>
    public void CircleCircleWindFire()
    {
        int num = 12;

        for (int i = 0; i < num; i++)
        {
            Vector2 position = new Vector2(Mathf.Cos(360f / num * i * Mathf.Deg2Rad), Mathf.Sin(360f / num * i * Mathf.Deg2Rad)).normalized;
            float angle = Mathf.Atan2(position.y, position.x) * Mathf.Rad2Deg + 270f;

            if (MainUI.Instance.isPause) GetDisabledWind()?.CircleWindActive(Color.white, position, angle);
        }
    }

    private IEnumerator TouchInput()
    {
        while (true)
        {
            // Touch is polled only while both on-screen joysticks report zero input.
            if (Input.touchCount > 0 && (leftJoy.InputVector == Vector2.zero && rightJoy.InputVector == Vector2.zero))
            {
                // j walks all current touches, while i counts touches that passed the cooldown
                // check, up to two: the first uses the Primary lane and the second the Secondary
                // lane. A touch blocked by the primary cooldown does not advance i, so the next
                // touch is tested against the primary lane again.
                for (int i = 0, j = 0; j < Input.touchCount && i < 2; j++)
                {
                    Touch touch = Input.GetTouch(j);

                    // Began and Ended touches are skipped; only held or moving fingers fire.
                    if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
                    {
                        Vector2 worldInput = Camera.main.ScreenToWorldPoint(touch.position);
                        RaycastHit2D hit = Physics2D.Raycast(worldInput, Vector2.zero);

                        if (hit.transform != null)
                        {
                            // Only colliders tagged Rainbow or Color0 to Color6 count. i still
                            // advances when the chosen polygon method ignores the tag, for example
                            // Rainbow in triangle mode.
                            if (hit.transform.CompareTag("Rainbow") || hit.transform.CompareTag("Color0") || hit.transform.CompareTag("Color1") || hit.transform.CompareTag("Color2") || hit.transform.CompareTag("Color3") || hit.transform.CompareTag("Color4") || hit.transform.CompareTag("Color5") || hit.transform.CompareTag("Color6"))
                            {
                                if (!hit.transform.CompareTag("CircleWindButton"))
                                {
                                    if ((i == 0 ? primary.ElapsedMilliseconds : secondary.ElapsedMilliseconds) > interval)
                                    {
                                        Place place = (i == 0 ? Place.Primary : Place.Secondary);

                                        switch (PlayArea.Instance.Polygon)
                                        {
                                            case Polygon.Triangle:
                                                TriangleFire(place, hit.transform);
                                                break;
                                            case Polygon.Pentagon:
                                                PentagonFire(place, hit.transform);
                                                break;
                                            case Polygon.Heptagon:
                                                HeptagonFire(place, hit.transform);
                                                break;
                                            case Polygon.Circle:
                                                // Circle mode passes the touched world point, so the
                                                // colour follows that point's direction from the
                                                // origin.
                                                CircleFire(place, worldInput);
                                                break;
                                            default:
                                                break;
                                        }

                                        i++;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            yield return null;
        }
    }

    private IEnumerator JoyStickInput()
    {
        while (true)
        {
            // The left stick feeds the Primary lane and the right stick the Secondary lane, so
            // each lane fires at most once per interval while being polled every frame.
            if (leftJoy.InputVector != Vector2.zero && primary.ElapsedMilliseconds > interval)
            {
                switch (PlayArea.Instance.Polygon)
                {
                    case Polygon.Triangle:
                        TriangleFire(Place.Primary, leftJoy.InputVector);
                        break;
                    case Polygon.Pentagon:
                        PentagonFire(Place.Primary, leftJoy.InputVector);
                        break;
                    case Polygon.Heptagon:
                        HeptagonFire(Place.Primary, leftJoy.InputVector);
                        break;
                    case Polygon.Circle:
                        CircleFire(Place.Primary, leftJoy.InputVector);
                        break;
                    default:
                        break;
                }
            }

            if (rightJoy.InputVector != Vector2.zero && secondary.ElapsedMilliseconds > interval)
            {
                switch (PlayArea.Instance.Polygon)
                {
                    case Polygon.Triangle:
                        TriangleFire(Place.Secondary, rightJoy.InputVector);
                        break;
                    case Polygon.Pentagon:
                        PentagonFire(Place.Secondary, rightJoy.InputVector);
                        break;
                    case Polygon.Heptagon:
                        HeptagonFire(Place.Secondary, rightJoy.InputVector);
                        break;
                    case Polygon.Circle:
                        CircleFire(Place.Secondary, rightJoy.InputVector);
                        break;
                    default:
                        break;
                }
            }

            yield return null;
        }
    }

    private IEnumerator GamepadInput()
    {
        while (true)
        {
            // Axes are read by name from Unity's Input Manager, and any nonzero value counts. The
            // lanes and stopwatches are shared with JoyStickInput and TouchInput, so whichever
            // source fires first restarts the cooldown for the others.
            Vector2 left = new Vector2(Input.GetAxis("LeftStickX"), Input.GetAxis("LeftStickY"));
            Vector2 right = new Vector2(Input.GetAxis("RightStickX"), Input.GetAxis("RightStickY"));

            if (left != Vector2.zero && primary.ElapsedMilliseconds > interval)
            {
                switch (PlayArea.Instance.Polygon)
                {
                    case Polygon.Triangle:
                        TriangleFire(Place.Primary, left);
                        break;
                    case Polygon.Pentagon:
                        PentagonFire(Place.Primary, left);
                        break;
                    case Polygon.Heptagon:
                        HeptagonFire(Place.Primary, left);
                        break;
                    case Polygon.Circle:
                        CircleFire(Place.Primary, left);
                        break;
                    default:
                        break;
                }
            }

            if (right != Vector2.zero && secondary.ElapsedMilliseconds > interval)
            {
                switch (PlayArea.Instance.Polygon)
                {
                    case Polygon.Triangle:
                        TriangleFire(Place.Secondary, right);
                        break;
                    case Polygon.Pentagon:
                        PentagonFire(Place.Secondary, right);
                        break;
                    case Polygon.Heptagon:
                        HeptagonFire(Place.Secondary, right);
                        break;
                    case Polygon.Circle:
                        CircleFire(Place.Secondary, right);
                        break;
                    default:
                        break;
                }
            }

            yield return null;
        }
    }
}
