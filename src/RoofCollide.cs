/*
 * Detects time spent off the ground. Leaving a Sol-tagged trigger at a speed above 15 marks the
 * car airborne, and staying in one marks it grounded, both gated by LevelManager's static flags.
 * While the car is airborne, Update halves the time scale and raises LevelManager.AirTimeBonus;
 * once it is grounded, Update restores normal time.
 */
using System;
using UnityEngine;

[Serializable]
public class RoofCollide : MonoBehaviour
{	
	public LevelManager levelmanager;
	private bool Collided;
	private GameObject Car;
	public float Counter = 0;
	public bool inTheAir;
	public GUIText AirTimeText;
	public float speed;
	public virtual void  Start()
	{
		Car = GameObject.Find("Car");
		AirTimeText = (GUIText) GameObject.Find("AirCounter").GetComponent(typeof(GUIText));
		AirTimeText.gameObject.SetActive(false);
		levelmanager = (LevelManager)(GameObject.Find("LevelManager").GetComponent(typeof(LevelManager)));
		Counter = 0;
	}
	
	
	
	public virtual void  Update()
	{
		// Stored for OnTriggerExit, which therefore sees the speed from the latest Update.
		speed = Car.rigidbody.velocity.magnitude;	
		if (inTheAir && ! LevelManager.gamePaused)
		{
			Counter += Time.deltaTime;
	 
			// After 0.05 s of scaled time aloft, slow motion sets in and the bonus grows by one
			// for every frame the car stays up.
			if (Counter > 0.05f)
			{
				Time.timeScale = 0.5f;
				AirTimeText.gameObject.SetActive(true);
				levelmanager.AirTimeBonus = levelmanager.AirTimeBonus + 1;
				AirTimeText.text =  "Air Time " + levelmanager.AirTimeBonus.ToString();
	   
			}
		}
		else if (! LevelManager.gamePaused)
		{
			Counter = 0;
			AirTimeText.gameObject.SetActive(false);
			// Runs on every grounded frame that is not paused, so time scale is reset
			// continuously.
			Time.timeScale =  1;
		}
	}
	
	public virtual void  OnTriggerStay(Collider other)
	{
		if (other.tag == "Sol" && LevelManager.gameStarted && ! LevelManager.canNotSlowMotion && ! LevelManager.gamePaused)
		{
			inTheAir = false;
		}
	}
	
	public virtual void  OnTriggerExit(Collider other)
	{
		if (other.tag == "Sol" && LevelManager.gameStarted && ! LevelManager.canNotSlowMotion && ! LevelManager.gamePaused && ! (speed <= 15))
		{
			inTheAir = true;
		}
	}
	
}
