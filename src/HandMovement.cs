/*
 * Raises the hand by firing the Animator's "HandUp" trigger on each physics step while the spider
 * object's stop flag is set.
 */
using UnityEngine;

public class HandMovement : MonoBehaviour {

    private Animator animator;
    private SpiderMovement player;

    // Use this for initialization
    void Start () {
        player = (SpiderMovement)GameObject.FindGameObjectWithTag("Spider").GetComponent(typeof(SpiderMovement));
        animator = this.transform.GetComponent<Animator>();
    }
	
	void FixedUpdate () {
        if (player.stop)
            animator.SetTrigger("HandUp");
    }
}
