/*
 * Sets the Animator bool "gunAnimation" to true each time PlayAnimation runs.
 */
using UnityEngine;

public class Gun_Animation : MonoBehaviour 
{
	Animator gunAnimation;

	void Start ()
	{
		gunAnimation = GetComponent<Animator>();
	}

	public	void PlayAnimation()
	{
		Debug.Log("shooting animation");
		gunAnimation.SetBool("gunAnimation",true);
	}
}
