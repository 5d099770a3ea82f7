/*
 * Undoes the jump-camera switch: any collider entering this trigger turns the player camera back
 * on and hides the jump camera.
 */
using UnityEngine;

public class JumpTriggerExit : MonoBehaviour
{
    public GameObject JumpCam;
    public GameObject PlayerCam;

    private void OnTriggerEnter(Collider col)
    {
        this.JumpCam.SetActive(false);
        this.PlayerCam.SetActive(true);
    }
}
