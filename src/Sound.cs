using UnityEngine;

/// <summary>
/// The main menu's sound object, tagged "Sound". Its AudioSource holds the background music, and the
/// menu's buttons reach it through SendMessage.
/// </summary>
public class Sound : MonoBehaviour {

	public AudioClip buttonSound;

	// FX 0 means sounds are on, which is also what an unset key reads.
	public void Play_FxSound (){
		if(PlayerPrefs.GetInt("FX")==0)
			audio.PlayOneShot(buttonSound);
	}

	public void Set_BackGround (){
		audio.Play();
	}

	public void Stop_Background (){
		audio.Stop();
	}
}
