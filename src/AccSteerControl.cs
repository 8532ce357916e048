/*
 * Lets the player pick between two mobile control schemes, stored under the ControlMob PlayerPrefs
 * key. Start paints the saved choice in the highlight colour and the other button white. A click
 * on either button saves its scheme and swaps the colours, and the click handler tells the two
 * buttons apart by GameObject name.
 */
using UnityEngine;

public class AccSteerControl : MonoBehaviour {

    public GameObject AccButton;
    public GameObject SteerButton;

	// Use this for initialization
	void Start () {



        // Defaults to Acc when nothing was saved, so a first launch shows the Acc button
        // highlighted. Any other stored value leaves both colours as they are.
        string ControlName = PlayerPrefs.GetString("ControlMob", "Acc");

        if (ControlName == "Acc")
        {
            AccButton.renderer.material.color = new Color(0.0f, 238.0f / 255.0f, 41.0f / 255.0f);
            SteerButton.renderer.material.color = Color.white;
        }
        else if (ControlName == "Steer")
        {
            SteerButton.renderer.material.color = new Color(0.0f, 238.0f / 255.0f, 41.0f / 255.0f);
            AccButton.renderer.material.color = Color.white;
        }

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnMouseDown()
    {
        Debug.Log(this.gameObject.name);

        // Matching is by exact GameObject name, so an object with any other name does nothing on
        // click.
        if (this.gameObject.name == "AccControl")
        {

            this.renderer.material.color = new Color(0.0f, 238.0f / 255.0f, 41.0f / 255.0f);
            SteerButton.renderer.material.color = Color.white;
            PlayerPrefs.SetString("ControlMob", "Acc");
            return;
        }
        if (this.gameObject.name == "SteerControl")
        {

            this.renderer.material.color = new Color(0.0f, 238.0f / 255.0f, 41.0f / 255.0f);
            AccButton.renderer.material.color = Color.white;
            PlayerPrefs.SetString("ControlMob", "Steer");
            return;
        }
    }

  
}
