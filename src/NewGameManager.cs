/*
 * Runs a memory game: a random step is added to activeSequence, the sequence is played back, and
 * the player repeats it with four buttons. WaitTimePlaySequence steps counter through the first
 * maxCounter entries while isPlaying is true, which Update uses to disable the buttons;
 * MatchSequence then resets counter for input. CheckAnswer compares each press with
 * activeSequence[counter]. Correct advances counter and builds a new, longer sequence when it
 * reaches maxCounter, while Incorrect ends the game, pays money through ScoreTracker and records
 * high scores. The ad counters decide when the ad button appears.
 */
using System; 
using System.Collections; 
using System.Collections.Generic; 
using UnityEngine; 
using UnityEngine.UI; 
using System.Runtime.Serialization.Formatters.Binary; 
using DG.Tweening; 
using EZCameraShake;
using Random = UnityEngine.Random;

public class NewGameManager : MonoBehaviour
{
    /// <summary>
    /// Position in activeSequence, shared by playback and answer checking; each of them sets it to
    /// 0 before use.
    /// </summary>
    [SerializeField] private int counter = 0; 
    /// <summary>
    /// Number of sequence steps played back and expected from the player this round.
    /// </summary>
    public int maxCounter = 0; 
    [SerializeField] private bool waitCheck; 
    [SerializeField] private bool waitFlag; 
    [SerializeField] public bool isPlaying; 
    public int score;
    public int round;
    public VFXManager vfxm;
    public GameObject toggleOnLogoStuff;
    public FingerPoint fp;
    public float timeWaitCounter;

  public Text scoreText; 
  public Text scoreText2; 
  public Text highScoreText; 
  public Text highRoundScoreText; 
  public Text RoundText;
  public Text moneyText;

  public Text debugTextCounter; 
  public Text debugTextMaxCounter; 
  public Text debugTextGameState;
  public Text debugAdActivate;
  public Text debugAdCounter;
  
  /// <summary>
  /// Value AdCounter has to equal for the ad button to appear; set by AdCounterActivateSet.
  /// </summary>
  private int AdActivate;
  private int AdCounter;
  [SerializeField] private GameObject playAdButton; 
 
  public Text timerText; 
  private float gameStateTime; 
  private float showAnswer;


  public GameObject rayCastObj; 
  public GameObject pointerFinger; 
 
  public Text debugTextRed; 
  public Text debugTextBlue; 
  public Text debugTextGreen; 
  public Text debugTextPurple;
  
  public Button redButton;
  public Button blueButton;
  public Button greenButton;
  public Button purpleButton;

  public AnimationController ac;
  public ScoreTracker st;
  public SoundManager sm;

//----------ANIMATION & TWEENS-----------
  public TweenSequence ts_correct;
  public TweenSequence ts_incorrect; 
  public TweenSequence ts_ScoreText;
  public TweenSequence ts_PigeonImage;
  public TweenSequence ts_ThumbsUp;

  public TweenTransforms waiting; 
  public TweenTransforms going;
  public TweenTransforms ScoreBoard; 
  public TweenTransforms topScore; 
  public TweenTransforms pulseText;
  public Kurl_Animation ka;
  public TG_Animations tg;
  public MalicatAnimation ma;
  public DaevonAnimation da;

  public ParticleSystem highscore;
  public ParticleSystem highscore2;
  public ParticleSystem scoreBurst;

  public GoWordsTween goWordsTween;


  [SerializeField]
  public List<int> activeSequence= new List<int>();
  
  /// <summary>
  /// Exclusive upper bound for the integer Random.Range, so with 5 the steps are 1 to 4, one per
  /// colour.
  /// </summary>
  private int maxOptions = 5; 
  /// <summary>
  /// Seconds between starting playback steps, and the length of each wait inside a step.
  /// </summary>
  public float timeWaitMax = 0.5f;
  public float fireworkEmission = 0.2f;
  public float resetTimer = 5.0f;

  void Start()
  {
    counter = 0;
    AdCounter = 0;
    maxCounter = 0;
    showAnswer = 1.0f;
    activeSequence.Clear();
    gameStateTime = 12.0f;
    debugTextRed.enabled = false;
    debugTextBlue.enabled = false;
    debugTextGreen.enabled = false;
    debugTextPurple.enabled = false;
    toggleOnLogoStuff.gameObject.SetActive(true);
  } 
  void Update()
  {
    debugTextCounter.text = "Count: " + counter;
      debugTextMaxCounter.text = "Max Count: " + maxCounter; 
      scoreText.text = " " + score; 
      scoreText2.text = string.Empty + score;
      highScoreText.text = string.Empty + st.HighScore;
      highRoundScoreText.text = string.Empty + st.HighRoundScore;
      RoundText.text = string.Empty + round;
      timerText.text = "Time: " + gameStateTime;
      debugAdActivate.text = "AdActivate: " + AdActivate;
      debugAdCounter.text = "AdCounter: " + AdCounter;
      
      // Buttons take input only once playback has finished and isPlaying is false.
      if(isPlaying) 
      { 
        debugTextGameState.text = "Play Sequence..."; 
        redButton.enabled = false;
        blueButton.enabled = false;
        greenButton.enabled = false;
        purpleButton.enabled = false;
      }
      else 
      { 
        debugTextGameState.text = "Match Sequence..."; 
        redButton.enabled = true;
        blueButton.enabled = true;
        greenButton.enabled = true;
        purpleButton.enabled = true;
      } 
      // Counts down each frame and is held at 0; timerText shows the raw float.
      gameStateTime -= Time.deltaTime;//initial Time
      if(gameStateTime <= 0.0f)
      {
        gameStateTime = 0f; //Time
      }
  }

 public void AdCounterIncrease()
 {
   AdCounter++;
 } 
  public void AdCounterReset()
 {
   AdCounter = 0;
 }

 public void AdCounterActivateSet()
 {
    // A player with a high score of 10 or less gets the ad button once AdCounter reaches 10,
    // anyone else once it reaches 3.
    if(st.HighScore <= 10)
    {
        AdActivate = 10;
    }
    else
    {
        AdActivate = 3;
    }
 }
 public void AdCounterSafety()
 {
   // Wrapping back to 0 after passing AdActivate lets the equality check in AdActivateNow match
   // again on a later count.
   if(AdCounter > AdActivate)
   {
     AdCounter = 0;
   }
 }
  public void AdActivateNow()
  {
    // Exact equality: the button appears only on the count that lands on AdActivate.
    if(AdCounter == AdActivate)
    {
       playAdButton.gameObject.SetActive(true);
    }
  }
    
     public void StartGame() 
     { 
         topScore.Begin();
          
         vfxm.VFXCircleON();
         rayCastObj.SetActive(false); 
         Debug.Log("Starting Game!"); 
         // Score and round reset first; AddToList then adds the first step, making maxCounter 1,
         // before playback starts.
         score = 0; 
         round = 1; 
         maxCounter = 0; 
         activeSequence.Clear();  
         AddToList(); 
         PlayEntireSequence();
         ResetTimer();
     
         highscore.gameObject.SetActive(false);
        highscore2.gameObject.SetActive(false);
        highscore.gameObject.SetActive(true);
        highscore2.gameObject.SetActive(true);
     }

     /// <summary>
     /// Plays one step of the sequence for activeSequence[counter]. It is started without being
     /// awaited, so counter may have moved on by the time the later lines run; the step is read
     /// into item before the first wait.
     /// </summary>
     private IEnumerator PlayItem()
     {
       fp.DismissFinger();
       
      Debug.Log("PlayItem function...");
          Debug.Log("Counter: " + counter +" Playing item: " + activeSequence[counter] ); 
          int item = activeSequence[counter];
          yield return new WaitForSeconds(timeWaitMax); 
          // Steps 1 to 4 map to the four characters' animations, each showing its debug label for
          // timeWaitMax. With timeWaitMax 0.5 a step lasts 1.5 s in all while the next one starts
          // 0.5 s later, so steps overlap.
          if(item == 1) //RED
          {
            
            Debug.Log("Play RED animation & sound");
            ka.Kurl_Fart_Animation();
            
            debugTextRed.enabled = true; 
            yield return new WaitForSeconds(timeWaitMax); 
            debugTextRed.enabled = false;
          }
          else if(item == 2) //BLUE
          { 
            tg.TG_Fart_Animation();
            Debug.Log("Play BLUE animation & sound"); 
            debugTextBlue.enabled = true; 
            yield return new WaitForSeconds(timeWaitMax); 
            debugTextBlue.enabled = false;
          }
          else if(item == 3) //GREEN
          { 
            
            da.Deavon_Farting();
            Debug.Log("Play GREEN animation & sound"); 
            debugTextGreen.enabled = true; 
      
            yield return new WaitForSeconds(timeWaitMax); 
            debugTextGreen.enabled = false;
          }
          else if(item == 4) //PURPLE
          { 
            ma.MalicatFarting();
            
            Debug.Log("Play PURPLE animation & sound");
            debugTextPurple.enabled = true; 
     
          yield return new WaitForSeconds(timeWaitMax);
            debugTextPurple.enabled = false; 
          } 
        
        yield return new WaitForSeconds(timeWaitMax);
     } 
     
     public void ResetTimer()
     {
       gameStateTime = resetTimer;
     } 
     public void PlayEntireSequence() 
     { 
       fp.DismissFinger();
       Debug.Log("PlayEntireSequence function...");
       Debug.Log("Counter: " + counter);
       Debug.Log("Max Counter: " + maxCounter); 
    
     StartCoroutine(WaitTimePlaySequence());
     } 
     
     private IEnumerator MatchSequence()
    {
      // Reset so the player's first press is checked against step 0.
      counter = 0;
      yield return new WaitForSeconds(timeWaitMax);
      Debug.Log("MATCH SEQUEINCE");
      goWordsTween.GoTween(1);
      fp.Invoke_FingerPoint();
    }
    
    private IEnumerator WaitTimePlaySequence() 
     { 
         // The waiting tween plays only after at least one point has been scored.
         if(score > 0)
         {
           waiting.Begin();
         }

       // Set before the first wait so the buttons go off straight away.
       isPlaying = true; 
       counter = 0;

       yield return new WaitForSeconds(0.5f);
       goWordsTween.GoTween(0);
       yield return new WaitForSeconds(0.5f);

       Debug.Log("Wait Time Play Sequence...");
       // Starts one PlayItem every timeWaitMax without waiting for it to finish; with timeWaitMax
       // 0.5 and maxCounter 3 the steps start at 1.0, 1.5 and 2.0 s.
       while(counter < maxCounter) 
       { 
         Debug.Log("Counter: " + counter);
         StartCoroutine(PlayItem()); 
          
         yield return new WaitForSeconds(timeWaitMax); //Time between number of items to show
         counter++; 
         Debug.Log("Wait Time Play Sequence...after " + timeWaitMax + " seconds"); 
         Debug.Log("activeSequence length" + activeSequence.Count); 
       } 
       // Input opens timeWaitMax after the last step starts, which with 0.5 s values is while that
       // step's animation is still running.
       isPlaying = false; 
       counter = 0; 
        
       if(isPlaying == false) 
       { 
         StartCoroutine(MatchSequence()); 
       } 
       if(score > 0)
         {
           waiting.Begin();
         }
     } 
     
      public void AddToList() 
     { 
       Debug.Log("ADDING NEW VALUE TO LIST"); 
       
       activeSequence.Add(Random.Range(1,maxOptions)); 
       // activeSequence[maxCounter] here is the value just added, because maxCounter is
       // incremented only afterwards.
       Debug.Log("Executing AddToList...Count: " + maxCounter + " activeSequence[counter] " + activeSequence[maxCounter]); 
       foreach (int item in activeSequence) 
       { 
         Debug.Log("List : " + item); 
       } 
       maxCounter++; 
     }
     
     /// <summary>
     /// Appends one step to the existing sequence, where NewNextRound rebuilds the whole list.
     /// </summary>
     private void NextRound() 
     { 
       Debug.Log("NEXT ROUND!");
       round++;
       
       
      AddToList();

      StartCoroutine(WaitTimePlaySequence());
      
     } 
     
      /// <summary>
      /// Replaces the whole sequence with fresh random steps. When maxCounter goes from 2 to 3 the
      /// loop adds 4 entries, indices 0 to 3; playback and matching walk only the first 3.
      /// </summary>
      private void NewNextRound() 
     { 
       Debug.Log("NEXT ROUND!");
       round++;
       activeSequence.Clear();
       maxCounter++; //Change this to add faster =)

      for(int i = 0; i <= maxCounter; i++)
      {
        activeSequence.Add(Random.Range(1,maxOptions));
      }

      StartCoroutine(WaitTimePlaySequence());
      
     } 
     
     //--------BUTTONS ----------
     public void CheckAnswer(int i)
     {
       Debug.Log("Checking Answer..." + i);
       // counter points at the next expected step; buttons are enabled only while isPlaying is
       // false.
       if(i == activeSequence[counter])
       {
         Correct();

      //Adding misssing animation for missed buttons
      if(i == 1) //RED 
        { 
            ka.Kurl_Fart_Animation(); 
        } 
        if(i == 2) //BLUE 
        { 
            tg.TG_Fart_Animation(); 
        } 
        if(i == 3) //GREEN 
        { 
            da.Deavon_Farting(); 
        } 
        if(i == 4) //PURPLE 
        { 
             ma.MalicatFarting(); 
        }
           
       }
       else
       { 
        // Any wrong press ends the game.
        StartCoroutine(Incorrect());
       }
     }

     private void Correct()
    { 
      Debug.Log("Answer is correct!");
      ts_correct.BeginSequence();
      ts_PigeonImage.BeginSequence();
      ts_ScoreText.BeginSequence();
      // Every correct press refills the countdown to resetTimer.
      ResetTimer();
      score++;
      scoreBurst.Play();
      sm.CoinSFX();
      // With maxCounter 3, presses at counter 0 and 1 just advance it; the press at counter 2
      // makes it 3 and starts the next round, whose playback resets counter.
      if (counter < maxCounter) 
      { 
        counter++;

        if(counter == maxCounter)
        {
          Debug.Log("Reached end - Next round!");
          NewNextRound();
        }
      }   
       


    }

    public void StopHighScoreParticle()
    {
        highscore.Stop();
        highscore2.Stop();
    }

     public void DeleteHighScoreDebug()
     {
       st.HighScore = 0;
       st.HighRoundScore = 0;
       st.SaveScore();
       Debug.Log("st.HighScore: " + st.HighScore);
     }
     
     private IEnumerator Incorrect()
     {
       Debug.Log("Answer is wrong!");
       sm.WrongSFX();

       rayCastObj.SetActive(true); //Overlay for CheckAnswer
       
       //------WRONG ANSWER ANIMATION-------
        ts_incorrect.BeginSequence();
       //------END ANIMATION ---------------
       gameStateTime = showAnswer;//Time
       fp.DismissFinger();
       vfxm.VFXCircleOff();
       Debug.Log("st.HighScore: " + st.HighScore);
       Debug.Log("Score: " + score);
       // Money is paid from the final score before the high score checks; EndGameAddMoney also
       // saves.
       st.EndGameAddMoney();
        
       // Strictly greater, so matching the old high score doesn't trigger the effect.
       if(score > st.HighScore)
       {
         Debug.Log("WE HAVE A NEW HIGH SCORE - WOOHOO!");
         st.HighScore = score;
         HighScoreParticleEffect();
         //Tween
         pulseText.Begin();
         fp.DismissFinger();
         st.SaveScore();
       }
       if(round > st.HighRoundScore)
       {
         st.HighRoundScore = round;
         Debug.Log("HIGH ROUND SCORE!");
         st.SaveScore();
       }
       
       // Checked at every game over, after the high scores are stored.
       AdActivateNow();

       yield return new WaitForSeconds(1.0f);//Time
       fp.DismissFinger();
       ScoreBoard.Begin();
       topScore.Begin();
     }
     
     
    public void HighScoreParticleEffect()
    {
      // em refers to highscore2's emission module, so setting rateOverTime changes the system
      // itself.
      var em = highscore2.emission;
      highscore.Play();

      // The rate grows with the high score: 12 falls in the up-to-15 tier and gets 0.3 per second,
      // anything over 200 gets 7.
      if(st.HighScore <= 5)
      {
        em.rateOverTime = 0.2f;
        highscore2.Play();
      }
      else if(st.HighScore <= 15)
      {
        em.rateOverTime = 0.3f;
        highscore2.Play();
      }
      else if(st.HighScore <= 50)
      {
        em.rateOverTime = 1.0f;
         highscore2.Play();
      }
      else if(st.HighScore <= 100)
      {
        em.rateOverTime = 2.0f;
         highscore2.Play();
      }
      else if(st.HighScore <= 200)
      {
        em.rateOverTime = 5.0f;
         highscore2.Play();
      }
      else
      {
        em.rateOverTime = 7.0f;
         highscore2.Play();
      }
    }
}
