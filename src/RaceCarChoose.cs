/*
 * Drives the car-selection screen, where an index into Cars picks which car model is active and
 * which preview sprite is shown. Arrow buttons reach NextCar and PrevCar through the static
 * instance. StartRace saves the index as CarNo and fades to the scene that matches the TrackName
 * chosen on the previous screen.
 */
using UnityEngine;

public class RaceCarChoose : MonoBehaviour {


	public GameObject[] Cars;

	public Sprite[] CarImages;
	public GameObject CarImageHandle;

	public TextMesh CarName;

	private int index=0;
    private GoogleMobileAds.Api.InterstitialAd interstitial;

	public static RaceCarChoose instance;
	// Use this for initialization

	void Awake ()
    {
		instance = this;
	}
	void Start () {
	
		SetUI (0);
	}

	public void NextCar()
	{
		index++;
		// Next wraps from the last car to the first. For example, with 3 cars index 2 goes to 0.
		if(index>=Cars.Length)
		{
			index = 0;
		}
		SetUI (index);
	}
	public void PrevCar()
	{
		index--;
		// Previous stops at the first car instead of wrapping.
		if(index<0)
		{
			index = 0;
		}
		SetUI (index);
	}
	public void StartRace()
	{
        PlayerPrefs.SetString("CarNo", index.ToString());

		string Track = PlayerPrefs.GetString ("TrackName");

		// Track names map to scene names here. A TrackName that matches none of them still saves
		// CarNo but loads nothing.
		if (Track == "Town Track") {

			AutoFade.LoadLevel ("Demo-Town", 0.5F, 0.5F, Color.black);
		}
		if (Track == "City Track") {


			AutoFade.LoadLevel ("Demo-Circuit", 0.5F, 0.5F, Color.black);
		}
		if (Track == "Forest Track") {

			AutoFade.LoadLevel ("Demo-Forest", 0.5F, 0.5F, Color.black);
		}
		if (Track == "Beach Track") {

			AutoFade.LoadLevel ("Demo-Beach", 0.5F, 0.5F, Color.black);
		}

	}

	 	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown(KeyCode.Escape))
            Application.LoadLevel("Scene1");

	}

    void OnGUI()
    {
    }


	private void SetUI(int carIndex)
	{

		for (int i=0;i<Cars.Length;i++) {

			if(i==carIndex)
			{
				Cars[i].SetActive(true);
				// CarImages is indexed like Cars, so it needs at least as many entries.
				CarImageHandle.GetComponent<SpriteRenderer>().sprite = CarImages[i];
			}
			else
			{
				Cars[i].SetActive(false);
			}


		}

	}
}
