/*
 * Restarts the current race from the pause screen on a began touch or a mouse press over the
 * texture.
 */
using UnityEngine;

[System.Serializable]
public class UnPauseAndRestart : MonoBehaviour{

public PauseManager pManager;

public LevelManager levelmanager;

public virtual void Start () {
levelmanager = (LevelManager)GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
}

public virtual void Update () {

foreach( Touch touch in Input.touches ) {
	if(guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began)
	{
	var tempColor1 = guiTexture.color;
	tempColor1.a = 0.2f;
	guiTexture.color = tempColor1;
	

	unPauseAndRestart();
	}
}
if(Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition))
{
var tempColor3 = guiTexture.color;
	tempColor3.a = 0.2f;
	guiTexture.color = tempColor3;
	unPauseAndRestart();

}

}
public virtual void unPauseAndRestart () {
// gameStarted is cleared and the pause undone before the load, so time scale and audio volume are
// back at 1 when the race reloads.
LevelManager.gameStarted=false;
pManager.UnPauseTheGame();

GameManager.levelToLoad=GameManager.SelectedRace;
Application.LoadLevel("loading");
}
}
