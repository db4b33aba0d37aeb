/*
 * Plays a fireworks sound on any frame where the particle count falls below the previous frame's
 * count.
 */
using UnityEngine;

public class FireworksDeathSound : MonoBehaviour {

    public SoundManager sm;
    public ParticleSystem Fireworks;
    int numParticles;

    void Start () {

        Fireworks = this.gameObject.GetComponent<ParticleSystem>();
        UnityEngine.Debug.Log("Fireworks particle system ok: " + Fireworks);
    }
	
	// Update is called once per frame
	void Update () {
        int currentParticles = Fireworks.particleCount;
        if (currentParticles < numParticles)
        {
            UnityEngine.Debug.Log("Particle has died - play sound");
            sm.Fireworks1();
        }
        // This is stored after the check, so the next frame compares against this count; it starts
        // at zero.
        numParticles = currentParticles;
		
	}
}
