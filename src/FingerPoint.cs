/*
 * Shows a pointing-finger hint over the button that matches the first entry of the manager's
 * active sequence, after a three-second delay. Invoke_FingerPoint schedules Fingering by name.
 * Fingering starts that slot's move and fade tweens and activates its image. DismissFinger cancels
 * any pending call, makes all four images transparent and hides them. Start calls DismissFinger,
 * so every hint begins hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class FingerPoint : MonoBehaviour
{
    private bool isFingerPointing;
    public GameObject fingerImage1, fingerImage2, fingerImage3, fingerImage4;
    public NewGameManager ngm; //New Game Manager

    public TweenTransforms moveUpDown1;
    public TweenTransforms moveUpDown2;
    public TweenTransforms moveUpDown3;
    public TweenTransforms moveUpDown4;

    public TweenAlpha fingerAlpha1;
    public TweenAlpha fingerAlpha2;
    public TweenAlpha fingerAlpha3;
    public TweenAlpha fingerAlpha4;




    void Start ()
    {
        DismissFinger();
	}

    public void Invoke_FingerPoint()
    {
        // The string must match the method name exactly, or the delayed call does nothing.
        Invoke("Fingering", 3.0f);
        UnityEngine.Debug.Log("INVOKING FINGERING<<<<<<");
    }

    public void Fingering()
    {
        UnityEngine.Debug.Log("Start Poiting the finger");

        // Values 1 to 4 select finger images 1 to 4; any other value shows no hint.
        if(ngm.activeSequence[0] == 1)
        {
            UnityEngine.Debug.Log("Position 0");

            moveUpDown1.Begin();
            fingerAlpha1.Begin();
            fingerImage1.gameObject.SetActive(true);
            
        }

        else if (ngm.activeSequence[0] == 2)
        {
            UnityEngine.Debug.Log("Position 1");

            moveUpDown2.Begin();
            fingerAlpha2.Begin();
            fingerImage2.gameObject.SetActive(true);

        }

        else if (ngm.activeSequence[0] == 3)
        {
            UnityEngine.Debug.Log("Position 2");

            moveUpDown3.Begin();
            fingerAlpha3.Begin();
            fingerImage3.gameObject.SetActive(true);

        }

        else if (ngm.activeSequence[0] == 4)
        {
            UnityEngine.Debug.Log("Position 3");

            moveUpDown4.Begin();
            fingerAlpha4.Begin();
            fingerImage4.gameObject.SetActive(true);

        }
    }

    public void DismissFinger()
    {
        CancelInvoke("Fingering");

        // All four images take image 1's RGB with zero alpha, so each one is invisible at the
        // moment it is next activated.
        Color setColor = fingerImage1.gameObject.transform.GetComponent<Image>().color;
        setColor.a = 0f;
        fingerImage1.gameObject.transform.GetComponent<Image>().color = setColor;
        fingerImage2.gameObject.transform.GetComponent<Image>().color = setColor;
        fingerImage3.gameObject.transform.GetComponent<Image>().color = setColor;
        fingerImage4.gameObject.transform.GetComponent<Image>().color = setColor;

        fingerImage1.gameObject.SetActive(false);
        fingerImage2.gameObject.SetActive(false);
        fingerImage3.gameObject.SetActive(false);
        fingerImage4.gameObject.SetActive(false);

    }
}
