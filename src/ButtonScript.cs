/*
 * Handles clicks on the menu buttons by dispatching on the clicked GameObject's name. Race-type
 * buttons save their name as RaceType and fade to Scene1. Track and car arrows and the confirm
 * buttons forward to the RaceTrackChoose and RaceCarChoose singletons through SendMessage, and two
 * of them also ask the persistent StartAppAdLoad object for an ad. Every press tints the button
 * grey and OnMouseUp restores white, so the button looks pressed only while held.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour
{
	void OnMouseDown ()
	{


		// The stored RaceType is the button name itself, so these four names must equal the
		// strings Controller.Awake compares against: Sprint, KnockOut, Circuit and TimeTrial.
		if (this.gameObject.name == "Sprint") {
			this.renderer.material.color = new Color (206.0f / 255.0f, 206.0f / 255.0f, 206.0f / 255.0f);
			Debug.Log (this.gameObject.name);
            PlayerPrefs.SetString("RaceType", this.gameObject.name);
            AutoFade.LoadLevel("Scene1", 0.5f, 0.5f, Color.black);
            return;
				}

        if (this.gameObject.name == "KnockOut")
        {
            this.renderer.material.color = new Color(206.0f / 255.0f, 206.0f / 255.0f, 206.0f / 255.0f);
            Debug.Log(this.gameObject.name);
            PlayerPrefs.SetString("RaceType", this.gameObject.name);
            AutoFade.LoadLevel("Scene1", 0.5f, 0.5f, Color.black);
			return;
				}

        if (this.gameObject.name == "Circuit")
        {
            this.renderer.material.color = new Color(206.0f / 255.0f, 206.0f / 255.0f, 206.0f / 255.0f);
            Debug.Log(this.gameObject.name);
            PlayerPrefs.SetString("RaceType", this.gameObject.name);
            AutoFade.LoadLevel("Scene1", 0.5f, 0.5f, Color.black);
            return;
		}

        if (this.gameObject.name == "TimeTrial")
        {
            this.renderer.material.color = new Color(206.0f / 255.0f, 206.0f / 255.0f, 206.0f / 255.0f);
            Debug.Log(this.gameObject.name);
            PlayerPrefs.SetString("RaceType", this.gameObject.name);
            AutoFade.LoadLevel("Scene1", 0.5f, 0.5f, Color.black);
            return;
        }

        // SendMessage calls the public method of that name on the registered instance, so it needs
        // a RaceTrackChoose whose Awake has already run in the current scene.
        if (this.gameObject.name == "PrevMap")
        {
            this.renderer.material.color = new Color(206.0f / 255.0f, 206.0f / 255.0f, 206.0f / 255.0f);
            RaceTrackChoose.instance.SendMessage("PrevMap");
            return;
        }

        if (this.gameObject.name == "NextMap")
        {
            this.renderer.material.color = new Color(206.0f / 255.0f, 206.0f / 255.0f, 206.0f / 255.0f);
            RaceTrackChoose.instance.SendMessage("NextMap");
            return;
        }

        // The StartApp ad is requested before the track is confirmed. DontRequireReceiver keeps
        // SendMessage from logging an error if the method is absent, but StartAppAdLoad.controller
        // itself must already be set.
        if (this.gameObject.name == "gochooseCar")
        {

            this.renderer.material.color = new Color(206.0f / 255.0f, 206.0f / 255.0f, 206.0f / 255.0f);
            StartAppAdLoad.controller.SendMessage("ShowStartApp",SendMessageOptions.DontRequireReceiver);
            RaceTrackChoose.instance.SendMessage("GochooseCar");
            return;

        }
		if (this.gameObject.name == "PrevCar") {
            this.renderer.material.color = new Color(206.0f / 255.0f, 206.0f / 255.0f, 206.0f / 255.0f);
            RaceCarChoose.instance.SendMessage("PrevCar");
        return;
			}

		if (this.gameObject.name == "NextCar") {
            this.renderer.material.color = new Color(206.0f / 255.0f, 206.0f / 255.0f, 206.0f / 255.0f);
			RaceCarChoose.instance.SendMessage ("NextCar");
        return;
			}

		// RaceCarChoose.StartRace saves the chosen car and loads the track scene, after an AdMob
		// interstitial is shown if one has loaded.
		if (this.gameObject.name == "StartRace") {
            this.renderer.material.color = new Color(206.0f / 255.0f, 206.0f / 255.0f, 206.0f / 255.0f);
            StartAppAdLoad.controller.SendMessage("ShowAdmob", SendMessageOptions.DontRequireReceiver);

			RaceCarChoose.instance.SendMessage ("StartRace");
        return;
        }

        if (this.gameObject.name == "RateUsButton") {
            this.renderer.material.color = new Color(206.0f / 255.0f, 206.0f / 255.0f, 206.0f / 255.0f);
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.fast3dracing");
        
        return;
        
        
        }

        if (this.gameObject.name == "GoBackFromRating")
        {
            this.renderer.material.color = new Color(206.0f / 255.0f, 206.0f / 255.0f, 206.0f / 255.0f);
            // Loads by build index rather than by name, so it depends on the scene order in the
            // build settings.
            Application.LoadLevel(1);
            return;
        }
		// Any other name still gets the pressed tint but triggers nothing.
		this.renderer.material.color = new Color (206.0f / 255.0f, 206.0f / 255.0f, 206.0f / 255.0f);
		

	}
	void OnMouseUp()
	{
		this.renderer.material.color = Color.white;
	}


}
