/*
 * Fades a background sprite's alpha up and down at 0.5 per second. Each completed fade-out fires
 * the next numbered animator trigger, "1" through "7". A mouse click drops alpha to zero and marks
 * the cycle done, so the next fixed step fires the next trigger at once. After trigger "7",
 * animationCount is 8 and fading stops.
 */
using UnityEngine;

public class PolixScreenAnimationController : MonoBehaviour
{
	public SpriteRenderer bkg;
	private bool increase = true;
	private float alpha;
	private bool halfCycleOver;
	private Animator animator;
	public int animationCount;

	void Start ()
	{
		bkg.color = new Color(1,1,1,0);
		animator = GetComponent<Animator>();
		animationCount = 1;
	}

	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			alpha = 0;
			halfCycleOver = true;
		}
	}

	void FixedUpdate ()
	{
		bkg.color = new Color(1,1,1,alpha);

		if(animationCount < 8)
		{
			if(alpha >= 1f)
			{
				increase = false;
				halfCycleOver = true;
			}
			else if(alpha <= 0f)
			{
				alpha = 0f;
				if(halfCycleOver)
				{
					animator.SetTrigger(animationCount.ToString());
					halfCycleOver = false;
					animationCount++;
				}
				increase = true;
			}

			// The animationCount check stops alpha from rising again on the step the final trigger
			// fires.
			if(increase && animationCount < 8)
			{
				alpha += 0.5f * Time.deltaTime;
			}
			else if(!increase)
			{
				alpha -= 0.5f * Time.deltaTime;
			}
		}
	}
}
