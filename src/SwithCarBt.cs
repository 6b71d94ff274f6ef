/*
 * Arrow buttons step through cars by sliding the podium 14 units per car with HOTween. Each press
 * adjusts the Manager's VoitureActuel and calls rotateTo, which hides the specs panel and the menu
 * and sets canSwitch to false on both arrows. The tween's completion callback, switchToSelectable,
 * re-enables both arrows, shows only the arrows that have a neighbouring car, and brings the panel
 * back. The Left arrow moves the podium +14 in x and decrements the index; Right does the
 * opposite.
 */
using UnityEngine;
using System;

using Holoville.HOTween;
using Holoville.HOTween.Core;

[System.Serializable]
public class SwithCarBt : MonoBehaviour{

public Transform podium;

public float goPos;
public bool canSwitch=true;

public GameObject Menu;

public float cpos = 1;

public GUITexture leftBT;
public GUITexture rightBT;
public Manager theManager;
private int distanceBetween=14;
public virtual void Start () {
affichageselectifbt();
}
public virtual void affichageselectifbt(){

// At car 1 the left arrow is hidden, and at MaxVoiture the right one is, so an end car offers no
// step beyond it.
if(theManager.VoitureActuel==1)
leftBT.gameObject.SetActive(false);
else
leftBT.gameObject.SetActive(true);

if(theManager.VoitureActuel==theManager.MaxVoiture)
rightBT.gameObject.SetActive(false);
else
rightBT.gameObject.SetActive(true);

}
public virtual void switchToSelectable(){
leftBT.GetComponent<SwithCarBt>().canSwitch=true;
rightBT.GetComponent<SwithCarBt>().canSwitch=true;
affichageselectifbt();
Menu.gameObject.SetActive(true);
theManager.showcurrentcarsfiche();
}

public virtual void rotateTo(float destpos){
// Blocks new rotations on both arrows until the current tween ends; the callers change the index
// only when this check lets a step start.
if(canSwitch==true){
theManager.hidecurrentcarsfiche();
Menu.gameObject.SetActive(false);

leftBT.GetComponent<SwithCarBt>().canSwitch=false;
rightBT.GetComponent<SwithCarBt>().canSwitch=false;
// goPos is relative to the podium's current x: from x 0, a Left press targets 14, and a following
// Right press targets 0 again.
goPos=podium.transform.position.x+destpos;

TweenParms myParms = new TweenParms();
myParms.OnComplete(new TweenDelegate.TweenCallback(switchToSelectable));
myParms.Prop("position", new Vector3(goPos, 0, 0));
myParms.Ease(EaseType.EaseInOutCubic);
myParms.Delay(0.25f);
var pop = HOTween.To(podium.transform, 0.75f, myParms);

}
}


public virtual void Update () {

var tempColor = guiTexture.color;
tempColor.a = 1;
guiTexture.color = tempColor;

foreach( Touch touch in Input.touches ) {
	if(guiTexture.HitTest(touch.position))
	{
	var tempColor1 = guiTexture.color;
	tempColor1.a = 0.35f;
	guiTexture.color = tempColor1;
	
	string btName = name;
	if(btName=="Left"){
	if(canSwitch) theManager.VoitureActuel-=1;


	rotateTo(distanceBetween);
	}else if(btName=="Right"){
	if(canSwitch) theManager.VoitureActuel+=1;

	rotateTo(-distanceBetween);
	}


	


	}
}
if(Input.GetMouseButtonUp(0) && guiTexture.HitTest(Input.mousePosition))
{
var tempColor3 = guiTexture.color;
	tempColor3.a = 0.35f;
	guiTexture.color = tempColor3;


string mouseBtName = name;
	if(mouseBtName=="Left"){
		if(canSwitch) theManager.VoitureActuel-=1;


	rotateTo(distanceBetween);
	}else if(mouseBtName=="Right"){
	if(canSwitch) theManager.VoitureActuel+=1;



	rotateTo(-distanceBetween);


}

}

}
}
