/*
 * Runs one enemy point, from spawn to exit. Its Polygon and Circle activate overloads place it on
 * the arena edge and aim it at the origin, then run a movement coroutine. While moving, wind can
 * change its speed, which eases back toward the starting speed. Coloring raises ColorProgress
 * until it reaches MaxColorProgress. A point that reaches the center uncoloured ends the game,
 * unless it carries gold. A fully coloured point scores, turns into a falling physics body and is
 * disabled once it drops below the screen.
 */
using System.Diagnostics;
using System.Collections;
using UnityEngine;

public class Point : MonoBehaviour {
    [SerializeField]
    private SpriteRenderer spriteRenderer;
    [SerializeField]
    private Rigidbody2D rigid;
    [SerializeField]
    private Collider2D col;
    [SerializeField]
    private SpriteRenderer effectRenderer;

    /// <summary>
    /// Each iterator is created once in Awake. StartCoroutine therefore resumes the same iterator,
    /// not a fresh one.
    /// </summary>
    private IEnumerator movePolygon, moveCircle;
    /// <summary>
    /// Measures time since the last wind push; speed recovery begins once more than 200 ms have
    /// passed.
    /// </summary>
    private Stopwatch stopwatch = new Stopwatch();
    private WaitForSeconds delay = new WaitForSeconds(0.01f);
    private float increaseForce;
    private float decreaseForce;
    private int degree;
    private float speed;
    /// <summary>
    /// The speed set at activation, which wind recovery returns to.
    /// </summary>
    private float speedOrigin;
    private Color colorOrigin;
    private TextMesh text;
    private int goldNum;
    /// <summary>
    /// Flipped on every partial coloring step, so the hit sound plays on every other call.
    /// </summary>
    private bool isPlaySound;

    public Vector2 Vector {
        get;
        set;
    }
    public float ColorProgress {
        get;
        set;
    }
    public float MaxColorProgress {
        get;
        private set;
    }
    public bool IsCleared {
        get;
        private set;
    }
    public SpriteRenderer Renderer {
        get {
            return spriteRenderer;
        }
    }

    /// <summary>
    /// Stops the polygon movement coroutine, frees this point's spawn angle in PointManager, and
    /// deactivates the object.
    /// </summary>
    public void ResetAll() {
        StopCoroutine(movePolygon);
        PointManager.Instance.DegreeList.Remove(degree);
        ColorProgress = 0f;
        gameObject.SetActive(false);
    }

    private void OnEnable() {
        isPlaySound = true;
    }

    private void Awake() {
        text = transform.Find("Text").GetComponent<TextMesh>();
        movePolygon = Move(false);
        moveCircle = Move(true);
    }

    /// <summary>
    /// Below y = -982.5 a point has fallen out of view after being coloured, so it is returned to
    /// its inactive state.
    /// </summary>
    private void Update() {
        if(transform.position.y < -982.5f) {
            Disable();
        }
    }

    /// <summary>
    /// "NoEnemy" fires the no-enemy effect while uses remain and only for an uncoloured point with
    /// no gold.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision) {
        if(collision.CompareTag("NoEnemy")) {
            if(ItemManager.noEnemy > ItemManager.Instance.noEnemyCount) {
                if(ColorProgress < MaxColorProgress) {
                    if(goldNum == 0) {
                        CircleWindUI.Instance.FireNoEnemy();
                    }
                }
            }
        }

        // An uncoloured normal point at the center ends the game; an uncoloured gold point instead
        // pays its gold and leaves.
        if(collision.CompareTag("Center")) {
            if(ColorProgress < MaxColorProgress) {    
                if(goldNum == 0) {
                    Scoreboard.Instance.StartCoroutine(Scoreboard.Instance.GameOver());
                } else {
                    GoldManager.Instance.AddGold(goldNum);
                    PointManager.Instance.DegreeList.Remove(degree);
                    Disable();
                }
            }
        }
    }

    /// <summary>
    /// Circle points move through the Rigidbody2D and polygon points through the Transform; both
    /// step every 0.01 s.
    /// </summary>
    private IEnumerator Move(bool isCircle) {
        while(true) {
            if(isCircle) {
                rigid.MovePosition(rigid.position + Vector * speed);
            } else {
                transform.Translate(Vector * speed);
            }

            // Stopwatch.Stop doesn't clear the elapsed time, so recovery keeps running each step
            // until speed equals speedOrigin.
            if(stopwatch.ElapsedMilliseconds > 200) {
                stopwatch.Stop();
                // Moves by RecoverSpeed each step and clamps at the origin. From 2.5 toward 2 with
                // RecoverSpeed 0.2 it goes 2.3, 2.1, then 2.0.
                if(speed > speedOrigin) {
                    speed -= PointManager.Instance.RecoverSpeed;
                    if(speed < speedOrigin) {
                        speed = speedOrigin;
                    }
                } else if(speed < speedOrigin) {
                    speed += PointManager.Instance.RecoverSpeed;
                    if(speed > speedOrigin) {
                        speed = speedOrigin;
                    }
                }
            }

            yield return delay;
        }
    }

    /// <summary>
    /// Restarting the stopwatch delays recovery until 200 ms after the latest push.
    /// </summary>
    public void IncreaseSpeed() {
        stopwatch.Reset();
        stopwatch.Start();
        // increaseForce already includes the ×15 or ×4.65 from activation. A polygon argument of
        // 0.1 adds 1.5 × the item factor.
        speed += increaseForce * ItemManager.windIncreaseForce;
    }

    public void DecreaseSpeed() {
        stopwatch.Reset();
        stopwatch.Start();
        speed -= decreaseForce * ItemManager.windDecreaseForce;
    }

    /// <summary>
    /// Restores the pre-spawn look and physics: black color, default sprite, kinematic body with
    /// zero velocity, trigger collider. It also clears gold and progress.
    /// </summary>
    public void Disable() {
        gameObject.SetActive(false);
        goldNum = 0;
        ColorProgress = 0f;
        spriteRenderer.color = Color.black;
        rigid.bodyType = RigidbodyType2D.Kinematic;
        rigid.velocity = Vector2.zero;
        col.isTrigger = true;
        effectRenderer.color = Color.black;
        transform.rotation = Quaternion.identity;
        spriteRenderer.sprite = PointManager.Instance.Point;
    }

    /// <summary>
    /// Once full, it plays the clear or gold sound and marks the point cleared, clearing the label
    /// only for a non-gold point.
    /// </summary>
    public void PlaySound() {
        if(ColorProgress >= MaxColorProgress) {
            if(goldNum == 0) {
                text.text = string.Empty;
                AudioManager.Instance.Clear.Play();
            } else {
                AudioManager.Instance.Gold.Play();
            }
            IsCleared = true;
        } else {
            if(isPlaySound) {
                if(!IsCleared) {
                    AudioManager.Instance.Sound.Play();
                }
            }

            isPlaySound = !isPlaySound;
        }
    }

    public void ColorSelf(Color color, float coloringSpeed, bool isNoEnemy) {
        if(ColorProgress >= MaxColorProgress) return;
        // ExtremeMultiplier scales each step.
        ColorProgress += coloringSpeed * PointManager.Instance.ExtremeMultiplier;
        // With MaxColorProgress 10, a step of 2 and a multiplier of 1, three calls give 6/10 = 60%
        // of the way to the target color; the fifth call completes it.
        spriteRenderer.color = Color.Lerp(colorOrigin, color, ColorProgress / MaxColorProgress);

        if(ColorProgress >= MaxColorProgress) {
            ColorPoint(color, isNoEnemy);
        }

        PlaySound();
    }

    /// <summary>
    /// Shows "+N" above the point for 0.75 s.
    /// </summary>
    private IEnumerator PrintGold() {
        text.text = $"+{goldNum}";
        yield return new WaitForSeconds(0.75f);
        text.text = string.Empty;
    }

    /// <summary>
    /// Completes a point: pays any gold and leaves the movement loop. It frees the spawn angle,
    /// updates counters, and turns the point into a dynamic body that falls.
    /// </summary>
    public void ColorPoint(Color color, bool isNoEnemy) {
        if(goldNum > 0) {
            StartCoroutine(PrintGold());
            GoldManager.Instance.AddGold(goldNum);
        }

        // Keeps only the hue of the painting color and stores a dark variant with saturation and
        // value 0.24.
        Color.RGBToHSV(color, out float h, out _, out _);
        PointManager.Instance.LastColor = Color.HSVToRGB(h, 0.24f, 0.24f);

        StopCoroutine(movePolygon);
        StopCoroutine(moveCircle);
        PointManager.Instance.DegreeList.Remove(degree);

        // Counted only after PointLimit has begun its checks; PointLimit reads the count every 10
        // s to lower its edge.
        if(PointLimit.Instance.IsStartCheck) {
            PointLimit.Instance.PointCount++;
        }
        // A coloring caused by the no-enemy effect doesn't add score.
        if(!isNoEnemy) {
            Scoreboard.Instance.SetPoint(Scoreboard.Instance.Score + 1);
            CircleWindUI.Instance.UpdateRequire();
        }

        // A random sideways velocity between -2 and 2 lets the point fall off and collide, as the
        // collider is no longer a trigger.
        rigid.bodyType = RigidbodyType2D.Dynamic;
        rigid.velocity = new Vector2(Random.Range(-2f, 2f), 0f);
        col.isTrigger = false;
        effectRenderer.color = spriteRenderer.color;

        // Runs on PointManager so the coroutine isn't tied to this point's object.
        PointManager.Instance.StartCoroutine(PointManager.Instance.NewRecord());

        if(PlayerPrefs.GetInt("VisualFX") == 1) {
            spriteRenderer.sprite = PointManager.Instance.NeonPoint;
        } else {
            spriteRenderer.sprite = PointManager.Instance.VisualOffNeonPoint;
        }
    }

    /// <summary>
    /// Spawns at the "Color{position}" child of pointPosition and heads toward the origin. Wind
    /// forces are scaled by 15, and speedOrigin equals the starting speed.
    /// </summary>
    public void PolygonActive(Transform pointPosition, float speed, int position, float maxColorProgress, float size, float increaseForce, float decreaseForce, Color color) {
        IsCleared = false;
        this.speed = speed * PointManager.Instance.ExtremeMultiplier;
        this.increaseForce = increaseForce * 15f;
        this.decreaseForce = decreaseForce * 15f;
        MaxColorProgress = maxColorProgress;
        speedOrigin = speed * PointManager.Instance.ExtremeMultiplier;
        goldNum = 0;

        transform.position = pointPosition.Find($"Color{position}").position;
        // The negated normalized position always points at the world origin.
        Vector = -transform.position.normalized;
        transform.localScale = new Vector2(size, size);
        spriteRenderer.color = color;
        spriteRenderer.sprite = PointManager.Instance.Point;
        colorOrigin = color;

        gameObject.SetActive(true);
        StartCoroutine(movePolygon);
    }

    /// <summary>
    /// Same as the overload above, but the point carries gold, which is paid on coloring or at the
    /// center.
    /// </summary>
    public void PolygonActive(Transform pointPosition, float speed, int position, float maxColorProgress, float size, float increaseForce, float decreaseForce, Color color, int gold) {
        IsCleared = false;
        this.speed = speed * PointManager.Instance.ExtremeMultiplier;
        this.increaseForce = increaseForce * 15f;
        this.decreaseForce = decreaseForce * 15f;
        goldNum = gold;
        MaxColorProgress = maxColorProgress;
        speedOrigin = speed * PointManager.Instance.ExtremeMultiplier;
        spriteRenderer.sprite = PointManager.Instance.Point;

        transform.position = pointPosition.Find($"Color{position}").position;
        Vector = -transform.position.normalized;
        transform.localScale = new Vector2(size, size);
        spriteRenderer.color = color;
        colorOrigin = color;

        gameObject.SetActive(true);
        StartCoroutine(movePolygon);
    }

    /// <summary>
    /// Spawns on a circle of radius 445 at the given angle in degrees. At 90 this is (0, 445),
    /// moving along (0, -1). Wind forces are scaled by 4.65, and the angle is kept so it can be
    /// removed from DegreeList later.
    /// </summary>
    public void CircleActive(float speed, int degree, float maxColorProgress, float size, float increaseForce, float decreaseForce, Color color) {
        IsCleared = false;
        this.degree = degree;
        this.speed = speed * PointManager.Instance.ExtremeMultiplier;
        this.increaseForce = increaseForce * 4.65f;
        this.decreaseForce = decreaseForce * 4.65f;
        MaxColorProgress = maxColorProgress;
        speedOrigin = speed * PointManager.Instance.ExtremeMultiplier;
        spriteRenderer.sprite = PointManager.Instance.Point;
        goldNum = 0;

        float x = 445f * Mathf.Cos(degree * Mathf.Deg2Rad);
        float y = 445f * Mathf.Sin(degree * Mathf.Deg2Rad);

        transform.position = new Vector2(x, y);
        Vector = -transform.position.normalized;
        transform.localScale = new Vector2(size, size);
        spriteRenderer.color = color;
        colorOrigin = color;

        gameObject.SetActive(true);
        StartCoroutine(moveCircle);
    }

    /// <summary>
    /// Gold-carrying variant of the circle spawn.
    /// </summary>
    public void CircleActive(float speed, int degree, float maxColorProgress, float size, float increaseForce, float decreaseForce, Color color, int gold) {
        IsCleared = false;
        this.degree = degree;
        this.speed = speed * PointManager.Instance.ExtremeMultiplier;
        this.increaseForce = increaseForce * 4.65f;
        this.decreaseForce = decreaseForce * 4.65f;
        MaxColorProgress = maxColorProgress;
        speedOrigin = speed * PointManager.Instance.ExtremeMultiplier;
        spriteRenderer.sprite = PointManager.Instance.Point;
        goldNum = gold;

        float x = 445f * Mathf.Cos(degree * Mathf.Deg2Rad);
        float y = 445f * Mathf.Sin(degree * Mathf.Deg2Rad);

        transform.position = new Vector2(x, y);
        Vector = -transform.position.normalized;
        transform.localScale = new Vector2(size, size);
        spriteRenderer.color = color;
        colorOrigin = color;

        gameObject.SetActive(true);
        StartCoroutine(moveCircle);
    }
}
