/*
 * Moves this object right at 180 units per second, but only on physics steps where the named
 * screen object's animationCount is exactly 8.
 */
using UnityEngine;

public class StartingSceneBullets : MonoBehaviour {
    PolixScreenAnimationController player;
    Vector3 vel;
	// Use this for initialization
	void Start () {
        player = (PolixScreenAnimationController)GameObject.Find("Background_2_BlueprintScreenPolix_0").GetComponent(typeof(PolixScreenAnimationController));
        vel.x = 180;
	}

    void FixedUpdate()
    {
        if (player.animationCount == 8)
        {
            transform.position += vel * Time.deltaTime;
        }
    }
	
}
