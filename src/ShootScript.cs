/*
 * Latches a shoot request: Shoot sets the public flag, and nothing here resets it.
 */
using UnityEngine;

public class ShootScript : MonoBehaviour
{
	public bool shoot;
	public void Shoot(){
		shoot = true;
	}
}
