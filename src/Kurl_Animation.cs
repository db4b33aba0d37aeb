/*
 * Plays the red character's fart animation with one of two effect and sound pairs, chosen by the
 * isIOS flag, and offers a separate burst effect.
 */
using UnityEngine;

public class Kurl_Animation : MonoBehaviour
{  
    
    bool isIOS = false;
    public Animator Kurl_Animator;
    public SoundManager sm;
    public ParticleSystem kurlFartEffect, kurlNonFartEffect;
    public ParticleSystem redBurstEffect;
    // Start is called before the first frame update
    void Start()
    {
        
        // This replaces any Animator assigned in the Inspector with the one on this GameObject.
        Kurl_Animator = GetComponent<Animator>();
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Kurl_Fart_Animation()
    {
        // Both branches play the same Red_Fart state; only the particle system and the sound
        // differ.
        if (!isIOS)
        {
            Kurl_Animator.Play("Red_Fart");
            kurlFartEffect.Play();
            sm.Fart4SFX();
        }
        else
        {
            Kurl_Animator.Play("Red_Fart");
            kurlNonFartEffect.Play();
            sm.Whoop();
        }
    }

    public void Kurl_BurstFX()
    {
        redBurstEffect.Play();
    }
}
