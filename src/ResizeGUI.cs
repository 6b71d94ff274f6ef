/*
 * At Start, rescales a GUITexture's pixel inset from a 480 by 320 layout to the current screen, or
 * stretches it over the whole screen when the object is named Background.
 */
using System;
using UnityEngine;

[Serializable]
public class ResizeGUI : MonoBehaviour
{
	public int imageWidth = 0;
	public int imageHeight = 0;
	public int imageX = 0;
	public int imageY = 0;
	public virtual void  Start()
	{
		// With zero scale, the texture's size comes only from its pixel inset; the Vector4
		// converts to a Vector3 and loses w.
		transform.localScale = new Vector4(0, 0, 0, 0);
		// The authored inset is captured as the layout values, overwriting whatever the public
		// fields held.
		imageWidth = (int)this.guiTexture.pixelInset.width;
		imageHeight = (int)this.guiTexture.pixelInset.height;
		imageX = (int)this.guiTexture.pixelInset.x;
		imageY = (int)this.guiTexture.pixelInset.y;
		if (name == "Background"){
			int num = Screen.width ;
			Rect tempPixInset = this.guiTexture.pixelInset;
			float width = num;
			tempPixInset.width = width;
			this.guiTexture.pixelInset = tempPixInset;
			num = Screen.height;
			tempPixInset = this.guiTexture.pixelInset;
			float height = num;
			tempPixInset.height = height;
			this.guiTexture.pixelInset = tempPixInset;
			// Negative half sizes centre the full-screen inset on the object's position; integer
			// division truncates, so a width of 1281 gives -640.
			num = -Screen.width / 2;
			tempPixInset = this.guiTexture.pixelInset;
			float posX = num;
			tempPixInset.x = posX;
			this.guiTexture.pixelInset = tempPixInset;
			num = -Screen.height / 2;
			tempPixInset = this.guiTexture.pixelInset;
			float posY = num;
			tempPixInset.y = posY;
			this.guiTexture.pixelInset = tempPixInset;
			
		}
		else {
			// Width scales with screen width: on a 960-wide screen, an image 100 wide becomes 200.
			int num = Screen.width * imageWidth / 480;
			Rect tempPixInset = this.guiTexture.pixelInset;
			float width = num;
			tempPixInset.width = width;
			this.guiTexture.pixelInset = tempPixInset;
			// Height follows the image's aspect ratio rather than screen height: an image 100 by
			// 50 scaled to 200 wide gets a height of 100.
			float height = this.guiTexture.pixelInset.width * imageHeight / imageWidth;
			tempPixInset = this.guiTexture.pixelInset;
			float newHeight = height;
			height = tempPixInset.height = newHeight;
			this.guiTexture.pixelInset = tempPixInset;
			num = Screen.width * imageX / 480;
			tempPixInset = this.guiTexture.pixelInset;
			float posX = num;
			tempPixInset.x = posX;
			this.guiTexture.pixelInset = tempPixInset;
			// Horizontal placement uses the 480 base and vertical placement the 320 base; for
			// example, imageY 20 on a 640-high screen gives 40.
			num = Screen.height * imageY / 320;
			tempPixInset = this.guiTexture.pixelInset;
			float posY = num;
			tempPixInset.y = posY;
			this.guiTexture.pixelInset = tempPixInset;	
		}
		
	}
}
