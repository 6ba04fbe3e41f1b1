/*
 * Moves the robot left at 30 units per second each physics step. It holds still while ScoreBoard's
 * freezeEnemy power-up is active.
 */
using UnityEngine;

public class RobotFlyMovement : MonoBehaviour
{
	Vector3 flyVel;

	private ScoreBoard player;

	// Use this for initialization
	void Start ()
	{
		flyVel.x = -30;
		player = (ScoreBoard)GameObject.FindGameObjectWithTag("ScoreBoard").GetComponent(typeof(ScoreBoard));
	}
	
	void FixedUpdate ()
	{
		if (player.freezeEnemy == false) {
			transform.position += flyVel * Time.deltaTime;
		}
	}
}
