/*
 * Merges two winds that reach this trigger at nearly the same time. A primary wind is remembered
 * when it arrives, and so is a secondary wind's direction, colour and rotation. When both are
 * present, the primary wind takes on the secondary's values and the secondary is hidden. Each
 * remembered wind is forgotten once its stopwatch passes 1.5 times WindManager.Instance.Interval
 * in milliseconds.
 */
using UnityEngine;
using System.Diagnostics;

public class Center : MonoBehaviour
{
    private Wind primaryWind;

    private Wind secondaryWind;

    private Vector2 secondaryWindVector;

    private Color secondaryWindColor;

    private Quaternion secondaryWindRotation;

    private Stopwatch primary = new Stopwatch();

    private Stopwatch secondary = new Stopwatch();

    private void Awake()
    {
        primaryWind = null;
        secondaryWind = null;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Wind"))
        {
            // Looks up the Wind component through WindManager by the collider's instance ID.
            Wind wind = WindManager.Instance.FindWind(collision.gameObject.GetInstanceID());
            if (wind.Place == Place.Primary)
            {
                primaryWind = wind;
                primary.Reset();
                primary.Start();
                // A secondary that arrived earlier is merged into this primary: its saved values
                // are copied across, then the secondary object is deactivated.
                if (secondaryWind != null)
                {
                    wind.ChangeToSynthesisWind(secondaryWindVector, secondaryWindColor, secondaryWindRotation);
                    secondaryWind.gameObject.SetActive(false);
                }
            }
            else if (wind.Place == Place.Secondary)
            {
                secondaryWind = wind;
                // Copies the values now so they stay usable after this object is deactivated.
                secondaryWindVector = wind.MoveVectorOrigin;
                secondaryWindColor = wind.ColorOrigin;
                secondaryWindRotation = wind.transform.rotation;
                secondary.Reset();
                secondary.Start();
                // The primary came first, so this secondary only needs hiding. The merge itself
                // happens only on the primary's side, in the branch above.
                if (primaryWind != null)
                {
                    wind.gameObject.SetActive(false);
                }
            }
        }
    }

    private void Update()
    {
        // Before a wind arrives, a stopwatch reads 0 and nothing is cleared. Example: with an
        // Interval of 1000, a wind is forgotten after 1500 ms.
        if (primary.ElapsedMilliseconds > WindManager.Instance.Interval * 1.5f)
        {
            primaryWind = null;
        }
        if (secondary.ElapsedMilliseconds > WindManager.Instance.Interval * 1.5f)
        {
            secondaryWind = null;
        }
    }
}
