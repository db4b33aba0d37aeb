/*
 * Plays the full-screen reward effect after a purchase and closes it on a later tap. BlingButton
 * alternates between opening with BlingVFX and closing with BlingCloseVFX, and timeBlock holds the
 * overlay open for 5 s after it opens. Tweens never touch the background sprite directly: they
 * animate the alphaBackground field, which Update copies onto the sprite every frame. Start sets
 * the ray layers spinning for good and records the hex layers' scales.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PurchaseEffect : MonoBehaviour
{
	public GameObject iconImage;
    public GameObject toggleOnOff;
    public Button closeButton;
    public ParticleSystem backParticleEffect;
    public GameObject darkBackground;
    public Color alphaBackground;
    public GameObject sunRays;
    public GameObject sunRays2;
    public GameObject hex;
    public GameObject hex2;
    
    public Vector3 ray1 = new Vector3(30.0f,30.0f,0.0f);
    public Vector3 ray2 = new Vector3(40.0f,40.0f,0.0f);


   /// <summary>
   /// Seconds left before a close is allowed; counts down in Update and stays at 0 once it gets
   /// there.
   /// </summary>
   [SerializeField] private float timeBlock;
   /// <summary>
   /// True while the overlay is open.
   /// </summary>
   [SerializeField] private bool toggleBling;
   private Vector3 hexScale, hex2Scale;
   
    void Update()
    {
        // This per-frame copy is what makes the alpha tweens on alphaBackground visible.
        darkBackground.GetComponent<SpriteRenderer>().color = alphaBackground;
        timeBlock -= Time.deltaTime;
        if(timeBlock <= 0.0f)
        {
           timeBlock = 0f; //Time
        }
    }

	void Start ()
	{
        // SetLoops(-1) repeats forever; the two ray layers turn opposite ways at different speeds.
        sunRays.transform.DORotate(new Vector3(0f,0f,360), 10f, RotateMode.FastBeyond360).SetLoops(-1).SetEase(Ease.Linear);
        sunRays2.transform.DORotate(new Vector3(0f,0f,-360), 12f, RotateMode.FastBeyond360).SetLoops(-1).SetEase(Ease.Linear);
        toggleOnOff.SetActive(false);
        closeButton.gameObject.SetActive(false);
        // Closing scales the hex layers to zero; each opening grows them back to these.
        hexScale = hex.transform.localScale;
        hex2Scale = hex2.transform.localScale;
	}

    public void BlingButton()
    {
        if(toggleBling == false)
        {
            BlingVFX();
            toggleBling = true;
            // Opens a 5 s window during which a tap neither closes the overlay nor flips toggleBling.
            timeBlock = 5f;
        }
        else if(timeBlock <= 0.0f)
        {
            BlingCloseVFX();
            toggleBling = false;
        }
       
    }
    public void BlingVFX()
    { 
        closeButton.gameObject.SetActive(true);
        toggleOnOff.gameObject.SetActive(true);
        Debug.Log("Inside BlingVFX function");
        // Scales are zeroed first so every opening grows from nothing.
        ResetBlingVFX();

        backParticleEffect.Play();

        iconImage.gameObject.transform.DOScale(40f, 1f).SetEase(Ease.InOutElastic);
        sunRays.gameObject.transform.DOScale(ray1,0.9f).SetEase(Ease.InOutElastic);
        sunRays2.gameObject.transform.DOScale(ray2, 0.88f).SetEase(Ease.InOutElastic);
        hex.gameObject.transform.DOScale(hexScale, 0.35f).SetEase(Ease.InOutElastic);
        hex2.gameObject.transform.DOScale(hex2Scale, 0.35f).SetEase(Ease.InOutElastic);

        //New Delay Time
        Sequence backgroundFade = DOTween.Sequence();
        // Fades the background to 0.65 alpha over 0.43 s; the trailing 1 s interval only lengthens
        // the sequence.
        backgroundFade.Append(DOTween.ToAlpha(() => alphaBackground, x => alphaBackground = x, 0.65f, 0.43f).SetEase(Ease.InOutCubic));
        backgroundFade.AppendInterval(1.0f);
        backgroundFade.Play();
    }

    public void ResetBlingVFX()
    {
        iconImage.gameObject.transform.localScale = new Vector3(0f,0f,0f);
        sunRays.gameObject.transform.localScale = new Vector3(0f,0f,0f);
        sunRays2.gameObject.transform.localScale = new Vector3(0f,0f,0f);
        // A zero-length tween to alpha 0 clears the background at once.
        DOTween.ToAlpha(()=>alphaBackground, x => alphaBackground = x, 0f, 0f).SetEase(Ease.InOutCubic);
        backParticleEffect.Stop();
        // Turning the particle object off and on resets it before BlingVFX plays it again.
        backParticleEffect.gameObject.SetActive(false);
        backParticleEffect.gameObject.SetActive(true);
    }

    public void BlingCloseVFX()
    {
      // Repeats BlingButton's timeBlock check, so a direct call also respects the 5 s window.
      if(timeBlock <= 0.0f)
      {
        DOTween.ToAlpha(()=>alphaBackground, x => alphaBackground = x, 0f, 0.38f).SetEase(Ease.InOutCubic);
        closeButton.gameObject.SetActive(false);
        iconImage.gameObject.transform.DOScale(0f, 0.3f).SetEase(Ease.OutQuint);
        sunRays.gameObject.transform.DOScale(0f, 0.35f).SetEase(Ease.OutQuint);
        sunRays2.gameObject.transform.DOScale(0f, 0.35f).SetEase(Ease.OutQuint);
        hex.gameObject.transform.DOScale(0f, 0.35f).SetEase(Ease.OutQuint);
        hex2.gameObject.transform.DOScale(0f, 0.35f).SetEase(Ease.OutQuint);
       // Deactivating the particle object removes its particles at once instead of letting them
       // fade out.
       backParticleEffect.gameObject.SetActive(false);
      }
    }
}
