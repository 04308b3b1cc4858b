/*
 * Draws a main menu with immediate-mode GUI, scaled from a fixed reference layout, whose buttons
 * slide up into place one after another. Update moves the slide offsets forward each frame, and
 * OnGUI reads them to place the buttons. The music and effects toggles are stored in PlayerPrefs
 * and passed to a Sound object by message. Start resets the mission and level selection keys
 * before Play loads the first scene.
 */
using UnityEngine;

[System.Serializable]
public class Main_Menu : MonoBehaviour {

	/// <summary>
	/// Reference layout size, set in the constructor. OnGUI divides the screen size by these, so a
	/// 2048x1536 screen gives a scale of 2 on both axes.
	/// </summary>
	private float originalWidth;
	private float originalHeight;
	private Vector3 scale;
	private Sound sound;
	
	public GUIStyle playStyle;
	public GUIStyle musicOnStyle;
	public GUIStyle musicOffStyle;
	public GUIStyle soundOnStyle;
	public GUIStyle soundOffStyle;
	public GUIStyle rateStyle;	
	public GUIStyle moreStyle;
	
	public Texture2D logo;
	
	[System.NonSerialized]
	public static int missionNumber;
	[System.NonSerialized]
	public static int TOTALMISSIONS;
	[System.NonSerialized]
	public static int TOTAL_LEVELS;
	public int setPref;
	
	[System.NonSerialized]
	public static int missionAlter=1;
	
	/// <summary>
	/// Upward offsets of each button; all start at zero.
	/// </summary>
	private int playAnim, soundAnim, musicAnim, rateAnim, moreAnim = 0;
    
	public AudioClip heliCoper;
   	
	public Main_Menu ()
	{
		originalWidth = 1024;
		originalHeight = 768;
	}

	public void Awake(){		
		
		// A stored Music value of 0 means music is on, so the clip plays; the music toggle in
		// OnGUI stops it.
		if(PlayerPrefs.GetInt("Music")==0)
			audio.PlayOneShot(heliCoper);
		
	}
	// Use this for initialization
	public void Start (){
		missionAlter=1;
		missionNumber=1;
		PlayerPrefs.SetInt("SelectMission", missionNumber);
		TOTALMISSIONS=8;
		TOTAL_LEVELS=5;
		sound=FindObjectOfType(typeof(Sound)) as Sound;
		PlayerPrefs.SetInt("SelectLevel", 0);
	}
	
	public void Update () {
		ButtonsAnimation();
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	public void OnGUI () {
		
		scale.x = Screen.width/originalWidth; 
		scale.y = Screen.height/originalHeight;
		scale.z = 1;
		// Saved so the original matrix can be restored after drawing, leaving later GUI code
		// unscaled.
		Matrix4x4 svMat = GUI.matrix; 			
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		
		GUI.DrawTexture(new Rect(40,70, 480, 236), logo);
		
		// Buttons start at y 875 or 935, below the 768 reference height, and end at 525 or 585
		// once their offset reaches 350.
		if(GUI.Button(new Rect(45,875-playAnim,215,222), "", playStyle)){
			sound.SendMessage("Play_FxSound");
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
			Handheld.StartActivityIndicator();
			Application.LoadLevel("M1");
		}
		
		// Each toggle pair draws only the button for the current stored state, and pressing it
		// flips the key.
		if(PlayerPrefs.GetInt("Music")==1 && GUI.Button(new Rect(310,935-musicAnim,137,142), "", musicOffStyle)){
			PlayerPrefs.SetInt("Music",0);
			sound.SendMessage("Set_BackGround");
			sound.SendMessage("Play_FxSound");
		}

		if(PlayerPrefs.GetInt("Music")==0 && GUI.Button(new Rect(310,935-musicAnim,137,142), "", musicOnStyle)){
			audio.Stop();
			PlayerPrefs.SetInt("Music",1);
			sound.SendMessage("Stop_Background");
			sound.SendMessage("Play_FxSound");
		}

		if(PlayerPrefs.GetInt("FX")==1 && GUI.Button(new Rect(480,935-soundAnim,137,142), "", soundOffStyle)){
			PlayerPrefs.SetInt("FX",0);
			sound.SendMessage("Play_FxSound");
		}
		
		if(PlayerPrefs.GetInt("FX")==0 && GUI.Button(new Rect(480,935-soundAnim,137,142), "", soundOnStyle)){
			PlayerPrefs.SetInt("FX",1);
		}
		
		if(GUI.Button(new Rect(650,935-moreAnim,137,142), "", moreStyle)){
			sound.SendMessage("Play_FxSound");
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Publisher&hl=en");
		}
		
		if(GUI.Button(new Rect(820,935-rateAnim,137,142), "", rateStyle)){
			sound.SendMessage("Play_FxSound");
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.mobilegame");			
		}
		
		GUI.matrix = svMat; 						
	}
	
	/// <summary>
	/// Writes 56 keys, suffixes 2 to 8 for each of levels 1 to 8, all set to setPref.
	/// </summary>
	public void SetPreferences (int setPref){
		for (int x = 1; x<=8; x++){
		PlayerPrefs.SetInt("Level_"+x+"_2", setPref);
		PlayerPrefs.SetInt("Level_"+x+"_3", setPref);
		PlayerPrefs.SetInt("Level_"+x+"_4", setPref);
		PlayerPrefs.SetInt("Level_"+x+"_5", setPref);
		PlayerPrefs.SetInt("Level_"+x+"_6", setPref);	
		PlayerPrefs.SetInt("Level_"+x+"_7", setPref);
		PlayerPrefs.SetInt("Level_"+x+"_8", setPref);	
		}
	}
	
	/// <summary>
	/// Each offset moves only after the one before it reaches 350. At 60 frames per second, play
	/// gains 13 a frame (800/60 truncated) and the others gain 23.
	/// </summary>
	public void ButtonsAnimation (){
		// An offset can pass 350 for one frame. The else branch then sets it to exactly 350, which
		// the equality test below needs before the next button can start.
		if(playAnim<350)
			playAnim = playAnim + (int) (800 * Time.deltaTime);
		else 
			playAnim=350;
		
		if(playAnim ==350)
			if(musicAnim<350)
				musicAnim = musicAnim + (int) (1400 *Time.deltaTime);
			else
				musicAnim=350;
		
		if(musicAnim ==350)
			if(soundAnim<350)
				soundAnim = soundAnim + (int) (1400 *Time.deltaTime);
			else
				soundAnim=350;
		
		if(soundAnim ==350)
			if(moreAnim<350)
				moreAnim = moreAnim + (int) (1400 *Time.deltaTime);
			else
				moreAnim=350;
				
		if(moreAnim ==350)
			if(rateAnim<350)
				rateAnim = rateAnim + (int) (1400 *Time.deltaTime);
			else
				rateAnim=350;
		
	}
}
