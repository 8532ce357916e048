/*
 * Applies the menu choices saved in PlayerPrefs to the race scene: race type, the human player's
 * car prefab and whether the on-screen steering wheel is shown. It runs in Awake, ahead of the
 * Start methods in the scene.
 */
using UnityEngine;
using RacingGameKit;

public class Controller : MonoBehaviour {

	public Race_Manager MyRaceManager;
    public GameObject[] Cars;
    public GameObject SteeringWheel;

	// Use this for initialization
	void Awake () {

        string RaceType = PlayerPrefs.GetString("RaceType");
        string Track = PlayerPrefs.GetString("TrackName");
        string Car = PlayerPrefs.GetString("CarNo");
       

        //Set GameMode
        if (RaceType == "Sprint")
        {
            MyRaceManager.RaceType = RaceTypeEnum.Sprint;
        }
        // An unknown or missing RaceType matches none of these checks and leaves the
        // Race_Manager's own setting in place.
        if (RaceType == "KnockOut")
        {
            MyRaceManager.RaceType = RaceTypeEnum.LapKnockout;
        }
        if (RaceType == "Circuit")
        {
            MyRaceManager.RaceType = RaceTypeEnum.Circuit;
        }
        if (RaceType == "TimeTrial")
        {
            MyRaceManager.RaceType = RaceTypeEnum.TimeAttack;
        }


        //Set player car

       int no =  int.Parse(Car);
       // CarNo holds RaceCarChoose's index as a string, so "2" selects Cars[2] of this scene's
       // array. A missing key yields an empty string, which int.Parse rejects with an exception.
       MyRaceManager.HumanRacerPrefab = Cars[no];

        //Mobile Control

       string ControlName = PlayerPrefs.GetString("ControlMob", "Acc");

       if (ControlName == "Acc")
       {
           SteeringWheel.SetActive(false);
       }
       else if (ControlName == "Steer")
       {
           SteeringWheel.SetActive(true);
       }

       Debug.Log(RaceType + " " + Track + " " + Car);


	}


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


}
