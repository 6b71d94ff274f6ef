/*
 * Loads a track when its button is pressed, passing the GameObject's own name to ChargeScene as
 * the race name. TrackLockAndBuy sets isUnlocked; while it is false, presses only dim the button.
 */
using UnityEngine;

[System.Serializable]
public class SelectLevel : MonoBehaviour{

public Manager manager;
public int track;
public bool isUnlocked=false;

// Use this for initialization
public virtual void Start () {

}

public virtual void Update () {
var tempColor = guiTexture.color;
tempColor.a = 1;
guiTexture.color = tempColor;

foreach( Touch touch in Input.touches ) {
	if(guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began)
	{
	ChargeScene(name);
	var tempColor1 = guiTexture.color;
	tempColor1.a = 0.2f;
	guiTexture.color = tempColor1;
	}
}

if(Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition))
{
var tempColor3 = guiTexture.color;
	tempColor3.a = 0.2f;
	guiTexture.color = tempColor3;
ChargeScene(name);


}

}

public virtual void ChargeScene(string Level){
// A locked track changes nothing, so SelectedRace keeps its previous value.
if(isUnlocked){
	GameManager.SelectedRace=Level;

	GameManager.levelToLoad=GameManager.SelectedRace;
	Application.LoadLevel("loading"); 
}
}
}
