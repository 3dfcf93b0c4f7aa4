/*
 * Packs the sprites of worn items into the front slot images in item order and puts the empty-slot
 * sprite after them, refreshing once on Awake.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 아이템 획득 유무에 따른 스탬프 표시를 위한 클래스입니다.
/// </summary>
public class ItemSlot : MonoBehaviour
{
    [SerializeField]
    private Image[] items;

    [SerializeField]
    private Sprite[] itemSprites;
    [SerializeField]
    private Sprite slotSprites;

    private void Awake()
    {
        SlotUpdate();
    }

    /// <summary>
    /// Worn items advance SlotCount, and other items only write the empty sprite into the current
    /// slot, which a later worn item overwrites. With flags 1,0,1 and three slots, slots 0 and 1
    /// get items 1 and 3.
    /// </summary>
    public void SlotUpdate()
    {
        var SlotCount = 0;

        for (int i = 0; i < itemSprites.Length; i++)
        {
            if (PlayerPrefs.GetInt(String.Format("Item{0}", i + 1)) == 1)
            {
                items[SlotCount].sprite = itemSprites[i];
                SlotCount++;
            }
            else
            {
                // When SlotCount has already passed the last slot, the caught exception ends the
                // loop.
                try
                {
                    items[SlotCount].sprite = slotSprites;

                }
                catch (System.IndexOutOfRangeException)
                {
                    break;
                }
            }
        }
    }
}
