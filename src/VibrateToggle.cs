/*
 * Toggles vibration between the animator states VibrateOn and VibrateOff, saving the choice in
 * PlayerPrefs under "Vibrate", where 1 means off.
 */
using UnityEngine;

public class VibrateToggle : MonoBehaviour {
    Animator animator;
    DoorOpen player;
    // Use this for initialization
    void Start () {
        animator = transform.GetComponent<Animator>();
        player = (DoorOpen)GameObject.FindGameObjectWithTag("DoorButton").GetComponent(typeof(DoorOpen));
        // GetInt returns 0 for a missing key, so only a saved 1 moves the animator to the off
        // state at start.
        if (PlayerPrefs.GetInt("Vibrate") == 1)
        {
            animator.SetTrigger("VibrateOff");
        }

    }

    // Update is called once per frame
    void Update () {
	
	}

    public void ClickButton()
    {
        // Clicks do nothing until the DoorOpen component reports buttonsActivated, or while the
        // animator is in neither state.
        if (player.buttonsActivated)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("VibrateOn"))
            {
                animator.SetTrigger("VibrateOff");
                PlayerPrefs.SetInt("Vibrate", 1);
            }
            else if (animator.GetCurrentAnimatorStateInfo(0).IsName("VibrateOff"))
            {
                animator.SetTrigger("VibrateOn");
                PlayerPrefs.SetInt("Vibrate", 0);
                // Vibrates the device once when switching back on.
                Handheld.Vibrate();
            }
        }
    }
}
