/*
 * Shows whether one shop item is still for sale or already bought. Start gets Money and
 * ItemInfoData from the object named "NewGameManager" and fills the price label. Update then shows
 * either the price tag or the purchased icon each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemDataButton : MonoBehaviour {

    public int itemNumber;

    public Image itemImage;
    public Image itemPurchased;
    public GameObject itemPriceTag;
    public Text itemPrice;

    public ItemInfoData iz;
    private Money m;
	
    void Start()
    {
        m = GameObject.Find("NewGameManager").GetComponent<Money>();
        iz = GameObject.Find("NewGameManager").GetComponent<ItemInfoData>();
        // itemNumber indexes both itemList here and Money.itemPurchased in Update, so it must be
        // in range for both.
        itemPrice.text = "$" + iz.itemList[itemNumber].itemPrice.ToString("0.00");
        itemPurchased = transform.Find("Purchased Icon").GetComponent<Image>();
        itemPriceTag = transform.Find("Price Tag Image").gameObject;
    }

	void Update ()
    {
		if(m.itemPurchased[itemNumber] == false)
        {
            itemPriceTag.gameObject.SetActive(true);
            itemPurchased.gameObject.SetActive(false);
        }
        else
        {
            itemPriceTag.gameObject.SetActive(false);
            itemPurchased.gameObject.SetActive(true);
        }
	}
}
