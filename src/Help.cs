/*
 * Runs a tutorial of pages 0 to 7. StepForward increments a counter, and HelpStep shows the page
 * for the current value. Each page sets the help text, shows its own pigeon object, toggles the
 * finger hints and the Go text, and plays character animations. HelpStep only reads the counter,
 * so moving on takes StepForward followed by HelpStep. ResetHelp returns to page 0, and CloseHelp
 * hides the help object and shows the score panel.
 */
using UnityEngine;
using UnityEngine.UI;
public class Help : MonoBehaviour
{
    /// <summary>
    /// This is the page index read by HelpStep; values above 7 match no case, so HelpStep then
    /// changes nothing.
    /// </summary>
    int stepNumber = 0;
     [SerializeField] Text helpText;
     [SerializeField] Text helpGoText;
    [SerializeField] GameObject fingerHelpImage;
    [SerializeField] GameObject fingerHelpImage2;
    public TweenSequence ts_correct;
    public GameObject pigeon1, pigeon2, pigeon3, pigeon4, pigeon5, pigeon6, pigeon7;
    public GameObject helpObj;
    public GameObject scorePanel;
    public Kurl_Animation kurl_Animation;
    public TG_Animations tG_Animations;

    /// <summary>
    /// This does not redraw anything; HelpStep must run afterwards to show the new page.
    /// </summary>
    public void StepForward()
    {
        stepNumber++;
    }
    public void HelpStep()
    {
        // Each case leaves only its own pigeon active, pigeon1 on page 0 through pigeon7 on page
        // 6, so the pigeons work as a page marker.
        switch (stepNumber)
        {
            case 0:
                Debug.Log("Step 0");
                helpText.text = "Watch Monsters";
                // A reset from a later step may have left the finger images and Go text on.
                fingerHelpImage.gameObject.SetActive(false);
                fingerHelpImage2.gameObject.SetActive(false);
                helpGoText.gameObject.SetActive(false);
                pigeon1.gameObject.SetActive(true);
                pigeon2.gameObject.SetActive(false);
                pigeon3.gameObject.SetActive(false);
                pigeon4.gameObject.SetActive(false);
                pigeon5.gameObject.SetActive(false);
                pigeon6.gameObject.SetActive(false);
                pigeon7.gameObject.SetActive(false);
                break;
            case 1:
                Debug.Log("Step 1");
                helpText.text = "Monsters will take their turn";
                // Invoke finds KurlHelp by its name string and calls it one second later, so
                // renaming that method breaks this call without a compile error.
                Invoke("KurlHelp", 1);
                pigeon1.gameObject.SetActive(false);
                pigeon2.gameObject.SetActive(true);
                pigeon3.gameObject.SetActive(false);
                pigeon4.gameObject.SetActive(false);
                pigeon5.gameObject.SetActive(false);
                pigeon6.gameObject.SetActive(false);
                pigeon7.gameObject.SetActive(false);
                break;
            case 2:
                Debug.Log("Step 2");
                helpGoText.gameObject.SetActive(true);
               fingerHelpImage.gameObject.SetActive(true);
                helpText.text = "After you see Go!, then repeat sequence by tapping Monsters";
                pigeon1.gameObject.SetActive(false);
                pigeon2.gameObject.SetActive(false);
                pigeon3.gameObject.SetActive(true);
                pigeon4.gameObject.SetActive(false);
                pigeon5.gameObject.SetActive(false);
                pigeon6.gameObject.SetActive(false);
                pigeon7.gameObject.SetActive(false);
                break;
            case 3:
                Debug.Log("Step 3");
                kurl_Animation.Kurl_Fart_Animation();
                fingerHelpImage.gameObject.SetActive(false);
                helpGoText.gameObject.SetActive(false);
                helpText.text = "If you tapped correctly, you'll advance to the next round!";
                // Page 3 plays the Kurl animation at once and starts the correct-answer tween
                // sequence beside the new text.
                ts_correct.BeginSequence();
                pigeon1.gameObject.SetActive(false);
                pigeon2.gameObject.SetActive(false);
                pigeon3.gameObject.SetActive(false);
                pigeon4.gameObject.SetActive(true);
                pigeon5.gameObject.SetActive(false);
                pigeon6.gameObject.SetActive(false);
                pigeon7.gameObject.SetActive(false);
                break;
            case 4:
                Debug.Log("Step 4");
                helpText.text = "Each new round will require one additional move!";
                kurl_Animation.Kurl_Fart_Animation();
                // Kurl animates now and TG one second later through TGHelp, which staggers the two
                // characters.
                Invoke("TGHelp", 1);
                fingerHelpImage.gameObject.SetActive(true);
                pigeon1.gameObject.SetActive(false);
                pigeon2.gameObject.SetActive(false);
                pigeon3.gameObject.SetActive(false);
                pigeon4.gameObject.SetActive(false);
                pigeon5.gameObject.SetActive(true);
                pigeon6.gameObject.SetActive(false);
                pigeon7.gameObject.SetActive(false);
                break;
            case 5:
                Debug.Log("Step 5");
                fingerHelpImage.gameObject.SetActive(false);
                // This swaps the first finger hint for the second.
                fingerHelpImage2.gameObject.SetActive(true);
                kurl_Animation.Kurl_Fart_Animation();
                ts_correct.BeginSequence();
                helpText.text = "Tap monsters in order!";
                pigeon1.gameObject.SetActive(false);
                pigeon2.gameObject.SetActive(false);
                pigeon3.gameObject.SetActive(false);
                pigeon4.gameObject.SetActive(false);
                pigeon5.gameObject.SetActive(false);
                pigeon6.gameObject.SetActive(true);
                pigeon7.gameObject.SetActive(false);
                break;
            case 6:
                Debug.Log("Step 6");
                tG_Animations.TG_Fart_Animation();
                ts_correct.BeginSequence();
                fingerHelpImage2.gameObject.SetActive(false);
                helpText.text = "Go get em', Tiger!";
                pigeon1.gameObject.SetActive(false);
                pigeon2.gameObject.SetActive(false);
                pigeon3.gameObject.SetActive(false);
                pigeon4.gameObject.SetActive(false);
                pigeon5.gameObject.SetActive(false);
                pigeon6.gameObject.SetActive(false);
                pigeon7.gameObject.SetActive(true);
                break;
            case 7:
                Debug.Log("Step 7");
                // Page 7 closes help but leaves stepNumber at 7; only ResetHelp sets it back to 0.
                CloseHelp();
                break;
                
        }
    }

    public void ResetHelp()
    {
        // The counter is set before HelpStep so that page 0 is drawn immediately.
        stepNumber=0;
        HelpStep();
    }

    public void CloseHelp()
    {
        helpObj.SetActive(false);
        scorePanel.SetActive(true);
    }
    /// <summary>
    /// Page 4 calls this by name through Invoke, so the method name must match that string.
    /// </summary>
    public void TGHelp()
    {
        tG_Animations.TG_Fart_Animation();
    }
    /// <summary>
    /// Page 1 calls this by name through Invoke, so the method name must match that string.
    /// </summary>
    public void KurlHelp()
    {
        kurl_Animation.Kurl_Fart_Animation();
    }
}
