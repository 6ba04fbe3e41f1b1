/*
 * Fades a background sprite in and out at 0.75 alpha per second and drives an Animator in step
 * with it. Whenever the enemy count from the EnemySpawner on "BackgroundSegment_2" rises, it sets
 * "Drone" for an even count or "Fly" for an odd one. Each time the fade returns to zero after
 * reaching full opacity, it sets "Switch".
 */
using UnityEngine;

public class ChangeAnimation : MonoBehaviour {

    public SpriteRenderer bkg;
    float alpha;

    bool increase = true;
    bool halfCycleOver;

    Animator animator;
    EnemySpawner player;
    int checkCount = 0;

	// Use this for initialization
	void Start ()
    {
        bkg.color = new Color(1, 1, 1, 0);
        animator = transform.GetComponent<Animator>();
        player = (EnemySpawner)GameObject.Find("BackgroundSegment_2").GetComponent(typeof(EnemySpawner));
    }
	
	void FixedUpdate ()
    {
        // checkCount holds last step's count, so the trigger fires once per increase.
        if(player.GetCount() - checkCount > 0)
        {
            if(player.GetCount() % 2 == 0)
            {
                animator.SetTrigger("Drone");
            }
            else
            {
                animator.SetTrigger("Fly");
            }
        }

        bkg.color = new Color(1, 1, 1, alpha);

        

        // A full fade takes about 1.33 seconds each way.
        if(alpha >= 1)
        {
            increase = false;
            halfCycleOver = true;
        }
        else if(alpha <= 0)
        {

            alpha = 0;
            // halfCycleOver keeps "Switch" from firing at the first fade-in, before alpha has ever
            // reached 1.
            if (halfCycleOver) {         
                animator.SetTrigger("Switch");
                halfCycleOver = false;
            }
            increase = true;
            
        }

        if(increase)
        {
            alpha += 0.75f * Time.deltaTime;
        }
        else if(!increase)
        {
            alpha -= 0.75f * Time.deltaTime;
        }

        checkCount = player.GetCount();
	}
}
