/*
 * Switches from the player camera to the jump camera when any collider enters this trigger.
 */
using UnityEngine;

public class JumpTriggerEnter : MonoBehaviour
{
    public GameObject JumpCam;
    public GameObject PlayerCam;

    private void OnTriggerEnter(Collider col)
    {
        this.JumpCam.SetActive(true);
        this.PlayerCam.SetActive(false);
    }
}
