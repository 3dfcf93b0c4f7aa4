/*
 * Loads each purchased item's effect from PlayerPrefs into static fields when the scene object
 * wakes, so other classes such as Point can read them without holding a reference. Each effect is
 * turned on by its own "ItemN" flag equal to 1. When the flag is off, a wind effect falls back to
 * the neutral factor 1 and noEnemy falls back to 0. The Item5 multiplier is read first because the
 * wind values below are scaled by it.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour {
    /// <summary>
    /// Scales the stored wind values, so it must be assigned before any of them; stays 1 when Item5
    /// is off.
    /// </summary>
    public static float itemMultiplier = 1f;
    public static float windRange;
    public static float windIncreaseForce;
    public static float windDecreaseForce;
    public static float circleWind;
    public static float windColoring;
    /// <summary>
    /// Allowed number of no-enemy uses; Point compares it against the instance's noEnemyCount.
    /// </summary>
    public static int noEnemy;
    public int noEnemyCount {
        get;
        set;
    }

    public static ItemManager Instance {
        get;
        private set;
    }

    private void Awake() {
        Instance = this;

        // PlayerPrefs.GetInt returns 0 for a missing key, so an item that was never saved counts
        // as off.
        if(PlayerPrefs.GetInt("Item5") == 1) {
            itemMultiplier = PlayerPrefs.GetFloat("itemMultiplier");
        } else {
            itemMultiplier = 1f;
        }

        if(PlayerPrefs.GetInt("Item1") == 1) {
            windIncreaseForce = PlayerPrefs.GetFloat("windDFoceM") * itemMultiplier;
            windDecreaseForce = PlayerPrefs.GetFloat("windDForceP") * itemMultiplier;
        } else {
            windIncreaseForce = windDecreaseForce = 1f;
        }

        if(PlayerPrefs.GetInt("Item2") == 1) {
            windRange = PlayerPrefs.GetFloat("windRange") * itemMultiplier;
        } else {
            windRange = 1f;
        }
        
        // Divides rather than multiplies; with a stored 3 and a multiplier of 1.5 this gives 2,
        // while the windRange line gives 1.2 × 1.5 = 1.8.
        if(PlayerPrefs.GetInt("Item3") == 1) {
            circleWind = PlayerPrefs.GetFloat("circleWind") / itemMultiplier;
        } else {
            circleWind = 1f;
        }

        if(PlayerPrefs.GetInt("Item4") == 1) {
            windColoring = PlayerPrefs.GetFloat("windColoring") * itemMultiplier;
        } else {
            windColoring = 1f;
        }

        // Stored as a float and truncated toward zero by the cast, so a stored 2.9 becomes 2.
        if(PlayerPrefs.GetInt("Item6") == 1) {
            noEnemy = (int)PlayerPrefs.GetFloat("noEnemy");
        } else {
            noEnemy = 0;
        }
    }
}
