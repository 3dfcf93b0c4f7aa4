/*
 * Spawns and schedules the points the player interacts with around a triangle, pentagon, heptagon
 * or circle. Points come from a fixed pool of Point components: a free one is handed a corner
 * anchor or an angle and started. Named pattern coroutines fire points, wait, then call the
 * matching CallRandom…Pattern method, which draws the next pattern number from the shape's
 * inspector-set easy or hard pool and starts it by name. The chain runs until PatternCount reaches
 * the shape's easy plus hard total; then StartGoldPatterns fires gold points, may turn on extreme
 * mode, waits for every active point to finish coloring and asks PlayArea to deactivate the
 * polygon. PatternCount, prevPattern, prevDegree, DegreeList, IsExtreme and ExtremeMultiplier are
 * shared by all of these steps, and the tutorial coroutines reuse the same fire helpers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene component reached through the static Instance. The inspector supplies the sprites, the
/// Point pool, the three corner anchors and one PolygonPattern configuration per shape. Every
/// coroutine here runs on this component, so StopAllCoroutines in DisableExceptColored ends pattern
/// chains, gold rounds and tutorial steps together.
/// </summary>
public class PointManager : MonoBehaviour
{
    /// <summary>
    /// Number of the last pattern started, for any shape. It starts at ushort.MaxValue (65535), so
    /// the first draw of any pool differs from it and the first no-repeat loop exits at once.
    /// Because all four shapes share this field, the first draw on a new shape also avoids the last
    /// number used on the previous shape.
    /// </summary>
    private int prevPattern = ushort.MaxValue;
    /// <summary>
    /// Angle of the most recent circle point, from either CircleFire form. The relative overload
    /// adds its offset to this value, so relative fires chain from whichever circle fire ran last.
    /// It starts at 0, so a relative fire before any random one counts from 0 degrees.
    /// </summary>
    private int prevDegree;
    /// <summary>
    /// One cached one-second wait, reused by every WaitUntilClear loop. It sets how often that loop
    /// rechecks the pool.
    /// </summary>
    private WaitForSeconds delay = new WaitForSeconds(1f);

    /// <summary>
    /// Latches the first time NewRecord raises the banner, so later calls do not raise it again.
    /// Nothing in this class sets it back to false.
    /// </summary>
    private bool isNewRecord;

    /// <summary>
    /// Assigned in Awake, which makes the most recently awakened PointManager the one other code
    /// reaches.
    /// </summary>
    public static PointManager Instance { get; private set; }
    /// <summary>
    /// Set to true only in StartGoldCoroutines. When true, the triangle, pentagon and heptagon
    /// pickers draw from the extreme pools, and StartGoldPatterns uses the extreme gold ranges for
    /// those shapes.
    /// </summary>
    public bool IsExtreme { get; private set; }

    /// <summary>
    /// Exposes the GameObject of the newRecord Animator so other code can show or hide the whole
    /// banner.
    /// </summary>
    public GameObject NR => newRecord.gameObject;

    /// <summary>
    /// Animator that NewRecord drives through its isShowNR bool parameter.
    /// </summary>
    [SerializeField] private Animator newRecord;

    /// <summary>
    /// Read-only pass-throughs for the serialized sprites further down, so other code can read them
    /// without the fields being public.
    /// </summary>
    public Sprite VisualOffNeonPoint => visualOffNeonPoint;

    /// <summary>
    /// Number of patterns started on the current shape. The pickers raise it by one each time they
    /// start a pattern and compare it with the shape's easy and hard counts. When it equals easy
    /// plus hard, they start gold instead of a pattern. The setter is public, so other code can set
    /// it back for a new shape.
    /// </summary>
    public int PatternCount { get; set; }
    /// <summary>
    /// Inspector value exposed read-only for other code.
    /// </summary>
    public float RecoverSpeed => recoverSpeed;
    /// <summary>
    /// Every angle placed on the circle, by random or relative fires. The random CircleFire
    /// overloads reject a new angle when an entry lies within 5 degrees of its opposite. Awake
    /// creates it empty, and the setter is public.
    /// </summary>
    public List<int> DegreeList { get; set; }

    /// <summary>
    /// Exposes the serialized PanelManager reference.
    /// </summary>
    public PanelManager Script => script;

    /// <summary>
    /// Color that Update moves the camera background toward. Awake sets it to black, and other code
    /// can set it to start a new fade.
    /// </summary>
    public Color LastColor { get; set; }

    public Sprite Point => point;
    public Sprite NeonPoint => neonPoint;

    /// <summary>
    /// The whole pool of spawnable points, in inspector order.
    /// </summary>
    public Point[] Points => points;

    /// <summary>
    /// Corner anchors: index 0 is used for the triangle, 1 for the pentagon and 2 for the heptagon.
    /// Circle fires do not use an anchor.
    /// </summary>
    public Transform[] PointPositions => pointPositions;
    /// <summary>
    /// Starts at 1 in Awake and grows by 0.05 after each gold round that ends in extreme mode.
    /// After three such rounds it is 1.15.
    /// </summary>
    public float ExtremeMultiplier { get; set; }

    /// <summary>
    /// Sprites that this class only passes on through the read-only properties above.
    /// </summary>
    [SerializeField] private Sprite point;
    [SerializeField] private Sprite neonPoint;
    [SerializeField] private Sprite visualOffNeonPoint;

    /// <summary>
    /// Panel script exposed through Script.
    /// </summary>
    [SerializeField] private PanelManager script;

    /// <summary>
    /// Exposed through RecoverSpeed.
    /// </summary>
    [SerializeField] private float recoverSpeed;

    /// <summary>
    /// Fixed pool of points. Its order matters: GetDisabledPoint hands out the first inactive
    /// entry, and DisableColored removes the first fully colored ones. A pattern that fires N
    /// points together needs N entries free at that moment.
    /// </summary>
    [SerializeField] private Point[] points;
    /// <summary>
    /// Anchors passed to Point.PolygonActive. The fire helpers index it with 0, 1 and 2, so the
    /// array must hold at least three entries.
    /// </summary>
    [SerializeField] private Transform[] pointPositions;

    /// <summary>
    /// Per-shape settings, edited in the inspector. It holds how many patterns to draw from each
    /// pool before gold, the pattern numbers in each pool, and the range and spacing of gold
    /// points.
    /// </summary>
    [System.Serializable]
    private struct PolygonPattern
    {
        /// <summary>
        /// In normal mode, the first easyPatternNum draws come from easyPatterns; the next
        /// hardPatternNum come from hardPatterns. Example: easy 3 and hard 2 gives draws 0 to 2
        /// from easy and 3 to 4 from hard, and gold starts when PatternCount reaches 5.
        /// </summary>
        [Header("Normal")]
        public int easyPatternNum;
        /// <summary>
        /// Pattern numbers. Each number n must match an existing coroutine named like
        /// TrianglePattern{n} for this shape, because patterns are started by name.
        /// </summary>
        public int[] easyPatterns;

        /// <summary>
        /// Added to easyPatternNum, this gives the PatternCount at which every picker switches to
        /// gold. The pickers use this normal total in extreme mode too.
        /// </summary>
        public int hardPatternNum;
        public int[] hardPatterns;

        /// <summary>
        /// Counts used while IsExtreme is true: extremeEasyPatternNum draws come from
        /// extremeEasyPatterns, then extremeHardPatternNum draws come from extremeHardPatterns.
        /// </summary>
        [Header("Extreme")]
        public int extremeEasyPatternNum;
        /// <summary>
        /// Same naming rule as easyPatterns: each entry must name an existing pattern coroutine of
        /// this shape.
        /// </summary>
        public int[] extremeEasyPatterns;

        /// <summary>
        /// In extreme mode, compared with PatternCount after the extreme easy count.
        /// </summary>
        public int extremeHardPatternNum;
        /// <summary>
        /// Pattern numbers for the later extreme draws.
        /// </summary>
        public int[] extremeHardPatterns;

        /// <summary>
        /// Inclusive range for the number of gold points in a normal round. StartGoldPatterns adds
        /// 1 to the maximum before calling Random.Range, whose integer upper bound is exclusive.
        /// </summary>
        [Header("Normal Fever")]
        public int goldPointMin;
        public int goldPointMax;
        /// <summary>
        /// Seconds GoldPointFire waits after each gold point. This sets the spacing between gold
        /// points in a round and in the tutorial's gold steps.
        /// </summary>
        public float goldPointInterval;

        /// <summary>
        /// Inclusive gold range used in extreme mode for the triangle, pentagon and heptagon. The
        /// circle case reads only the normal range.
        /// </summary>
        [Header("Extreme Fever")]
        public int extremeGoldPointMin;
        public int extremeGoldPointMax;
    }

    /// <summary>
    /// Configuration for each shape. Triangle, pentagon, heptagon and circle are the ones the
    /// pickers and gold code read.
    /// </summary>
    [SerializeField] private PolygonPattern triangle;
    private PolygonPattern square;
    [SerializeField] private PolygonPattern pentagon;
    [SerializeField] private PolygonPattern heptagon;
    [SerializeField] private PolygonPattern circle;

    /// <summary>
    /// Runs before other components' Start, so the list, the multiplier and the color are ready
    /// before any pattern or fade begins.
    /// </summary>
    private void Awake()
    {
        ExtremeMultiplier = 1f;
        // Publishes this component as the shared instance. If a second PointManager awakens, it
        // replaces the first.
        Instance = this;
        // Must exist before any CircleFire runs, because both circle overloads call Contains or
        // Add on it.
        DegreeList = new List<int>();
        LastColor = Color.black;
    }

    private void Update()
    {
        // Blends by Time.deltaTime every frame, so each frame closes that fraction of the
        // remaining gap. At 60 fps that is about 1.7 percent per frame, so the color eases toward
        // LastColor over a few seconds and slows as it gets close, rather than arriving at a fixed
        // time.
        Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, LastColor, Time.deltaTime);
    }

    /// <summary>
    /// Finds a pooled point by the instance ID of its GameObject, not of the Point component. It
    /// returns the first match, or null when the ID belongs to no pooled point.
    /// </summary>
    public Point FindPoint(int gameObjectInstanceID)
    {
        Point point = null;
        foreach (Point p in points)
        {
            if (p.gameObject.GetInstanceID() == gameObjectInstanceID)
            {
                point = p;
                break;
            }
        }

        return point;
    }

    /// <summary>
    /// Shows the new-record banner for two seconds. It does this only the first time the current
    /// score beats Scoreboard's saved score after the tutorial is done. PlayerPrefs.GetInt returns
    /// 0 for a missing key, so the banner stays hidden until DoneTutorial has been stored as 1.
    /// </summary>
    public IEnumerator NewRecord()
    {
        if (!isNewRecord && Scoreboard.Instance.savedScore < Scoreboard.Instance.Score && PlayerPrefs.GetInt("DoneTutorial") == 1)
        {
            isNewRecord = true;
            newRecord.SetBool("isShowNR", true);
        }

        // The hide below runs on every call after two seconds, whether or not this call raised the
        // banner.
        yield return new WaitForSeconds(2f);
        newRecord.SetBool("isShowNR", false);
    }

    /// <summary>
    /// Returns the first pooled point whose component is not isActiveAndEnabled (inactive
    /// GameObject or disabled component). It returns null when every point is in use.
    /// </summary>
    private Point GetDisabledPoint()
    {
        for (int i = 0; i < points.Length; i++)
        {
            if (points[i].isActiveAndEnabled == false)
            {
                return points[i];
            }
        }

        return null;
    }
    #region 골드 오브젝트 뿌리기
    /// <summary>
    /// Fires one gold point for the current polygon, then waits that shape's goldPointInterval.
    /// Callers yield on it so successive gold points are spaced by the interval. A polygon with no
    /// case here fires nothing and ends at once.
    /// </summary>
    IEnumerator GoldPointFire()
    {
        switch (PlayArea.Instance.Polygon)
        {
            case Polygon.Triangle:
                // Random-corner gold overload. The Color in sixth place and the trailing int 1
                // select it. Arguments: speed 5, maxColorProgress 0.01, size 45, increaseForce
                // 0.01, decreaseForce 0.05, yellow.
                TriangleFire(5f, 0.01f, 45f, 0.01f, 0.05f, Color.yellow, 1);
                yield return new WaitForSeconds(triangle.goldPointInterval);
                break;
            case Polygon.Pentagon:
                PentagonFire(5f, 0.01f, 45f, 0.01f, 0.05f, Color.yellow, 1);
                yield return new WaitForSeconds(pentagon.goldPointInterval);
                break;
            case Polygon.Heptagon:
                HeptagonFire(5f, 0.01f, 45f, 0.01f, 0.05f, Color.yellow, 1);
                yield return new WaitForSeconds(heptagon.goldPointInterval);
                break;
            case Polygon.Circle:
                // Random-angle gold overload. The new angle is added to DegreeList like any other
                // circle point, so later random picks also avoid its opposite.
                CircleFire(5f, 0.01f, 45f, 0.01f, 0.05f, Color.yellow, 1);
                yield return new WaitForSeconds(circle.goldPointInterval);
                break;
        }
    }

    /// <summary>
    /// Same structure as GoldPointFire, but it passes a gold value of 5 with slower values: speed 1
    /// and maxColorProgress 1.5 at size 60.
    /// </summary>
    IEnumerator FiveGoldPointFire()
    {
        switch (PlayArea.Instance.Polygon)
        {
            case Polygon.Triangle:
                // The triangle call keeps increaseForce 0.01 while the other shapes here pass 0.
                TriangleFire(1f, 1.5f, 60f, 0.01f, 0f, Color.yellow, 5);
                yield return new WaitForSeconds(triangle.goldPointInterval);
                break;
            case Polygon.Pentagon:
                PentagonFire(1f, 1.5f, 60f, 0f, 0f, Color.yellow, 5);
                yield return new WaitForSeconds(pentagon.goldPointInterval);
                break;
            case Polygon.Heptagon:
                HeptagonFire(1f, 1.5f, 60f, 0f, 0f, Color.yellow, 5);
                yield return new WaitForSeconds(heptagon.goldPointInterval);
                break;
            case Polygon.Circle:
                CircleFire(1f, 1.5f, 60f, 0f, 0f, Color.yellow, 5);
                yield return new WaitForSeconds(circle.goldPointInterval);
                break;
        }
    }
    #endregion 골드 오브젝트 뿌리기

    /// <summary>
    /// Fire helpers. The arguments choose the overload. Six arguments ending in a Color fire at a
    /// random corner. A trailing int after the Color is the gold value. An int in third place fixes
    /// the corner: TriangleFire(3f, 1f, 1, 45f, 1f, 0.05f, Color.black) always uses corner 1.
    /// Writing a float there, or moving the Color, changes which overload runs.
    /// </summary>
    private void TriangleFire(float speed, float maxColorProgress, float size, float increaseForce, float decreaseForce, Color color)
    {
        // Random.Range with int arguments excludes the upper bound, so this yields 0, 1 or 2, one
        // for each triangle corner.
        int pos = Random.Range(0, 3);
        // The rest of the arguments are passed to the pooled point unchanged, together with the
        // triangle anchor.
        GetDisabledPoint().PolygonActive(pointPositions[0], speed, pos, maxColorProgress, size, increaseForce, decreaseForce, color);
    }

    private void PentagonFire(float speed, float maxColorProgress, float size, float increaseForce, float decreaseForce, Color color)
    {
        // Yields 0 to 4 for the five pentagon corners, with the pentagon anchor at index 1.
        int pos = Random.Range(0, 5);
        GetDisabledPoint().PolygonActive(pointPositions[1], speed, pos, maxColorProgress, size, increaseForce, decreaseForce, color);
    }

    private void HeptagonFire(float speed, float maxColorProgress, float size, float increaseForce, float decreaseForce, Color color)
    {
        // Yields 0 to 6 for the seven heptagon corners, with the heptagon anchor at index 2.
        int pos = Random.Range(0, 7);
        GetDisabledPoint().PolygonActive(pointPositions[2], speed, pos, maxColorProgress, size, increaseForce, decreaseForce, color);
    }

    /// <summary>
    /// Gold variants of the random-corner helpers. They differ from the plain ones only in passing
    /// the gold value on to PolygonActive.
    /// </summary>
    private void TriangleFire(float speed, float maxColorProgress, float size, float increaseForce, float decreaseForce, Color color, int gold)
    {
        int pos = Random.Range(0, 3);
        GetDisabledPoint().PolygonActive(pointPositions[0], speed, pos, maxColorProgress, size, increaseForce, decreaseForce, color, gold);
    }

    private void PentagonFire(float speed, float maxColorProgress, float size, float increaseForce, float decreaseForce, Color color, int gold)
    {
        int pos = Random.Range(0, 5);
        GetDisabledPoint().PolygonActive(pointPositions[1], speed, pos, maxColorProgress, size, increaseForce, decreaseForce, color, gold);
    }

    private void HeptagonFire(float speed, float maxColorProgress, float size, float increaseForce, float decreaseForce, Color color, int gold)
    {
        int pos = Random.Range(0, 7);
        GetDisabledPoint().PolygonActive(pointPositions[2], speed, pos, maxColorProgress, size, increaseForce, decreaseForce, color, gold);
    }

    /// <summary>
    /// Places a gold point at a random circle angle. It keeps drawing 0 to 359 until no recorded
    /// angle lies within 5 degrees of the candidate's opposite. Example: a draw of 30 has opposite
    /// 210, so it is rejected if DegreeList holds any of 205 to 215. The accepted angle is recorded
    /// and becomes prevDegree, so relative fires continue from it.
    /// </summary>
    private void CircleFire(float speed, float maxColorSpeed, float size, float increaseForce, float decreaseForce, Color color, int gold)
    {
        int degree = 0;
        bool available;

        while (true)
        {
            available = true;
            degree = Random.Range(0, 360);
            int antiDegree;

            // Opposite angle kept in 0 to 359: 30 gives 210, and 250 gives 70.
            if (degree < 180)
                antiDegree = degree+180;
            else
                antiDegree = degree-180;

            for(int i = -5; i <= 5; i++)
            {
                // The +360 and modulo wrap the test window around zero. With opposite 2 and i = -5
                // the check is (2 - 5 + 360) % 360 = 357, so the window 357 to 7 crosses 0
                // correctly.
                if (DegreeList.Contains((antiDegree + i + 360) % 360))
                {
                    available = false;
                }
            }

            if (available == true) break;
        }
        
        // Records the angle before firing, so the next random pick in the same frame already
        // avoids its opposite.
        DegreeList.Add(degree);
        prevDegree = degree;

        GetDisabledPoint().CircleActive(speed, degree, maxColorSpeed, size, increaseForce, decreaseForce, color, gold);
    }


    /// <summary>
    /// Fixed-corner overloads with a gold value. The caller chooses the corner index, which must
    /// lie in 0 to 2, 0 to 4 or 0 to 6 for triangle, pentagon or heptagon.
    /// </summary>
    private void TriangleFire(float speed, float maxColorProgress, int pos, float size, float increaseForce, float decreaseForce, Color color, int gold)
    {
        GetDisabledPoint().PolygonActive(pointPositions[0], speed, pos, maxColorProgress, size, increaseForce, decreaseForce, color, gold);
    }

    private void PentagonFire(float speed, float maxColorProgress, int pos, float size, float increaseForce, float decreaseForce, Color color, int gold)
    {
        GetDisabledPoint().PolygonActive(pointPositions[1], speed, pos, maxColorProgress, size, increaseForce, decreaseForce, color, gold);
    }

    private void HeptagonFire(float speed, float maxColorProgress, int pos, float size, float increaseForce, float decreaseForce, Color color, int gold)
    {
        GetDisabledPoint().PolygonActive(pointPositions[2], speed, pos, maxColorProgress, size, increaseForce, decreaseForce, color, gold);
    }

    /// <summary>
    /// Fixed-corner overloads without gold. Most pattern coroutines call these, so corner sequences
    /// such as 2, 1, 0 come straight from the pattern code.
    /// </summary>
    private void TriangleFire(float speed, float maxColorProgress, int pos, float size, float increaseForce, float decreaseForce, Color color)
    {
        GetDisabledPoint().PolygonActive(pointPositions[0], speed, pos, maxColorProgress, size, increaseForce, decreaseForce, color);
    }

    private void PentagonFire(float speed, float maxColorProgress, int pos, float size, float increaseForce, float decreaseForce, Color color)
    {
        GetDisabledPoint().PolygonActive(pointPositions[1], speed, pos, maxColorProgress, size, increaseForce, decreaseForce, color);
    }

    private void HeptagonFire(float speed, float maxColorProgress,int pos, float size, float increaseForce, float decreaseForce, Color color)
    {
        GetDisabledPoint().PolygonActive(pointPositions[2], speed, pos, maxColorProgress, size, increaseForce, decreaseForce, color);
    }

    /// <summary>
    /// Non-gold random-angle fire. Its rejection loop and recording are the same as the gold
    /// version's: the new angle must not sit within 5 degrees of the opposite of any earlier circle
    /// point.
    /// </summary>
    private void CircleFire(float speed, float maxColorSpeed, float size, float increaseForce, float decreaseForce, Color color)
    {
        int degree = 0;
        bool available;

        while (true)
        {
            available = true;
            degree = Random.Range(0, 360);
            int antiDegree;

            if (degree < 180)
                antiDegree = degree + 180;
            else
                antiDegree = degree - 180;

            for (int i = -5; i <= 5; i++)
            {
                if (DegreeList.Contains((antiDegree + i + 360) % 360))
                {
                    available = false;
                }
            }

            if (available == true) break;
        }

        DegreeList.Add(degree);
        prevDegree = degree;

        GetDisabledPoint().CircleActive(speed, degree, maxColorSpeed, size, increaseForce, decreaseForce, color);
    }

    /// <summary>
    /// Places a point at a fixed offset from the previous circle angle, with no opposite-angle
    /// check. A random fire followed by +180 therefore puts two points exactly opposite. The single
    /// correction keeps the result in 0 to 359 for offsets between -360 and 360. Example: previous
    /// 350 plus 30 gives 380, then 20. Previous 10 minus 30 gives -20, then 340.
    /// </summary>
    private void CircleFire(float speed, float maxColorSpeed, int degree, float size, float increaseForce, float decreaseForce, Color color)
    {
        int nextDegree = prevDegree + degree;
        if (nextDegree >= 360) nextDegree -= 360;
        else if (nextDegree < 0) nextDegree += 360;
        // Recorded and made the new base, so a chain of +60 steps after one random fire spaces six
        // points evenly around the circle.
        DegreeList.Add(nextDegree);
        prevDegree = nextDegree;

        GetDisabledPoint().CircleActive(speed, nextDegree, maxColorSpeed, size, increaseForce, decreaseForce, color);
    }

    /// <summary>
    /// Polls once per second until no active point is still below its MaxColorProgress. If nothing
    /// is pending on the first check, it ends in the same frame without waiting. Inactive points
    /// are ignored, so points disabled early do not hold it up.
    /// </summary>
    public IEnumerator WaitUntilClear()
    {
        while (true)
        {
            bool waiting = false;
            foreach (Point p in points)
            {
                // Any one active point still coloring is enough to wait another second.
                if (p.gameObject.activeSelf == true && p.ColorProgress < p.MaxColorProgress)
                {
                    waiting = true;
                    break;
                }
            }

            if (waiting == false) yield break;

            yield return delay;
        }
    }

    /// <summary>
    /// Waits for every active point to finish coloring, then asks PlayArea to deactivate the
    /// current polygon. This ordering keeps the shape in place until its last points are done.
    /// </summary>
    IEnumerator StartNextPolygon()
    {
        yield return StartCoroutine(WaitUntilClear());

        PlayArea.Instance.DeactivePolygon();
    }

    /// <summary>
    /// Fires goldPointNum gold points, one after another, each followed by its interval wait. With
    /// 0 it fires none. Afterwards, finishing a circle or any round already in extreme mode sets
    /// IsExtreme and raises ExtremeMultiplier. It then hands off to StartNextPolygon without
    /// waiting for that to finish.
    /// </summary>
    IEnumerator StartGoldCoroutines(int goldPointNum)
    {
        for (int i = 0; i < goldPointNum; i++)
        {
            yield return StartCoroutine(GoldPointFire());
        }

        // Once IsExtreme is true this holds for every later shape, so the multiplier keeps
        // growing: 1.0, 1.05, 1.10 and so on.
        if(PlayArea.Instance.Polygon == Polygon.Circle || IsExtreme == true)
        {
            IsExtreme = true;
            ExtremeMultiplier += 0.05f;
        }

        StartCoroutine(StartNextPolygon());
    }


    /// <summary>
    /// Picks how many gold points this round gets, then starts the gold sequence. Adding 1 makes
    /// the inspector maximum inclusive: min 3 and max 5 can give 3, 4 or 5. A polygon with no case
    /// leaves the count at 0, so the round goes straight to waiting and deactivating.
    /// </summary>
    public void StartGoldPatterns()
    {
        int goldNum = 0;
        switch (PlayArea.Instance.Polygon)
        {
            case Polygon.Triangle:
                if(IsExtreme == true)
                {
                    goldNum = Random.Range(triangle.extremeGoldPointMin, triangle.extremeGoldPointMax + 1);
                }
                else
                {
                    goldNum = Random.Range(triangle.goldPointMin, triangle.goldPointMax + 1);
                }
                break;
            case Polygon.Pentagon:
                if (IsExtreme == true)
                {
                    goldNum = Random.Range(pentagon.extremeGoldPointMin, pentagon.extremeGoldPointMax + 1);
                }
                else
                {
                    goldNum = Random.Range(pentagon.goldPointMin, pentagon.goldPointMax + 1);
                }
                break;
            case Polygon.Heptagon:
                if (IsExtreme == true)
                {
                    goldNum = Random.Range(heptagon.extremeGoldPointMin, heptagon.extremeGoldPointMax + 1);
                }
                else
                {
                    goldNum = Random.Range(heptagon.goldPointMin, heptagon.goldPointMax + 1);
                }
                break;
            case Polygon.Circle:
                // The circle reads only the normal gold range, whether or not IsExtreme is set.
                goldNum = Random.Range(circle.goldPointMin, circle.goldPointMax + 1);
                break;
        }
            
        StartCoroutine(StartGoldCoroutines(goldNum));
    }

    #region 삼각형 패턴들
    /// <summary>
    /// Starts the next triangle pattern, or gold once PatternCount equals the normal easy plus hard
    /// total; that branch returns without counting. Otherwise it redraws from the pool for the
    /// current phase until the number differs from prevPattern, counts it, records it and starts
    /// the coroutine named TrianglePattern plus that number.
    /// </summary>
    public void CallRandomTrianglePattern()
    {
        int pattern = 0;

        // Uses the normal easy plus hard total for the gold hand-off in both modes.
        if (PatternCount == triangle.easyPatternNum + triangle.hardPatternNum)
        {
            StartGoldPatterns();
            return;
        }
        else if (IsExtreme == true)
        {
            // Extreme phases: the first extremeEasyPatternNum draws use the extreme easy pool,
            // then the extreme hard pool.
            if (PatternCount < triangle.extremeEasyPatternNum)
            {
                while (true)
                {
                    // The loop exits as soon as a draw differs from the previous pattern number.
                    pattern = triangle.extremeEasyPatterns[Random.Range(0, triangle.extremeEasyPatterns.Length)];
                    if (pattern != prevPattern) break;
                }
            }
            else if (PatternCount < triangle.extremeEasyPatternNum + triangle.extremeHardPatternNum)
            {
                while (true)
                {
                    pattern = triangle.extremeHardPatterns[Random.Range(0, triangle.extremeHardPatterns.Length)];
                    if (pattern != prevPattern) break;
                }
            }
        }
        else if (PatternCount < triangle.easyPatternNum)
        {
            while (true)
            {
                pattern = triangle.easyPatterns[Random.Range(0, triangle.easyPatterns.Length)];
                if (pattern != prevPattern) break;
            }
        }
        else if (PatternCount < triangle.easyPatternNum + triangle.hardPatternNum)
        {
            while (true)
            {
                pattern = triangle.hardPatterns[Random.Range(0, triangle.hardPatterns.Length)];
                if (pattern != prevPattern) break;
            }
        }
        // Counted and recorded only when a pattern is started here. The gold branch above does
        // neither.
        PatternCount++;
        prevPattern = pattern;

        // Starting by string makes Unity look up a coroutine method by that name. Renaming a
        // pattern method, or listing a number without a matching method, stops the chain there.
        StartCoroutine($"TrianglePattern{pattern}");
    }

    /// <summary>
    /// Same as the parameterless picker, except that in normal mode a draw is also rejected if it
    /// appears in notPatterns. Every pattern coroutine passes its own number, so the chain never
    /// starts the same pattern twice in a row. In extreme mode the draw is the same as the
    /// parameterless version's.
    /// </summary>
    public void CallRandomTrianglePattern(params int[] notPatterns)
    {
        int pattern = 0;

        if (PatternCount == triangle.easyPatternNum + triangle.hardPatternNum)
        {
            StartGoldPatterns();
            return;
        }
        else if (IsExtreme == true)
        {
            if(PatternCount < triangle.extremeEasyPatternNum)
            {
                while(true)
                {
                    pattern = triangle.extremeEasyPatterns[Random.Range(0, triangle.extremeEasyPatterns.Length)];
                    if (pattern != prevPattern) break;
                }
            }
            else if(PatternCount < triangle.extremeEasyPatternNum + triangle.extremeHardPatternNum)
            {
                while (true)
                {
                    pattern = triangle.extremeHardPatterns[Random.Range(0, triangle.extremeHardPatterns.Length)];
                    if (pattern != prevPattern) break;
                }
            }
        }
        else if (PatternCount < triangle.easyPatternNum)
        {
            while (true)
            {
                pattern = triangle.easyPatterns[Random.Range(0, triangle.easyPatterns.Length)];
                bool available = true;
                // A candidate stays available only if it matches none of the excluded numbers. The
                // loop then also requires it to differ from prevPattern.
                foreach (int i in notPatterns)
                {
                    if (pattern == i) available = false;
                }
                if (available == true && pattern != prevPattern) break;
            }
        }
        else if (PatternCount < triangle.easyPatternNum + triangle.hardPatternNum)
        {
            while (true)
            {
                pattern = triangle.hardPatterns[Random.Range(0, triangle.hardPatterns.Length)];
                bool available = true;
                foreach (int i in notPatterns)
                {
                    if (pattern == i) available = false;
                }
                if (available == true && pattern != prevPattern) break;
            }
        }
        PatternCount++;
        prevPattern = pattern;

        StartCoroutine($"TrianglePattern{pattern}");
    }
    #endregion 삼각형 패턴들
    #region 오각형 패턴들
    /// <summary>
    /// Pentagon picker with the same phases and hand-off as the triangle picker. It uses the
    /// pentagon configuration and starts coroutines named PentagonPattern plus the number.
    /// </summary>
    public void CallRandomPentagonPattern()
    {
        int pattern = 0;

        if (PatternCount == pentagon.easyPatternNum + pentagon.hardPatternNum)
        {
            StartGoldPatterns();
            return;
        }
        else if (IsExtreme == true)
        {
            if (PatternCount < pentagon.extremeEasyPatternNum)
            {
                while (true)
                {
                    pattern = pentagon.extremeEasyPatterns[Random.Range(0, pentagon.extremeEasyPatterns.Length)];
                    if (pattern != prevPattern) break;
                }
            }
            else if (PatternCount < pentagon.extremeEasyPatternNum + pentagon.extremeHardPatternNum)
            {
                while (true)
                {
                    pattern = pentagon.extremeHardPatterns[Random.Range(0, pentagon.extremeHardPatterns.Length)];
                    if (pattern != prevPattern) break;
                }
            }
        }
        else if (PatternCount < pentagon.easyPatternNum)
        {
            while (true)
            {
                pattern = pentagon.easyPatterns[Random.Range(0, pentagon.easyPatterns.Length)];
                if (pattern != prevPattern) break;
            }
        }
        else if (PatternCount < pentagon.easyPatternNum + pentagon.hardPatternNum)
        {
            while (true)
            {
                pattern = pentagon.hardPatterns[Random.Range(0, pentagon.hardPatterns.Length)];
                if (pattern != prevPattern) break;
            }
        }
        PatternCount++;
        prevPattern = pattern;

        StartCoroutine($"PentagonPattern{pattern}");
    }

    /// <summary>
    /// Pentagon picker with an exclusion list. Its rules are the triangle overload's: notPatterns
    /// filters only the normal easy and hard draws.
    /// </summary>
    public void CallRandomPentagonPattern(params int[] notPatterns)
    {
        int pattern = 0;

        if (PatternCount == pentagon.easyPatternNum + pentagon.hardPatternNum)
        {
            StartGoldPatterns();
            return;
        }
        else if (IsExtreme == true)
        {
            if (PatternCount < pentagon.extremeEasyPatternNum)
            {
                while (true)
                {
                    pattern = pentagon.extremeEasyPatterns[Random.Range(0, pentagon.extremeEasyPatterns.Length)];
                    if (pattern != prevPattern) break;
                }
            }
            else if (PatternCount < pentagon.extremeEasyPatternNum + pentagon.extremeHardPatternNum)
            {
                while (true)
                {
                    pattern = pentagon.extremeHardPatterns[Random.Range(0, pentagon.extremeHardPatterns.Length)];
                    if (pattern != prevPattern) break;
                }
            }
        }
        else if (PatternCount < pentagon.easyPatternNum)
        {
            while (true)
            {
                pattern = pentagon.easyPatterns[Random.Range(0, pentagon.easyPatterns.Length)];
                bool available = true;
                foreach (int i in notPatterns)
                {
                    if (pattern == i) available = false;
                }
                if (available == true && pattern != prevPattern) break;
            }
        }
        else if (PatternCount < pentagon.easyPatternNum + pentagon.hardPatternNum)
        {
            while (true)
            {
                pattern = pentagon.hardPatterns[Random.Range(0, pentagon.hardPatterns.Length)];
                bool available = true;
                foreach (int i in notPatterns)
                {
                    if (pattern == i) available = false;
                }
                if (available == true && pattern != prevPattern) break;
            }
        }
        PatternCount++;
        prevPattern = pattern;

        StartCoroutine($"PentagonPattern{pattern}");
    }
    #endregion 오각형 패턴들
    #region 7각형 패턴들
    /// <summary>
    /// Heptagon picker, same phases and gold hand-off, starting HeptagonPattern plus the number.
    /// </summary>
    public void CallRandomHeptagonPattern()
    {
        int pattern = 0;

        if (PatternCount == heptagon.easyPatternNum + heptagon.hardPatternNum)
        {
            StartGoldPatterns();
            return;
        }
        else if (IsExtreme == true)
        {
            if (PatternCount < heptagon.extremeEasyPatternNum)
            {
                while (true)
                {
                    pattern = heptagon.extremeEasyPatterns[Random.Range(0, heptagon.extremeEasyPatterns.Length)];
                    if (pattern != prevPattern) break;
                }
            }
            else if (PatternCount < heptagon.extremeEasyPatternNum + heptagon.extremeHardPatternNum)
            {
                while (true)
                {
                    pattern = heptagon.extremeHardPatterns[Random.Range(0, heptagon.extremeHardPatterns.Length)];
                    if (pattern != prevPattern) break;
                }
            }
        }
        else if (PatternCount < heptagon.easyPatternNum)
        {
            while (true)
            {
                pattern = heptagon.easyPatterns[Random.Range(0, heptagon.easyPatterns.Length)];
                if (pattern != prevPattern) break;
            }
        }
        else if (PatternCount < heptagon.easyPatternNum + heptagon.hardPatternNum)
        {
            while (true)
            {
                pattern = heptagon.hardPatterns[Random.Range(0, heptagon.hardPatterns.Length)];
                if (pattern != prevPattern) break;
            }
        }
        PatternCount++;
        prevPattern = pattern;

        StartCoroutine($"HeptagonPattern{pattern}");
    }

    /// <summary>
    /// Heptagon picker with an exclusion list. notPatterns applies in the normal phases, and only
    /// prevPattern is avoided in extreme mode.
    /// </summary>
    public void CallRandomHeptagonPattern(params int[] notPatterns)
    {
        int pattern = 0;

        if (PatternCount == heptagon.easyPatternNum + heptagon.hardPatternNum)
        {
            StartGoldPatterns();
            return;
        }
        else if (IsExtreme == true)
        {
            if (PatternCount < heptagon.extremeEasyPatternNum)
            {
                while (true)
                {
                    pattern = heptagon.extremeEasyPatterns[Random.Range(0, heptagon.extremeEasyPatterns.Length)];
                    if (pattern != prevPattern) break;
                }
            }
            else if (PatternCount < heptagon.extremeEasyPatternNum + heptagon.extremeHardPatternNum)
            {
                while (true)
                {
                    pattern = heptagon.extremeHardPatterns[Random.Range(0, heptagon.extremeHardPatterns.Length)];
                    if (pattern != prevPattern) break;
                }
            }
        }
        else if (PatternCount < heptagon.easyPatternNum)
        {
            while (true)
            {
                pattern = heptagon.easyPatterns[Random.Range(0, heptagon.easyPatterns.Length)];
                bool available = true;
                foreach (int i in notPatterns)
                {
                    if (pattern == i) available = false;
                }
                if (available == true && pattern != prevPattern) break;
            }
        }
        else if (PatternCount < heptagon.easyPatternNum + heptagon.hardPatternNum)
        {
            while (true)
            {
                pattern = heptagon.hardPatterns[Random.Range(0, heptagon.hardPatterns.Length)];
                bool available = true;
                foreach (int i in notPatterns)
                {
                    if (pattern == i) available = false;
                }
                if (available == true && pattern != prevPattern) break;
            }
        }
        PatternCount++;
        prevPattern = pattern;

        StartCoroutine($"HeptagonPattern{pattern}");
    }
    #endregion 7각형 패턴들
    #region 원 패턴들
    /// <summary>
    /// Circle picker. It has no extreme branch, so the normal easy and hard pools are used whatever
    /// IsExtreme says. It starts CirclePattern plus the number, or gold when PatternCount equals
    /// easy plus hard.
    /// </summary>
    public void CallRandomCirclePattern()
    {
        int pattern = 0;

        if (PatternCount == circle.easyPatternNum + circle.hardPatternNum)
        {
            StartGoldPatterns();
            return;
        }
        else if (PatternCount < circle.easyPatternNum)
        {
            while (true)
            {
                pattern = circle.easyPatterns[Random.Range(0, circle.easyPatterns.Length)];
                if (pattern != prevPattern) break;
            }
        }
        else if (PatternCount < circle.easyPatternNum + circle.hardPatternNum)
        {
            while (true)
            {
                pattern = circle.hardPatterns[Random.Range(0, circle.hardPatterns.Length)];
                if (pattern != prevPattern) break;
            }
        }
        PatternCount++;
        prevPattern = pattern;

        StartCoroutine($"CirclePattern{pattern}");
    }

    /// <summary>
    /// Circle picker with an exclusion list applied to both of its phases.
    /// </summary>
    public void CallRandomCirclePattern(params int[] notPatterns)
    {
        int pattern = 0;

        if (PatternCount == circle.easyPatternNum + circle.hardPatternNum)
        {
            StartGoldPatterns();
            return;
        }
        else if (PatternCount < circle.easyPatternNum)
        {
            while (true)
            {
                pattern = circle.easyPatterns[Random.Range(0, circle.easyPatterns.Length)];
                bool available = true;
                foreach (int i in notPatterns)
                {
                    if (pattern == i) available = false;
                }
                if (available == true && pattern != prevPattern) break;
            }
        }
        else if (PatternCount < circle.easyPatternNum + circle.hardPatternNum)
        {
            while (true)
            {
                pattern = circle.hardPatterns[Random.Range(0, circle.hardPatterns.Length)];
                bool available = true;
                foreach (int i in notPatterns)
                {
                    if (pattern == i) available = false;
                }
                if (available == true && pattern != prevPattern) break;
            }
        }
        PatternCount++;
        prevPattern = pattern;

        StartCoroutine($"CirclePattern{pattern}");
    }
    #endregion 원 패턴들
    #region 튜토리얼
    /// <summary>
    /// First tutorial step. It fires one slow pentagon point at corner 1 and waits until it
    /// finishes coloring. Only then does it start TutorialPattern1, so the player controls the
    /// pace.
    /// </summary>
    public IEnumerator TutorialPattern0()
    {
        
        PentagonFire(0.1f, 5f, 1, 60f, 1f, 0f, Color.black);
        yield return StartCoroutine(WaitUntilClear());
        // Started rather than yielded, so this coroutine ends while the next step runs on its own.
        StartCoroutine(TutorialPattern1());
    }

    /// <summary>
    /// Fires corners 0, 4 and 3 two seconds apart, waits for all of them to finish, then hands
    /// control to PlayArea.StartHapTutorial.
    /// </summary>
    public IEnumerator TutorialPattern1()
    {
        PentagonFire(1f, 1f, 0, 45f, 1f, 0.02f, Color.black);
        yield return new WaitForSeconds(2f);
        PentagonFire(1f, 1f, 4, 45f, 1f, 0.02f, Color.black);
        yield return new WaitForSeconds(2f);
        PentagonFire(1f, 1f, 3, 45f, 1f, 0.02f, Color.black);
        yield return StartCoroutine(WaitUntilClear());
        PlayArea.Instance.StartHapTutorial();
    }
    
    /// <summary>
    /// Slow single point at corner 4, followed by TutorialPattern2point5 once it is colored.
    /// </summary>
    public IEnumerator TutorialPattern2()
    {
        PentagonFire(0.25f, 5f, 4, 60f, 1f, 0f, Color.black);
        yield return StartCoroutine(WaitUntilClear());
        StartCoroutine(TutorialPattern2point5());
    }

    /// <summary>
    /// Two points at corners 1 and 3, two seconds apart. After both are colored it calls
    /// PlayArea.StartCircleWindTutorial.
    /// </summary>
    public IEnumerator TutorialPattern2point5()
    {
        PentagonFire(1f, 1f, 1, 45f, 1f, 0.02f, Color.black);
        yield return new WaitForSeconds(2f);
        PentagonFire(1f, 1f, 3, 45f, 1f, 0.02f, Color.black);
        yield return StartCoroutine(WaitUntilClear());
        PlayArea.Instance.StartCircleWindTutorial();
    }

    /// <summary>
    /// Three points at corners 1, 2 and 0, two seconds apart. It waits for them to clear but starts
    /// no follow-up step itself.
    /// </summary>
    public IEnumerator TutorialPattern2point625()
    {
        PentagonFire(1f, 1f, 1, 45f, 1f, 0.02f, Color.black);
        yield return new WaitForSeconds(2f);
        PentagonFire(1f, 1f, 2, 45f, 1f, 0.02f, Color.black);
        yield return new WaitForSeconds(2f);
        PentagonFire(1f, 1f, 0, 45f, 1f, 0.02f, Color.black);
        yield return StartCoroutine(WaitUntilClear());
    }

    /// <summary>
    /// Fires all five pentagon corners in the same frame with maxColorProgress 100, so five pool
    /// entries must be free. After they clear it calls PlayArea.EndTutorial.
    /// </summary>
    public IEnumerator TutorialPattern2point75()
    {
        for(int i = 0; i < 5; i++)
        {
            PentagonFire(0.25f, 100f, i, 60f, 1f, 0f, Color.black);
        }
        yield return StartCoroutine(WaitUntilClear());
        PlayArea.Instance.EndTutorial();
    }

    /// <summary>
    /// Twenty gold points, each spaced by the current polygon's goldPointInterval. It waits for
    /// them to clear, then calls PlayArea.ReallyEndTutorial.
    /// </summary>
    public IEnumerator TutorialPattern3()
    {
        for(int i = 0; i < 20; i++)
        {
            yield return StartCoroutine(GoldPointFire());
        }
        yield return StartCoroutine(WaitUntilClear());
        PlayArea.Instance.ReallyEndTutorial();
    }

    /// <summary>
    /// Two gold points, then a wait until clear, with no follow-up call.
    /// </summary>
    public IEnumerator TutorialPattern4()
    {
        for (int i = 0; i < 2; i++)
        {
            yield return StartCoroutine(GoldPointFire());
        }
        yield return StartCoroutine(WaitUntilClear());
    }
    #endregion 튜토리얼
    #region 패턴 리스트
    // Easy Normal Triangle
    IEnumerator TrianglePattern0()
    {
        // One point at corner 1. Two seconds later it asks for the next triangle pattern,
        // excluding this one. Every pattern coroutine below ends the same way: it calls its
        // shape's picker with its own number.
        TriangleFire(3f, 1f, 1, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(2f);
        CallRandomTrianglePattern(0);
        yield return null;
    }
    /// <summary>
    /// Two points at random corners, 1.5 s apart, which may land on the same corner. The next
    /// pattern follows 2 s after the second point.
    /// </summary>
    IEnumerator TrianglePattern1()
    {
        TriangleFire(3f, 1f, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1.5f);
        TriangleFire(3f, 1f, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(2f);
        CallRandomTrianglePattern(1);
        yield return null;
    }
    /// <summary>
    /// Sweep over corners 2, 1, 0 at one-second spacing; the first point is a little slower. The
    /// next pattern starts 6 s after the first fire.
    /// </summary>
    IEnumerator TrianglePattern2()
    {
        TriangleFire(2f, 1f, 2, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        TriangleFire(2.5f, 1f, 1, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        TriangleFire(2.5f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(4f);
        CallRandomTrianglePattern(2);
    }

    // Hard Normal Triangle
    IEnumerator TrianglePattern3()
    {
        // One large, slow point at a random corner with decreaseForce 0, then a 5 s pause.
        // TrianglePattern4 below uses the same values.
        TriangleFire(2f, 2f, 60f, 1f, 0f, Color.black);
        yield return new WaitForSeconds(5f);
        CallRandomTrianglePattern(3);
        yield return null;
    }
    IEnumerator TrianglePattern4()
    {
        TriangleFire(2f, 2f, 60f, 1f, 0f, Color.black);
        yield return new WaitForSeconds(5f);
        CallRandomTrianglePattern(4);
        yield return null;
    }
    /// <summary>
    /// One point at a random corner with the values of a single fire from TrianglePattern1, then 2
    /// s.
    /// </summary>
    IEnumerator TrianglePattern5()
    {
        TriangleFire(3f, 1f, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(2f);
        CallRandomTrianglePattern(5);
        yield return null;
    }
    /// <summary>
    /// Corners 0, 1, 2 one second apart at speed 2.6, for 5 s in total.
    /// </summary>
    IEnumerator TrianglePattern6()
    {
        TriangleFire(2.6f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        TriangleFire(2.6f, 1f, 1, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        TriangleFire(2.6f, 1f, 2, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(3f);
        CallRandomTrianglePattern(6);
        yield return null;
    }
    /// <summary>
    /// Same corner order and timing as TrianglePattern6, at speed 3.
    /// </summary>
    IEnumerator TrianglePattern7()
    {
        TriangleFire(3f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        TriangleFire(3f, 1f, 1, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        TriangleFire(3f, 1f, 2, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(3f);
        CallRandomTrianglePattern(7);
        yield return null;
    }
    /// <summary>
    /// Three red points, small and low on maxColorProgress, at corners 0, 1, 2, spaced 2 s apart.
    /// The next pattern starts 8 s after the first.
    /// </summary>
    IEnumerator TrianglePattern8()
    {
        TriangleFire(5f, 0.5f, 0, 32f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(2f);
        TriangleFire(5f, 0.5f, 1, 32f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(2f);
        TriangleFire(5f, 0.5f, 2, 32f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(4f);
        CallRandomTrianglePattern(8);
        yield return null;
    }
    /// <summary>
    /// One fast red point at a random corner, with a 4 s pause.
    /// </summary>
    IEnumerator TrianglePattern9()
    {
        TriangleFire(5f, 1f, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(4f);
        CallRandomTrianglePattern(9);
        yield return null;
    }
    /// <summary>
    /// All three corners fire together as slow, large points. The next pattern comes only after
    /// 12.8 s, and three pool entries are needed at once.
    /// </summary>
    IEnumerator TrianglePattern10()
    {
        TriangleFire(0.8f, 2.3f, 0, 60f, 1f, 0f, Color.black);
        TriangleFire(0.8f, 2.3f, 1, 60f, 1f, 0f, Color.black);
        TriangleFire(0.8f, 2.3f, 2, 60f, 1f, 0f, Color.black);
        yield return new WaitForSeconds(12.8f);
        CallRandomTrianglePattern(10);
    }
    /// <summary>
    /// White points with negative decreaseForce. Corner 0 fires first, then corners 2 and 1
    /// together two seconds later, for 6 s in total.
    /// </summary>
    IEnumerator TrianglePattern11()
    {
        TriangleFire(1f, 2.3f, 0, 60f, 1f, -0.01f, Color.white);
        yield return new WaitForSeconds(2f);
        TriangleFire(1f, 1f, 2, 45f, 1f, -0.05f, Color.white);
        TriangleFire(1f, 1f, 1, 45f, 1f, -0.05f, Color.white);
        yield return new WaitForSeconds(4f);
        CallRandomTrianglePattern(11);
    }
    /// <summary>
    /// White sweep 0, 1, 2 at one-second spacing; the first point is faster. The pattern lasts 6 s.
    /// </summary>
    IEnumerator TrianglePattern12()
    {
        TriangleFire(2.5f, 1f, 0, 45f, 1f, -0.05f, Color.white);
        yield return new WaitForSeconds(1f);
        TriangleFire(2f, 1f, 1, 45f, 1f, -0.05f, Color.white);
        yield return new WaitForSeconds(1f);
        TriangleFire(2f, 1f, 2, 45f, 1f, -0.05f, Color.white);
        yield return new WaitForSeconds(4f);
        CallRandomTrianglePattern(12);
    }
    /// <summary>
    /// Large point at corner 0, then corners 2 and 1 together after 2 s. The next pattern follows 5
    /// s later.
    /// </summary>
    IEnumerator TrianglePattern13()
    {
        TriangleFire(2f, 2.3f, 0, 60f, 1f, 0f, Color.black);
        yield return new WaitForSeconds(2f);
        TriangleFire(2.6f, 1f, 2, 45f, 1f, 0.05f, Color.black);
        TriangleFire(2.6f, 1f, 1, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(5f);
        CallRandomTrianglePattern(13);
    }
    /// <summary>
    /// Two quick points per corner in the order 2, 2, 1, 1, 0, 0, with gaps of 1 s then 0.5 s. It
    /// runs for 5 s, and up to six points can be out together.
    /// </summary>
    IEnumerator TrianglePattern14()
    {
        TriangleFire(4f, 1f, 2, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        TriangleFire(4f, 1f, 2, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(0.5f);
        TriangleFire(4f, 1f, 1, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(0.5f);
        TriangleFire(4f, 1f, 1, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(0.5f);
        TriangleFire(4f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(0.5f);
        TriangleFire(4f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(2f);
        CallRandomTrianglePattern(14);
    }
    /// <summary>
    /// Red sweep 0, 1, 2 at one-second spacing with speeds 5, 3 and 4, for 4 s in total.
    /// </summary>
    IEnumerator TrianglePattern15()
    {
        TriangleFire(5f, 1f, 0, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(1f);
        TriangleFire(3f, 1f, 1, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(1f);
        TriangleFire(4f, 1f, 2, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(2f);
        CallRandomTrianglePattern(15);
    }
    /// <summary>
    /// Two sweeps of 2, 1, 0, six fires one second apart: three at speed 3, then three at speed 4.
    /// The total is 8 s.
    /// </summary>
    IEnumerator TrianglePattern16()
    {
        TriangleFire(3f, 1f, 2, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        TriangleFire(3f, 1f, 1, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        TriangleFire(3f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        TriangleFire(4f, 1f, 2, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        TriangleFire(4f, 1f, 1, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        TriangleFire(4f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(3f);
        CallRandomTrianglePattern(16);
    }
    /// <summary>
    /// Longest triangle pattern, 16 s. A black opener fires at corner 0, then corners 1 and 2
    /// together. Nine red fires follow; the first three are small and fast, then six more come one
    /// second apart.
    /// </summary>
    IEnumerator TrianglePattern17()
    {

        TriangleFire(2f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        TriangleFire(2f, 1f, 1, 45f, 1f, 0.05f, Color.black);
        TriangleFire(2f, 1f, 2, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(3.5f);
        TriangleFire(6f, 0.5f, 0, 32f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(1.5f);
        TriangleFire(6f, 0.5f, 1, 32f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(1f);
        TriangleFire(7f, 0.5f, 2, 32f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(1f);
        TriangleFire(5f, 1f, 1, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(1f);
        TriangleFire(4f, 1f, 2, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(1f);
        TriangleFire(4f, 1f, 0, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(1f);
        TriangleFire(5f, 1f, 2, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(1f);
        TriangleFire(5.3f, 1f, 0, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(1f);
        TriangleFire(4f, 1f, 1, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(3f);
        CallRandomTrianglePattern(17);
    }

    // Easy Normal Pentagon
    IEnumerator PentagonPattern0()
    {
        // Slow large point at corner 4, then normal points at corners 0 and 1 a second apart. The
        // next pattern starts after 7 s.
        PentagonFire(1.1f, 2.3f, 4, 60f, 1f, 0f, Color.black);
        yield return new WaitForSeconds(1f);
        PentagonFire(2.5f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        PentagonFire(2.5f, 1f, 1, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(5f);
        CallRandomPentagonPattern(0);
    }
    /// <summary>
    /// Six points one second apart at corners 0, 2, 4, 3, 0, 1, so corner 0 is used twice. The
    /// pattern lasts 9 s.
    /// </summary>
    IEnumerator PentagonPattern1()
    {
        PentagonFire(2f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        PentagonFire(2f, 1f, 2, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        PentagonFire(2f, 1f, 4, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        PentagonFire(2f, 1f, 3, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        PentagonFire(2f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        PentagonFire(2f, 1f, 1, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(4f);
        CallRandomPentagonPattern(1);
    }
    /// <summary>
    /// Corners 0, 2 and 4 together, then the other two corners, 1 and 3, four seconds later.
    /// Between the two groups all five corners are used, for 9 s in total.
    /// </summary>
    IEnumerator PentagonPattern2()
    {
        PentagonFire(1.6f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        PentagonFire(1.6f, 1f, 2, 45f, 1f, 0.05f, Color.black);
        PentagonFire(1.6f, 1f, 4, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(4f);
        PentagonFire(2f, 1f, 1, 45f, 1f, 0.05f, Color.black);
        PentagonFire(2f, 1f, 3, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(5f);
        CallRandomPentagonPattern(2);
    }
    /// <summary>
    /// Sweep down the corners 4, 3, 2, 1, 0 at one-second spacing, for 7 s in total.
    /// </summary>
    IEnumerator PentagonPattern3()
    {
        PentagonFire(2f, 1f, 4, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        PentagonFire(2f, 1f, 3, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        PentagonFire(2f, 1f, 2, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        PentagonFire(2f, 1f, 1, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        PentagonFire(2f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(3f);
        CallRandomPentagonPattern(3);
    }
    /// <summary>
    /// Corners 1 and 3 first, then the remaining 0, 2 and 4 three seconds later. The pattern lasts
    /// 8 s.
    /// </summary>
    IEnumerator PentagonPattern4()
    {
        PentagonFire(2f, 1f, 1, 45f, 1f, 0.05f, Color.black);
        PentagonFire(2f, 1f, 3, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(3f);
        PentagonFire(2f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        PentagonFire(2f, 1f, 2, 45f, 1f, 0.05f, Color.black);
        PentagonFire(2f, 1f, 4, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(5f);
        CallRandomPentagonPattern(4);
    }
    /// <summary>
    /// Same as PentagonPattern0, except that the slow large opener is at corner 3.
    /// </summary>
    IEnumerator PentagonPattern5()
    {
        PentagonFire(1.1f, 2.3f, 3, 60f, 1f, 0f, Color.black);
        yield return new WaitForSeconds(1f);
        PentagonFire(2.5f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        PentagonFire(2.5f, 1f, 1, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(5f);
        CallRandomPentagonPattern(5);
    }

    // Hard Normal Pentagon
    IEnumerator PentagonPattern6()
    {
        // Red at corner 1. After 1.5 s come a faster red at corner 3 and slow black points at 0, 2
        // and 4, so four points are fired in one frame. The pattern lasts 7.5 s.
        PentagonFire(3f, 1.2f, 1, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(1.5f);
        PentagonFire(3.5f, 1.2f, 3, 45f, 1f, 0.05f, Color.red);
        PentagonFire(1.5f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        PentagonFire(1.5f, 1f, 2, 45f, 1f, 0.05f, Color.black);
        PentagonFire(1.5f, 1f, 4, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(6f);
        CallRandomPentagonPattern(6);
    }
    /// <summary>
    /// Two red points at random corners, 1.5 s apart, then a 3 s pause.
    /// </summary>
    IEnumerator PentagonPattern7()
    {
        PentagonFire(4f, 1f, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(1.5f);
        PentagonFire(4f, 1f, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(3f);
        CallRandomPentagonPattern(7);
    }
    /// <summary>
    /// Three steps, 1.5 s apart, each pairing a fast red with a slow black: red 0 with black 3, red
    /// 2 with black 4, then red 3 with black 1. The pattern lasts 8 s.
    /// </summary>
    IEnumerator PentagonPattern8()
    {
        PentagonFire(4f, 1f, 0, 45f, 1f, 0.05f, Color.red);
        PentagonFire(1.5f, 1f, 3, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1.5f);
        PentagonFire(4f, 1f, 2, 45f, 1f, 0.05f, Color.red);
        PentagonFire(1.5f, 1f, 4, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1.5f);
        PentagonFire(4f, 1f, 3, 45f, 1f, 0.05f, Color.red);
        PentagonFire(1.5f, 1f, 1, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(5f);
        CallRandomPentagonPattern(8);
    }
    /// <summary>
    /// Red points at corners 0 to 3 every 1.5 s, then corner 4 two seconds later at slightly lower
    /// speed. The pattern lasts 10.5 s.
    /// </summary>
    IEnumerator PentagonPattern9()
    {
        PentagonFire(5f, 1f, 0, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(1.5f);
        PentagonFire(5f, 1f, 1, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(1.5f);
        PentagonFire(5f, 1f, 2, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(1.5f);
        PentagonFire(5f, 1f, 3, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(2f);
        PentagonFire(4.5f, 1f, 4, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(4f);
        CallRandomPentagonPattern(9);
    }
    /// <summary>
    /// Two very slow points with maxColorProgress 4.3, then a red, repeated on other corners: 0, 1,
    /// red 3, then 3, 2, red 0. The gaps of 3, 3, 5, 3, 3 and 6 s add up to 23 s.
    /// </summary>
    IEnumerator PentagonPattern10()
    {
        PentagonFire(1f, 4.3f, 0, 60f, 1f, 0f, Color.black);
        yield return new WaitForSeconds(3f);
        PentagonFire(0.7f, 4.3f, 1, 60f, 1f, 0f, Color.black);
        yield return new WaitForSeconds(3f);
        PentagonFire(3.2f, 1f, 3, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(5f);
        PentagonFire(1f, 4.3f, 3, 60f, 1f, 0f, Color.black);
        yield return new WaitForSeconds(3f);
        PentagonFire(0.7f, 4.3f, 2, 60f, 1f, 0f, Color.black);
        yield return new WaitForSeconds(3f);
        PentagonFire(3.2f, 1f, 0, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(6f);
        CallRandomPentagonPattern(10);
    }
    /// <summary>
    /// Black sweep over corners 0 to 4 with a faster last point. One second later a red sweep over
    /// 0 to 4 runs at 1.5 s spacing. The pattern lasts 16.3 s.
    /// </summary>
    IEnumerator PentagonPattern11()
    {
        PentagonFire(3f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        PentagonFire(3f, 1f, 1, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        PentagonFire(3f, 1f, 2, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        PentagonFire(3f, 1f, 3, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1.3f);
        PentagonFire(4f, 1f, 4, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        PentagonFire(5f, 1f, 0, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(1.5f);
        PentagonFire(5f, 1f, 1, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(1.5f);
        PentagonFire(5f, 1f, 2, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(1.5f);
        PentagonFire(5f, 1f, 3, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(1.5f);
        PentagonFire(4.5f, 1f, 4, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(5f);
        CallRandomPentagonPattern(11);
    }
    /// <summary>
    /// A fast black at corner 4 opens a one-second black sweep over 0 to 3. After 3.5 s a red sweep
    /// over 0 to 4 runs at 1.5 s spacing. The pattern lasts 16.5 s.
    /// </summary>
    IEnumerator PentagonPattern12()
    {
        PentagonFire(4f, 1f, 4, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        PentagonFire(3f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        PentagonFire(3f, 1f, 1, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        PentagonFire(3f, 1f, 2, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        PentagonFire(3f, 1f, 3, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(3.5f);
        PentagonFire(5f, 1f, 0, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(1.5f);
        PentagonFire(5f, 1f, 1, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(1.5f);
        PentagonFire(5f, 1f, 2, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(1.5f);
        PentagonFire(5f, 1f, 3, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(1.5f);
        PentagonFire(4f, 1f, 4, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(3f);
        CallRandomPentagonPattern(12);

    }
    /// <summary>
    /// Five very slow, very large points at each corner, half a second apart. After 2 s a black
    /// sweep down 4 to 0 follows. It then waits 21 s, 29 s in all, which leaves time for the slow
    /// points to finish.
    /// </summary>
    IEnumerator PentagonPattern13()
    {
        PentagonFire(0.28f, 5f, 0, 75f, 1f, 0f, Color.black);
        yield return new WaitForSeconds(0.5f);
        PentagonFire(0.28f, 5f, 1, 75f, 1f, 0f, Color.black);
        yield return new WaitForSeconds(0.5f);
        PentagonFire(0.28f, 5f, 2, 75f, 1f, 0f, Color.black);
        yield return new WaitForSeconds(0.5f);
        PentagonFire(0.28f, 5f, 3, 75f, 1f, 0f, Color.black);
        yield return new WaitForSeconds(0.5f);
        PentagonFire(0.28f, 5f, 4, 75f, 1f, 0f, Color.black);
        yield return new WaitForSeconds(2f);
        PentagonFire(4f, 1f, 4, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        PentagonFire(4f, 1f, 3, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        PentagonFire(4f, 1f, 2, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        PentagonFire(4f, 1f, 1, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        PentagonFire(4f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(21f);
        CallRandomPentagonPattern(13);
    }
    /// <summary>
    /// Groups alternate between white (negative decreaseForce) and black: white 4, 2, 0; black 3,
    /// 1; white 2, 0; black 1, 3, 4. The groups are 3 s apart, with a 5.6 s tail.
    /// </summary>
    IEnumerator PentagonPattern14()
    {
        PentagonFire(1.6f, 1f, 4, 45f, 1f, -0.05f, Color.white);
        PentagonFire(1.6f, 1f, 2, 45f, 1f, -0.05f, Color.white);
        PentagonFire(1.8f, 1f, 0, 45f, 1f, -0.05f, Color.white);
        yield return new WaitForSeconds(3f);
        PentagonFire(3f, 1f, 3, 45f, 1f, 0.05f, Color.black);
        PentagonFire(3f, 1f, 1, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(3f);
        PentagonFire(1.8f, 1f, 2, 45f, 1f, -0.05f, Color.white);
        PentagonFire(1.8f, 1f, 0, 45f, 1f, -0.05f, Color.white);
        yield return new WaitForSeconds(3f);
        PentagonFire(3f, 1f, 1, 45f, 1f, 0.05f, Color.black);
        PentagonFire(3f, 1f, 3, 45f, 1f, 0.05f, Color.black);
        PentagonFire(3f, 1f, 4, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(5.6f);
        CallRandomPentagonPattern(14);
    }
    /// <summary>
    /// Large black at 0, 2, 4 a second apart, white at 1 and 3, black 0, 2, 4, then black 1 and 3.
    /// Last, all five corners fire together at speed 1, which needs five free points. The pattern
    /// lasts 17 s.
    /// </summary>
    IEnumerator PentagonPattern15()
    {
        PentagonFire(2f, 2.3f, 0, 60f, 1f, 0f, Color.black);
        yield return new WaitForSeconds(1f);
        PentagonFire(1.1f, 2.3f, 2, 60f, 1f, 0f, Color.black);
        yield return new WaitForSeconds(1f);
        PentagonFire(1.1f, 2.3f, 4, 60f, 1f, 0f, Color.black);
        yield return new WaitForSeconds(5f);
        PentagonFire(1.8f, 1f, 1, 45f, 1f, -0.05f, Color.white);
        PentagonFire(1.8f, 1f, 3, 45f, 1f, -0.05f, Color.white);
        yield return new WaitForSeconds(3f);
        PentagonFire(3f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        PentagonFire(2f, 1f, 2, 45f, 1f, 0.05f, Color.black);
        PentagonFire(2f, 1f, 4, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(3f);
        PentagonFire(2f, 1f, 1, 45f, 1f, 0.05f, Color.black);
        PentagonFire(2f, 1f, 3, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(2f);
        PentagonFire(1f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        PentagonFire(1f, 1f, 1, 45f, 1f, 0.05f, Color.black);
        PentagonFire(1f, 1f, 2, 45f, 1f, 0.05f, Color.black);
        PentagonFire(1f, 1f, 3, 45f, 1f, 0.05f, Color.black);
        PentagonFire(1f, 1f, 4, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(2f);
        CallRandomPentagonPattern(15);
    }
    /// <summary>
    /// Twenty fires in five groups, each group mostly in one frame: mixed white and black, four
    /// black plus a red at 2, two reds a second apart with black 0, 2, 4, then the opening group
    /// again. The pattern lasts 20.6 s.
    /// </summary>
    IEnumerator PentagonPattern16()
    {
        PentagonFire(2f, 1f, 1, 45f, 1f, -0.05f, Color.white);
        PentagonFire(2f, 1f, 3, 45f, 1f, -0.05f, Color.white);
        PentagonFire(1.9f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        PentagonFire(1.7f, 1f, 2, 45f, 1f, 0.05f, Color.black);
        PentagonFire(1.5f, 1f, 4, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(6f);
        PentagonFire(1.5f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        PentagonFire(1.5f, 1f, 1, 45f, 1f, 0.05f, Color.black);
        PentagonFire(1.5f, 1f, 4, 45f, 1f, 0.05f, Color.black);
        PentagonFire(1.5f, 1f, 3, 45f, 1f, 0.05f, Color.black);
        PentagonFire(3f, 1f, 2, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(5f);
        PentagonFire(4f, 1f, 1, 45f, 1f, 0.05f, Color.red);
        yield return new WaitForSeconds(1f);
        PentagonFire(4f, 1f, 3, 45f, 1f, 0.05f, Color.red);
        PentagonFire(1.5f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        PentagonFire(1.5f, 1f, 2, 45f, 1f, 0.05f, Color.black);
        PentagonFire(1.5f, 1f, 4, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(3.6f);
        PentagonFire(2f, 1f, 1, 45f, 1f, -0.05f, Color.white);
        PentagonFire(2f, 1f, 3, 45f, 1f, -0.05f, Color.white);
        PentagonFire(1.9f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        PentagonFire(1.7f, 1f, 2, 45f, 1f, 0.05f, Color.black);
        PentagonFire(1.5f, 1f, 4, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(5f);
        CallRandomPentagonPattern(16);
    }
    /// <summary>
    /// One huge, very slow point at corner 0 opens. Two mixed white and black groups of five
    /// follow, then a slow red sweep 4 to 0 and a fast small red sweep 0 to 4. A 13 s tail brings
    /// the total to 33.4 s.
    /// </summary>
    IEnumerator PentagonPattern17()
    {
        PentagonFire(0.2f, 10f, 0, 80f, 1f, 0f, Color.black);
        yield return new WaitForSeconds(0.4f);
        PentagonFire(1f, 1f, 1, 45f, 1f, -0.05f, Color.white);
        PentagonFire(1f, 1f, 3, 45f, 1f, -0.05f, Color.white);
        PentagonFire(1.9f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        PentagonFire(1.7f, 1f, 2, 45f, 1f, 0.05f, Color.black);
        PentagonFire(1.5f, 1f, 4, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(5f);
        PentagonFire(1f, 1f, 2, 45f, 1f, -0.05f, Color.white);
        PentagonFire(1f, 1f, 4, 45f, 1f, -0.05f, Color.white);
        PentagonFire(1.9f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        PentagonFire(1.7f, 1f, 1, 45f, 1f, 0.05f, Color.black);
        PentagonFire(1.5f, 1f, 3, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(5f);
        PentagonFire(0.3f, 3.4f, 4, 55f, 1f, 0f, Color.red);
        yield return new WaitForSeconds(1f);
        PentagonFire(0.3f, 3.4f, 3, 55f, 1f, 0f, Color.red);
        yield return new WaitForSeconds(1f);
        PentagonFire(0.4f, 3.4f, 2, 55f, 1f, 0f, Color.red);
        yield return new WaitForSeconds(1f);
        PentagonFire(0.4f, 3.4f, 1, 55f, 1f, 0f, Color.red);
        yield return new WaitForSeconds(1f);
        PentagonFire(0.4f, 3.3f, 0, 55f, 1f, 0f, Color.red);
        yield return new WaitForSeconds(2f);
        PentagonFire(5f, 0.5f, 0, 35f, 1f, 0f, Color.red);
        yield return new WaitForSeconds(1f);
        PentagonFire(5f, 0.5f, 1, 35f, 1f, 0f, Color.red);
        yield return new WaitForSeconds(1f);
        PentagonFire(5f, 0.5f, 2, 35f, 1f, 0f, Color.red);
        yield return new WaitForSeconds(1f);
        PentagonFire(5f, 0.5f, 3, 35f, 1f, 0f, Color.red);
        yield return new WaitForSeconds(1f);
        PentagonFire(5f, 0.5f, 4, 35f, 1f, 0f, Color.red);
        yield return new WaitForSeconds(13f);
        CallRandomPentagonPattern(17);
    }
    /// <summary>
    /// All five corners at slightly different speeds, then an 8 s pause. Seven very fast red points
    /// with maxColorProgress 0.1 follow in singles and pairs. The opening five repeat, and the
    /// pattern lasts 24 s.
    /// </summary>
    IEnumerator PentagonPattern18()
    {
        PentagonFire(2.5f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        PentagonFire(2f, 1f, 1, 45f, 1f, 0.05f, Color.black);
        PentagonFire(2.1f, 1f, 2, 45f, 1f, 0.05f, Color.black);
        PentagonFire(1.7f, 1f, 3, 45f, 1f, 0.05f, Color.black);
        PentagonFire(2.2f, 1f, 4, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(8f);
        PentagonFire(8f, 0.1f, 4, 35f, 1f, 0f, Color.red);
        yield return new WaitForSeconds(2f);
        PentagonFire(8f, 0.1f, 1, 35f, 1f, 0f, Color.red);
        PentagonFire(7f, 0.1f, 3, 35f, 1f, 0f, Color.red);
        yield return new WaitForSeconds(2f);
        PentagonFire(8f, 0.1f, 0, 35f, 1f, 0f, Color.red);
        yield return new WaitForSeconds(1f);
        PentagonFire(8f, 0.1f, 1, 35f, 1f, 0f, Color.red);
        yield return new WaitForSeconds(1f);
        PentagonFire(8f, 0.1f, 4, 35f, 1f, 0f, Color.red);
        yield return new WaitForSeconds(1f);
        PentagonFire(8f, 0.1f, 2, 35f, 1f, 0f, Color.red);
        PentagonFire(7f, 0.1f, 3, 35f, 1f, 0f, Color.red);
        yield return new WaitForSeconds(1f);
        PentagonFire(2.5f, 1f, 0, 45f, 1f, 0.05f, Color.black);
        PentagonFire(2f, 1f, 1, 45f, 1f, 0.05f, Color.black);
        PentagonFire(2.1f, 1f, 2, 45f, 1f, 0.05f, Color.black);
        PentagonFire(1.7f, 1f, 3, 45f, 1f, 0.05f, Color.black);
        PentagonFire(2.2f, 1f, 4, 45f, 1f, 0.05f, Color.black);
        yield return new WaitForSeconds(8f);
        CallRandomPentagonPattern(18);
    }

    // Easy Normal Heptagon
    IEnumerator HeptagonPattern0()
    {
        // One point at a random heptagon corner, then 2 s. HeptagonPattern11 below has the same
        // shape with other values.
        HeptagonFire(3f, 1.75f, 45f, 0.01f, 0.05f, Color.black);
        yield return new WaitForSeconds(2f);
        CallRandomHeptagonPattern(0);
    }

    /// <summary>
    /// One large point at a random corner, with a 3 s pause.
    /// </summary>
    IEnumerator HeptagonPattern1()
    {
        HeptagonFire(2f, 2.5f, 60f, 0.01f, 0.01f, Color.black);
        yield return new WaitForSeconds(3f);
        CallRandomHeptagonPattern(1);
    }

    /// <summary>
    /// White point at a random corner, then a black one at another random corner 2 s later. The
    /// pattern lasts 4.5 s.
    /// </summary>
    IEnumerator HeptagonPattern2()
    {
        HeptagonFire(1f, 1.1f, 45f, -0.01f, -0.04f, Color.white);
        yield return new WaitForSeconds(2f);
        HeptagonFire(2f, 1.1f, 45f, 0.01f, 0.04f, Color.black);
        yield return new WaitForSeconds(2.5f);
        CallRandomHeptagonPattern(2);
    }
    /// <summary>
    /// Large white at a random corner, then black at the opposite-side corners 3 and 6 after a
    /// total of 3 s. The next pattern starts after 7 s.
    /// </summary>
    IEnumerator HeptagonPattern3()
    {
        HeptagonFire(1f, 2.5f, 60f, -0.01f, -0.01f, Color.white);
        yield return new WaitForSeconds(2f);
        yield return new WaitForSeconds(1f);
        HeptagonFire(2f, 1f, 3, 36f, 0f, 0.05f, Color.black);
        HeptagonFire(2f, 1f, 6, 36f, 0f, 0.05f, Color.black);
        yield return new WaitForSeconds(4f);
        CallRandomHeptagonPattern(3);
    }
    #endregion 패턴 리스트
    #region 이하 7각형 Hard
    /// <summary>
    /// One fast, small red point at a random corner, with a 2 s pause. HeptagonPattern15 uses the
    /// same values.
    /// </summary>
    IEnumerator HeptagonPattern4()
    {
        HeptagonFire(4f, 1f, 32f, 0f, 0.05f, Color.red);
        yield return new WaitForSeconds(2f);
        CallRandomHeptagonPattern(4);
    }
    /// <summary>
    /// One fast red point with maxColorProgress 1.5 at a random corner, then 2 s.
    /// </summary>
    IEnumerator HeptagonPattern5()
    {
        HeptagonFire(4f, 1.5f, 45f, 0f, 0.05f, Color.red);
        yield return new WaitForSeconds(2f);
        CallRandomHeptagonPattern(5);
    }

    /// <summary>
    /// Corners 1, 2, 3 one after another, 1.75 s apart, for 6.5 s in total.
    /// </summary>
    IEnumerator HeptagonPattern6()
    {
        HeptagonFire(3f, 1.5f, 1, 45f, 0f, 0.05f, Color.black);
        yield return new WaitForSeconds(1.75f);
        HeptagonFire(3f, 1.5f, 2, 45f, 0f, 0.05f, Color.black);
        yield return new WaitForSeconds(1.75f);
        HeptagonFire(3f, 1.5f, 3, 45f, 0f, 0.05f, Color.black);
        yield return new WaitForSeconds(3f);
        CallRandomHeptagonPattern(6);
    }

    /// <summary>
    /// Corner 0 fires twice, one second apart, so two points can share the same corner. The pattern
    /// lasts 3.5 s.
    /// </summary>
    IEnumerator HeptagonPattern7()
    {
        HeptagonFire(2.5f, 1.4f, 0, 45f, 0f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        HeptagonFire(2.5f, 1.4f, 0, 45f, 0f, 0.05f, Color.black);
        yield return new WaitForSeconds(2.5f);
        CallRandomHeptagonPattern(7);
    }

    /// <summary>
    /// Four slow points at corners 2, 3, 5 and 6 in the same frame, then 6.5 s.
    /// </summary>
    IEnumerator HeptagonPattern8()
    {
        HeptagonFire(0.8f, 1.5f, 2, 50f, 0f, 0.015f, Color.black);
        HeptagonFire(0.8f, 1.5f, 3, 50f, 0f, 0.015f, Color.black);
        HeptagonFire(0.8f, 1.5f, 5, 50f, 0f, 0.015f, Color.black);
        HeptagonFire(0.8f, 1.5f, 6, 50f, 0f, 0.015f, Color.black);
        yield return new WaitForSeconds(6.5f);
        CallRandomHeptagonPattern(8);
    }

    /// <summary>
    /// Slow point at corner 1, then small points at 3 and 6 after 1.5 s. The pattern lasts 5.7 s.
    /// </summary>
    IEnumerator HeptagonPattern9()
    {
        HeptagonFire(0.75f, 2f, 1, 55f, 0f, 0.01f, Color.black);
        yield return new WaitForSeconds(1.5f);
        HeptagonFire(1.75f, 1.25f, 3, 36f, 0f, 0.05f, Color.black);
        HeptagonFire(1.75f, 1.25f, 6, 36f, 0f, 0.05f, Color.black);
        yield return new WaitForSeconds(4.2f);
        CallRandomHeptagonPattern(9);
    }

    /// <summary>
    /// Corners 0, 1, 2, 5, 6 at 1.25 s spacing; corners 3 and 4 are skipped. The pattern lasts 7.75
    /// s.
    /// </summary>
    IEnumerator HeptagonPattern10()
    {
        HeptagonFire(1.6f, 0.8f, 0, 45f, 0f, 0.05f, Color.black);
        yield return new WaitForSeconds(1.25f);
        HeptagonFire(1.6f, 0.8f, 1, 45f, 0f, 0.05f, Color.black);
        yield return new WaitForSeconds(1.25f);
        HeptagonFire(1.6f, 0.8f, 2, 45f, 0f, 0.05f, Color.black);
        yield return new WaitForSeconds(1.25f);
        HeptagonFire(1.6f, 0.8f, 5, 45f, 0f, 0.05f, Color.black);
        yield return new WaitForSeconds(1.25f);
        HeptagonFire(1.6f, 0.8f, 6, 45f, 0f, 0.05f, Color.black);
        yield return new WaitForSeconds(2.75f);
        CallRandomHeptagonPattern(10);
    }

    /// <summary>
    /// One random-corner point with maxColorProgress 2.2, then 2 s.
    /// </summary>
    IEnumerator HeptagonPattern11()
    {
        HeptagonFire(2.5f, 2.2f, 45f, 0.01f, 0.03f, Color.black);
        yield return new WaitForSeconds(2f);
        CallRandomHeptagonPattern(11);
    }

    /// <summary>
    /// One large random-corner point at speed 2.2, then 3 s.
    /// </summary>
    IEnumerator HeptagonPattern12()
    {
        HeptagonFire(2.2f, 2.5f, 60f, 0.01f, 0.01f, Color.black);
        yield return new WaitForSeconds(3f);
        CallRandomHeptagonPattern(12);
    }

    /// <summary>
    /// Same structure as HeptagonPattern2, white then black at random corners, with higher speeds.
    /// </summary>
    IEnumerator HeptagonPattern13()
    {
        HeptagonFire(1.2f, 1.1f, 45f, -0.01f, -0.04f, Color.white);
        yield return new WaitForSeconds(2f);
        HeptagonFire(2.2f, 1.1f, 45f, 0.01f, 0.04f, Color.black);
        yield return new WaitForSeconds(2.5f);
        CallRandomHeptagonPattern(13);
    }
    /// <summary>
    /// Same structure as HeptagonPattern3, with higher speeds. The first black point has a slightly
    /// higher maxColorProgress than the second.
    /// </summary>
    IEnumerator HeptagonPattern14()
    {
        HeptagonFire(1.3f, 2.3f, 60f, -0.01f, -0.01f, Color.white);
        yield return new WaitForSeconds(2f);
        yield return new WaitForSeconds(1f);
        HeptagonFire(2.2f, 1.1f, 3, 36f, 0f, 0.05f, Color.black);
        HeptagonFire(2.2f, 1f, 6, 36f, 0f, 0.05f, Color.black);
        yield return new WaitForSeconds(4f);
        CallRandomHeptagonPattern(14);
    }

    /// <summary>
    /// Same values as HeptagonPattern4: one fast small red at a random corner.
    /// </summary>
    IEnumerator HeptagonPattern15()
    {
        HeptagonFire(4f, 1f, 32f, 0f, 0.05f, Color.red);
        yield return new WaitForSeconds(2f);
        CallRandomHeptagonPattern(15);
    }
    /// <summary>
    /// Fast red at a random corner with maxColorProgress 1.3, then 2 s.
    /// </summary>
    IEnumerator HeptagonPattern16()
    {
        HeptagonFire(4f, 1.3f, 45f, 0f, 0.05f, Color.red);
        yield return new WaitForSeconds(2f);
        CallRandomHeptagonPattern(16);
    }

    /// <summary>
    /// Seven points, one per corner, in the order 6, 2, 4, 0, 3, 5, 1, spaced 2 s apart with speeds
    /// of 1, 1.5 or 2. The pattern lasts 16.5 s.
    /// </summary>
    IEnumerator HeptagonPattern17()
    {
        HeptagonFire(2f, 1f, 6, 45f, 0.01f, 0.05f, Color.black);
        yield return new WaitForSeconds(2f);
        HeptagonFire(1f, 2f, 2, 45f, 0.01f, 0.05f, Color.black);
        yield return new WaitForSeconds(2f);
        HeptagonFire(1f, 2f, 4, 45f, 0.01f, 0.05f, Color.black);
        yield return new WaitForSeconds(2f);
        HeptagonFire(2f, 1f, 0, 45f, 0.01f, 0.05f, Color.black);
        yield return new WaitForSeconds(2f);
        HeptagonFire(1.5f, 1.5f, 3, 45f, 0.01f, 0.05f, Color.black);
        yield return new WaitForSeconds(2f);
        HeptagonFire(1f, 2f, 5, 45f, 0.01f, 0.05f, Color.black);
        yield return new WaitForSeconds(2f);
        HeptagonFire(1.5f, 1.5f, 1, 45f, 0.01f, 0.05f, Color.black);
        yield return new WaitForSeconds(4.5f);
        CallRandomHeptagonPattern(17);
    }

    /// <summary>
    /// Red at corner 0. One second later slow black points fire at corners 2 and 5. The pattern
    /// lasts 4 s.
    /// </summary>
    IEnumerator HeptagonPattern18()
    {
        HeptagonFire(3f, 1f, 0, 45f, 0f, 0.05f, Color.red);
        yield return new WaitForSeconds(1f);
        HeptagonFire(0.7f, 1f, 2, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(0.7f, 1f, 5, 45f, 0.01f, 0.05f, Color.black);
        yield return new WaitForSeconds(3f);
        CallRandomHeptagonPattern(18);
    }

    /// <summary>
    /// Three groups, each with two neighbouring black points plus one extra: red at 1 with 3 and 4,
    /// small black at 2 with 4 and 5, then white at 2 with 5 and 6. The groups are 4.5 s and 4.5 s
    /// apart, with a 6.5 s tail.
    /// </summary>
    IEnumerator HeptagonPattern19()
    {
        HeptagonFire(0.6f, 1.25f, 3, 45f, 0f, 0.05f, Color.black);
        HeptagonFire(0.6f, 1.25f, 4, 45f, 0f, 0.05f, Color.black);
        HeptagonFire(1f, 0.5f, 1, 28f, 0f, 0.05f, Color.red);
        yield return new WaitForSeconds(4.5f);
        HeptagonFire(0.7f, 1.25f, 4, 45f, 0f, 0.05f, Color.black);
        HeptagonFire(0.7f, 1.25f, 5, 45f, 0f, 0.05f, Color.black);
        HeptagonFire(1.5f, 0.75f, 2, 32f, 0f, 0.05f, Color.black);
        yield return new WaitForSeconds(4.5f);
        HeptagonFire(0.7f, 1.25f, 5, 45f, 0f, 0.05f, Color.black);
        HeptagonFire(0.7f, 1.25f, 6, 45f, 0f, 0.05f, Color.black);
        HeptagonFire(1f, 1f, 2, 32f, 0f, 0.05f, Color.white);
        yield return new WaitForSeconds(6.5f);
        CallRandomHeptagonPattern(19);
    }

    /// <summary>
    /// White at corner 1, then black at 3 and white at 4 two seconds later. The pattern lasts 4.5
    /// s.
    /// </summary>
    IEnumerator HeptagonPattern20()
    {
        HeptagonFire(1f, 1.1f, 1, 45f, 0f, -0.04f, Color.white);
        yield return new WaitForSeconds(2f);
        HeptagonFire(0.7f, 1.25f, 3, 45f, 0f, 0.05f, Color.black);
        HeptagonFire(1f, 1f, 4, 32f, 0f, 0.05f, Color.white);
        yield return new WaitForSeconds(2.5f);
        CallRandomHeptagonPattern(20);
    }

    /// <summary>
    /// Slow black at corner 0, then a fast red at corner 4 only 0.3 s later. The pattern lasts 2.8
    /// s.
    /// </summary>
    IEnumerator HeptagonPattern21()
    {
        HeptagonFire(0.7f, 1f, 0, 45f, 0.01f, 0.05f, Color.black);
        yield return new WaitForSeconds(0.3f);
        HeptagonFire(3f, 1f, 4, 45f, 0f, 0.05f, Color.red);
        yield return new WaitForSeconds(2.5f);
        CallRandomHeptagonPattern(21);
    }

    /// <summary>
    /// Black 0, white 1 and red 4, each 0.3 s after the last. The pattern lasts 3.1 s.
    /// </summary>
    IEnumerator HeptagonPattern22()
    {
        HeptagonFire(0.7f, 1f, 0, 45f, 0.01f, 0.05f, Color.black);
        yield return new WaitForSeconds(0.3f);
        HeptagonFire(1f, 1.1f, 1, 45f, 0f, -0.04f, Color.white);
        yield return new WaitForSeconds(0.3f);
        HeptagonFire(3f, 1f, 4, 45f, 0f, 0.05f, Color.red);
        yield return new WaitForSeconds(2.5f);
        CallRandomHeptagonPattern(22);
    }

    /// <summary>
    /// Opens with a one-second pause before any fire. Ten points follow in four mixed white and
    /// black groups. The pattern lasts 13.5 s.
    /// </summary>
    IEnumerator HeptagonPattern23()
    {
        yield return new WaitForSeconds(1f);
        HeptagonFire(1.5f, 1f, 1, 45f, 0.01f, -0.05f, Color.white);
        HeptagonFire(1.5f, 1f, 3, 45f, 0.01f, -0.05f, Color.white);
        HeptagonFire(2f, 1f, 0, 45f, 0.01f, 0.05f, Color.black);
        yield return new WaitForSeconds(1.5f);
        HeptagonFire(2f, 1f, 2, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(2f, 1f, 4, 45f, 0.01f, 0.05f, Color.black);
        yield return new WaitForSeconds(5f);
        HeptagonFire(1.5f, 1f, 2, 45f, 0.01f, -0.05f, Color.white);
        HeptagonFire(2f, 1f, 4, 45f, 0.01f, -0.05f, Color.white);
        yield return new WaitForSeconds(2f);
        HeptagonFire(2f, 1f, 0, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(2.3f, 1f, 1, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(2f, 1f, 3, 45f, 0.01f, 0.05f, Color.black);
        yield return new WaitForSeconds(4f);
        CallRandomHeptagonPattern(23);
    }

    /// <summary>
    /// Sixteen points over 22 s: a five-point mixed group, three black, then black with red, two
    /// single reds, and a closing white with three black.
    /// </summary>
    IEnumerator HeptagonPattern24()
    {
        HeptagonFire(2f, 1f, 1, 45f, 0.01f, -0.05f, Color.white);
        HeptagonFire(2f, 1f, 3, 45f, 0.01f, -0.05f, Color.white);
        HeptagonFire(1.5f, 1f, 0, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(1.5f, 1f, 2, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(1.5f, 1f, 4, 45f, 0.01f, 0.05f, Color.black);
        yield return new WaitForSeconds(6f);
        HeptagonFire(1.5f, 1f, 0, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(1.5f, 1f, 1, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(1.5f, 1f, 6, 45f, 0.01f, 0.05f, Color.black);
        yield return new WaitForSeconds(3f);
        HeptagonFire(1.5f, 1f, 3, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(4f, 1f, 2, 45f, 0.01f, 0.05f, Color.red);
        yield return new WaitForSeconds(3f);
        HeptagonFire(4f, 1f, 1, 45f, 0.01f, 0.05f, Color.red);
        yield return new WaitForSeconds(1f);
        HeptagonFire(4f, 1f, 3, 45f, 0.01f, 0.05f, Color.red);
        yield return new WaitForSeconds(3f);
        HeptagonFire(2f, 1f, 1, 45f, 0.01f, -0.05f, Color.white);
        HeptagonFire(1.7f, 1f, 0, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(1.7f, 1f, 6, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(1.7f, 1f, 5, 45f, 0.01f, 0.05f, Color.black);
        yield return new WaitForSeconds(6f);
        CallRandomHeptagonPattern(24);
    }

    /// <summary>
    /// Slow red sweep down corners 4 to 0 half a second apart, then fast small reds at 0, 6, 5, 4 a
    /// second apart. The waits of 1 s and 16 s at the end give a total of 24 s.
    /// </summary>
    IEnumerator HeptagonPattern25()
    {
        HeptagonFire(0.3f, 3.4f, 4, 55f, 0.01f, 0f, Color.red);
        yield return new WaitForSeconds(0.5f);
        HeptagonFire(0.3f, 3.4f, 3, 55f, 0.01f, 0f, Color.red);
        yield return new WaitForSeconds(0.5f);
        HeptagonFire(0.4f, 3.4f, 2, 55f, 0.01f, 0f, Color.red);
        yield return new WaitForSeconds(0.5f);
        HeptagonFire(0.4f, 3.4f, 1, 55f, 0.01f, 0f, Color.red);
        yield return new WaitForSeconds(0.5f);
        HeptagonFire(0.4f, 3.3f, 0, 55f, 0.01f, 0f, Color.red);
        yield return new WaitForSeconds(2f);
        HeptagonFire(4f, 0.5f, 0, 35f, 0.01f, 0f, Color.red);
        yield return new WaitForSeconds(1f);
        HeptagonFire(4f, 0.5f, 6, 35f, 0.01f, 0f, Color.red);
        yield return new WaitForSeconds(1f);
        HeptagonFire(4f, 0.5f, 5, 35f, 0.01f, 0f, Color.red);
        yield return new WaitForSeconds(1f);
        HeptagonFire(4f, 0.5f, 4, 35f, 0.01f, 0f, Color.red);
        yield return new WaitForSeconds(1f);
        yield return new WaitForSeconds(16f);
        CallRandomHeptagonPattern(25);
    }

    /// <summary>
    /// Seven points covering each corner once in three bursts: 0, 3 and 6, then 1, 2 and 4, then 5.
    /// Corners 3 and 4 are white. The pattern lasts 9.9 s.
    /// </summary>
    IEnumerator HeptagonPattern26()
    {
        HeptagonFire(3f, 1f, 0, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(2f, 1f, 3, 45f, 0.01f, -0.05f, Color.white);
        HeptagonFire(3f, 1f, 6, 45f, 0.01f, 0.05f, Color.black);
        yield return new WaitForSeconds(1.9f);
        HeptagonFire(2f, 1f, 1, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(2f, 1f, 2, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(1f, 1f, 4, 45f, 0.01f, -0.05f, Color.white);
        yield return new WaitForSeconds(1f);
        HeptagonFire(3f, 1f, 5, 45f, 0.01f, 0.05f, Color.black);
        yield return new WaitForSeconds(7f);
        CallRandomHeptagonPattern(26);
    }

    /// <summary>
    /// Large black at 0, 2, 4 a second apart; white at 1 and 3; black at 0, 2, 4; then black at 1
    /// and 3 with small reds at 5 and 6. Twelve points over 23.2 s.
    /// </summary>
    IEnumerator HeptagonPattern27()
    {
        HeptagonFire(2f, 2.3f, 0, 60f, 0.01f, 0f, Color.black);
        yield return new WaitForSeconds(1f);
        HeptagonFire(1.5f, 2.3f, 2, 60f, 0.01f, 0f, Color.black);
        yield return new WaitForSeconds(1f);
        HeptagonFire(1f, 2.3f, 4, 60f, 0.01f, 0f, Color.black);
        yield return new WaitForSeconds(5f);
        HeptagonFire(1.5f, 1f, 1, 45f, 0.01f, -0.05f, Color.white);
        HeptagonFire(1.5f, 1f, 3, 45f, 0.01f, -0.05f, Color.white);
        yield return new WaitForSeconds(4.2f);
        HeptagonFire(3f, 1f, 0, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(2f, 1f, 2, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(2f, 1f, 4, 45f, 0.01f, 0.05f, Color.black);
        yield return new WaitForSeconds(5f);
        HeptagonFire(2f, 1f, 1, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(2f, 1f, 3, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(3f, 0.5f, 5, 35f, 0.01f, 0f, Color.red);
        HeptagonFire(3f, 0.5f, 6, 35f, 0.01f, 0f, Color.red);
        yield return new WaitForSeconds(7f);
        CallRandomHeptagonPattern(27);
    }

    /// <summary>
    /// Three waves of seven points, one per corner, each with one white: at corner 6 in the first
    /// two waves and corner 1 in the last. The waves are 3.6 s apart with a 10 s tail, and each
    /// needs seven free points at once.
    /// </summary>
    IEnumerator HeptagonPattern28()
    {
        HeptagonFire(1f, 1f, 0, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(1f, 1f, 1, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(1f, 1f, 2, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(1f, 1f, 3, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(1f, 1f, 4, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(1f, 1f, 5, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(1f, 1f, 6, 45f, 0.01f, -0.05f, Color.white);
        yield return new WaitForSeconds(3.6f);
        HeptagonFire(1f, 1f, 0, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(1f, 1f, 1, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(1f, 1f, 2, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(1f, 1f, 3, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(1f, 1f, 4, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(1f, 1f, 5, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(1f, 1f, 6, 45f, 0.01f, -0.05f, Color.white);
        yield return new WaitForSeconds(3.6f);
        HeptagonFire(1f, 1f, 0, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(1f, 1f, 6, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(1f, 1f, 2, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(1f, 1f, 3, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(1f, 1f, 4, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(1f, 1f, 5, 45f, 0.01f, 0.05f, Color.black);
        HeptagonFire(1f, 1f, 1, 45f, 0.01f, -0.05f, Color.white);
        yield return new WaitForSeconds(10f);
        CallRandomHeptagonPattern(28);
    }
    #endregion 이하 7각형 Hard
    #region 이하 원 패턴들.
    /// <summary>
    /// One point at a random circle angle, then 2.5 s. The random pick keeps it off the opposite of
    /// earlier circle points.
    /// </summary>
    IEnumerator CirclePattern0()
    {
        CircleFire(2.4f, 1f, 45f, 0.1f, 0.05f, Color.black);
        yield return new WaitForSeconds(2.5f);
        CallRandomCirclePattern(0);
    }

    /// <summary>
    /// One large, slower point at a random angle, then 2.5 s.
    /// </summary>
    IEnumerator CirclePattern1()
    {
        CircleFire(1.2f, 2f, 60f, 0.1f, 0.01f, Color.black);
        yield return new WaitForSeconds(2.5f);
        CallRandomCirclePattern(1);
    }

    /// <summary>
    /// One white point, with negative forces, at a random angle, then 2.5 s.
    /// </summary>
    IEnumerator CirclePattern2()
    {
        CircleFire(1.2f, 1f, 45f, -0.01f, -0.05f, Color.white);
        yield return new WaitForSeconds(2.5f);
        CallRandomCirclePattern(2);
    }
    /// <summary>
    /// One large, slow white point at a random angle, then 2.5 s.
    /// </summary>
    IEnumerator CirclePattern3()
    {
        CircleFire(0.7f, 2.3f, 60f, -0.01f, -0.1f, Color.white);
        yield return new WaitForSeconds(2.5f);
        CallRandomCirclePattern(3);
    }
    /// <summary>
    /// One fast, small red point at a random angle, then 2.5 s.
    /// </summary>
    IEnumerator CirclePattern4()
    {
        CircleFire(4f, 0.5f, 32f, 0.1f, 0.05f, Color.red);
        yield return new WaitForSeconds(2.5f);
        CallRandomCirclePattern(4);
    }
    /// <summary>
    /// One black point at speed 1 with maxColorProgress 2, followed by a short 1.6 s pause.
    /// </summary>
    IEnumerator CirclePattern5()
    {
        CircleFire(1f, 2f, 45f, 0.1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1.6f);
        CallRandomCirclePattern(5);
    }

    /// <summary>
    /// One very large, slow white point, then 2 s.
    /// </summary>
    IEnumerator CirclePattern6()
    {
        CircleFire(0.7f, 3f, 64f, -0.05f, -0.025f, Color.white);
        yield return new WaitForSeconds(2f);
        CallRandomCirclePattern(6);
    }

    /// <summary>
    /// One fast small red point with maxColorProgress 0.3, then 2 s.
    /// </summary>
    IEnumerator CirclePattern7()
    {
        CircleFire(4f, 0.3f, 32f, 0.1f, 0.05f, Color.red);
        yield return new WaitForSeconds(2f);
        CallRandomCirclePattern(7);
    }

    /// <summary>
    /// A random angle, then two +30 steps half a second apart, giving an arc such as 100, 130, 160.
    /// The pattern lasts 5 s.
    /// </summary>
    IEnumerator CirclePattern8()
    {
        CircleFire(0.5f, 2f, 45f, 0.1f, 0.05f, Color.black);
        yield return new WaitForSeconds(0.5f);
        CircleFire(0.5f, 2f, 30, 45f, 0.1f, 0.05f, Color.black);
        yield return new WaitForSeconds(0.5f);
        CircleFire(0.5f, 2f, 30, 45f, 0.1f, 0.05f, Color.black);
        yield return new WaitForSeconds(4f);
        CallRandomCirclePattern(8);
    }

    /// <summary>
    /// Blue random angle, then two +120 steps 0.7 s apart. This spreads three points evenly, such
    /// as 10, 130, 250. The pattern lasts 6.4 s.
    /// </summary>
    IEnumerator CirclePattern9()
    {
        CircleFire(0.4f, 1.6f, 45f, 0.35f, 0.05f, Color.blue);
        yield return new WaitForSeconds(0.7f);
        CircleFire(0.4f, 1.6f, 120, 45f, 0.35f, 0.05f, Color.blue);
        yield return new WaitForSeconds(0.7f);
        CircleFire(0.4f, 1.6f, 120, 45f, 0.35f, 0.05f, Color.blue);
        yield return new WaitForSeconds(5f);
        CallRandomCirclePattern(9);
    }

    /// <summary>
    /// Two blue points in the same frame, the second exactly opposite the first. This works because
    /// the relative overload skips the opposite-angle check.
    /// </summary>
    IEnumerator CirclePattern10()
    {
        CircleFire(1f, 1f, 45f, 0.35f, 0.05f, Color.blue);
        CircleFire(1f, 1f, 180, 45f, 0.35f, 0.05f, Color.blue);
        yield return new WaitForSeconds(2.2f);
        CallRandomCirclePattern(10);
    }
    /// <summary>
    /// Red random angle, then seven +30 steps every half second. This gives eight points across 210
    /// degrees, for example 0 to 210. The pattern lasts 7 s.
    /// </summary>
    IEnumerator CirclePattern11()
    {
        CircleFire(1.7f, 0.6f, 32f, 0.1f, 0.05f, Color.red);
        yield return new WaitForSeconds(0.5f);
        CircleFire(1.7f, 0.6f, 30, 32f, 0.1f, 0.05f, Color.red);
        yield return new WaitForSeconds(0.5f);
        CircleFire(1.7f, 0.6f, 30, 32f, 0.1f, 0.05f, Color.red);
        yield return new WaitForSeconds(0.5f);
        CircleFire(1.7f, 0.6f, 30, 32f, 0.1f, 0.05f, Color.red);
        yield return new WaitForSeconds(0.5f);
        CircleFire(1.7f, 0.6f, 30, 32f, 0.1f, 0.05f, Color.red);
        yield return new WaitForSeconds(0.5f);
        CircleFire(1.7f, 0.6f, 30, 32f, 0.1f, 0.05f, Color.red);
        yield return new WaitForSeconds(0.5f);
        CircleFire(1.7f, 0.6f, 30, 32f, 0.1f, 0.05f, Color.red);
        yield return new WaitForSeconds(0.5f);
        CircleFire(1.7f, 0.6f, 30, 32f, 0.1f, 0.05f, Color.red);
        yield return new WaitForSeconds(3.5f);
        CallRandomCirclePattern(11);
    }

    /// <summary>
    /// Black random angle, then seven +30 steps every second, also spanning 210 degrees. The
    /// pattern lasts 12 s.
    /// </summary>
    IEnumerator CirclePattern12()
    {
        CircleFire(1.2f, 1.1f, 45f, 0.1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        CircleFire(1.2f, 1.1f, 30, 45f, 0.1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        CircleFire(1.2f, 1.1f, 30, 45f, 0.1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        CircleFire(1.2f, 1.1f, 30, 45f, 0.1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        CircleFire(1.2f, 1.1f, 30, 45f, 0.1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        CircleFire(1.2f, 1.1f, 30, 45f, 0.1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        CircleFire(1.2f, 1.1f, 30, 45f, 0.1f, 0.05f, Color.black);
        yield return new WaitForSeconds(1f);
        CircleFire(1.2f, 1.1f, 30, 45f, 0.1f, 0.05f, Color.black);
        yield return new WaitForSeconds(5f);
        CallRandomCirclePattern(12);
    }

    /// <summary>
    /// Offsets of +30 and -30 in turn, so eight points alternate between just two angles: a, a+30,
    /// a, a+30 and so on. The last two are black. The pattern lasts 9.25 s.
    /// </summary>
    IEnumerator CirclePattern13()
    {
        CircleFire(1.8f, 1.6f, 32f, 0.1f, 0.05f, Color.red);
        yield return new WaitForSeconds(0.75f);
        CircleFire(1.8f, 1.6f, 30, 32f, 0.1f, 0.05f, Color.red);
        yield return new WaitForSeconds(0.75f);
        CircleFire(1.6f, 1.2f, -30, 32f, 0.1f, 0.05f, Color.red);
        yield return new WaitForSeconds(0.75f);
        CircleFire(1.6f, 1.2f, 30, 32f, 0.1f, 0.05f, Color.red);
        yield return new WaitForSeconds(0.75f);
        CircleFire(1.4f, 0.8f, -30, 32f, 0.1f, 0.05f, Color.red);
        yield return new WaitForSeconds(0.75f);
        CircleFire(1.4f, 0.8f, 30, 32f, 0.1f, 0.05f, Color.red);
        yield return new WaitForSeconds(0.75f);
        CircleFire(1f, 3f, -30, 45f, 0.1f, 0.05f, Color.black);
        yield return new WaitForSeconds(0.75f);
        CircleFire(1f, 3f, 30, 45f, 0.1f, 0.05f, Color.black);
        yield return new WaitForSeconds(4f);
        CallRandomCirclePattern(13);
    }

    /// <summary>
    /// Offsets of +80 and -40 cycle through three angles: a, a+80, a+40, a, and so on.
    /// maxColorProgress steps down from 1.45 to 1 across twelve points. The pattern lasts 7.1 s.
    /// </summary>
    IEnumerator CirclePattern14()
    {
        CircleFire(1.2f, 1.45f, 45f, 0.1f, 0.05f, Color.black);
        CircleFire(1.2f, 1.45f, 80, 45f, 0.1f, 0.05f, Color.black);
        yield return new WaitForSeconds(0.4f);
        CircleFire(1.2f, 1.45f, -40, 45f, 0.1f, 0.05f, Color.black);
        yield return new WaitForSeconds(0.4f);
        CircleFire(1.2f, 1.3f, -40, 45f, 0.1f, 0.05f, Color.black);
        CircleFire(1.2f, 1.3f, 80, 45f, 0.1f, 0.05f, Color.black);
        yield return new WaitForSeconds(0.7f);
        CircleFire(1.2f, 1.3f, -40, 45f, 0.1f, 0.05f, Color.black);
        yield return new WaitForSeconds(0.4f);
        CircleFire(1.2f, 1.15f, -40, 45f, 0.1f, 0.05f, Color.black);
        CircleFire(1.2f, 1.15f, 80, 45f, 0.1f, 0.05f, Color.black);
        yield return new WaitForSeconds(0.4f);
        CircleFire(1.2f, 1.15f, -40, 45f, 0.1f, 0.05f, Color.black);
        yield return new WaitForSeconds(0.4f);
        CircleFire(1.2f, 1f, -40, 45f, 0.1f, 0.05f, Color.black);
        CircleFire(1.2f, 1f, 80, 45f, 0.1f, 0.05f, Color.black);
        yield return new WaitForSeconds(0.4f);
        CircleFire(1.2f, 1f, -40, 45f, 0.1f, 0.05f, Color.black);
        yield return new WaitForSeconds(4f);
        CallRandomCirclePattern(14);
    }

    /// <summary>
    /// Three white points 120 degrees apart in one frame, then 8 s.
    /// </summary>
    IEnumerator CirclePattern15()
    {
        CircleFire(1f, 2f, 64f, -0.0425f, -0.025f, Color.white);
        CircleFire(1f, 2f, 120, 64f, -0.0425f, -0.025f, Color.white);
        CircleFire(1f, 2f, 120, 64f, -0.0425f, -0.025f, Color.white);
        yield return new WaitForSeconds(8f);
        CallRandomCirclePattern(15);
    }

    /// <summary>
    /// Two white points opposite each other in one frame, then 4 s.
    /// </summary>
    IEnumerator CirclePattern16()
    {
        CircleFire(0.7f, 2.3f, 64f, -0.0425f, -0.025f, Color.white);
        CircleFire(0.7f, 2.3f, 180, 64f, -0.0425f, -0.025f, Color.white);
        yield return new WaitForSeconds(4f);
        CallRandomCirclePattern(16);
    }

    /// <summary>
    /// One very slow, large point with maxColorProgress 4.5, then 2.2 s.
    /// </summary>
    IEnumerator CirclePattern17()
    {
        CircleFire(0.4f, 4.5f, 65f, 0.025f, 0.00125f, Color.black);
        yield return new WaitForSeconds(2.2f);
        CallRandomCirclePattern(17);
    }

    /// <summary>
    /// Six blue points 60 degrees apart in one frame, which needs six free pool entries. The next
    /// pattern follows 10 s later.
    /// </summary>
    IEnumerator CirclePattern18()
    {
        CircleFire(0.45f, 1f, 45f, 0.35f, 0.05f, Color.blue);
        CircleFire(0.45f, 1f, 60, 45f, 0.35f, 0.05f, Color.blue);
        CircleFire(0.45f, 1f, 60, 45f, 0.35f, 0.05f, Color.blue);
        CircleFire(0.45f, 1f, 60, 45f, 0.35f, 0.05f, Color.blue);
        CircleFire(0.45f, 1f, 60, 45f, 0.35f, 0.05f, Color.blue);
        CircleFire(0.45f, 1f, 60, 45f, 0.35f, 0.05f, Color.blue);
        yield return new WaitForSeconds(10f);
        CallRandomCirclePattern(18);
    }

    /// <summary>
    /// One fast blue point with decreaseForce 0.4, then 2 s.
    /// </summary>
    IEnumerator CirclePattern19()
    {
        CircleFire(4f, 1.5f, 45f, 0.05f, 0.4f, Color.blue);
        yield return new WaitForSeconds(2f);
        CallRandomCirclePattern(19);
    }

    /// <summary>
    /// Four points 90 degrees apart in one frame: blue, black, white and a faster red. The pattern
    /// lasts 5 s.
    /// </summary>
    IEnumerator CirclePattern20()
    {
        CircleFire(1f, 1f, 45f, 0.35f, 0.3f, Color.blue);
        CircleFire(1f, 1f, 90, 45f, 0.01f, 0.05f, Color.black);
        CircleFire(1f, 1f, 90, 45f, -0.01f, -0.035f, Color.white);
        CircleFire(2f, 0.5f, 90, 45f, 0.01f, 0.05f, Color.red);
        yield return new WaitForSeconds(5f);
        CallRandomCirclePattern(20);
    }

    /// <summary>
    /// Black at a random angle plus two large white points 120 and 240 degrees further round, then
    /// 8 s.
    /// </summary>
    IEnumerator CirclePattern21()
    {
        CircleFire(1f, 2.3f, 45f, 0.01f, 0.05f, Color.black);
        CircleFire(1f, 2.3f, 120, 64f, -0.05f, -0.025f, Color.white);
        CircleFire(1f, 2.3f, 120, 64f, -0.05f, -0.025f, Color.white);
        yield return new WaitForSeconds(8f);
        CallRandomCirclePattern(21);
    }

    /// <summary>
    /// Black at angle a, white at a+30 and red at a+150, all in one frame. The pattern lasts 6.5 s.
    /// </summary>
    IEnumerator CirclePattern22()
    {
        CircleFire(1f, 2.3f, 45f, 0.01f, 0.05f, Color.black);
        CircleFire(1f, 2.3f, 30, 45f, -0.05f, -0.025f, Color.white);
        CircleFire(2f, 1.25f, 120, 38f, 0.05f, 0.025f, Color.red);
        yield return new WaitForSeconds(6.5f);
        CallRandomCirclePattern(22);
    }

    /// <summary>
    /// Black at angle a, then 0.3 s later two slow blue points at a+140 and a+240. The next pattern
    /// follows 5 s later.
    /// </summary>
    IEnumerator CirclePattern23()
    {
        CircleFire(1f, 2.3f, 45f, 0.01f, 0.05f, Color.black);
        yield return new WaitForSeconds(0.3f);
        CircleFire(0.2f, 1f, 140, 45f, 0.35f, 0.05f, Color.blue);
        CircleFire(0.2f, 1f, 100, 45f, 0.35f, 0.05f, Color.blue);
        yield return new WaitForSeconds(5f);
        CallRandomCirclePattern(23);
    }
    #endregion 이상 원 패턴들.
    /// <summary>
    /// Sets the score back to 0 through Scoreboard and calls ResetAll on every point in the pool,
    /// whether active or not.
    /// </summary>
    public void ResetAll()
    {
        Scoreboard.Instance.SetPoint(0);
        for(int i = 0; i < points.Length; i++)
        {
            points[i].ResetAll();
        }
    }

    /// <summary>
    /// Stops every coroutine on this component, including pattern chains, gold rounds, tutorial
    /// steps and WaitUntilClear loops. It then deactivates each point whose coloring has not
    /// finished, so only fully colored points stay visible.
    /// </summary>
    public void DisableExceptColored()
    {
        // This runs before the loop, so no coroutine can fire a new point into the pool while it
        // is being cleared.
        StopAllCoroutines();
        foreach (Point p in points)
        {
            if (p.ColorProgress < p.MaxColorProgress)
                p.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Calls Disable on up to num active, fully colored points, taking the first in pool order. If
    /// fewer qualify, the remaining array slots stay null and are skipped. Example: num 3 with two
    /// colored points disables those two.
    /// </summary>
    public void DisableColored(int num)
    {
        Point[] colored = new Point[num];
        int count = 0;

        foreach (Point p in points)
        {
            if (p.gameObject.activeSelf && p.ColorProgress >= p.MaxColorProgress)
            {
                colored[count] = p;
                count++;
                // Stops scanning once num points are collected, so later colored points are left
                // as they are.
                if (count == num)
                    break;
            }
        }

        foreach (Point p in colored)
        {
            if (p != null)
                p.Disable();
        }
    }
}
