using UnityEngine;
using UnityStandardAssets._2D;
using DG.Tweening;

public class Level1Handler : MonoBehaviour
{

	public GameObject levelHandlerGameobject;
	// Use this for initialization
	void Start ()
	{
		// Must be assigned in the Inspector, because it is enabled unconditionally on start.
		levelHandlerGameobject.gameObject.SetActive (true);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

}
