/*
 * Two toggle handlers for UI buttons. One flips a joint flag and shows AnimationButton only while
 * unjointed, and the other switches the animator's cutterOn parameter on each click.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets._2D;
using DG.Tweening;

public class MachineAnimationHandler : MonoBehaviour
{
    /// <summary>
    /// Both flags start true, so the first joint click shows AnimationButton and the first animate
    /// click turns cutterOn on.
    /// </summary>
    private bool isJoint=true, isAnimate=true;
    public Button JointButton;
    public Button AnimationButton;
    GameObject OtherGameObject;
    public Sprite OnJointimg, OffJointimg;
    public Slider Healthbar;
    public Animator anim;
    void Start()
    {
        
    }

    public void JointUnjointbtn()
    {
        if (isJoint)
        {
            isJoint = false;
            AnimationButton.gameObject.SetActive(true);
        }
        else
        {
            isJoint = true;
            AnimationButton.gameObject.SetActive(false);
        }

        print(isJoint);
    }

    public void Animaterbtnclick()
    {
        if (isAnimate)
        {
            anim.SetBool("cutterOn", true);
            isAnimate = false;
        }
        else
        {
            isAnimate = true;
            anim.SetBool("cutterOn", false);
        }
        print(isAnimate);
    }
}
