/*
 * Pulls the camera back and up near the finish, growing the CameraFollow offsets each frame while
 * the game is neither lost nor won.
 */
using UnityEngine;

[System.Serializable]
public class CameraEffect : MonoBehaviour {

	private CameraFollow script;
	private GameObject win;

	// Use this for initialization
	public virtual void Start () {
		win = GameObject.FindGameObjectWithTag ("finish");
		script = (CameraFollow) gameObject.GetComponent(typeof(CameraFollow));
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if (!Global.lose) 
			if (win.transform.position.z - transform.position.z < 40 && 
			    !Global.win) {
				// Rates are per second: two seconds add 2 to distance and 1 to height.
				script.distance += 1 * Time.deltaTime;
				script.height += 0.5f * Time.deltaTime;
			}
	}
}
