/*
 * Fades a CanvasGroup's alpha to fully visible or fully hidden over half a second, using a
 * coroutine that recomputes the blend from elapsed time on each fixed-update step.
 */
using System.Collections;
using UnityEngine;

public class Fadeinout : MonoBehaviour
{
    public CanvasGroup uiElement;

    public void FadeIn()
    {
        // Starting from the current alpha means a fade that begins partway through still reaches
        // its target in 0.5 seconds.
        StartCoroutine(FadeCanvasGroup(uiElement, uiElement.alpha, 1.0f, 0.5f));
    }

    public void FadeOut()
    {
        StartCoroutine(FadeCanvasGroup(uiElement, uiElement.alpha, 0.0f, 0.5f));
    }

    public IEnumerator FadeCanvasGroup(CanvasGroup cg, float start, float end, float lerpTime = 1)
    {
        float _timeStartedLerping = Time.time;
        float timeSinceStarted = Time.time - _timeStartedLerping;
        float percentageComplete = timeSinceStarted / lerpTime;

        while (true)
        {
            timeSinceStarted = Time.time - _timeStartedLerping;
            percentageComplete = timeSinceStarted / lerpTime;

            // Mathf.Lerp clamps the fraction to 0..1, so the last pass sets alpha exactly to end;
            // with lerpTime 0.5 and 0.25 s elapsed, the fraction is 0.5, halfway.
            float currentValue = Mathf.Lerp(start, end, percentageComplete);

            cg.alpha = currentValue;

            if (percentageComplete >= 1) break;

            yield return new WaitForFixedUpdate();
        }
    }
}
