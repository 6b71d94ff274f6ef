/*
 * Opens a fixed page at most once: the first began touch on the texture sets hasclicked, and later
 * touches only dim the button.
 */
using UnityEngine;
using System;

[System.Serializable]
public class RateBT : MonoBehaviour{
public bool hasclicked=false;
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

if(hasclicked==false){
hasclicked=true;
Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.puredrift");
	}
	}
}
}
}
