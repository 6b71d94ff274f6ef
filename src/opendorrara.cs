/*
 * Opens a fixed page once: hasClicked latches on the first began touch or held mouse button over
 * the texture, and later presses only dim it.
 */
using UnityEngine;

[System.Serializable]
public class opendorrara : MonoBehaviour{

public bool hasClicked=false;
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
	
	var tempColor1 = guiTexture.color;
	tempColor1.a = 0.2f;
	guiTexture.color = tempColor1;
	if(hasClicked==false){
	hasClicked=true;
	Application.OpenURL("http://www.games-portal.example/?g=puredrift");
	}
	}
}
// GetMouseButton is true on every frame the button is held, so only the hasClicked latch keeps
// this from opening the page each frame.
if(Input.GetMouseButton(0) && guiTexture.HitTest(Input.mousePosition))
{
var tempColor3 = guiTexture.color;
	tempColor3.a = 0.1f;
	guiTexture.color = tempColor3;
if(hasClicked==false){
hasClicked=true;
Application.OpenURL("http://www.games-portal.example/?g=puredrift");
	}

}

}
}
