/*
 * Starts a race with the car shown on the podium. ChargeScene maps the Manager's 1-based
 * VoitureActuel to a prefab name, sets the level to load and opens the loading scene; clicked
 * keeps repeated touches from loading twice.
 */
using UnityEngine;

[System.Serializable]
public class RaceBT : MonoBehaviour{

public Manager manager;
public bool clicked=false;
public virtual void Start () {
manager=(Manager)GameObject.Find("Podium").GetComponent(typeof(Manager));
 }

public virtual void Update () {
var tempColor = guiTexture.color;
tempColor.a = 1;
guiTexture.color = tempColor;

foreach( Touch touch in Input.touches ) {
	if(guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began && clicked==false)
	{
	clicked=true;
	ChargeScene();
	var tempColor1 = guiTexture.color;
	tempColor1.a = 0.2f;
	guiTexture.color = tempColor1;
	}
}


// On Android only touch input is handled; elsewhere a mouse press also starts the load, without
// checking clicked.
if(Application.platform==RuntimePlatform.Android){
	return;
}
if(Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition))
{
var tempColor3 = guiTexture.color;
	tempColor3.a = 0.2f;
	guiTexture.color = tempColor3;
	ChargeScene();
}

}

public virtual void ChargeScene(){
		GameManager.SelectedCar=GameManager.CarPrefabName[manager.VoitureActuel-1];
	GameManager.levelToLoad="SelectScene";
	Application.LoadLevel("loading"); 
}
}
