/*
 * Holds the clips, the particle systems and two audio sources that other scripts use through the
 * static instance. Effects go through PlayOneShot, so they can overlap, while the loop source
 * holds one clip at a time.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	/// <summary>
	/// Awake assigns this, so the field stays null until a SoundManager has awoken, and the last
	/// one to awaken replaces any earlier one.
	/// </summary>
	public static SoundManager instance;

	public AudioSource effectSource;
	public AudioSource loopSource;

	[Header("Sound Clips")]
	public AudioClip btnSound;
	public AudioClip btn2Sound;
	public AudioClip btn3Sound;
	public AudioClip sugarSound;
	public AudioClip whistleSound;
	public AudioClip candySound;
	public AudioClip waterSound;
	public AudioClip peanutSound;
	public AudioClip clockSound;
	public AudioClip ovenSound;
	public AudioClip saltSound;
	public AudioClip LetsPlay;
	public AudioClip LetsGetCreative;

	[Header("Chear Ups")]
	public AudioClip[] arrayOfCheerUps = new AudioClip[0];

	[Header("Random Sounds")]
	public AudioClip[] arrayRandomSounds = new AudioClip[0];

	[Header("Partical Systems")]
	public ParticleSystem[] arrayPS = new ParticleSystem[0];

	


	void Awake () 
	{
		instance = this;
	}
	
	public void PlayEffect (AudioClip x)
	{
		// PlayOneShot plays on top of any sound already playing and leaves the source's clip
		// unchanged.
		effectSource.PlayOneShot(x);
	}
	
	public void PlayLoop (AudioClip x)
	{
		// Setting a new clip replaces whatever loop was playing before it.
		loopSource.clip = x;
		loopSource.Play();
	}
	
	public void StopLoop ()
	{
		loopSource.Stop();
		loopSource.clip = null;
	}
}
