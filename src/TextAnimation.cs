using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Types a text into the Text on this object one character at a time.
/// </summary>
public class TextAnimation : MonoBehaviour
{
    [SerializeField]
    private float interval;

    public IEnumerator TextOut(string text, float intervalMultiplier)
    {
        Text ui = GetComponent<Text>();
        ui.text = string.Empty;

        foreach (char c in text)
        {
            ui.text += c;
            yield return new WaitForSeconds(interval * intervalMultiplier);
        }
    }
}
