/*
 * Fades and punches a UI Text label to announce either "Go!" or the current round. Start caches
 * the label, a transparent white colour and the NewGameManager. GoTween animates only the cached
 * colour's alpha, and Update copies that colour onto the Text every frame, so the fade shows only
 * through Update.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GoWordsTween : MonoBehaviour {

    private NewGameManager ngm;
    private Text goText;
    private Color textColor;

    void Start()
    {
        // White with zero alpha keeps the label invisible until GoTween raises it.
        textColor = new Vector4(1, 1, 1, 0);
        goText = gameObject.GetComponent<Text>();
        ngm = FindObjectOfType<NewGameManager>();	
    }
	
	void Update ()
    {              
        GetComponent<Text>().color = textColor;   
    }

    public void GoTween(int a)
    {
        if (a == 1)
        {
            GetComponent<Text>().text = "Go!";
            Sequence goSequence = DOTween.Sequence();
            goSequence.Append(DOTween.ToAlpha(() => textColor, x => textColor = x, 1f, 0.2f));            
            // Alpha rises to 1 over 0.2 s, then eases back to 0 over 0.45 s, so the word shows for
            // 0.65 s in all.
            goSequence.Append(DOTween.ToAlpha(() => textColor, x => textColor = x, 0f, .45f).SetEase(Ease.InSine));            
            goSequence.Play().SetDelay(0f);
            goText.transform.DOPunchScale(new Vector3(1.3f, 1.3f, 1.3f), .7f, 1, 8).SetDelay(0f);            
        }
        else
        {            
            // Any value other than 1 shows the round text from ngm.maxCounter and holds it longer,
            // 0.2 s in plus 1.1 s out.
            GetComponent<Text>().text = "Round " + ngm.maxCounter;
            Sequence goSequence = DOTween.Sequence();
            goSequence.Append(DOTween.ToAlpha(() => textColor, x => textColor = x, 1f, 0.2f));            
            goSequence.Append(DOTween.ToAlpha(() => textColor, x => textColor = x, 0f, 1.1f).SetEase(Ease.InSine));
            goSequence.Play().SetDelay(0f);
            goText.transform.DOPunchScale(new Vector3(1.3f, 1.3f, 1.3f), .25f, 3, 8).SetDelay(0f);          
        }

        

    }
}
