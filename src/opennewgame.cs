using UnityEngine;

[System.Serializable]
public class opennewgame : MonoBehaviour{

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

// No latch here: each touch or mouse press that begins opens the page once; a held button
// stays lit.
Application.OpenURL("http://www.games-portal.example/?g=puredrift");
	
	}
}
if(Input.GetMouseButton(0) && guiTexture.HitTest(Input.mousePosition))
{
var tempColor3 = guiTexture.color;
	tempColor3.a = 0.1f;
	guiTexture.color = tempColor3;

if(Input.GetMouseButtonDown(0))
Application.OpenURL("http://www.games-portal.example/?g=puredrift");

}

}
}
