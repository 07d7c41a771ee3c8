/*
 * Scrolls the material's main texture sideways at speed and wraps the x offset into 0 to 1.
 */
using UnityEngine;

public class bgScrollling : MonoBehaviour {

	public float speed;

	private Vector2 savedOffset;


	// Use this for initialization
	void Start () {

		savedOffset = GetComponent<Renderer>().sharedMaterial.GetTextureOffset ("_MainTex");
	}
	
	// Update is called once per frame
	void Update () {
	
		// For example, speed 0.25 at 6 seconds gives 1.5, which wraps to 0.5.
		float x = Mathf.Repeat(Time.time*speed , 1.0f);
		Debug.Log ("X1 :"+x);

		Vector2 offset = new Vector2(x , 0);

		GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex" , offset);
	}

	/// <summary>
	/// The material is shared, so its saved offset is put back here.
	/// </summary>
	void OnDisable()
	{
		GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_MainTex" , savedOffset);
	}
}
