/*
 * Plays the farting animation on this object's Animator along with a matching particle effect and
 * SoundManager sound, and separately plays a blue burst particle effect when asked.
 */
using UnityEngine;

public class TG_Animations : MonoBehaviour
{
    bool isIOS = false;
    public Animator TG_Animator;
    public SoundManager sm;
    public ParticleSystem tgFartEffect, tgNonFartEffect, tgNonFartEffect2, blueBurstEffect;
    // Start is called before the first frame update
    void Start()
    {
        // Replaces any Inspector-assigned Animator with the one on this same GameObject, so one
        // must be attached there.
        TG_Animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        

    }

    public void TG_Fart_Animation()
    {
        // Both branches play the same animator state; the flag only picks which particles and
        // which sound accompany it.
        if (isIOS == false)
        {
            TG_Animator.Play("Blue_Farting");
            tgFartEffect.Play();
            sm.Fart6SFX();
        }
        else
        {
            TG_Animator.Play("Blue_Farting");
            tgNonFartEffect.Play();
            tgNonFartEffect2.Play();
            sm.PartyHorn();
        }
    }

    public void TGBurstFX()
    {
        blueBurstEffect.Play();
    }
}
