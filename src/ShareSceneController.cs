using UnityEngine;
/// <summary>
/// This is a small scene controller to show how to call ShareText function
/// </summary>
public class ShareSceneController : MonoBehaviour
{
	/// <summary>
	/// Shares a fixed text once, as soon as the scene starts.
	/// </summary>
	void Start ()
	{
		ShareBunch.GetInstance().ShareText("I'm sharing the text");
	}
}
