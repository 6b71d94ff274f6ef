/*
 * pauseTheGame mutes audio, swaps the in-game GUI for the pause screen, sets
 * LevelManager.gamePaused and stops time. UnPauseTheGame undoes each step and also zeroes the
 * velocity of the object named Car that Start finds.
 */
using UnityEngine;

[System.Serializable]
public class PauseManager : MonoBehaviour{

public GameObject pauseScreen;

public Camera audioCam;

public GameObject Gui;

public LevelManager levelmanager;
public GameObject car;

public virtual void Start () {
levelmanager = (LevelManager)GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
car=GameObject.Find("Car");
}

public virtual void pauseTheGame(){
AudioListener.volume=0;
Gui.gameObject.SetActive(false);
pauseScreen.gameObject.SetActive(true);


LevelManager.gamePaused=true;
Time.timeScale = 0;
}

public virtual void UnPauseTheGame(){

AudioListener.volume=1;

car.rigidbody.velocity=new Vector3(0,0,0);
Gui.gameObject.SetActive(true);
pauseScreen.gameObject.SetActive(false);
LevelManager.gamePaused=false;
Time.timeScale = 1;
}
}
