using System.Collections;
using UnityEngine;

/// <summary>
/// Pooled wind shot. It flies from where it is fired towards and across the arena center, colors
/// the points it touches and goes back to the pool once it has flown its range.
/// </summary>
public class Wind : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer spriteRenderer;

    /// <summary>
    /// Distance flown before the wind is disabled, scaled by ItemManager.windRange.
    /// </summary>
    [SerializeField]
    private float range;

    private WaitForSeconds delay = new WaitForSeconds(0.01f);
    private Vector2 moveVector;
    private Color color;
    private float speed;
    private float coloringSpeed;
    private bool isNoEnemy;

    public Place Place { get; private set; }
    public Vector2 MoveVectorOrigin { get; private set; }
    public Color ColorOrigin { get; private set; }

    public void Active(Color color, Vector2 position, float angle, Place place)
    {
        Place = place;
        speed = WindManager.Instance.Speed;
        coloringSpeed = WindManager.Instance.ColoringSpeed;
        isNoEnemy = false;
        Fire(color, position, angle);
    }

    /// <summary>
    /// A circle wind fills every point it touches at once. A free one (no-enemy item) adds no score.
    /// </summary>
    public void CircleWindActive(Color color, Vector2 position, float angle)
    {
        Place = Place.CircleWind;
        speed = WindManager.Instance.CircleWindSpeed;
        isNoEnemy = CircleWindUI.Instance.IsNoEnemy;
        Fire(color, position, angle);
    }

    private void Fire(Color color, Vector2 position, float angle)
    {
        transform.position = position;
        transform.rotation = Quaternion.Euler(0f, 0f, angle);
        // The direction to the origin, which is the arena center.
        MoveVectorOrigin = -position.normalized;
        ColorOrigin = color;
        moveVector = MoveVectorOrigin;
        this.color = color;
        spriteRenderer.color = color;

        gameObject.SetActive(true);
        StartCoroutine(Move());
    }

    /// <summary>
    /// Called by Center when this primary wind meets a secondary one: it takes the secondary's
    /// direction and rotation, mixes the two colors and colors faster.
    /// </summary>
    public void ChangeToSynthesisWind(Vector2 vector, Color color, Quaternion rotation)
    {
        moveVector = vector;
        transform.rotation = rotation;
        this.color = Color.Lerp(ColorOrigin, color, 0.5f);
        spriteRenderer.color = this.color;
        coloringSpeed = WindManager.Instance.HapColoringSpeed;
    }

    private IEnumerator Move()
    {
        for (float flown = 0f; flown < range * ItemManager.windRange; flown += speed)
        {
            transform.position = (Vector2)transform.position + moveVector * speed;
            yield return delay;
        }

        gameObject.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (!collision.CompareTag("Point")) return;

        Point point = PointManager.Instance.FindPoint(collision.gameObject.GetInstanceID());
        if (point == null) return;

        if (Place == Place.CircleWind)
        {
            point.ColorSelf(color, point.MaxColorProgress, isNoEnemy);
        }
        else
        {
            point.ColorSelf(color, coloringSpeed * ItemManager.windColoring, false);
            point.DecreaseSpeed();
        }
    }
}
