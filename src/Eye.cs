using UnityEngine;

public class Eye : MonoBehaviour {
	public Vector3 lensOriginalPlace =new Vector3();
	// Use this for initialization
	void Start () {
		lensOriginalPlace = transform.localPosition;
		
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		mousePos.z = 0;
		// The offset is taken from the lens' original place in world space and clamped to 0.1
		// units, so the lens stays close to where it started.
		Vector3 dirVec = mousePos - (gameObject.transform.position - gameObject.transform.localPosition + lensOriginalPlace);
		dirVec = dirVec * 1;
		dirVec = Vector3.ClampMagnitude (dirVec, 0.1f);
		Vector3 newPos = lensOriginalPlace + dirVec;
		gameObject.transform.localPosition = lensOriginalPlace + dirVec;
	}
}
