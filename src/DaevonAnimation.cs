/*
 * Plays the green fart animation together with either a particle effect and a fart sound, or, when
 * isIOS is true, a different effect and a cluck. DaevonBurstFX plays a separate burst effect when
 * it is called.
 */
using UnityEngine;

public class DaevonAnimation : MonoBehaviour {
    private bool isIOS;
    public Animator refAnimator;
    public ParticleSystem daevonFartEffect;
    public ParticleSystem daevonNonFartEffect;
    public ParticleSystem greenBurstEffect;

    public SoundManager sm;

    void Start () {

        refAnimator.GetComponent<Animator>();


    }

    public void Deavon_Farting()
    {
        if (isIOS == false) {
            refAnimator.Play("Green_Fart");
            daevonFartEffect.Play();
            sm.Fart5SFX();
            
        }
        else
        {
            refAnimator.Play("Green_Fart");
            daevonNonFartEffect.Play();
            sm.ChickenCluck();
        }
    }

    public void DaevonBurstFX()
    {
        greenBurstEffect.Play();

    }

}
