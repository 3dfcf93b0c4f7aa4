/*
 * Coroutines that fade an attached Image to or from black, in steps of fadeSpeed with a 0.01 s
 * wait between steps. Callers run them with StartCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Fade : MonoBehaviour
{
    private Image fade;

    [SerializeField]
    private float fadeSpeed;

    private WaitForSeconds delay = new WaitForSeconds(0.01f);

    private void Awake()
    {
        fade = GetComponent<Image>();
    }

    public IEnumerator FadeIn()
    {
        fade.color = Color.black;
        // Decimal steps keep exact values. With fadeSpeed 0.1, alpha goes 0.9, 0.8 … 0 and ends
        // exactly at 0. fadeSpeed must be positive for the loop to end.
        for (decimal i = 1 - (decimal)fadeSpeed; i >= 0; i -= (decimal)fadeSpeed)
        {
            fade.color = new Color(0, 0, 0, (float)i);
            yield return delay;
        }
    }

    public IEnumerator FadeOut()
    {
        fade.color = Color.clear;
        // With fadeSpeed 0.1, alpha goes 0.1 … 1.0 and ends fully black.
        for (decimal i = 0 + (decimal)fadeSpeed; i <= 1; i += (decimal)fadeSpeed)
        {
            fade.color = new Color(0, 0, 0, (float)i);
            yield return delay;
        }
    }
}
