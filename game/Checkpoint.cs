/*
 * Reacts to trigger entries only by returning early for any collider not tagged Player.
 */
using UnityEngine;

public class Checkpoint : MonoBehaviour {

    private int lapsCounter;

	// Use this for initialization
	void Start () {
	
	}

    private void OnTriggerEnter(Collider other)
    {
        if (!other.CompareTag("Player")) {
            return;
        }
    }

}
