/*
 * Localises one UI Text by picking its string, font and size with the language number saved in
 * PlayerPrefs. It then has the sibling TextAnimation type the string out. The language is read
 * once in Awake, and each enable re-applies it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiLanguage : MonoBehaviour {
    [SerializeField, TextArea]
    private string[] texts;

    private int languageType;
    private Text ui;
    private TextAnimation animation;

    private void Awake() {
        // Defaults to 0 when no language has been saved, so texts and all LanguageManager arrays
        // need an entry at every possible index.
        languageType = PlayerPrefs.GetInt("LanguageType");
        ui = GetComponent<Text>();
        animation = GetComponent<TextAnimation>();
    }

    /// <summary>
    /// LanguageManager.Instance must already be set by its own Awake, and both Text and
    /// TextAnimation must sit on this object.
    /// </summary>
    private void OnEnable() {
        ui.font = LanguageManager.Instance.Fonts[languageType];
        ui.fontSize = LanguageManager.Instance.FontSizes[languageType];
        animation.StartCoroutine(animation.TextOut(texts[languageType], LanguageManager.Instance.IntervalMultipliers[languageType]));
    }
}
