/*
 * Runs one timed race level. Awake spawns the chosen car at a random start point, and Start clears
 * the shared static flags and begins a one-second countdown. When the countdown reaches zero,
 * Clock ticks the race timer down, and running out of time calls GameOver, which stops the clock
 * and then calls showResults a second later. showResults slides the end panel in, and the tween's
 * completion starts DelayedScoreShow, which reveals each score line, adds the level score to
 * GameManager.PlayersCASH and saves. The static flags gameStarted, canNotSlowMotion and gamePaused
 * are read by RoofCollide to decide when slow motion may run.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]
[Serializable]
public class LevelManager : MonoBehaviour
{
	public int time = 30;
	public int countDownTime = 10;
	public GUIText TimerLabel;
	public GUIText Message;
	public GameObject controleGUI;
	public Camera TheCamera;
	public Transform[] StartPoint;
	public cameraController CameraManager;
	public string Vehicle = "Q7BRA";
	public UnityScript.Lang.Array VehiclesArray = new UnityScript.Lang.Array( new object[] { "Mini", "M3", "M3Black", "Cayenne" });
	public GUIText ArkPointsTEXT;
	public GUIText DriftPointsTEXT;
	public GUIText LevelScoreTEXT;
	public GUIText PackFoundedTEXT;
	public GUIText ResultsGUITEXT;
	public GUIText TotalMoneyTEXT;
	public GameObject EndRaceGUIContainer;
	public AudioSource GameMusic;
	public GameObject BlackMASK;
	public GUITexture BtGarage;
	public GUITexture BtRestart;
	public AudioSource ImpactSound;
	public AudioSource SwooshSound;
	/// <summary>
	/// These counters are turned into money by DelayedScoreShow: score counts at face value, each
	/// Ark is worth 100 and each air-time tick is worth 10. AirTimeBonus is raised by RoofCollide.
	/// </summary>
	public int PackFounded = 0;
	public int ArkCollected = 0;
	public int score = 0;
	public int AirTimeBonus = 0;
	/// <summary>
	/// These flags are static so other scripts can read them without a reference. Statics outlive a
	/// scene reload, which is why Start clears three of them.
	/// </summary>
	[NonSerialized]
	public static bool gameEnded;
	[NonSerialized]
	public static bool gameStarted;
	[NonSerialized]
	public static bool canNotSlowMotion;
	[NonSerialized]
	public static bool gamePaused;
	private Analytics Stats;
	public bool GamePaused;
	public virtual void  Awake()
	{
		// GameObject.Find only returns active objects, so the pause screen has to be active in the
		// scene for this lookup to succeed before it is hidden.
		GameObject.Find("PauseScreen").SetActive(false);
		// Random.Range with int arguments excludes the upper bound, so any start point from 0 to
		// Length-1 can be picked.
		Transform StartSpot = StartPoint[UnityEngine.Random.Range(0, StartPoint.Length)];
		object theCar = VehiclesArray[UnityEngine.Random.Range(0, VehiclesArray.length)];
		if (!(theCar is string)) theCar = Boo.Lang.Runtime.RuntimeServices.Coerce(theCar, typeof(string));
		string  SelectedVehicle = (string) theCar;
		UnityEngine.Object  car = GameObject.Instantiate(Resources.Load(GameManager.SelectedCar), StartSpot.position, StartSpot.rotation);
		// RoofCollide finds the car by this exact name in its Start. Awake runs before any Start
		// in the scene, so the name is in place in time.
		car.name = "Car";
		TheCamera.gameObject.SetActive(true);
		TheCamera.camera.enabled = true;
		// Logs a view for the race and car pair joined by a slash, for example "Race1/Mini".
		Stats = GameManager.StatLogger;
		Stats.RegisterView(GameManager.SelectedRace + "/" + GameManager.SelectedCar);

	}
	
	public virtual void  Start()
	{
		Debug.Log("GameStart");
		// These flags survive a scene reload, so each level clears them here before the countdown.
		LevelManager.gameStarted = false;
		LevelManager.canNotSlowMotion = false;
		this.AirTimeBonus = 0;
		gamePaused = false;

		// decompte runs now and then once per second until it cancels itself.
		InvokeRepeating("decompte",0,1);
		Message.text = "12";
		AdMobAndroid.requestInterstital("ca-app-pub-0000000000000000/0000000000");
		//intit GUI
		EndRaceGUIContainer = GameObject.Find("EndRaceGUI");	
		Vector3 posTmp;
		posTmp = EndRaceGUIContainer.transform.position;
		// Parks the panel off to the left; showResults tweens it back to the origin.
		posTmp.x = -4;
		EndRaceGUIContainer.transform.position = posTmp;
		ArkPointsTEXT = (GUIText) GameObject.Find("ArkPoints").GetComponent(typeof(GUIText));
		DriftPointsTEXT = (GUIText) GameObject.Find("DriftPoints").GetComponent(typeof(GUIText));
		LevelScoreTEXT = (GUIText) GameObject.Find("LevelScore").GetComponent(typeof(GUIText));
		PackFoundedTEXT = (GUIText) GameObject.Find("PackFounded").GetComponent(typeof(GUIText));
		TotalMoneyTEXT = (GUIText) GameObject.Find("TotalMoney").GetComponent(typeof(GUIText));
		BtGarage = (GUITexture) GameObject.Find("GarageBT").GetComponent(typeof(GUITexture));
		BtRestart = (GUITexture) GameObject.Find("RestartBT").GetComponent(typeof(GUITexture));
		BtGarage.gameObject.SetActive(false);
		BtRestart.gameObject.SetActive(false);
		EndRaceGUIContainer.gameObject.SetActive(false);
	
	}
	
	public virtual void  Update()
	{
	}
		
	/// <summary>
	/// Countdown step: with countDownTime 10, the first nine calls show 9 down to 1 and the tenth
	/// reaches 0, so the race starts about nine seconds after Start.
	/// </summary>
	public virtual void  decompte()
	{
		Debug.Log("decompte");
		countDownTime--;
		if (countDownTime <= 0)
		{
			LevelManager.gameStarted = true;
			Message.text = "READY !";		
			// Stopping the countdown before scheduling the others keeps it from firing again;
			// hideMessage and Clock both begin one second later.
			CancelInvoke("decompte");
			InvokeRepeating("hideMessage",1,1);
			InvokeRepeating("Clock", 1, 1);
		}
		else
		{
			Message.text = countDownTime.ToString();
		}
	}
	
	public virtual void  hideMessage()
	{
		Message.gameObject.SetActive(false);
		// Cancelling inside the callback turns the repeating invoke into a single delayed call.
		CancelInvoke("hideMessage");
	}
	
	/// <summary>
	/// Race timer, one tick per second: with time 30, TimerLabel shows 29, 28 and so on, and the
	/// thirtieth tick, reaching 0, ends the race.
	/// </summary>
	public virtual void  Clock()
	{
		time--;
		TimerLabel.text = time.ToString();
		if (time <= 0)
		{
			this.StopClock();
			StartCoroutine(GameOver("timesup"));
			// Setting this flag stops RoofCollide from marking the car airborne again. Time scale
			// goes back to 1 so that the wait in GameOver, which counts scaled time, is not
			// stretched by slow motion.
			LevelManager.canNotSlowMotion = true;
			Time.timeScale = 1f;
		}
	}
	
	public virtual void  cleanInvokes()
	{
		CancelInvoke("Clock");
	}
	
	/// <summary>
	/// Runs synchronously up to its yield: it cancels the clock, hides the driving controls and
	/// shows the reason, then calls showResults after one second of scaled time. Only "timesup" and
	/// "crash" set a message; any other reason goes straight to the results.
	/// </summary>
	public virtual IEnumerator GameOver( string reason)
	{
		this.cleanInvokes();
		controleGUI.gameObject.SetActive(false);
		if (reason == "timesup")
		{
			Message.gameObject.SetActive(true);
			Message.text = "TIME'S UP !";
			LevelManager.gameStarted = false;
		}
		;
		if (reason == "crash")
		{
			Message.gameObject.SetActive(true);
			Message.text = "CRASHED";
			LevelManager.gameStarted = false;
		}
		;
		yield return new WaitForSeconds(1f);
		this.showResults();
	}
	
	public virtual void  showResults()
	{
		BlackMASK.gameObject.SetActive(true);
		GameMusic.Stop();
		EndRaceGUIContainer.gameObject.SetActive(true);
		// Slides the end panel from its parked x = -4 to the origin over 0.75 s. The score lines
		// are hidden in the same frame so that DelayedScoreShow can reveal them one at a time once
		// the tween completes.
		Holoville.HOTween.TweenParms tween = new Holoville.HOTween.TweenParms();
		tween.Prop("position", new Vector3(0,0,0));
		tween.Ease(Holoville.HOTween.EaseType.EaseInOutCubic);
		tween.OnComplete( new Holoville.HOTween.Core.TweenDelegate.TweenCallback(startDelayedCoroutine));
		Holoville.HOTween.HOTween.To(EndRaceGUIContainer.transform, .75f , tween);
		
		ArkPointsTEXT.gameObject.SetActive(false);
		DriftPointsTEXT.gameObject.SetActive(false);
		LevelScoreTEXT.gameObject.SetActive(false);
		PackFoundedTEXT.gameObject.SetActive(false);
		TotalMoneyTEXT.gameObject.SetActive(false);
		
		if( Application.platform == RuntimePlatform.Android)
		{
			// The bottom-right ad banner appears only on Android.
			AdMobAndroid.createBanner(AdMobAndroidAd.tablet300x250, AdMobAdPlacement.bottomRight);
		}

	}
	
	public virtual void  startDelayedCoroutine()
	{
		Debug.Log("startDelayedCoroutine");
		StartCoroutine("DelayedScoreShow",1f);
	}
	
	/// <summary>
	/// Reveals the result lines two seconds apart, adds the level total to the player's cash, waits
	/// three more seconds, then shows the garage and restart buttons and saves.
	/// </summary>
	public virtual IEnumerator DelayedScoreShow()
	{
		Debug.Log("Dans le boucle YIELD DE MERDE");
		DriftPointsTEXT.gameObject.SetActive(true);
		DriftPointsTEXT.text = "Drift Points\n" + score.ToString();
		ImpactSound.Play();
		yield return new WaitForSeconds(2)
		;
		ArkPointsTEXT.gameObject.SetActive(true);
		ArkPointsTEXT.text = "Ark Bonus\n" + ArkCollected + " * 100 = " + (ArkCollected * 100) + " $";
		ImpactSound.Play();
		yield return new WaitForSeconds(2)
		;
		PackFoundedTEXT.gameObject.SetActive(true);
		PackFoundedTEXT.text = "Air time\n" + AirTimeBonus + " * 10 = " + (AirTimeBonus * 10) + " $";
		ImpactSound.Play();
		yield return new WaitForSeconds(2)
		;
		// For example, score 500, 3 Arks and 12 air-time ticks give 500 + 300 + 120 = 920.
		int LevelScore = score + (ArkCollected * 100) + (AirTimeBonus * 10);
		LevelScoreTEXT.gameObject.SetActive(true);
		LevelScoreTEXT.text = "Level score\n" + LevelScore;
		ImpactSound.Play();
		yield return new WaitForSeconds(2)
		;
		// Cash is added before GameManager.saveProgress is called below, so that call sees the new
		// total.
		GameManager.PlayersCASH += LevelScore;
		TotalMoneyTEXT.gameObject.SetActive(true);
		TotalMoneyTEXT.text = "Total Money\n" + GameManager.PlayersCASH + " $";
		ImpactSound.Play();
		
		yield return new WaitForSeconds(3)
		;
		ImpactSound.Play();
		ImpactSound.Play();
		BtGarage.gameObject.SetActive(true);
		BtRestart.gameObject.SetActive(true);
		StopCoroutine("DelayedScoreShow");
		this.showContinueBT();
		GameManager.saveProgress();
		
		GameManager.NombreDePartie++;
		
		
		if( Application.platform == RuntimePlatform.Android){
			string race = GameManager.SelectedRace;
			// Each race name is paired with its own Heyzap level identifier; a race outside Race1
			// to Race6 submits nothing.
			if(race == "Race1"){publishHeyZapScore(LevelScore,"f9e");}else if(race == "Race2"){publishHeyZapScore(LevelScore,"f9C");}else if(race == "Race3"){publishHeyZapScore(LevelScore,"f9D");}else if(race == "Race4"){publishHeyZapScore(LevelScore,"fj9");}else if(race == "Race5"){publishHeyZapScore(LevelScore,"fjk");}else if(race == "Race6"){publishHeyZapScore(LevelScore,"fbN");}
	 		
	 		if((GameManager.NombreDePartie % 2) == 0){
	 		
	 		}
	    } 
	}
	
	/// <summary>
	/// Heyzap receives the raw points plus a display string such as "920 points".
	/// </summary>
	public virtual void publishHeyZapScore(int pt, string lvl){
		string score = pt + " points";
		Heyzap.submitScore(pt, score, lvl);
	}
		
	
	public virtual void  showContinueBT()
	{
		Debug.Log("ShowContinueBT");
		
	}
	
	public virtual void  StopClock()
	{
		CancelInvoke("Clock");
	}
}
