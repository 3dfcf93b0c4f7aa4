/*
 * Keeps the player's gold in the "gold" preference and mirrors it into a UI text.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoldManager : MonoBehaviour
{
    public Text goldText;

    public static GoldManager Instance { get; private set; }

    int gold;

    private void Awake()
    {
        Instance = this;
        gold = PlayerPrefs.GetInt("gold", 0);
        goldText.text = gold.ToString("0");
    }

    public void AddGold(int add)
    {
        // Reads the stored value again rather than the cached field, so preference and display
        // stay in step. A negative add lowers the total.
        PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") + add);
        gold = PlayerPrefs.GetInt("gold", 0);
        goldText.text = gold.ToString("0");
    }
}
