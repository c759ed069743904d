/*
 * Moves a player racer with a CharacterController and picks its run, walk or jump animation. Start
 * loads speed, stamina and jump values from PlayerPrefs by the GameObject's name. While
 * RaceManager is in the Race state, Update runs on each grounded frame: it chooses RunSpeed from
 * auto-run or input, adds gravity and moves. Contact with a hurdle-tagged object starts a 1.5 s
 * slowdown, and the UI buttons start timed power-ups. Each of these coroutines ends by reloading
 * the stored values, and the power-ups also clear their PlayerPrefs flag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AnimalController : MonoBehaviour {
	
	//----> Data Members for Player Animation
	public AnimationClip IdleAnimation;
	public AnimationClip RunAnimation;
	public AnimationClip WalkAnimation;
	public AnimationClip ActionAnimation;	//Jump
	
	//------> Data Memebrs to Move Player
	float rotationResetSpeed = 1;
	public float ForwardSpeed=3;
	/// <summary>
	/// Used for the backward walk and never loaded from PlayerPrefs, so it stays at 3.
	/// </summary>
	float BackwardSpeed=3;
	public float JumpForce = 2;
	float TuringAngle=20;
	/// <summary>
	/// Kept between frames, because only the last input branch in Update resets it. While run, walk
	/// or jump input is held, its y part keeps falling by gravity each frame.
	/// </summary>
	Vector3 ForwardDirection=Vector3.zero;
	float gravity=9.81f;
	/// <summary>
	/// Scales the whole move vector. Update replaces it with ForwardSpeed or BackwardSpeed, so the
	/// stamina value loaded into it lasts only until one of those branches runs.
	/// </summary>
	float RunSpeed=5;
	
	public CharacterController charController;
	public Button BtnHurdelAvoidance,BtnPowerUp,BtnJump;
	
	bool startRace=false;
	public bool Jump=false;
	
	/// <summary>
	/// False from the start of a jump until shortly before its clip ends. Meanwhile Update skips
	/// the auto-run branch and the direction reset.
	/// </summary>
	public bool isJumpDone = true;
	
	public bool isHitWithHurdel=false;
	
	public Quaternion originalRotationValue;
	
	/// <summary>
	/// Names other than Player1 to Player5 match no case and leave the fields at their scene
	/// values. A key that was never saved reads as 0, which gives a racer that does not move.
	/// </summary>
	void PlayerRunSpeedSeter(string playerName)
	{
		switch(playerName)
		{
			case "Player1" :
				ForwardSpeed=PlayerPrefs.GetFloat(GameDataBase.Speed_P1);
				RunSpeed=PlayerPrefs.GetFloat(GameDataBase.Stamina_P1);
				JumpForce=PlayerPrefs.GetFloat(GameDataBase.Jump_P1);
				Debug.Log("ForwardSpeed = " + ForwardSpeed + "---- > RunSpeed = "+RunSpeed + "---- > JumpForce = " +JumpForce);
				break;
			
			case "Player2" :
				ForwardSpeed=PlayerPrefs.GetFloat(GameDataBase.Speed_P2);
				RunSpeed=PlayerPrefs.GetFloat(GameDataBase.Stamina_P2);
				JumpForce=PlayerPrefs.GetFloat(GameDataBase.Jump_P2);
				Debug.Log("ForwardSpeed = " + ForwardSpeed + "---- > RunSpeed = "+RunSpeed + "---- > JumpForce = " +JumpForce);
				break;
			
			case "Player3" :
				ForwardSpeed=PlayerPrefs.GetFloat(GameDataBase.Speed_P3);
				RunSpeed=PlayerPrefs.GetFloat(GameDataBase.Stamina_P3);
				JumpForce=PlayerPrefs.GetFloat(GameDataBase.Jump_P3);
				Debug.Log("ForwardSpeed = " + ForwardSpeed + "---- > RunSpeed = "+RunSpeed + "---- > JumpForce = " +JumpForce);
				break;
			
			case "Player4" :
				ForwardSpeed=PlayerPrefs.GetFloat(GameDataBase.Speed_P4);
				RunSpeed=PlayerPrefs.GetFloat(GameDataBase.Stamina_P4);
				JumpForce=PlayerPrefs.GetFloat(GameDataBase.Jump_P4);
				Debug.Log("ForwardSpeed = " + ForwardSpeed + "---- > RunSpeed = "+RunSpeed + "---- > JumpForce = " +JumpForce);
				break;
				
			case "Player5" :
				ForwardSpeed=PlayerPrefs.GetFloat(GameDataBase.Speed_P5);
				RunSpeed=PlayerPrefs.GetFloat(GameDataBase.Stamina_P5);
				JumpForce=PlayerPrefs.GetFloat(GameDataBase.Jump_P5);
				Debug.Log("ForwardSpeed = " + ForwardSpeed + "---- > RunSpeed = "+RunSpeed + "---- > JumpForce = " +JumpForce);
				break;
		}
	}
	
	void Awake()
	{
		charController=GetComponent<CharacterController>();
		BtnPowerUp=GameObject.Find("BtnPowerUp").GetComponent<Button>();
		BtnHurdelAvoidance=GameObject.Find("BtnHurdelAvoidance").GetComponent<Button>();
		BtnJump=GameObject.Find("BtnHurdelAvoidance").GetComponent<Button>();
		BtnJump.interactable=false;
	}
	
	// Use this for initialization
	void Start () {
		PlayerRunSpeedSeter(gameObject.name);
		
		// The flag is stored as the string "true"; any other value leaves the button unchanged.
		if(PlayerPrefs.GetString(GameDataBase.TopSpeedOn) == "true")
		{
			BtnPowerUp.interactable=true;
		}
		
		if(PlayerPrefs.GetString(GameDataBase.HerdulAvoidanceOn) == "true")
		{
			BtnHurdelAvoidance.interactable=true;
		}
		
		//--- Setting The Original Position--> For Reposing the Client
		originalRotationValue=transform.rotation;
		
		startRace=true;
	}
	
	// Update is called once per frame
	void Update () {
		
		// While the power-up runs (its button used, its flag still "true"), this sets ForwardSpeed
		// to 4 every frame. Any value set by the hurdle slowdown or the avoidance button is
		// replaced until the flag is cleared.
		if(PlayerPrefs.GetString(GameDataBase.TopSpeedOn) == "true" && !BtnPowerUp.interactable)
		{
			ForwardSpeed=4;
		}
		
		switch(RaceManager.Instance.gameState)
		{
			case RaceManager.GameState.Race :
				// Gravity and Move run only on frames when the controller reported ground contact.
				if(charController.isGrounded)
				{
					// Auto-run happens on every grounded frame with no jump in progress, so the
					// racer moves at ForwardSpeed with no input. The input branches below may then
					// replace the animation and speed.
					if(startRace && !Jump && isJumpDone)
					{
						animation.CrossFade(RunAnimation.name);
						RunSpeed=ForwardSpeed;
					}
					
					if(Input.GetAxis("Vertical") > 0.1 )
					{
						animation.CrossFade(RunAnimation.name);
						RunSpeed=ForwardSpeed;
						Debug.Log("Vertical RunAnimation Working");
					}
						
					else if(Input.GetAxis("Vertical") < -0.1 )
					{
						animation[WalkAnimation.name].speed=1;
						animation.Play(WalkAnimation.name);
						RunSpeed=BackwardSpeed;
						Debug.Log("Working");
					}
					
					else if(Input.GetButton("Jump"))
					{
						Jump=true;
						isJumpDone = false;
						Debug.Log("Jump Working");
						animation.Play(ActionAnimation.name);
						StartCoroutine(WaitForTime());
					}
					
					else if(isJumpDone && !Jump)
					{
						ForwardDirection=Vector3.forward;
						ForwardDirection=transform.TransformDirection(ForwardDirection);
					}
					
					// With gravity 9.81 at 60 fps, y drops by about 0.16 per frame. The whole
					// vector is then multiplied by RunSpeed, so the fall rate grows with speed.
					ForwardDirection.y -= gravity * Time.deltaTime;
					
					charController.Move(ForwardDirection*(Time.deltaTime*RunSpeed));
					
					PlayerPrefs.SetFloat(GameDataBase.PlayerSpeed,RunSpeed);
				}
				break;
		}
	}
	
	/// <summary>
	/// Jump is cleared at once, but isJumpDone is set only after the clip length minus 0.22 s; a 1
	/// s clip keeps auto-run off for 0.78 s.
	/// </summary>
	IEnumerator WaitForTime()
	{
		Jump=false;
		animation.CrossFade(ActionAnimation.name);
		yield  return new WaitForSeconds(ActionAnimation.length-0.22f);
		isJumpDone=true;
	}
	
	/// <summary>
	/// Sets the slowdown speed of 3. After 1.5 s it allows the next hit and reloads the name-based
	/// values.
	/// </summary>
	IEnumerator WaitForTimeSpeedSet()
	{
		ForwardSpeed=3;
		yield  return new WaitForSeconds(1.5f);
		isHitWithHurdel=false;
		PlayerRunSpeedSeter(gameObject.name);
	}
	
	void OnTriggerEnter(Collider Other)
	{
		// The first matching tag sets isHitWithHurdel, which makes every later check fail, so one
		// contact starts at most one slowdown. Collisions below use the same rule.
		if(Other.transform.tag == "Barrel" && !isHitWithHurdel)
		{
			isHitWithHurdel=!isHitWithHurdel;
			StartCoroutine(WaitForTimeSpeedSet());
		}
		
		if(Other.transform.tag == "Ring" && !isHitWithHurdel)
		{
			isHitWithHurdel=!isHitWithHurdel;
			StartCoroutine(WaitForTimeSpeedSet());
		}
		
		if(Other.transform.tag == "Water" && !isHitWithHurdel)
		{
			isHitWithHurdel=!isHitWithHurdel;
			StartCoroutine(WaitForTimeSpeedSet());
		}
		
		if(Other.transform.tag == "Pillar" && !isHitWithHurdel)
		{
			isHitWithHurdel=!isHitWithHurdel;
			StartCoroutine(WaitForTimeSpeedSet());
		}
		
		if(Other.transform.tag == "Wall"&& !isHitWithHurdel)
		{
			isHitWithHurdel=!isHitWithHurdel;
			StartCoroutine(WaitForTimeSpeedSet());
		}
		
		
		
	}
	
	void OnCollisionEnter(Collision Other)
	{
		
		if(Other.transform.tag == "Barrel"&& !isHitWithHurdel)
		{
			isHitWithHurdel=!isHitWithHurdel;
			StartCoroutine(WaitForTimeSpeedSet());
		}
		
		if(Other.transform.tag == "Ring"&& !isHitWithHurdel)
		{
			isHitWithHurdel=!isHitWithHurdel;
			StartCoroutine(WaitForTimeSpeedSet());
		}
		
		if(Other.transform.tag == "Water"&& !isHitWithHurdel)
		{
			isHitWithHurdel=!isHitWithHurdel;
			StartCoroutine(WaitForTimeSpeedSet());
		}
		
		if(Other.transform.tag == "Pillar"&& !isHitWithHurdel)
		{
			isHitWithHurdel=!isHitWithHurdel;
			StartCoroutine(WaitForTimeSpeedSet());
		}
		
		if(Other.transform.tag == "Wall"&& !isHitWithHurdel)
		{
			isHitWithHurdel=!isHitWithHurdel;
			StartCoroutine(WaitForTimeSpeedSet());
		}
	}
	
	public void OnClick_BtnPowerUp()
	{
		// Disabling the button first stops a second click from starting another timer.
		BtnPowerUp.interactable=false;
		StartCoroutine(WaitForTimeTopSpeedOn(GameDataBase.TopSpeedOnTime));
	}
	
	public void OnClick_BtnHurdelAvoidance()
	{
		BtnHurdelAvoidance.interactable=false;
		// While the top speed power-up runs, Update overwrites this 7 with 4 on the next frame.
		ForwardSpeed=7;
		StartCoroutine(WaitForTimeHerdulAvoidanceOn(GameDataBase.HerdulAvoidanceOnTime));
	}
	
	IEnumerator WaitForTimeTopSpeedOn(float WaitTime)
	{
		ForwardSpeed=4;
		yield  return new WaitForSeconds(WaitTime);
		isHitWithHurdel=false;
		PlayerRunSpeedSeter(gameObject.name);
		
		PlayerPrefs.SetString(GameDataBase.TopSpeedOn,"false");
	}
	
	IEnumerator WaitForTimeHerdulAvoidanceOn(float WaitTime)
	{
		yield  return new WaitForSeconds(WaitTime);
		isHitWithHurdel=false;
		PlayerRunSpeedSeter(gameObject.name);
		
		PlayerPrefs.SetString(GameDataBase.HerdulAvoidanceOn,"false");
	}
	
	public void OnClick_BtnJump()
	{
		// Same steps as the Jump key branch in Update, but with no grounded or Race-state check.
		Jump=true;
		isJumpDone = false;
		Debug.Log("Jump Working");
		animation.Play(ActionAnimation.name);
		StartCoroutine(WaitForTime());
	}
}
