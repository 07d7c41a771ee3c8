/*
 * Keeps one background sound object alive across scene loads and exposes it through Instance.
 */
using UnityEngine;

public class BgSoundController : MonoBehaviour {


	static BgSoundController instance = null;


	public static BgSoundController Instance {

		get{
			return instance;
		}
	}


	 void Awake()
	{
		// A later duplicate destroys its own object, so the first instance stays.
		if ((instance != null && instance != this)) {
			Destroy (gameObject);
		} else {
			instance = this;
			DontDestroyOnLoad (gameObject);
		}

			
	}
}
