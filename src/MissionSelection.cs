/*
 * Draws a mission-select screen with Unity's immediate-mode GUI, laid out on a fixed 1024x768
 * canvas and scaled to the real screen. Previous and next buttons step the shared
 * Main_Menu.missionAlter, map it to Main_Menu.missionNumber through AlertMission and reload the
 * scene "M" plus that number. The play button unlocks from PlayerPrefs progress keys and loads the
 * scene "L" plus the number through LevelLoadOfSelectedMission. Clicking a locked mission runs the
 * Wait coroutine, which shows a warning label for two seconds. The selection lives in Main_Menu's
 * static fields, so both this screen and the scenes it loads read the same values.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]

public class MissionSelection : MonoBehaviour {
/// <summary>
/// Reference layout size set in the constructor; every Rect in OnGUI is written in these 1024x768
/// units.
/// </summary>
private float originalWidth;
private float originalHeight;
/// <summary>
/// Per-axis scale factors, recomputed each OnGUI call from the current screen size.
/// </summary>
private Vector3 scale;
private Sound sound;
public Texture selectTexture;
public GUIStyle textstyle;
public GUIStyle lockedTexture;
public Texture bgLockedLabel;
public GUIStyle lockedLabel;
public GUIStyle backButton;
public GUIStyle next;
public GUIStyle previous;
public GUIStyle playLevel;
public AudioClip buttonSound;
/// <summary>
/// Raised by Wait for two seconds; while set, OnGUI draws the "Clear Previous Mission!" label over
/// the screen.
/// </summary>
public bool isLableShown;
	
	/// <summary>
	/// Copy of Main_Menu.missionAlter taken once in Start, so the description text follows that
	/// value rather than changes made later in this scene.
	/// </summary>
	int missionLable;

	public MissionSelection()
	{
		originalWidth = 1024f;
		originalHeight = 768f;
	}

	public virtual void Awake ()
	{
		// Removes any object tagged "Sound" when this screen wakes.
		Destroy(GameObject.FindGameObjectWithTag("Sound"));
	}

	public virtual void Start ()
	{
		missionLable = Main_Menu.missionAlter;
	}

	public virtual void Update ()
	{
	}

	public virtual void OnGUI ()
	{
		// For example, a 1280x720 screen gives scale 1.25 by 0.9375, so the layout stretches to
		// fill the screen without keeping its aspect ratio.
		scale.x = Screen.width/originalWidth;
        scale.y = Screen.height/originalHeight;
        scale.z = 1;
        // The matrix is saved here and restored at the end of OnGUI, so other GUI code is not left
        // drawing with this scale.
        Matrix4x4 svMat = GUI.matrix; 
        GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
        // x works out to (1024 - 506) / 2 = 259, with width 526.
        GUI.DrawTexture(new Rect((originalWidth - 506)/2, 75, 526, 100), selectTexture);
	    if (GUI.Button(new Rect(0, 670, 180, 74), string.Empty, backButton))
	    {
	    	// A stored "FX" of 0, which is also what GetInt returns for a missing key, means sound
	    	// effects are on.
	    	if (PlayerPrefs.GetInt("FX") == 0)
         GetComponent<AudioSource>().PlayOneShot(buttonSound);
         Application.LoadLevel("mainmenu");
	    }
	    // Previous is hidden on the first position, so missionAlter cannot drop below 1 by this
	    // button.
	    if (Main_Menu.missionAlter > 1)
	    {
	      if (GUI.Button(new Rect(0, 310, 70, 84), string.Empty, previous))
	      {
	      	if (PlayerPrefs.GetInt("FX") == 0)
         GetComponent<AudioSource>().PlayOneShot(buttonSound);
         	  // missionAlter must change before AlertMission so the scene name uses the new
         	  // mission. For example, missionAlter 3 becomes 2, AlertMission sets missionNumber 5
         	  // and scene "M5" is loaded.
         	  Loader();
	          Main_Menu.missionAlter--;
	          AlertMission();
	          Application.LoadLevel("M" + Main_Menu.missionNumber);
	      }
        }
	    if (Main_Menu.missionAlter < Main_Menu.TOTALMISSIONS)
	    {
	      if (GUI.Button(new Rect(originalWidth - 70, 310, 70, 84), string.Empty, next))
	      {
	      	// The inner check repeats the upper bound and adds a lower bound of 1 before stepping
	      	// forward.
	      	if (Main_Menu.missionAlter> 0 && Main_Menu.missionAlter < Main_Menu.TOTALMISSIONS)
	      	{
	      		if (PlayerPrefs.GetInt("FX") == 0)
         			GetComponent<AudioSource>().PlayOneShot(buttonSound);
         		Loader();
	      		// For example, missionAlter 1 becomes 2, which maps to missionNumber 5 and loads
	      		// "M5".
	      		Main_Menu.missionAlter++;
		        AlertMission();
		        Application.LoadLevel("M" + Main_Menu.missionNumber);
	      	}
	      }
        }
	    // Written on every OnGUI call, not only when the selection changes.
	    PlayerPrefs.SetInt("Mission", Main_Menu.missionAlter);
	    //=======MissionLableChecking========
	    if (missionLable == 1)
	    {
	    	// Each of the eight descriptions shares this backdrop at y = 768 - 150 = 618. A
	    	// missionLable outside 1 to 8 draws no description.
	    	GUI.DrawTexture(new Rect(192, originalHeight - 150, 600, 150), bgLockedLabel);
			GUI.Label(new Rect(145, originalHeight - 100, 700, 84), "Dangerous jungle, Enemy has occupied your \nforest valley base and guarding it closely.", textstyle);
	    }
	    else if (missionLable == 2)
	    {
	    	GUI.DrawTexture(new Rect(192, originalHeight - 150, 600, 150), bgLockedLabel);
			GUI.Label(new Rect(145, originalHeight - 100, 700, 84), "It's water now, Enemy attacking in boats.\nCan you defend it alone?", textstyle);
	    }
	    else if (missionLable == 3)
	    {
	    	GUI.DrawTexture(new Rect(192, originalHeight - 150, 600, 150), bgLockedLabel);
			GUI.Label(new Rect(145, originalHeight - 100, 700, 84), "Mountainous area base of enemy, beware enemy has\n dangerous guns and you are lone shooter.", textstyle);
	    }
	    else if (missionLable == 4)
	    {
	    	GUI.DrawTexture(new Rect(192, originalHeight - 150, 600, 150), bgLockedLabel);
			GUI.Label(new Rect(145, originalHeight - 100, 700, 84), "Water war continues. Enemy boats are spotted in lake,\nhitting them is more difficult.", textstyle);
	    }
	    else if (missionLable == 5)
	    {
	    	GUI.DrawTexture(new Rect(192, originalHeight - 150, 600, 150), bgLockedLabel);
			GUI.Label(new Rect(145, originalHeight - 100, 700, 84), "Jungle enemy camp, danger is more, storm is coming,\nrain already started.", textstyle);
	    }
	    else if (missionLable == 6)
	    {
	    	GUI.DrawTexture(new Rect(192, originalHeight - 150, 600, 150), bgLockedLabel);
			GUI.Label(new Rect(145, originalHeight - 100, 700, 84), "Clouds are every where, Enemy has encircled you in \nlake shoot them all to get out of this hell.", textstyle);
	    }
	    else if (missionLable == 7)
	    {
	    	GUI.DrawTexture(new Rect(192, originalHeight - 150, 600, 150), bgLockedLabel);
			GUI.Label(new Rect(145, originalHeight - 100, 700, 84), "Enemy has occupied you in desert fortress,\nshoot the guards to free it.", textstyle);
	    }
	    else if (missionLable == 8)
	    {
	    	GUI.DrawTexture(new Rect(192, originalHeight - 150, 600, 150), bgLockedLabel);
			GUI.Label(new Rect(145, originalHeight - 100, 700, 84), "Enemy has encircled you in lake in heavy storm,\nshoot them all to get out of this hell.", textstyle);
	    }


		//=======To Check level locked or unlocked respectivelty====
		LockedAndUnlockedMissions();

			
		//======checking for showing lable or not========
		if (isLableShown)
		GUI.Label(new Rect((originalWidth - 550)/2, (originalHeight - 150)/2, 550, 150), "Clear Previous Mission!", lockedLabel);	

		GUI.matrix = svMat; // restore matrix
	}

    /// <summary>
    /// Draws the play button for Main_Menu.missionNumber. Mission 1 is always playable. Missions 2
    /// to 8 are open only when a PlayerPrefs key "Level_k_" plus TOTAL_LEVELS is nonzero, with k
    /// being 5, 6, 7, 1, 2, 3 and 4 for missions 2 to 8. A missing key reads as 0 and counts as
    /// locked. Any other missionNumber draws no play button.
    /// </summary>
    public virtual void LockedAndUnlockedMissions ()
    {
        if (Main_Menu.missionNumber == 1)
        {
          if (GUI.Button(new Rect(originalWidth - 180, 670, 180, 74), string.Empty, playLevel))
          {
          	if (PlayerPrefs.GetInt("FX") == 0)
             GetComponent<AudioSource>().PlayOneShot(buttonSound);
            LevelLoadOfSelectedMission();
          }
        }
        else if (Main_Menu.missionNumber == 2)
        {
          // For example, mission 2 stays locked until "Level_5_" followed by TOTAL_LEVELS holds a
          // nonzero value.
          if (PlayerPrefs.GetInt("Level_5_" + Main_Menu.TOTAL_LEVELS) == 0)
          {
          	
            // Each click on the locked button starts another Wait. When clicks overlap, the first
            // coroutine to finish clears the label.
            if (GUI.Button(new Rect(originalWidth - 180, 670, 180, 74), string.Empty, lockedTexture))
            StartCoroutine(Wait());
          }
          else
          {
            if (GUI.Button(new Rect(originalWidth - 180, 670, 180, 74), string.Empty, playLevel))
            {
            	if (PlayerPrefs.GetInt("FX") == 0)
             GetComponent<AudioSource>().PlayOneShot(buttonSound);
              LevelLoadOfSelectedMission();
            }
          }
        }
        else if (Main_Menu.missionNumber == 3)
        {
           if (PlayerPrefs.GetInt("Level_6_" + Main_Menu.TOTAL_LEVELS) == 0)
          {
          	
            if (GUI.Button(new Rect(originalWidth - 180, 670, 180, 74), string.Empty, lockedTexture))
            StartCoroutine(Wait());
          }
          else
          {
            if (GUI.Button(new Rect(originalWidth - 180, 670, 180, 74), string.Empty, playLevel))
            {
              if (PlayerPrefs.GetInt("FX") == 0)
             GetComponent<AudioSource>().PlayOneShot(buttonSound);
             LevelLoadOfSelectedMission();
            }
          }
        }
        else if (Main_Menu.missionNumber == 4)
        {
          if (PlayerPrefs.GetInt("Level_7_" + Main_Menu.TOTAL_LEVELS) == 0)
          {
           
            if (GUI.Button(new Rect(originalWidth - 180, 670, 180, 74), string.Empty, lockedTexture))
            StartCoroutine(Wait());
          }
          else
          {
            if (GUI.Button(new Rect(originalWidth - 180, 670, 180, 74), string.Empty, playLevel))
            {
              if (PlayerPrefs.GetInt("FX") == 0)
             GetComponent<AudioSource>().PlayOneShot(buttonSound);
              LevelLoadOfSelectedMission();
            }
          }
        }
        else if (Main_Menu.missionNumber == 5)
        {
          if (PlayerPrefs.GetInt("Level_1_" + Main_Menu.TOTAL_LEVELS) == 0)
          {
          
            if (GUI.Button(new Rect(originalWidth - 180, 670, 180, 74), string.Empty, lockedTexture))
            StartCoroutine(Wait());
          }
          else
          {
            if (GUI.Button(new Rect(originalWidth - 180, 670, 180, 74), string.Empty, playLevel))
            {
              if (PlayerPrefs.GetInt("FX") == 0)
             GetComponent<AudioSource>().PlayOneShot(buttonSound);
             LevelLoadOfSelectedMission();
            }
          }
        }
        else if (Main_Menu.missionNumber == 6)
        {
          if (PlayerPrefs.GetInt("Level_2_" + Main_Menu.TOTAL_LEVELS) == 0)
          {
           
            if (GUI.Button(new Rect(originalWidth - 180, 670, 180, 74), string.Empty, lockedTexture))
            StartCoroutine(Wait());
          }
          else
          {
            if (GUI.Button(new Rect(originalWidth - 180, 670, 180, 74), string.Empty, playLevel))
            {
            	if (PlayerPrefs.GetInt("FX") == 0)
             GetComponent<AudioSource>().PlayOneShot(buttonSound);
              LevelLoadOfSelectedMission();
            }
          }
        }
        else if (Main_Menu.missionNumber == 7)
        {
          if (PlayerPrefs.GetInt("Level_3_" + Main_Menu.TOTAL_LEVELS) == 0)
          {
          
            if (GUI.Button(new Rect(originalWidth - 180, 670, 180, 74), string.Empty, lockedTexture))
            StartCoroutine(Wait());
          }
          else
          {
            if (GUI.Button(new Rect(originalWidth - 180, 670, 180, 74), string.Empty, playLevel))
            {
            	if (PlayerPrefs.GetInt("FX") == 0)
             GetComponent<AudioSource>().PlayOneShot(buttonSound);
              LevelLoadOfSelectedMission();
            }
          }
        }
        else if (Main_Menu.missionNumber == 8)
        if (PlayerPrefs.GetInt("Level_4_" + Main_Menu.TOTAL_LEVELS) == 0)
        {
          
          // With no braces after the missionNumber == 8 test, this whole if/else is that branch's
          // body, because the else pairs with the nearer if.
          if (GUI.Button(new Rect(originalWidth - 180, 670, 180, 74), string.Empty, lockedTexture))
           StartCoroutine(Wait());
        }
        else
        {
          if (GUI.Button(new Rect(originalWidth - 180, 670, 180, 74), string.Empty, playLevel))
          {
          	if (PlayerPrefs.GetInt("FX") == 0)
             GetComponent<AudioSource>().PlayOneShot(buttonSound);
            LevelLoadOfSelectedMission();
          }
        }
    }
    
    /// <summary>
    /// Records the chosen mission under "SelectMission", shows the loading indicator and loads the
    /// scene "L" plus missionNumber. For example, mission 5 loads "L5".
    /// </summary>
    public virtual void LevelLoadOfSelectedMission ()
    {
        PlayerPrefs.SetInt("SelectMission", Main_Menu.missionNumber);
        Loader ();
        Application.LoadLevel("L" + Main_Menu.missionNumber);
    }
	
	public virtual void Loader ()
	{
		// Shows the device's large activity spinner while the next scene loads.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}
	
	/// <summary>
	/// Maps the on-screen position to a mission number in the order 1, 5, 2, 6, 3, 7, 4, 8. A
	/// missionAlter outside 1 to 8 leaves missionNumber unchanged.
	/// </summary>
	public virtual void AlertMission ()
	{
		if (Main_Menu.missionAlter == 1)
          	Main_Menu.missionNumber = 1;
          else if (Main_Menu.missionAlter == 2)
            Main_Menu.missionNumber = 5;
          else if (Main_Menu.missionAlter == 3)
            Main_Menu.missionNumber = 2;
          else if (Main_Menu.missionAlter == 4)
            Main_Menu.missionNumber = 6;
          else if (Main_Menu.missionAlter == 5)
            Main_Menu.missionNumber = 3;
          else if (Main_Menu.missionAlter == 6)
            Main_Menu.missionNumber = 7;
          else if (Main_Menu.missionAlter == 7)
            Main_Menu.missionNumber = 4;
          else if (Main_Menu.missionAlter == 8)
            Main_Menu.missionNumber = 8;
	}
	
	/// <summary>
	/// Shows the locked warning for two seconds of WaitForSeconds time, then hides it.
	/// </summary>
	public virtual IEnumerator Wait()
	{
		isLableShown = true;
		yield return new WaitForSeconds(2.0f);
		isLableShown = false;
	}
}
