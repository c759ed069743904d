using UnityEngine;

/// <summary>
/// Spawns a dust effect at this object's position and rotation on every trigger entry, whatever the
/// other collider is.
/// </summary>
public class DustParticles : MonoBehaviour {
	
	public GameObject DustParticle;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider Other)
	{
		Instantiate(DustParticle,transform.position,transform.rotation);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
