using UnityEngine;

public class DeleteAll : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Wipes every saved key, including cash, unlocks and settings, each time this object
		// starts.
		PlayerPrefs.DeleteAll();
	}
	
}
