/*
 * Moves an enemy with a NavMeshAgent through three hiding spots, pausing 3 s at each, and then to
 * a randomly chosen end point. Awake gathers the tagged children of "Places_To_Hide" and "Run away
 * Destination". Start picks the end point and, by its tag, begins at hiding spot 0 or spot 3.
 * Update detects each arrival and advances point, and the Wait_On_Hiden_Place coroutine sets the
 * next destination after the pause. Reaching the end point sets the PlayerPrefs key "Missile_Fire"
 * to 1, which Awake resets to 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Blocky_Enemy_AI : MonoBehaviour {

	public List<Transform> Children;
	public List<Transform> Places_To_Hide;
	
	public Transform Destination_no;
	private bool Escape_plan_1 = false;
	private bool Escape_plan_2 = false;
	private bool Escape_To_Final_Point = false;
	private bool Enemy_Final_Run_Active = false;
	private bool waitActive = false;
	bool[] Escape_plan1;
	bool[] Escape_plan2;

	NavMeshAgent NavMeshAgent;
	private float playerDamage;
	int point = 0;
	Transform Current_Desition;
	bool Flag = false;
	
	private float walkSpeed = 0.5f;

	void Awake () 
	{
		PlayerPrefs.SetInt("Missile_Fire",0);
		Set_Final_Escape_Destination();
		Destination_no = Children[Random.Range(0,Children.Count)];
		NavMeshAgent = gameObject.GetComponent<NavMeshAgent> ();
	}
	
	void Set_Random_Places_To_Hide()
	{
		GameObject Places_To_Hide_GO = GameObject.Find ("Places_To_Hide");
		// Hierarchy order sets the indexes. The first three tagged spots form the route 0–2 and
		// the next three the route 3–5, so at least six are needed.
		foreach(Transform Child_Transform in Places_To_Hide_GO.transform)
		{
			if(Child_Transform.tag == "Place_To_Hide")
			{
				Places_To_Hide.Add(Child_Transform);
			}
		}
		Places_To_Hide.ToArray();
	}
	
	void Set_Final_Escape_Destination()
	{
		Set_Random_Places_To_Hide();
		
		GameObject Run_Away_Destination_GO = GameObject.Find ("Run away Destination");
		foreach(Transform Child_Transform in Run_Away_Destination_GO.transform)
		{
			if(Child_Transform.tag == "Escape_Plan1" || Child_Transform.tag == "Escape_Plan2")
			{
				Children.Add(Child_Transform);
			}
		}
		Children.ToArray();
	}

	void Start () 
	{
		Escape_plan1 = new bool[6];
		Escape_plan2 = new bool[6];
		NavMeshAgent.speed = walkSpeed;
		// Only the two escape tags are added to Children, so exactly one branch below runs. An
		// empty Children list makes this index throw.
		Destination_no = Children [Random.Range (0, Children.Count)];
		if (Destination_no.tag == "Escape_Plan1") 
		{
			point = 0;
			Escape_plan_1 = true;
			Escape_plan1[point] = true;
			NavMeshAgent.destination = Places_To_Hide[point].position;
			Current_Desition = Places_To_Hide[point];
		}
		if(Destination_no.tag == "Escape_Plan2")
		{
			point = 3;
			Escape_plan_2 = true;
			Escape_plan2[point] = true;
			NavMeshAgent.destination = Places_To_Hide[point].position;
			Current_Desition = Places_To_Hide[point];
		}
	}

	void Update () 
	{
		NavMeshAgent.speed = walkSpeed;
		// A remaining distance of 2 or less on a computed path counts as arrival. Flag and
		// waitActive make each arrival handled once, until the 3 s wait ends.
		if(Escape_plan_1 && point < 3 && Escape_plan1[point] && !waitActive && !NavMeshAgent.pathPending && NavMeshAgent.remainingDistance <= 2 && !Flag)
		{
			// On arrival, point moves to the next spot, but the agent's destination changes only
			// when the 3 s wait ends. Reaching point 3 ends plan 1 and targets the end point.
			Flag = true;
			Escape_plan1[point] = false;
			Debug.Log("---- Reached on Destination : "+Places_To_Hide[point].name);
			if(point < 3)
			{
				point = point + 1;
				if(point != 3)
				{
					Escape_plan1[point] = true;
					if(!waitActive)
					{
						waitActive = true;
						StartCoroutine(Wait_On_Hiden_Place());
					}
					Current_Desition = Places_To_Hide[point];
				}
				else if(point == 3)
				{
					Escape_plan_1 = false;
					if(!waitActive)
					{
						waitActive = true;
						StartCoroutine(Wait_On_Hiden_Place());
					}
					Current_Desition = Destination_no;
					Escape_To_Final_Point = true;
				}
			}
		}
		
		// Same steps as plan 1 over spots 3 to 5, with 6 as the end value.
		if(Escape_plan_2 && point != 6 && Escape_plan2[point] && !waitActive && !NavMeshAgent.pathPending && NavMeshAgent.remainingDistance <= 2 && !Flag)
		{
			Flag = true;
			Escape_plan2[point] = false;
			if(point < 6)
			{
				point = point + 1;
				if(point != 6)
				{
					Escape_plan2[point] = true;
					if(!waitActive)
					{
						waitActive = true;
						StartCoroutine(Wait_On_Hiden_Place());
					}
					Current_Desition = Places_To_Hide[point];
				}
				else if(point == 6)
				{
					Escape_plan_2 = false;
					if(!waitActive)
					{
						waitActive = true;
						StartCoroutine(Wait_On_Hiden_Place());
					}
					Current_Desition = Destination_no;
					Escape_To_Final_Point = true;
				}
			}
		}

		// Uses straight-line distance to the end point. Clearing Escape_To_Final_Point makes the
		// key be set to 1 only once.
		if (Escape_To_Final_Point && Vector3.Distance(this.transform.position, Destination_no.position) <= 2) 
		{
			Escape_To_Final_Point = false;
			
			PlayerPrefs.SetInt("Missile_Fire",1);
			Debug.LogError(" Missile_Fire "+PlayerPrefs.GetInt("Missile_Fire"));
		}
	}

	IEnumerator Wait_On_Hiden_Place()
	{
		yield return new WaitForSeconds(3f);
		Flag = false;
		// After plan 1 finishes, the agent goes to the end point; while a plan is running, it goes
		// to the spot at point; after plan 2 finishes (point 6), it goes to the end point. Flag
		// and waitActive are cleared so Update can detect the next arrival.
		if(!Escape_plan_1 && point == 3)
		{
			NavMeshAgent.destination = Destination_no.position;
		}
		if(Escape_plan_1 || Escape_plan_2)
		{
			NavMeshAgent.destination = Places_To_Hide[point].position;
		}
		if(!Escape_plan_2 && point == 6)
		{
			NavMeshAgent.destination = Destination_no.position;
		}
		waitActive = false;
	}
}
