/*
 * Holds the per-language font, font size and text-speed multiplier set in the Inspector, and
 * publishes itself as a static instance on Awake. The three arrays are parallel, and MultiLanguage
 * indexes them with the saved language number.
 */
using UnityEngine;

public class LanguageManager : MonoBehaviour {
    [SerializeField]
    private Font[] fonts;
    [SerializeField]
    private int[] fontSizes;
    [SerializeField]
    private float[] intervalMultipliers;

    public static LanguageManager Instance {
        get;
        private set;
    }
    public Font[] Fonts {
        get {
            return fonts;
        }
    }
    public int[] FontSizes {
        get {
            return fontSizes;
        }
    }
    public float[] IntervalMultipliers {
        get {
            return intervalMultipliers;
        }
    }

    private void Awake() {
        Instance = this;
    }
}
