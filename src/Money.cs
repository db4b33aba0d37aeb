/*
 * Shows the player's balance, held in ScoreTracker.Money, and runs the shop's purchases. Update
 * writes the store label from the balance and the tween label from xAmple every frame, so
 * animating xAmple is enough to animate that label. ScoreTracker.EndGameAddMoney starts
 * coroutineTween to count the label up after a game. PurchaseItem checks the owned flag and then
 * the price from iz.itemList, deducts the price, marks the item and has ScoreTracker save, which
 * reads itemPurchased back out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using DG.Tweening;
public class Money : MonoBehaviour
{
    public NewGameManager ngm;
    public ScoreTracker st;
    public SoundManager sm;
    public GameObject scoreDots;
    public ItemInfoData iz;
    public TweenTransforms NotEnoughMoneyImageShake;
    public ParticleSystem notEnoughMoney;
    public PurchaseEffect purchaseEffect;
    public Text moneyText;
    public Text moneyStoreText;
    public Text MoneyTweenText;
    /// <summary>
    /// Displayed balance that the tween moves; it can differ from st.Money while a count-up is
    /// running.
    /// </summary>
    public float xAmple; 
    private float moneyChanged;

    /// <summary>
    /// Owned flags by item index; ScoreTracker's SaveScore and LoadScore read and write slots 0 to
    /// 8 of this array.
    /// </summary>
    public bool[] itemPurchased = new bool[9];

  
    
    private void Update() 
    {
        MoneyTweenText.text = "$" + xAmple.ToString("0.00");
        moneyStoreText.text ="$"+st.Money.ToString("0.00"); 
        MoneyChanged();
        
    }
    
    void Start()
    {
        scoreDots.SetActive(false);
        // Looked up by scene object name, replacing anything assigned in the Inspector.
        ngm = GameObject.Find("NewGameManager").GetComponent<NewGameManager>();
        st = GameObject.Find("ScoreTracker").GetComponent<ScoreTracker>();
        xAmple = st.Money;
        moneyChanged = st.Money;
        moneyText.text = "$" + st.Money.ToString ("0.00");
        MoneyTweenText.text = "$" + st.Money.ToString ("0.00");
    }
    public void DebugShowPurchasedItems()
    {
        Debug.Log("Array length: " + itemPurchased.Length);
        for(int i = 0; i < itemPurchased.Length; ++i){
         Debug.Log("itemsPurchased[" + i + "]: " + itemPurchased[i]);
         // Besides logging, this clears every owned flag in memory; nothing is saved here.
         itemPurchased[i] = false;
         }
    }
    public void ShowDots()
    {
        if(ngm.score > 0)
        {
            scoreDots.SetActive(true);
        }
        else
        {
            scoreDots.SetActive(false);
        }
    }

    /// <summary>
    /// amp is the target balance. The label snaps to the current balance, waits 1.5 s, then eases
    /// to amp over 2.3 s; with st.Money at 1.00 and amp at 1.37 the label reads $1.00 for 1.5 s and
    /// reaches $1.37 at 3.8 s.
    /// </summary>
    public IEnumerator coroutineTween(float amp)
    {
        xAmple = st.Money;
        yield return new WaitForSeconds(1.5f);
        DOTween.To(() => xAmple, x=> xAmple = x, amp, 2.3f).SetEase(Ease.InOutSine);

    }
    public void MoneyChanged()
    {
        // Compares at two decimals; after one assignment the rounded values match, so the body
        // runs at most once per call.
        while(Math.Round(moneyChanged,2) != Math.Round(xAmple,2))
        {
            moneyChanged = xAmple;
        }
    }
    public void UpdateMoney()
    {
        moneyText.text = "$" + st.Money.ToString ("0.00");
    }
    public void PurchaseItem(int itemNum)
    {
        Debug.Log("Purchasing: "+itemNum);
        // An owned item is not charged again.
        if(itemPurchased[itemNum] == false)
        {
            Debug.Log("Player Doesn't have item");
              if(st.Money >= iz.itemList[itemNum].itemPrice){
            Debug.Log("Enough Money - PURCHASING");
            // The balance and the owned flag change before SaveScore, so one save stores both.
            st.Money -= iz.itemList[itemNum].itemPrice;
            sm.PurchasedSFX();
            itemPurchased[itemNum] = true;
            st.SaveScore();
            purchaseEffect.BlingButton();
           }
           else
           {
                notEnoughMoney.Play();
                sm.SadTromboneSFX();
                NotEnoughMoneyImageShake.Begin();
                Debug.Log("Doesn't Have Enough Money - CANNOT PURCHASE");
                Debug.Log("Money: " + st.Money);
                Debug.Log("Price: " + iz.itemList[itemNum].itemPrice);
           }
        }
        else
        {
            Debug.Log("Not Purchasing - have item");
        }
    }
}
