/*
 * Restarts the current race by setting levelToLoad to GameManager.SelectedRace and opening the
 * loading scene, on a began touch or a mouse press over the texture.
 */
using UnityEngine;

[System.Serializable]
public class RestartRaceBT : MonoBehaviour{

public virtual void Update () {
var tempColor = guiTexture.color;
tempColor.a = 1;
guiTexture.color = tempColor;

foreach( Touch touch in Input.touches ) {
	if(guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began)
	{
		// Only the touch path removes the AdMob banner and shows an interstitial before loading.
		AdMobAndroid.destroyBanner();
	var tempColor1 = guiTexture.color;
	tempColor1.a = 0.2f;
	guiTexture.color = tempColor1;

	AdMobAndroid.displayInterstital();
	
	// Touch restart reloads the selected track, as the mouse path does.
	GameManager.levelToLoad=GameManager.SelectedRace;
	Application.LoadLevel("loading"); 
	}
}


if(Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition))
{
var tempColor3 = guiTexture.color;
	tempColor3.a = 0.2f;
	guiTexture.color = tempColor3;
	
	GameManager.levelToLoad=GameManager.SelectedRace;	
	
	Application.LoadLevel("loading"); 

}

}
}
