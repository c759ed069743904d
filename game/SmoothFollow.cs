/*
 * Keeps the camera a fixed distance behind an object tagged Player, easing its yaw and height
 * toward the target's each frame and aiming at it.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu( "Camera-Control/Smooth Follow" )]
public class SmoothFollow : MonoBehaviour
{
	public Transform target;

	private float distance;

	private int height = 1;

	public float heightDamping;

	public float rotationDamping;

	public SmoothFollow()
	{
		distance = 2.5f;
		height = 1;
		heightDamping = 2.0f;
		rotationDamping = 3.0f;
	}

	public virtual System.Collections.IEnumerator Start()
	{
		// Takes the object tagged Player, if the scene has one after the wait. Update also retries
		// every frame while target is null.
		yield return new WaitForSeconds( 5.0f );
		if ( GameObject.FindWithTag( "Player" ) )
			this.target = GameObject.FindWithTag( "Player" ).transform;
		PlayerPrefs.SetString( "Road", "Points" );
	}

	public virtual void LateUpdate()
	{
		if ( !target )
			return;
		float targetAngle = target.eulerAngles.y;
		float targetHeight = target.position.y + height;
		float currentAngle = this.transform.eulerAngles.y;
		float currentHeight = this.transform.position.y;
		// Damping times deltaTime is the fraction of the gap closed per frame: with
		// rotationDamping 3 at 0.02 s per frame, the yaw closes 6% of the remaining gap.
		float newAngle = Mathf.LerpAngle( currentAngle, targetAngle, rotationDamping * Time.deltaTime );
		float newHeight = Mathf.Lerp( currentHeight, targetHeight, heightDamping * Time.deltaTime );
		Quaternion rotation = Quaternion.Euler( 0.0f, newAngle, 0.0f );
		this.transform.position = target.position;
		// Steps back 2.5 units along the damped yaw, so the camera sits behind the target's
		// facing; the height is then replaced by the damped value, which tracks one unit above the
		// target.
		this.transform.position = this.transform.position - ( rotation * Vector3.forward * distance );
		this.transform.position = new Vector3( this.transform.position.x, newHeight, this.transform.position.z );
		this.transform.LookAt( target );
	}

	public virtual void Update()
	{
		if ( target == null && GameObject.FindWithTag( "Player" ) )
			this.target = GameObject.FindWithTag( "Player" ).transform;
	}
}
