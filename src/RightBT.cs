/*
 * Makes a GUITexture act as a touch button. Every frame it starts dim with right at 0, and if any
 * touch lies inside it, it brightens and sets right to 1, so releasing clears it on the next
 * frame.
 */
using System;
using UnityEngine;

[Serializable]
public class RightBT : MonoBehaviour
{

	public int right = 0;
	public virtual void  Update()
	{
		right = 0;
		Color tempColorRight = this.guiTexture.color;
		tempColorRight.a = 0.2f;
		this.guiTexture.color = tempColorRight;
	   
		int i = 0;
		Touch[] touches = Input.touches;
		int length = touches.Length;
		for ( ; i < length; i++){
			if (this.guiTexture.HitTest(touches[i].position)){ 
				tempColorRight = this.guiTexture.color;
				tempColorRight.a = 0.75f;
				this.guiTexture.color = tempColorRight;
				right = 1;
			}
		}
	}
}
