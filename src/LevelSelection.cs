/*
 * Draws a level-picker screen with Unity's immediate-mode GUI, laid out on a fixed 1024x768 grid
 * that is scaled to the current screen each frame. Level 1 is always selectable, while each of
 * levels 2 to 8 is drawn as either an active or a locked button, depending on a PlayerPrefs flag
 * keyed by Main_Menu.missionNumber. Choosing a level stores its number in "SelectLevel", shows
 * bg_Loading and disables this component so its OnGUI stops drawing. Clicking a locked level
 * starts a coroutine that shows a warning label for half a second, and the back button loads the
 * current mission's scene.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class LevelSelection : MonoBehaviour
{
	/// <summary>
	/// Reference resolution that every Rect in OnGUI is written against; set in the constructor and
	/// never changed.
	/// </summary>
	private float originalWidth;
	private float originalHeight;

	public LevelSelection()
	{
		originalWidth = 1024;
		originalHeight = 768;
	}

	/// <summary>
	/// Resets the selection to 0 when the scene starts, so a nonzero "SelectLevel" only exists
	/// after a button press here.
	/// </summary>
	public virtual void Start()
	{	
		PlayerPrefs.SetInt("SelectLevel",0);
	}

	/// <summary>
	/// Ratio of the actual screen size to the reference size, recomputed every OnGUI call, with z
	/// fixed at 1.
	/// </summary>
	private Vector3 scale;
	private Sound sound; 
	public Texture bgTexture;
	public Texture selectTexture;
	public GUIStyle backButton;
	public GUIStyle unlockLevel1;
	public GUIStyle unlockLevel2;
	public GUIStyle unlockLevel3;
	public GUIStyle unlockLevel4;
	public GUIStyle unlockLevel5;
	public GUIStyle unlockLevel6;
	public GUIStyle unlockLevel7;
	public GUIStyle unlockLevel8;
	public GUIStyle lockLevel;
	public AudioClip buttonSound;
	public GUIStyle textstyle;

	/// <summary>
	/// Each flag is true only during the half second after its locked level was clicked; OnGUI
	/// reads them to decide whether to draw the warning label.
	/// </summary>
	public bool isLableShown2 = false;
	public bool isLableShown3 = false;
	public bool isLableShown4 = false;
	public bool isLableShown5 = false;
	public bool isLableShown6 = false;
	public bool isLableShown7 = false;
	public bool isLableShown8 = false;

	public GameObject bg_Loading;

	public virtual void OnGUI()
	{
		// Example: on a 2048x1536 screen, scale is (2,2,1), so the level 1 button at (120,235)
		// lands at (240,470) in pixels.
		scale.x = Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z = 1; 

		// The previous matrix is restored at the end, so GUI code that runs after this one is not
		// scaled.
		var svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.DrawTexture(new Rect(0,0,originalWidth, originalHeight),bgTexture);
		// Level 1 has no unlock check and is always drawn as selectable.
		if(GUI.Button(new Rect(120,235,92, 118),string.Empty,unlockLevel1))
		{
			PlayerPrefs.SetInt("SelectLevel",1);
			// The click sound plays only when "FX" is 0, which is also what GetInt returns for a
			// key that was never set.
			if(PlayerPrefs.GetInt("FX") == 0)
				GetComponent<AudioSource>().PlayOneShot(buttonSound);
			bg_Loading.SetActive(true);
			// Disabling this component stops its OnGUI calls, so the picker is no longer drawn
			// while the loading object is shown.
			gameObject.GetComponent<LevelSelection>().enabled = false;
		}
		// The unlock key has the form "Level_<mission>_<level>"; for mission 3 and level 2 it is
		// "Level_3_2". Only the value 1 draws the active button.
		if(PlayerPrefs.GetInt("Level_"+Main_Menu.missionNumber+"_2") == 1)
		{
			if(GUI.Button(new Rect(210,400,92, 118),string.Empty,unlockLevel2))
			{
				PlayerPrefs.SetInt("SelectLevel",2);
				if(PlayerPrefs.GetInt("FX") == 0)
					GetComponent<AudioSource>().PlayOneShot(buttonSound);
				bg_Loading.SetActive(true);
				gameObject.GetComponent<LevelSelection>().enabled = false;
			}
		}
		if(PlayerPrefs.GetInt("Level_"+Main_Menu.missionNumber+"_3") == 1)
		{
			if(GUI.Button(new Rect(275,590,92, 118),string.Empty,unlockLevel3))
			{
				PlayerPrefs.SetInt("SelectLevel",3);
				if(PlayerPrefs.GetInt("FX") == 0)
					GetComponent<AudioSource>().PlayOneShot(buttonSound);
				bg_Loading.SetActive(true);
				gameObject.GetComponent<LevelSelection>().enabled = false;
			}
		}
		if(PlayerPrefs.GetInt("Level_"+Main_Menu.missionNumber+"_4") == 1)
		{
			if(GUI.Button(new Rect(340,230,92, 118),string.Empty,unlockLevel4))
			{
				PlayerPrefs.SetInt("SelectLevel",4);
				if(PlayerPrefs.GetInt("FX") == 0)
					GetComponent<AudioSource>().PlayOneShot(buttonSound);
				bg_Loading.SetActive(true);
				gameObject.GetComponent<LevelSelection>().enabled = false;
			}
		}
		if(PlayerPrefs.GetInt("Level_"+Main_Menu.missionNumber+"_5") == 1)
		{
			if(GUI.Button(new Rect(510,470,92, 118),string.Empty,unlockLevel5))
			{
				PlayerPrefs.SetInt("SelectLevel",5);
				if(PlayerPrefs.GetInt("FX") == 0)
					GetComponent<AudioSource>().PlayOneShot(buttonSound);
				bg_Loading.SetActive(true);
				gameObject.GetComponent<LevelSelection>().enabled = false;
			}
		}
		if(PlayerPrefs.GetInt("Level_"+Main_Menu.missionNumber+"_6") == 1)
		{
			if(GUI.Button(new Rect(610,220,92, 118),string.Empty,unlockLevel6))
			{
				PlayerPrefs.SetInt("SelectLevel",6);
				if(PlayerPrefs.GetInt("FX") == 0)
					GetComponent<AudioSource>().PlayOneShot(buttonSound);
				bg_Loading.SetActive(true);
				gameObject.GetComponent<LevelSelection>().enabled = false;
			}
		}
		if(PlayerPrefs.GetInt("Level_"+Main_Menu.missionNumber+"_7") == 1)
		{
			if(GUI.Button(new Rect(720,575,92, 118),string.Empty,unlockLevel7))
			{
				PlayerPrefs.SetInt("SelectLevel",7);
				if(PlayerPrefs.GetInt("FX") == 0)
					GetComponent<AudioSource>().PlayOneShot(buttonSound);
				bg_Loading.SetActive(true);
				gameObject.GetComponent<LevelSelection>().enabled = false;
			}
		}
		if(PlayerPrefs.GetInt("Level_"+Main_Menu.missionNumber+"_8") == 1)
		{
			if(GUI.Button(new Rect(800,190,92, 118),string.Empty,unlockLevel8))
			{
				PlayerPrefs.SetInt("SelectLevel",8);
				if(PlayerPrefs.GetInt("FX") == 0)
					GetComponent<AudioSource>().PlayOneShot(buttonSound);
				bg_Loading.SetActive(true);
				gameObject.GetComponent<LevelSelection>().enabled = false;
			}
		}

		// The locked buttons reuse the unlocked buttons' rects. A value of 0, which includes an
		// unset key, draws the lock style, and a value other than 0 or 1 draws neither button.
		if(PlayerPrefs.GetInt("Level_"+Main_Menu.missionNumber+"_2") == 0)
		{
			if(GUI.Button(new Rect(210,400,92, 118),string.Empty,lockLevel))
			{
				// Each click starts a separate coroutine, which raises this level's label flag.
				StartCoroutine(Wait2());
			}
		}

		if(PlayerPrefs.GetInt("Level_"+Main_Menu.missionNumber+"_3") == 0)
		{
			if(GUI.Button(new Rect(275,590,92, 118),string.Empty,lockLevel))
			{
				StartCoroutine(Wait3());
			}
		}

		if(PlayerPrefs.GetInt("Level_"+Main_Menu.missionNumber+"_4") == 0)
		{
			if(GUI.Button(new Rect(340,230,92, 118),string.Empty,lockLevel))
			{
				StartCoroutine(Wait4());
			}
		}

		if(PlayerPrefs.GetInt("Level_"+Main_Menu.missionNumber+"_5") == 0)
		{
			if(GUI.Button(new Rect(510,470,92, 118),string.Empty,lockLevel))
			{
				StartCoroutine(Wait5());
			}
		}

		if(PlayerPrefs.GetInt("Level_"+Main_Menu.missionNumber+"_6") == 0)
		{
			if(GUI.Button(new Rect(610,220,92, 118),string.Empty,lockLevel))
			{
				StartCoroutine(Wait6());
			}
		}

		if(PlayerPrefs.GetInt("Level_"+Main_Menu.missionNumber+"_7") == 0)
		{
			if(GUI.Button(new Rect(720,575,92, 118),string.Empty,lockLevel))
			{
				StartCoroutine(Wait7());
			}
		}

		if(PlayerPrefs.GetInt("Level_"+Main_Menu.missionNumber+"_8") == 0)
		{
			if(GUI.Button(new Rect(800,190,92, 118),string.Empty,lockLevel))
			{
				StartCoroutine(Wait8());
			}
		}


		// The labels are drawn after all the buttons, so they appear over them.
		if(isLableShown2)
		{
			GUI.Label(new Rect(210,380,92, 118),"Clear Previous Levels!",textstyle);
		}
		if(isLableShown3)
		{
			GUI.Label(new Rect(275,570,92, 118),"Clear Previous Levels!",textstyle);
		}
		if(isLableShown4)
		{
			GUI.Label(new Rect(340,160,92, 118),"Clear Previous Levels!",textstyle);
		}
		if(isLableShown5)
		{
			GUI.Label(new Rect(510,470,92, 118),"Clear Previous Levels!",textstyle);
		}
		if(isLableShown6)
		{
			GUI.Label(new Rect(590,160,92, 118),"Clear Previous Levels!",textstyle);
		}
		if(isLableShown7)
		{
			GUI.Label(new Rect(600,555,92, 118),"Clear Previous Levels!",textstyle);
		}
		if(isLableShown8)
		{
			GUI.Label(new Rect(600,170,92, 118),"Clear Previous Levels!",textstyle);
		}
		// Plays the click sound when "FX" is 0, then leaves through LevelBackGroundView.
		if(GUI.Button(new Rect(0,670, 180, 74),string.Empty, backButton))
		{
			if(PlayerPrefs.GetInt("FX") == 0)
				GetComponent<AudioSource>().PlayOneShot(buttonSound);
			LevelBackGroundView () ;
		}
		GUI.matrix = svMat;
	}

	/// <summary>
	/// Maps missionNumber 1 through 8 to scene "M1" through "M8", starting the activity indicator
	/// before each load; any other value loads nothing.
	/// </summary>
	public virtual void LevelBackGroundView()
	{
		if (Main_Menu.missionNumber == 1)
		{
			Loader ();
			Application.LoadLevel("M1"); 
		}
		else if (Main_Menu.missionNumber == 2)
		{
			Loader ();
			Application.LoadLevel("M2"); 
		}
		else if (Main_Menu.missionNumber == 3)
		{
			Loader ();
			Application.LoadLevel("M3"); 
		}
		else if (Main_Menu.missionNumber == 4)
		{
			Loader ();
			Application.LoadLevel("M4"); 
		}
		else if (Main_Menu.missionNumber == 5)
		{
			Loader();
			Application.LoadLevel("M5"); 
		}
		else if (Main_Menu.missionNumber == 6)
		{
			Loader ();
			Application.LoadLevel("M6"); 
		}
		else if (Main_Menu.missionNumber == 7)
		{
			Loader ();
			Application.LoadLevel("M7"); 
		}
		else if (Main_Menu.missionNumber == 8)
		{
			Loader ();
			Application.LoadLevel("M8"); 
		}
	}

	public virtual void Loader()
	{
		// The indicator style has to be set before StartActivityIndicator for it to take effect.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}

	/// <summary>
	/// Shows level 2's warning for 0.5 s: it sets the flag, waits on WaitForSeconds, then clears
	/// it. Wait3 through Wait8 follow the same pattern for their own flags.
	/// </summary>
	public virtual IEnumerator Wait2()
	{
		isLableShown2 = true;
		yield return new WaitForSeconds(0.5f);
		isLableShown2 = false;
	}

	public virtual IEnumerator Wait3()
	{
		isLableShown3 = true;
		yield return new WaitForSeconds(0.5f);
		isLableShown3 = false;
	}

	public virtual IEnumerator Wait4()
	{
		isLableShown4 = true;
		yield return new WaitForSeconds(0.5f);
		isLableShown4 = false;
	}

	public virtual IEnumerator Wait5()
	{
		isLableShown5 = true;
		yield return new WaitForSeconds(0.5f);
		isLableShown5 = false;
	}

	public virtual IEnumerator Wait6()
	{
		isLableShown6 = true;
		yield return new WaitForSeconds(0.5f);
		isLableShown6 = false;
	}

	public virtual IEnumerator Wait7()
	{
		isLableShown7 = true;
		yield return new WaitForSeconds(0.5f);
		isLableShown7 = false;
	}

	/// <summary>
	/// The last of the per-level coroutines; it is started only by the locked level 8 button.
	/// </summary>
	public virtual IEnumerator Wait8()
	{
		isLableShown8 = true;
		yield return new WaitForSeconds(0.5f);
		isLableShown8 = false;
	}
}
