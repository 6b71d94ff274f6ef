/*
 * Pauses the game through PauseManager while any touch lies on this texture, in any touch phase,
 * or when mouse button 0 goes down over it, dimming the texture first.
 */
using UnityEngine;

[System.Serializable]
public class PauseBt : MonoBehaviour{

public PauseManager pManager;

public virtual void Start () {



}

public virtual void Update () {

foreach( Touch touch in Input.touches ) {
	if(guiTexture.HitTest(touch.position))
	{
	var tempColor1 = guiTexture.color;
	tempColor1.a = 0.25f;
	guiTexture.color = tempColor1;
	pauseGame();
	}
}
if(Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition))
{
var tempColor3 = guiTexture.color;
	tempColor3.a = 0.2f;
	guiTexture.color = tempColor3;
pauseGame();

}

}
public virtual void pauseGame () {
pManager.pauseTheGame();
}
}
