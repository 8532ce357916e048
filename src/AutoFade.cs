using UnityEngine;

/// <summary>
/// Fades the screen out to a colour, loads the level, fades back in and then removes itself. Its
/// object is kept across the load, and its Renderer's material carries the fade's colour.
/// </summary>
public class AutoFade : MonoBehaviour {

	public string Level;
	public float FadeOutTime;
	public float FadeInTime;
	public Color FadeColor;

	private float time = 0;
	private bool fadingIn = false;

	public static void LoadLevel(string level, float fadeOutTime, float fadeInTime, Color color)
	{
		GameObject fade = new GameObject("AutoFade");
		fade.AddComponent<Renderer>();
		AutoFade script = fade.AddComponent<AutoFade>();
		script.Level = level;
		script.FadeOutTime = fadeOutTime;
		script.FadeInTime = fadeInTime;
		script.FadeColor = color;
		DontDestroyOnLoad(fade);
	}

	// Update is called once per frame
	void Update () {

		time += Time.deltaTime;
		if (!fadingIn && time >= FadeOutTime)
		{
			Application.LoadLevel(Level);
			fadingIn = true;
			time = 0;
		}
		else if (fadingIn && time >= FadeInTime)
		{
			Destroy(gameObject);
		}

		FadeColor.a = fadingIn ? 1 - time / FadeInTime : time / FadeOutTime;
		renderer.material.color = FadeColor;
	}
}
