using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A shop bubble's text: the current language's sentence with the item's value put in.
/// </summary>
public class ShopMultiLanguage : MonoBehaviour
{
    /// <summary>
    /// Format strings in LanguageType order, with {0} where the value goes.
    /// </summary>
    [SerializeField, TextArea]
    private string[] texts;

    public void Apply(float value)
    {
        // Read on every call, since bubbles may be filled before their object is first shown.
        GetComponent<Text>().text = string.Format(texts[PlayerPrefs.GetInt("LanguageType")], value);
    }
}
