/*
 * Plays a one-shot animation on the body: the first trigger entry sets the Animator's "Huey" flag,
 * and a coroutine clears it ten seconds later.
 */
using UnityEngine;
using System.Collections;

public class Helicopter : MonoBehaviour 
{
	public Transform body;
    bool alreadyPlayed = false;
    private Animator bodyAnimator;

	void Start () {
	    if (bodyAnimator == null)
	    {
	        bodyAnimator = body.GetComponent<Animator>();
	    }
	}
	
	void Update () 
	{
	}

	void OnTriggerEnter (Collider other) {
		if (!alreadyPlayed && body != null)
		{
			// The flag is set before the coroutine starts, so later trigger entries never restart
			// the animation.
			alreadyPlayed = true;

            if (bodyAnimator != null)
            {
                bodyAnimator.SetBool("Huey", true);
            }
			StartCoroutine(DoAnimation());
		}
	}
	
	IEnumerator DoAnimation () {
		yield return new WaitForSeconds(10);
        if (bodyAnimator != null)
        {
            bodyAnimator.SetBool("Huey", false);
        }
	}
}
