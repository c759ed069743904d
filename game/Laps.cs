/*
 * Collects the direct children of the object named "Laps" as an ordered checkpoint array,
 * publishes their count through PlayerPrefs, and shows currentLap in a Text found by this object's
 * tag. Awake builds the array, Start finds the label and records the start state, and Update
 * copies currentLap into the label every frame.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Laps : MonoBehaviour {

    public Transform[] checkPointArray;
    public List<Transform> checkPointList;


    public int currentCheckpoint;
    public int currentLap;
    public Vector3 startPos;

    public int Lap;


    public Text LapText;


void Awake()
{

    GameObject checkpoints = GameObject.Find("Laps");

    // Children come in hierarchy order, so reordering them in the scene reorders the checkpoints.
    foreach (Transform child in checkpoints.transform) {
    checkPointList.Add(child.transform);

    }
    checkPointList.ToArray();

    checkPointArray = new Transform[checkPointList.Count];
    PlayerPrefs.SetInt(GameDataBase.NumberOfListElementsForCheckpoints, checkPointList.Count);
    Debug.Log("Laps ---- > " + GameDataBase.NumberOfListElementsForCheckpoints + " = " + PlayerPrefs.GetInt(GameDataBase.NumberOfListElementsForCheckpoints));


     for (int i = 0; i < checkPointList.Count; i++) {

     checkPointArray[i] = checkPointList[i];
     }


     // The list only stages the copy; the array keeps the checkpoints.
     checkPointList.Clear();

    }

	// Use this for initialization
   void Start () {

    // A tag of Player looks for an object named "LapTextPlayer"; if none exists, the lookup fails
    // here.
    LapText = GameObject.Find("LapText" + this.gameObject.tag).GetComponent<Text>();

    startPos = transform.position;
    currentCheckpoint = 0;
    currentLap = 0;
    }

    void Update()
    {

     Lap = currentLap;

     LapText.text = Lap.ToString();

    }


}  // END CLASS
