/*
 * Plays the purple character's Purple_Fart animation with a fart or non-fart particle effect and
 * sound, depending on isIOS, and offers a separate burst effect.
 */
using UnityEngine;
public class MalicatAnimation : MonoBehaviour
{
   
    bool isIOS = false;
    public Animator refAnimator;
    
    
    public ParticleSystem maliFartEffect, maliNonFartEffect;
    public ParticleSystem purpleBurstEffect;
    public SoundManager sm;

    // Start is called before the first frame update
    void Start()
    {
        refAnimator.GetComponent<Animator>();
        
    }

    public void MalicatFarting()
    {
        // The animation is the same either way; the flag changes only the effect and the sound.
        if (!isIOS)
        {
            refAnimator.Play("Purple_Fart");
            maliFartEffect.Play();
            sm.Fart2SFX();
        }
        else
        {
            refAnimator.Play("Purple_Fart");
            maliNonFartEffect.Play();
            sm.LaserSFX();
        }
    }
    public void MalicatBurstFX()
    {
        purpleBurstEffect.Play();
    }
}
