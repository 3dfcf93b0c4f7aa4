using UnityEngine;

/// <summary>
/// On-screen stick. While a finger is on its round area, InputVector is the finger's offset from
/// the center over the radius, at most length 1; otherwise it is zero.
/// </summary>
public class JoyStick : MonoBehaviour
{
    [SerializeField]
    private float radius;

    public Vector2 InputVector { get; private set; }

    private void Update()
    {
        InputVector = Vector2.zero;

        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) continue;

            Vector2 offset = (Vector2)Camera.main.ScreenToWorldPoint(touch.position) - (Vector2)transform.position;
            if (offset.magnitude <= radius)
            {
                InputVector = Vector2.ClampMagnitude(offset / radius, 1f);
                break;
            }
        }
    }

    /// <summary>
    /// A hidden stick holds no input.
    /// </summary>
    private void OnDisable()
    {
        InputVector = Vector2.zero;
    }
}
