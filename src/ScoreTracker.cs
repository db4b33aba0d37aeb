/*
 * Holds the persistent player data: high score, best round, money, item flags and the tutorial
 * switch. It saves them as JSON in scoreTracker.dat under Application.persistentDataPath. Awake
 * loads the file, keeps the first instance across scene loads and destroys any later copy.
 * EndGameAddMoney turns a finished game's score into money, starting the Money display's count-up
 * before adding to the balance, then saves. Item flags live in Money.itemPurchased and are copied
 * slot by slot into ScoreData.
 */
using System;
using UnityEngine;
using System.IO;

public class ScoreTracker : MonoBehaviour
{
    public static ScoreTracker Instance;
    public bool Ftue_Disabled;
	public int HighScore;
	public int HighRoundScore;
	public float Money;
	public NewGameManager ngm;
	public Money my;
	public GameObject ftueStuff;
	
	private void Awake()
	{
	ngm = GameObject.Find("NewGameManager").GetComponent<NewGameManager>();

    // LEARN THE ART OF WHAT'S WRITTEN BELOW
	LoadScore();
		// LoadScore has already run at this point, so a duplicate reads the file into its own
		// fields before it is destroyed.
		if (Instance == null)
		{
		DontDestroyOnLoad(gameObject);
		Instance = this;
		}
		else if (Instance != this)
		{
		Destroy(gameObject);
		}
        // The tutorial objects follow the loaded flag and are hidden once FtueDisable has saved it
        // as true.
        if (Ftue_Disabled == true)
        {
            ftueStuff.gameObject.SetActive(false);
        }
        if (Ftue_Disabled == false)
        {
            ftueStuff.gameObject.SetActive(true);
        }
	}

	public void EndGameAddMoney()
	{
	    // One cent per point: a score of 37 adds 0.37.
	    float addMoney = ngm.score / 100f; //ORIGINAL
        Debug.Log("AddMoney: " + addMoney);
        my.UpdateMoney();
        // The target is computed before Money is increased, and coroutineTween reads st.Money
        // before its first wait, so the count-up starts from the old balance; UpdateMoney above
        // shows the old value too.
        StartCoroutine(my.coroutineTween(addMoney + this.Money));
        my.ShowDots();
		this.Money += addMoney; //ORIGINAL
		Debug.Log("Money: " + this.Money.ToString("F2") + this.Money);
		SaveScore();
    

    }

    public void TestRemoveMoney()
    {
        this.Money = 0f;
        SaveScore();
    }

		
    public void Add()
	{
		HighScore += 1;
		
	}
	public void Subtract()
	{
		HighScore -= 1;
		
	}
	public void HighRoundScoreAdd()
	{
		HighRoundScore += 1;
		
	}

	public void FtueDisable()
    {
        Ftue_Disabled = true;
        ftueStuff.gameObject.SetActive(false);
        SaveScore();
    }

	public void SaveScore()
	{
    ScoreData data = new ScoreData();
    data.Ftue_DisableSaved = Ftue_Disabled;
    data.HighRoundScoreSaved = HighRoundScore;
    data.HighScoreSaved = HighScore;
    data.MoneySaved = Money;
    // Slot n is stored in itemPurchased(n+1)Saved, and LoadScore uses the same mapping.
    data.itemPurchased1Saved = my.itemPurchased[0];
    data.itemPurchased2Saved = my.itemPurchased[1];
    data.itemPurchased3Saved = my.itemPurchased[2];
    data.itemPurchased4Saved = my.itemPurchased[3];
    data.itemPurchased5Saved = my.itemPurchased[4];
    data.itemPurchased6Saved = my.itemPurchased[5];
    data.itemPurchased7Saved = my.itemPurchased[6];
    data.itemPurchased8Saved = my.itemPurchased[7];
    data.itemPurchased9Saved = my.itemPurchased[8];
    Debug.Log("***SAVING TO DAT FILE***...");
    
    // Each save overwrites the whole file; JsonUtility writes ScoreData's public fields by name.
    File.WriteAllText(Application.persistentDataPath + "/scoreTracker.dat", JsonUtility.ToJson(data));
}


public void LoadScore()
{
    // With no file, the values set in the Inspector stay in place.
    if(File.Exists(Application.persistentDataPath + "/scoreTracker.dat"))
    {
        ScoreData data;
        try
        {
            // Invalid JSON throws ArgumentException, and that or a null result leaves the current
            // values untouched.
            data = JsonUtility.FromJson<ScoreData>(File.ReadAllText(Application.persistentDataPath + "/scoreTracker.dat"));
        }
        catch (ArgumentException)
        {
            return;
        }
        if (data == null)
        {
            return;
        }

        HighScore = data.HighScoreSaved;
        HighRoundScore = data.HighRoundScoreSaved;
        Money = data.MoneySaved;
        Ftue_Disabled = data.Ftue_DisableSaved;
        my.itemPurchased[0] = data.itemPurchased1Saved;
        my.itemPurchased[1] = data.itemPurchased2Saved;
        my.itemPurchased[2] = data.itemPurchased3Saved;
        my.itemPurchased[3] = data.itemPurchased4Saved;
        my.itemPurchased[4] = data.itemPurchased5Saved;
        my.itemPurchased[5] = data.itemPurchased6Saved;
        my.itemPurchased[6] = data.itemPurchased7Saved;
        my.itemPurchased[7] = data.itemPurchased8Saved;
        my.itemPurchased[8] = data.itemPurchased9Saved;
    }
}

public void DebugDeleteSavedFile()
{
    File.Delete(Application.persistentDataPath + "/scoreTracker.dat");
}
}

[System.Serializable]
public class ScoreData
{

	//UNIVERSAL SAVE AND LOAD FILE DON'T CHANGE =)
    public bool Ftue_DisableSaved;
	/// <summary>
	/// JSON keys come from these field names, so after a rename an older file loads that value as
	/// its default.
	/// </summary>
	public int HighScoreSaved;
public int HighRoundScoreSaved;
	public float MoneySaved;
    public bool itemPurchased1Saved;
    public bool itemPurchased2Saved;
    public bool itemPurchased3Saved;
    public bool itemPurchased4Saved;
    public bool itemPurchased5Saved;
    public bool itemPurchased6Saved;
    public bool itemPurchased7Saved;
    public bool itemPurchased8Saved;
    public bool itemPurchased9Saved;
}
