using UnityEngine;

public class BtSignIn : MonoBehaviour {
	public AudioSource ClickSound;
	
	// Use this for initialization
	void Start () {	
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Every current touch is tested, so any finger can hit the button.
		foreach (Touch touch in Input.touches){ 
			
			if(guiTexture.HitTest(touch.position)){    // Will be testing if button has been pressed
			}
		}
		
	}
}
