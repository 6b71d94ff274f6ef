/*
 * Each frame it clears left and dims the texture, then sets left to 1 and brightens the texture
 * while any touch lies over it.
 */
using UnityEngine;

[System.Serializable]
public class LeftBT : MonoBehaviour{

public int left=0;

public virtual void Update () {
left=0;

var tempColor = guiTexture.color;
tempColor.a = 0.2f;
guiTexture.color = tempColor;

foreach( Touch touch in Input.touches ) {
	if(guiTexture.HitTest(touch.position))
	{
	var tempColor1 = guiTexture.color;
	tempColor1.a = 0.75f;
	guiTexture.color = tempColor1;
left=1;
	}
}


}
}
