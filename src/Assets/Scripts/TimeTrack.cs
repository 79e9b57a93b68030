/*
 * A Time Cramp button in the bottom-left corner halves game speed for a short spell.
 */
using UnityEngine;
using System.Collections;

public class TimeTrack : MonoBehaviour {
	private bool stop;
	
	void Start () 
	{
		stop = false;
	}
	
	void OnGUI () 
	{
		// The button is hidden while slowed, so it cannot restart the effect.
		if (!stop && GUI.Button (new Rect (0, Screen.height-Screen.height/8, Screen.width/10, Screen.height/8), "Time Cramp"))
		{
			stop = true;
			StartCoroutine(Recover());
		}
	}
	
	void Update () 
	{
		if(stop)
		{
			Time.timeScale = .5f;
		}
		else
			Time.timeScale = 1;
	}
	
	IEnumerator Recover()
	{
		// WaitForSeconds runs on scaled time, so at 0.5 this lasts about 4 real seconds.
		yield return new WaitForSeconds(2);
		stop = false;
	}
}
