using UnityEngine;

/// <summary>
/// Follows the camera's x but keeps its starting y and a z of 0. It removes itself after about 1.5
/// seconds.
/// </summary>
public class FollowCamera : MonoBehaviour {

	Vector3 pos;

	float lifeTime = 1.5f;

	// Use this for initialization
	void Start () {
		pos.y = transform.position.y;
	}//end start
	
	// Update is called once per frame
	void Update () {
		
		pos.x = GameObject.FindGameObjectWithTag ("MainCamera").transform.position.x ;
		
		transform.position = pos;
		
	}//end update

	void FixedUpdate ()
	{

		if (lifeTime <= 0) {
			Destroy(gameObject);
		}

		lifeTime -= Time.deltaTime;


	}//end fixedUpdate
}//end FollowCamera
