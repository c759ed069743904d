/*
 * Destroys the GameObject it is attached to 0.22 seconds after its Start runs.
 */
using UnityEngine;
using System.Collections;

public class RemoveMe : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		StartCoroutine(DestoryMeAfterWaitTime());
	}
	
	IEnumerator DestoryMeAfterWaitTime()
	{
		yield return new WaitForSeconds(0.22f);
		Destroy(gameObject);
	}
}
