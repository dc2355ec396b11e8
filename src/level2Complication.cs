/*
 * Shows a joint button while a Joint-tagged collider is inside this trigger. Pressing it hides
 * HideGameForJoint, attaches the carriage through GameplayController and asks for the level
 * complete screen three seconds later.
 */
using UnityEngine;
using DG.Tweening;

public class Level2Complication : MonoBehaviour
{
	public GameObject HideGameForJoint;
	GameplayController gpc;
	public GameObject JointButton;

	// Use this for initialization
	void Start ()
	{
		gpc = FindObjectOfType<GameplayController> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void ButtonAppear ()
	{
		JointButton.gameObject.SetActive (true);
	}

	public void HideButton ()
	{
		JointButton.gameObject.SetActive (false);
	}

	public void OnTriggerEnter (Collider obj)
	{
		if (obj.CompareTag ("Joint")) {
			ButtonAppear ();
		}
	}

	public void OnTriggerExit (Collider obj)
	{
		if (obj.CompareTag ("Joint")) {
			HideButton ();
		}
	}

	public void JointButtonPress ()
	{
		Debug.Log ("joint button press");
		HideGameForJoint.gameObject.SetActive (false);
		gpc.AttachCarriage ();
		gameObject.SetActive (false);
		// ShowLevelComplicate is looked up by its name string, so renaming that method stops the
		// complete screen from appearing.
		Invoke ("ShowLevelComplicate", 3f);
		HideButton ();
	}

	void ShowLevelComplicate ()
	{
		gpc.ShowLevelCompelteScreen ();
	}
}
