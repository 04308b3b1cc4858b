using UnityEngine;

/// <summary>
/// Sits on the level screen's bg_Loading panel, which stays inactive until a level is clicked. Once
/// the panel shows, the game scene loads and starts at the level saved in "SelectLevel".
/// </summary>
public class Loading : MonoBehaviour {

	public void Start (){
		Application.LoadLevel("Game");
	}
}
