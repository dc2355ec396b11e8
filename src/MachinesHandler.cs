/*
 * Shows JointButton while a CAR-tagged collider is inside this object's trigger, and hides it when
 * such a collider leaves.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets._2D;
using DG.Tweening;

public class MachinesHandler : MonoBehaviour {

	// Use this for initialization
	public Button JointButton;
    public Slider Healthbar;
    public bool isAnimating=true;
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
		
	}


	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag=="CAR"){
			JointButton.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Any CAR collider that leaves hides the button, even if another CAR collider is still inside.
	/// </summary>
	void OnTriggerExit (Collider other) {   
		if (other.gameObject.tag=="CAR")
		{
			JointButton.gameObject.SetActive(false);
		}
	}
}
