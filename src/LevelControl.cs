/*
 * Clears the static pause and game-over flags at level start and loads the GameHUD scene through
 * LoadLevel.loadLevelAdd.
 */
using UnityEngine;

public class LevelControl : MonoBehaviour {

	public static bool isMenuScreenPause=false;

	void Start() {
        isMenuScreenPause = false;
        isGameOver = false;
		LoadLevel.loadLevelAdd (LoadLevel.SceneName.GameHUD.ToString ());
	}
	
	public void Update() {
        
    }

	public static bool isGameOver = false;

}
