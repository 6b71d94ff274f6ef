/*
 * Plays the logo audio with a delay argument of 200, waits five seconds in the coroutine Start,
 * then loads HomeGame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WaitAndLoad : MonoBehaviour{

public AudioSource logoAudio;
public virtual IEnumerator Start () {
logoAudio.Play(200);
	    yield return new WaitForSeconds(5);
        Application.LoadLevel("HomeGame");
    
}
}
