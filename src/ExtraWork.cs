/*
 * Configures the level picked by MainMenue.LevelNo, using it as an index into every per-level
 * array to activate the level, place the player and set the enemy count and time limit, then ends
 * the game by damaging the player once the timer reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExtraWork : MonoBehaviour {
	public FPSPlayer FPSPlayerInstance;
	public GameObject[] AllLevels;
	public GameObject[] PlayerPositions;
	public int[] ZombiesPerLevel;
	public float[] TimePerLevel;
	public TimeScript TimeScriptInstance;
	public GameObject LookTrackPad,LookTrackPadFullScreen,JoystickWalkRegion,RunButton;
	public Text LevelEnemieText;
	public GameObject Light;
	[HideInInspector]
	public float t=0.5f;
	// Use this for initialization
	void Start () {
		// LevelNo must be a valid index for all four arrays.
		AllLevels[MainMenue.LevelNo].SetActive(true);
		AllLevels[MainMenue.LevelNo].transform.DetachChildren();
		FPSPlayerInstance.transform.position=PlayerPositions[MainMenue.LevelNo].transform.position;
		FPSPlayerInstance.TotalEnemies=ZombiesPerLevel[MainMenue.LevelNo];
	
		LevelEnemieText.text=ZombiesPerLevel[MainMenue.LevelNo]+"";
		TimeScriptInstance.totalTime=TimePerLevel[MainMenue.LevelNo];
	}
	
	// Update is called once per frame
	void Update () {
	
		GameOverOnTimeFunc();
	}
	
	public void GameOverOnTimeFunc(){
		
		if(GetComponent<TimeScript>().totalTime<=0){
			FPSPlayerInstance.ApplyDamage(200, transform, false);
			GetComponent<TimeScript>().totalTime=0;
			// Disabling the timer and this component stops the damage from repeating on later
			// frames.
			GetComponent<TimeScript>().enabled=false;
			GetComponent<ExtraWork>().enabled=false;
		}
}
	

}
