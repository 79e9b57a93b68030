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
		
		if(target == null) return;
		Vector3 gY = transform.position;
		gY.y = target.position.y + height;
		transform.position = gY;
		Vector3 gZ = transform.position;
		gZ.z = target.position.z - distance;
		transform.position = gZ;
		Vector3 gX = transform.position;
		gX.x = target.position.x;
		transform.position = gX;
	}
}
