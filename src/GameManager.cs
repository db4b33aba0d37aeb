using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Sequence values are 0-based indexes into both colors and buttonSounds, so buttonSounds needs at
/// least as many entries as colors.
/// </summary>
public class GameManager : MonoBehaviour {

    public SpriteRenderer[] colors;
    public AudioSource[] buttonSounds;

    private int colorSelect;
    private bool activatePanel = true;

    public GameObject scorePanel;

    public float stayLit;
    private float stayLitCounter;

    public float waitBetweenLights;
    private float waitBetweenCounter;

    private bool shouldBeLit;
    private bool shouldBeDark;

    public List<int> activeSequence;

    private int positionInSequence;

    private bool gameActive;
    private int inputInSequence;

    public AudioSource correct;
    public AudioSource incorrect;

    public Text scoreText;
    public Text highScoreText;

    public float timeLapse;
    public float timeLapseCounter;
    public bool timeLapseActive;

	// Use this for initialization
	void Start ()

    {

        // Check for existing High Score in PlayerPrefs, if none create and set to 0.
        if (!PlayerPrefs.HasKey("HiScore"))
        {
            PlayerPrefs.SetInt("HiScore", 0);
        }

        scoreText.text = ": 0"; //Initalize score to 0

        highScoreText.text = ": " + PlayerPrefs.GetInt("HiScore");

        timeLapseCounter = timeLapse;
        timeLapseActive = false;
    }
	
	// Update is called once per frame
	void Update () {

        TimeLapse(); //Run the time lapse counter.
        Pause();  //If the Pause button "P" has been pushed, pause game and object animations etc.

		// Playback runs lit for stayLit seconds, then dark for waitBetweenLights, advancing one
		// step per light.
		if(shouldBeLit)
        {
            stayLitCounter -= Time.deltaTime;

            if(stayLitCounter < 0)
            {
                // Alpha 0.5 is the dimmed state and 1 is lit.
                colors[activeSequence[positionInSequence]].color = new Color(colors[activeSequence[positionInSequence]].color.r, colors[activeSequence[positionInSequence]].color.g,
                    colors[activeSequence[positionInSequence]].color.b, 0.5f); //Dim nth button.

                buttonSounds[activeSequence[positionInSequence]].Stop();

                shouldBeLit = false;
                shouldBeDark = true;
                waitBetweenCounter = waitBetweenLights;
                // Advanced only after dimming, so the index above still pointed at the light being
                // turned off.
                positionInSequence++;
                stayLitCounter = stayLit;
            }
        }

        if(shouldBeDark == true)
        {
            waitBetweenCounter -= Time.deltaTime;

            // Checked before the timer, so input opens on the first dark frame after the last
            // light, without waiting out waitBetweenLights.
            if (positionInSequence >= activeSequence.Count) //If the sequence has finished, let the player input it.
            {
                shouldBeDark = false;
                gameActive = true;
            }
            else if(waitBetweenCounter < 0)
            {
                colors[activeSequence[positionInSequence]].color = new Color(colors[activeSequence[positionInSequence]].color.r, colors[activeSequence[positionInSequence]].color.g,
                    colors[activeSequence[positionInSequence]].color.b, 1f); //Turn the sequenced Color on.

                buttonSounds[activeSequence[positionInSequence]].Play(); //Play the sound that the button makes


                stayLitCounter = stayLit;

                shouldBeLit = true;
                shouldBeDark = false;

            }

        }


	}
    /// <summary>
    /// A new game starts with one color, which lights after the 2 second wait in WaitFor.
    /// </summary>
    public void StartGame()
    {
        activeSequence.Clear(); //Empty the list for a new game.

        UnityEngine.Debug.Log("STARTING THE GAME");
        positionInSequence = 0;
        inputInSequence = 0;

        ColorAdd();
        StartCoroutine(WaitFor());
        scoreText.text = ": 0" ;

    }

    public void ColorPressed(int whichButton)
    {
        if(gameActive == true)
        {
            // inputInSequence stays below Count because it is reset as soon as it reaches Count.
            if(activeSequence[inputInSequence] == whichButton)
            {
                UnityEngine.Debug.Log("Correct");
                correct.Play();

                inputInSequence++;

                // With 3 colors, the third correct press makes inputInSequence 3, which ends the
                // round.
                if(inputInSequence >= activeSequence.Count) //If the button pressed is the end of the sequence, add another button
                {
                    positionInSequence = 0;
                    inputInSequence = 0;

                    // The high score is the length of the sequence just completed, before the new
                    // color is added; finishing 4 colors stores 4 if the stored value is lower.
                    if (activeSequence.Count > PlayerPrefs.GetInt("HiScore")) //Determine HighScore and save
                    {
                        PlayerPrefs.SetInt("HiScore", activeSequence.Count);

                    }
                    scoreText.text = string.Empty + activeSequence.Count; //Output score to in game text score

                    ColorAdd();

                    // The next round lights its first color at once, without the start delay;
                    // gameActive false ignores presses during playback.
                    colors[activeSequence[positionInSequence]].color = new Color(colors[activeSequence[positionInSequence]].color.r, colors[activeSequence[positionInSequence]].color.g,
                        colors[activeSequence[positionInSequence]].color.b, 1f); //Color nth button.                    

                    buttonSounds[activeSequence[positionInSequence]].Play();

                    stayLitCounter = stayLit;

                    shouldBeLit = true;
                    gameActive = false;
                }
            }
            else //Wrong button was pressed, end game and launch the score panel
            {
                Debug.Log("Incorrect");
                incorrect.Play();
                gameActive = false;
                EnableScorePanel();
                // Find returns only active objects, so this needs an active object with exactly
                // this name or it throws.
                GameObject.Find("MonsterGameObject").SetActive(false);  //Disable the Monster GameObject to show black background
            }
        }
    }

    public void Pause() //Stop the time and therefore the stop the animations on scene.
    {
        if (Input.GetKeyDown(KeyCode.P))
        {
            // Any timeScale other than 1 becomes 1. While it is 0, Time.deltaTime is 0, so the
            // light timers in Update freeze too.
            if (Time.timeScale == 1)
            {
                Time.timeScale = 0;
            }
            else
            {
                Time.timeScale = 1;
            }
        }
    }

    public void EnableScorePanel()
    {
        scorePanel.SetActive(true);//Turn the scorepanel GameObject ON
        Debug.Log("Trying to activate score panel");


    }
    public void TimeLapse()
    {
        timeLapseActive = true; //Activates the time lapse

        if (timeLapseActive == true)
        {
            timeLapseCounter -= Time.deltaTime;
            if (timeLapseCounter < 0)
            {
                // The counter restarts from timeLapse each time it drops below 0.
                timeLapseCounter = timeLapse; //Reset counter for next button presss
                timeLapseActive = false; //Turn the Lapse off
                return; // Puts a hard stop to this function
            }



        }
    }

    /// <summary>
    /// positionInSequence must be inside the sequence. Resetting stayLitCounter lets Update dim
    /// this light after stayLit seconds.
    /// </summary>
    public void ActivateColor() //Light the current button of the sequence.
    {

        colors[activeSequence[positionInSequence]].color = new Color(colors[activeSequence[positionInSequence]].color.r, colors[activeSequence[positionInSequence]].color.g,
        colors[activeSequence[positionInSequence]].color.b, 1f); //Color nth button.                    

        buttonSounds[activeSequence[positionInSequence]].Play();

        stayLitCounter = stayLit;

        shouldBeLit = true;
    }

    IEnumerator WaitFor()
    {
        
        Debug.Log("Debug waiting for...");
        yield return new WaitForSeconds(2f);
        ActivateColor();
        Debug.Log("Debug waiting for...2 seconds is up");
    }

    /// <summary>
    /// Lights the current color after 5 seconds without setting shouldBeLit, so Update does not dim
    /// it.
    /// </summary>
    IEnumerator WaitFor2()
    {
        Debug.Log("Debug waiting for...");
        yield return new WaitForSeconds(5f);
        ShouldBeLit();

        Debug.Log("Debug waiting for.... 2.0f seconds is up");
    }

    public void ShouldBeLit()
    {
        colors[activeSequence[positionInSequence]].color = new Color(colors[activeSequence[positionInSequence]].color.r, colors[activeSequence[positionInSequence]].color.g,
        colors[activeSequence[positionInSequence]].color.b, 1f); //Color nth button.                    

        buttonSounds[activeSequence[positionInSequence]].Play();
    }

    public void ColorAdd()
    {
        // The integer overload excludes the upper bound, so values run from 0 to colors.Length -
        // 1.
        colorSelect = Random.Range(0, colors.Length);
        activeSequence.Add(colorSelect);

        // Logs the whole sequence after each addition, numbered from 1; the names cover values 0
        // to 5.
        for (int i = 1; i <= activeSequence.Count; i++)
        {
            if (activeSequence[i - 1] == 0)
            {
                Debug.Log("Active Sequence Count: " + i + "  :: Color: Red ");

            }
            if (activeSequence[i - 1] == 1)
            {
                Debug.Log("Active Sequence Count: " + i + "  :: Color: Blue ");

            }
            if (activeSequence[i - 1] == 2)
            {
                Debug.Log("Active Sequence Count: " + i + "  :: Color: Green ");

            }
            if (activeSequence[i - 1] == 3)
            {
                Debug.Log("Active Sequence Count: " + i + "  :: Color: Purple ");

            }
            if (activeSequence[i - 1] == 4)
            {
                Debug.Log("Active Sequence Count: " + i + "  :: Color: Yellow ");

            }
            if (activeSequence[i - 1] == 5)
            {
                Debug.Log("Active Sequence Count: " + i + "  :: Color: Orange ");

            }

        }
    }

}
