/*
 * Plays a scripted run once LB is set: it disables Control1, rolls this object to startPoint, then
 * sweeps it toward endPoint, rising to y 2.5 and dropping back to its first height within 10 units
 * of endPoint on z, while drifting toward win.
 */
using UnityEngine;

[System.Serializable]
public class LevelBooster1 : MonoBehaviour {
	
	public Control1 script;
	public bool LB;
	private bool transfer;
	private bool once;
	private float initPos;
	
	public Transform ball;
	public Transform sideRotation;
	public Transform startPoint;
	public Transform endPoint;
	public Transform win;

	public virtual void Start () 
	{
		// The original y is saved before the object is snapped to its collider's half height, so
		// Descend returns to it.
		initPos = transform.position.y;
		Vector3 pos = transform.position;
		pos.y = transform.collider.bounds.extents.y;
		transform.position = pos;
		once = true;
		transfer = false;
		ball = transform;
		sideRotation = script.ball.transform;
		LB = false;
	}
	
	public virtual void Update () {
		if(LB){
			if(script.enabled == true)
				script.enabled = false;
			MoveToStart();
			// Exact equality works because MoveTowards lands exactly on its target.
			if(transform.position.x == startPoint.position.x)
				if(transform.position.z == startPoint.position.z){
					transfer = true;
					LB = false;
				}
		}
		if(transfer)
		{
			// This 50-per-second sweep ends when Descend reaches initPos and clears once.
			if(once){
				if(endPoint.position.z - transform.position.z >= 10)
					Ascend();
				Vector3 pos = transform.position;
				pos.x = Mathf.MoveTowards(transform.position.x, endPoint.position.x, 50 * Time.deltaTime);
				transform.position = pos;
				pos = transform.position;
				pos.z = Mathf.MoveTowards(transform.position.z, endPoint.position.z, 50 * Time.deltaTime);
				transform.position = pos;
				if(endPoint.position.z - transform.position.z < 10)
					Descend();
				
			}
			// Runs every transfer frame, also during the sweep, at 5 per second.
			MoveToEnd();
		}
	}
	
	public virtual void MoveToStart(){
		ball.Rotate(750 * Time.deltaTime, 0, 0, Space.World);
		Vector3 pos = transform.position;
		// x moves at 3 and z at 5 per second, so the two axes can arrive at different times.
		pos.x = Mathf.MoveTowards(transform.position.x, startPoint.position.x, 3 * Time.deltaTime);
		transform.position = pos;
		pos = transform.position;
		pos.z = Mathf.MoveTowards(transform.position.z, startPoint.position.z, 5 * Time.deltaTime);
		transform.position = pos;
	}

	public virtual void MoveToEnd(){
		ball.Rotate(750 * Time.deltaTime, 0, 0, Space.World);
		Vector3 pos = transform.position;
		pos.x = Mathf.MoveTowards(transform.position.x, win.position.x, 5 * Time.deltaTime);
		transform.position = pos;
		pos = transform.position;
		pos.z = Mathf.MoveTowards(transform.position.z, win.position.z, 5 * Time.deltaTime);
		transform.position = pos;
	}
	
	public virtual void Ascend(){
		Vector3 pos = transform.position;
		pos.y = Mathf.MoveTowards(transform.position.y, 2.5f, 5 * Time.deltaTime);
		transform.position = pos;
	}
	
	public virtual void Descend(){
		Vector3 pos = transform.position;
		pos.y = Mathf.MoveTowards(transform.position.y, initPos, 5 * Time.deltaTime);
		transform.position = pos;
		if(transform.position.y == initPos)
			once = false;
	}
}
