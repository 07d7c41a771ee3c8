/*
 * Slides the object named Objs five units along x per step, between a start position and a
 * position five steps to the left. NextBtn and BackBtn change F1Counter and F2Counter in opposite
 * directions, so from their zero start these methods keep the two summing to zero. F2Counter at 0
 * marks the start and F1Counter at 5 marks the far end. Each step disables both buttons and starts
 * a half-second tween, and the tween's completion callback re-enables only the buttons that still
 * have somewhere to go.
 */
using UnityEngine;

public class Sel : MonoBehaviour {

	public int F1Counter;
	public int F2Counter;

	void Start () {
		F1Counter = 0;
		F2Counter = 0;
		// Back starts disabled and dimmed to 0.4 alpha because the counters begin at the start
		// position.
		GameObject.Find ("BackBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("BackBtn").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0.4f);



	}

	void NextBtn () {
		F1Counter++;
		F2Counter--;
		// Both buttons stay disabled until the tween's callback runs, so no further step can begin
		// mid-tween.
		GameObject.Find ("NextBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("BackBtn").GetComponent<tk2dButton> ().enabled = false;

		// Five presses from the start take F1Counter through 1, 2, 3, 4, 5, so Next is dimmed here
		// and nextBtnfalse later leaves it disabled.
		if(F1Counter==5)
		{
			Debug.Log ("1");
			GameObject.Find ("NextBtn").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("NextBtn").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0.4f);
			iTween.MoveTo (GameObject.Find ("Objs"),iTween.Hash("x",GameObject.Find ("Objs").transform.position.x-5,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","nextBtnfalse","oncompletetarget",gameObject));
		}
		else
		{
			// Away from the far end, Back's sprite returns to full opacity, and the callback
			// re-enables the button itself.
			GameObject.Find ("BackBtn").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("BackBtn").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
			iTween.MoveTo (GameObject.Find ("Objs"),iTween.Hash("x",GameObject.Find ("Objs").transform.position.x-5,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","nextBtnfalse","oncompletetarget",gameObject));

		}
	}

	void BackBtn ()
	{
		F1Counter--;
		F2Counter++;
		GameObject.Find ("NextBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("BackBtn").GetComponent<tk2dButton> ().enabled = false;

		// F2Counter 0 means the start position again: after two Next presses (F2Counter -2), the
		// second Back press lands here and dims Back.
		if(F2Counter==0)
		{
			Debug.Log ("1");
			GameObject.Find ("BackBtn").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("BackBtn").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, .4f);
			iTween.MoveTo (GameObject.Find ("Objs"),iTween.Hash("x",GameObject.Find ("Objs").transform.position.x+5,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","BackBtnfalse","oncompletetarget",gameObject)); 	
		}
		else
		{
			// Stepping back from any position other than the start makes Next opaque again, and
			// BackBtnfalse re-enables it.
			GameObject.Find ("NextBtn").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("NextBtn").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
			iTween.MoveTo (GameObject.Find ("Objs"),iTween.Hash("x",GameObject.Find ("Objs").transform.position.x+5,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","BackBtnfalse","oncompletetarget",gameObject)); 
		}
	
	}

	/// <summary>
	/// iTween calls this by name through oncomplete when the forward tween ends; at the far end
	/// only Back comes back.
	/// </summary>
	void nextBtnfalse()
	{
		if(F1Counter==5)
		{
			GameObject.Find ("NextBtn").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("BackBtn").GetComponent<tk2dButton> ().enabled = true;
		}
		else
		{
			GameObject.Find ("NextBtn").GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("BackBtn").GetComponent<tk2dButton> ().enabled = true;
		}

		

	}

	/// <summary>
	/// Runs at the end of the backward tween: at the start position only Next is re-enabled.
	/// </summary>
	void BackBtnfalse()
	{
		if(F2Counter==0)
		{
			GameObject.Find ("NextBtn").GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("BackBtn").GetComponent<tk2dButton> ().enabled = false;

		}
		else
			{
			GameObject.Find ("NextBtn").GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("BackBtn").GetComponent<tk2dButton> ().enabled = true;
			}
	}

	void NextScene(int Num)
	{
	}
	void Update () {

		// This is set again every frame, holding the screen in left landscape.
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
}
