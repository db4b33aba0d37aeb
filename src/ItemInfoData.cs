/*
 * Builds the shop catalogue in code: nine items, each with a price, a display name and an image
 * key. The constructor fills a local list and assigns it to the public field only at the end.
 * ItemDataButton reads prices from it by position.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemInfoData : MonoBehaviour
{
    public List<ItemInfo> itemList;

    public ItemInfoData()
    {
        // This local list hides the field of the same name until the assignment at the end.
        List<ItemInfo> itemList = new List<ItemInfo>();

        // The order of adding sets the item numbers: index 0 is "item1" at 0.50 and index 8 is
        // "item9" at 9.00.
        itemList.Add(new ItemInfo()
        {
            itemImage = "item1",
            itemName = "Test1",
            itemPrice = 0.50f
        });

        itemList.Add(new ItemInfo()
        {
            itemImage = "item2",
            itemName = "Test2",
            itemPrice = 1.00f
        });

        itemList.Add(new ItemInfo()
        {
            itemImage = "item3",
            itemName = "Test3",
            itemPrice = 5.00f
        });

        itemList.Add(new ItemInfo()
        {
            itemImage = "item4",
            itemName = "Test4",
            itemPrice = 1.50f
        });

        itemList.Add(new ItemInfo()
        {
            itemImage = "item5",
            itemName = "Test5",
            itemPrice = 2.50f
        });

        itemList.Add(new ItemInfo()
        {
            itemImage = "item6",
            itemName = "Test6",
            itemPrice = 3.00f
        });

        itemList.Add(new ItemInfo()
        {
            itemImage = "item7",
            itemName = "Test7",
            itemPrice = 4.50f
        });

        itemList.Add(new ItemInfo()
        {
            itemImage = "item8",
            itemName = "Test8",
            itemPrice = 8.00f
        });

        itemList.Add(new ItemInfo()
        {
            itemImage = "item9",
            itemName = "Test9",
            itemPrice = 9.00f
        });

        this.itemList = itemList;
    }
}

public class ItemInfo
{
    /// <summary>
    /// ItemDataButton shows this with a "$" prefix and two decimals, so 1.5 appears as "$1.50".
    /// </summary>
    public float itemPrice;
    public string itemName;
    public string itemImage;
}
