using UnityEngine;
using DG.Tweening;

public class Arrw : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// SetLoops(-1) repeats forever; the default restart loop snaps back every half second.
		transform.gameObject.transform.DOScale (new Vector3 (0.9f, 0.9f, 1), .5f).SetLoops (-1).SetEase (Ease.OutSine);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
