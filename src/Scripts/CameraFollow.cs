/*
 * Keeps the camera on the Player-tagged object each frame: same x, a set height above it and a set
 * distance behind it on z.
 */
using UnityEngine;

[System.Serializable]
public class CameraFollow : MonoBehaviour {
	
	public float distance;
	public float height;
	private float latitude;
	private Transform target;
	
	// Use this for initialization
	public virtual void Start () {
		target = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		// A destroyed target compares equal to null in Unity, so the camera just stays where it
		// is.
		if(target == null) return;
		Vector3 pos = transform.position;
		pos.y = target.position.y + height;
		transform.position = pos;
		pos = transform.position;
		pos.z = target.position.z - distance;
		transform.position = pos;
		pos = transform.position;
		pos.x = target.position.x;
		transform.position = pos;
	}
}
