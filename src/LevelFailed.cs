using UnityEngine;
using UnityStandardAssets._2D;
using DG.Tweening;

public class LevelFailed : MonoBehaviour
{
	GameplayController gpc;

	// Use this for initialization
	void Start ()
	{
		gpc = FindObjectOfType<GameplayController> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnTriggerEnter (Collider obj)
	{
		Debug.Log ("Trigger enter for game failed");
		gpc.ShowLevelFailedScreen ();
	}
}
