/*
 * Moves this object a small, smoothed distance as the device turns, giving a gyroscope parallax
 * effect.
 */
using UnityEngine;

public class Background : MonoBehaviour
{
    [SerializeField]
    private float maxAngle;

    [SerializeField]
    private float multiplier;

    [SerializeField]
    private float smoothness;

    private Vector2 gyro;

    private void Awake()
    {
        Input.gyro.enabled = true;
    }

    private void Update()
    {
        // Adds each frame's unbiased rotation rate to a running total without scaling by frame
        // time, so the offset follows accumulated rotation rather than the current speed.
        gyro += (Vector2)Input.gyro.rotationRateUnbiased;
        // Device y drives screen x (negated) and device x drives screen y. Each axis is clamped to
        // ±maxAngle before scaling, so the offset never exceeds maxAngle*multiplier per axis.
        transform.position = Vector2.Lerp(transform.position,
            new Vector2(Mathf.Clamp(-gyro.y, -maxAngle, maxAngle), Mathf.Clamp(gyro.x, -maxAngle, maxAngle)) * multiplier,
            Time.deltaTime * smoothness);
    }
}
