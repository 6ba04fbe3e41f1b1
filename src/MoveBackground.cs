using UnityEngine;

/// <summary>
/// Holds no behaviour; both callbacks are empty.
/// </summary>
public class MoveBackground : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
	
	}
}
