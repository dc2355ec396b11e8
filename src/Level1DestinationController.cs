/*
 * Ends the level when a collider enters this trigger. A Player-tagged collider completes the level
 * and a Train-tagged collider fails it.
 */
using UnityEngine;
using DG.Tweening;

public class Level1DestinationController : MonoBehaviour
{
	GameplayController gpc;
	// Use this for initialization
	void Start ()
	{
		gpc = FindObjectOfType<GameplayController> ();
	}

	void OnTriggerEnter (Collider obj)
	{
		Debug.Log ("Trigger enter for game completion");
		// Either tag deactivates the trigger so its result fires once. Colliders with other tags
		// are ignored.
		if (obj.gameObject.CompareTag ("Player")) {
			gpc.ShowLevelCompelteScreen ();
			gameObject.SetActive (false);
		}
		if (obj.gameObject.CompareTag ("Train")) {
			gpc.ShowLevelFailedScreen ();
			gameObject.SetActive (false);
		}
	}
}
