/*
 * Plays sound effects through one AudioSource. Each public method hands one serialized clip to
 * PlayOneShot, so calls that overlap are layered instead of cutting each other off. Start fetches
 * the AudioSource on the same GameObject, which replaces any source assigned in the Inspector.
 * Update counts a timer down to zero, and the sad trombone plays only while that timer is at zero;
 * playing it sets the timer again.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	[SerializeField] private AudioClip fart1;
	[SerializeField] private AudioClip fart2;
	[SerializeField] private AudioClip fart3;
	[SerializeField] private AudioClip fart4;
	[SerializeField] private AudioClip fart5;
	[SerializeField] private AudioClip fart6;
	[SerializeField] private AudioClip fart7;
	[SerializeField] private AudioClip nonFart1;
	[SerializeField] private AudioClip chickenCluck;
	[SerializeField] private AudioClip whoop;
	[SerializeField] private AudioClip partyHorn;
	[SerializeField] private AudioClip wrong;
    [SerializeField] private AudioClip button1;
    [SerializeField] private AudioClip fireworks1;
    [SerializeField] private AudioClip fireworks2;
    [SerializeField] private AudioClip laser;
    [SerializeField] private AudioClip coin;
    [SerializeField] private AudioClip purchased;
    [SerializeField] private AudioClip sadTrombone;
    public AudioSource audio;

    /// <summary>
    /// Starts at 2.0, so SadTromboneSFX does nothing during roughly the first two seconds after the
    /// component starts.
    /// </summary>
    private float countDown = 2.0f;

	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource>();	
	}
	
	// Update is called once per frame
	void Update () {
        countDown -= Time.deltaTime;
        // Clamping to exactly zero lets SadTromboneSFX test with == 0f. Without the clamp, the
        // value would go negative and that test would never pass again.
        if (countDown < 0f)
        {
            countDown = 0f;
        }
	}

	public void Fart1SFX() {
		audio.PlayOneShot(fart1);
	}

	public void Fart2SFX() {
		audio.PlayOneShot(fart2);
	}

	public void Fart3SFX() {
		audio.PlayOneShot(fart3);
	}

	public void Fart4SFX() {
		audio.PlayOneShot(fart4);
	}

	public void Fart5SFX() {
		audio.PlayOneShot(fart5);
	}

	public void Fart6SFX() {
		audio.PlayOneShot(fart6);
	}

	public void Fart7SFX() {
		audio.PlayOneShot(fart7);
	}

    public void WrongSFX() {
        audio.PlayOneShot(wrong);
    }

    public void Button1SFX() {
        audio.PlayOneShot(button1);
    }

    public void Fireworks1() {
        // Both clips start on the same frame, and PlayOneShot mixes them rather than letting the
        // second replace the first.
        audio.PlayOneShot(fireworks2);
        audio.PlayOneShot(fireworks1);
    }

    public void NonFart1() {
        audio.PlayOneShot(nonFart1);
    }

    public void ChickenCluck() {
        audio.PlayOneShot(chickenCluck);
    }

    public void Whoop() {
        audio.PlayOneShot(whoop);
    }

    public void PartyHorn() {
        audio.PlayOneShot(partyHorn);
    }

    public void CoinSFX() {
        audio.PlayOneShot(coin);
    }

    public void LaserSFX() {
        audio.PlayOneShot(laser);
    }

    public void PurchasedSFX() {
        audio.PlayOneShot(purchased);
    }
    
    public void SadTromboneSFX() {
        // For example, if it is called while countDown is 0, it plays the clip and sets 2.2. Any
        // call during the next 2.2 seconds is ignored without a sound.
        if(countDown == 0f)
        {
            audio.PlayOneShot(sadTrombone);
            countDown = 2.2f;
        }
    }
    
}
