using UnityEngine;

public class MenuController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Any tap or click in this scene moves on to Scene0.
		if(Input.GetMouseButtonDown(0))
		{

			AutoFade.LoadLevel("Scene0", 0.5F,0.5F,Color.black);

		}


        if (Input.GetKeyDown(KeyCode.Escape))
            Application.LoadLevel("Menu");
	}


}
