/*
 * Drives the track-selection screen, where the index picks which map object is active and fills
 * the temperature, difficulty and name labels. GochooseCar saves the shown track name as
 * TrackName, which RaceCarChoose.StartRace later maps to a scene.
 */
using UnityEngine;

public class RaceTrackChoose : MonoBehaviour {


	public GameObject[] Maps;

	public TextMesh tempt;
	public TextMesh Diff;
	public TextMesh TrackName;

	private int index=0;

	public static RaceTrackChoose instance;
	// Use this for initialization
	void Awake () {
	
		instance = this;
	}
	void Start () {
		SetUI (0);
	}

	public void NextMap()
	{
		index++;
        // Next wraps to the first map after the last, while PrevMap instead stops at 0.
        if (index >= Maps.Length)
        {
            index = 0;
        }
		SetUI (index);
	}
	public void PrevMap()
	{
		index--;
		if(index<0)
		{
			index = 0;
		}
		SetUI (index);
	}
	public void GochooseCar()
	{
		// The label text is what gets saved, so the names set in SetUI must match the ones
		// StartRace compares.
		if (TrackName.text != string.Empty) 
		{
            PlayerPrefs.SetString("TrackName", TrackName.text);
			AutoFade.LoadLevel ("Scene2", 0.5F,0.5F,Color.black);
		}


	}

	 	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown(KeyCode.Escape))
            Application.LoadLevel("Scene0");

	}

	private void SetUI(int mapIndex)
	{

	for (int i=0;i<Maps.Length;i++) {

			if(i==mapIndex)
			{
				Maps[i].SetActive(true);
			}
			else
			{
				Maps[i].SetActive(false);
			}


		}

		// Labels are set only for indices 0 to 3. With more maps, a later index shows its map
		// while keeping the previous labels.
		if (mapIndex == 0) {

			tempt.text = "38C";
			Diff.text = "Hard";
			TrackName.text = "City Track";

		}
		if (mapIndex == 1) {
			tempt.text = "22C";
			Diff.text = "Medium";
			TrackName.text = "Forest Track";

		}
		if (mapIndex == 2) {
			tempt.text = "26C";
			Diff.text = "Easy";
			TrackName.text = "Town Track";
		}
		if (mapIndex == 3) {
			tempt.text = "34C";
			Diff.text = "Hard";
			TrackName.text = "Beach Track";
		}

	}

}
