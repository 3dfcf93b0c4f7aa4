/*
 * Fills item slots, in order, with the sprites of items whose "ItemN" preference is 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemKanManager : MonoBehaviour
{
    [SerializeField]
    private Image[] items;

    [SerializeField]
    private Sprite[] itemSprites;

    private void Awake()
    {
        int k = 0;
        for (int i = 0; i < itemSprites.Length; i++)
        {
            // Keys are 1-based ("Item1" matches itemSprites[0]). Unlocked items are packed into
            // the first slots with no gaps, and unused slots keep their current sprite.
            if (PlayerPrefs.GetInt(string.Format("Item{0}", i + 1)) == 1)
            {
                items[k].sprite = itemSprites[i];
                k++;
            }
        }
    }
}
