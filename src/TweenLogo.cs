/*
 * Drives a title animation with DOTween. Start spins the two small pigeons forever. TweenPigeons
 * first resets every object to its starting pose, then fades the background in and out, pops and
 * shrinks the logo, slides the large pigeons across and off, and grows the small ones as they
 * drift sideways. CheckDisable lets TweenPigeons run only after a 2.5-second cooldown, which
 * Update counts down, so repeated presses can't restart the animation mid-play. TweenLogoNow and
 * TweenPigeonsSequence are separate, simpler slide animations.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using DG.Tweening.Core;

public class TweenLogo : MonoBehaviour {

	public GameObject logo;
	public GameObject pigeon1;
	public GameObject pigeon2;
	public GameObject pigeonSmall1;
	public GameObject pigeonSmall2;
	public Ease optionEase;
	public Image background;
	public float alphaBack;

	public float disableTime;
	public ParticleSystem movingEffects1;
	public ParticleSystem movingEffects2;
	public ParticleSystem smallPigeonEffects1;
	public ParticleSystem smallPigeonEffects2;

	public float speedTween = 1.0f;

	// Use this for initialization
	void Start () {
		// A full 360 turn on z with FastBeyond360, infinite loops and a linear ease gives one
		// steady spin per second with no pause at the loop point.
		pigeonSmall1.transform.DORotate(new Vector3(0, 0, 360), 1.0f, RotateMode.FastBeyond360).SetLoops(-1).SetEase(Ease.Linear);
		pigeonSmall2.transform.DORotate(new Vector3(0, 0, 360), 1.0f, RotateMode.FastBeyond360).SetLoops(-1).SetEase(Ease.Linear);
	}
	
	// Update is called once per frame
	void Update () {
		disableTime -= Time.deltaTime;
		// The timer is clamped to exactly zero because CheckDisable compares it with == 0f.
		if (disableTime <= 0f)
		{
			disableTime = 0f;
		}
	}

	public void CheckDisable() {
		if(disableTime == 0f)
		{
			// The background fade-out ends 2.5 s after the start (a 1.5 s delay plus 1.0 s of
			// fading), which matches this cooldown.
			disableTime = 2.5f;
			TweenPigeons();
		}
	}

	public void TweenLogoNow() {
		Sequence mySequence = DOTween.Sequence();
		Sequence mySequence2 = DOTween.Sequence();

		logo.gameObject.transform.localPosition = new Vector3(-500.0f, 0, 0);
		mySequence.Append(logo.transform.DOLocalMoveX(0, 1.0f, false).SetEase(Ease.OutCubic).SetAutoKill(false));
		// The one-second lead-in makes the exit start when the entry move ends. Both tweens drive
		// the same x, so the logo goes -500 → 0 → 500 over two seconds.
		mySequence2.PrependInterval(1.0f);
		mySequence2.Append(logo.transform.DOLocalMoveX(500, 1.0f, false).SetEase(Ease.InCubic));
		mySequence.Play();
		mySequence2.Play();
	}

	public void SequenceTween() {	
	}

	public void TweenPigeonsSequence() {
		logo.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		Sequence mySequence = DOTween.Sequence();
		pigeon1.gameObject.transform.localPosition = new Vector3(-500.0f, -400.0f, 0);
		pigeon2.gameObject.transform.localPosition = new Vector3(500.0f, 400.0f, 0);
		mySequence.Append(pigeon1.transform.DOLocalMoveX(0, 1.0f, false).SetEase(Ease.InOutCubic).SetAutoKill(false));
		mySequence.Append(pigeon2.transform.DOLocalMoveX(0, 1.0f, false).SetEase(Ease.InOutCubic).SetAutoKill(false));
		mySequence.Play();
	}

	public void TweenPigeons() {
		Sequence mySequence = DOTween.Sequence();//pigeon1
		Sequence mySequence2 = DOTween.Sequence();//pigeon2
		Sequence mySequence3 = DOTween.Sequence();//pigeonSmall1 - scale
		Sequence mySequence4 = DOTween.Sequence();//pigeonSmall2 - scale
		Sequence mySequence5 = DOTween.Sequence();//logo scale up
		// Resetting first makes each run start from the same poses, wherever an earlier run left
		// the objects.
		ResetTweenItems();

		// These are two fades on one image. The first reaches 0.8 alpha in 0.3 s; the second waits
		// 1.5 s and then fades to 0 over 1 s.
		background.DOFade(0.8f, 0.3f).SetEase(Ease.InOutExpo);
		background.DOFade(0, 1.0f).SetDelay(1.5f).SetEase(Ease.InOutExpo);

		// The logo grows to 0.75 over 0.75 s, pauses 0.35 s, then shrinks to 0 over 1 s, so it is
		// gone about 2.1 s in.
		mySequence5.Append(logo.gameObject.transform.DOScale(0.75f, 0.75f).SetEase(Ease.InOutElastic));
		mySequence5.Append(logo.gameObject.transform.DOScale(0, 1.0f).SetDelay(0.35f).SetEase(Ease.InExpo));

		mySequence3.AppendInterval(0.45f);
		mySequence3.Append(pigeonSmall1.transform.DOScale(1.0f, 0.05f));
		// This move is a standalone tween that starts at once. The pigeon, which ResetTweenItems
		// set to scale 0, is already drifting unseen when its sequence scales it up at 0.45 s.
		pigeonSmall1.transform.DOLocalMoveX(500, 2.3f, false).SetEase(Ease.InOutSine).SetAutoKill(true);

		mySequence4.AppendInterval(0.45f);
		mySequence4.Append(pigeonSmall2.transform.DOScale(1.0f, 0.05f));
		pigeonSmall2.transform.DOLocalMoveX(-500, 2.3f, false).SetEase(Ease.InOutSine).SetAutoKill(true);

		// Each large pigeon takes speedTween seconds to reach the centre and the same again to
		// leave on the opposite side. Only x changes, so the y offsets of -400 and 400 from the
		// reset stay.
		mySequence.Append(pigeon1.transform.DOLocalMoveX(0, speedTween, false).SetEase(Ease.InOutCubic).SetAutoKill(false));
		mySequence.Append(pigeon1.transform.DOLocalMoveX(500.0f, speedTween, false).SetEase(Ease.InOutCubic).SetAutoKill(false));

		mySequence2.Append(pigeon2.transform.DOLocalMoveX(0, speedTween, false).SetEase(Ease.InOutCubic).SetAutoKill(false));
		mySequence2.Append(pigeon2.transform.DOLocalMoveX(-500.0f, speedTween, false).SetEase(Ease.InOutCubic).SetAutoKill(false));
		mySequence.Restart();
		mySequence2.Restart();
		mySequence3.Restart();
		mySequence4.Restart();
	}

	public void ResetTweenItems() {
		smallPigeonEffects1.Stop();
		smallPigeonEffects2.Stop();
		movingEffects1.Stop();
		movingEffects2.Stop();
		// A zero-duration fade sets the alpha to 0 immediately.
		background.DOFade(0, 0);
		logo.gameObject.transform.localPosition = new Vector3(0, 0, 0);
		logo.gameObject.transform.localScale = new Vector3(0, 0, 0);

		pigeonSmall1.gameObject.transform.localScale = new Vector3(0, 0, 0);
		pigeonSmall1.gameObject.transform.localPosition = new Vector3(0, 0, 0);
		pigeon1.gameObject.transform.localPosition = new Vector3(-500.0f, -400.0f, 0);

		pigeon2.gameObject.transform.localPosition = new Vector3(500.0f, 400.0f, 0);

		pigeonSmall2.gameObject.transform.localScale = new Vector3(0, 0, 0);
		pigeonSmall2.gameObject.transform.localPosition = new Vector3(0, 0, 0);
		// The particle systems were stopped at the start of the reset and are played again here,
		// so their emission begins anew with each run.
		movingEffects1.Play();
		movingEffects2.Play();
		smallPigeonEffects1.Play();
		smallPigeonEffects2.Play();
	}
}
