/*
 * Shows the sprite for the saved language on an Image when the scene starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageMultiLanguage : MonoBehaviour
{
    [SerializeField]
    private Sprite[] sprites;

    [SerializeField]
    private Image ui;

    void Start () {
        // An unset "LanguageType" reads as 0, so the first sprite is the default.
        ui.sprite = sprites[PlayerPrefs.GetInt("LanguageType")];
	}
	
}
