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
		initPos = transform.position.y;
		float k = transform.collider.bounds.extents.y;
		Vector3 gM = transform.position;
		gM.y = k;					
		transform.position = gM;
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
			if(transform.position.x == startPoint.position.x)
				if(transform.position.z == startPoint.position.z){
					transfer = true;
					LB = false;
				}
		}
		if(transfer)
		{
			if(once){
				if(endPoint.position.z - transform.position.z >= 10)
					Ascend();
				float a = Mathf.MoveTowards(transform.position.x, endPoint.position.x, 50 * Time.deltaTime);
				Vector3 gD = transform.position;
				gD.x = a;					
				transform.position = gD;
				float b = Mathf.MoveTowards(transform.position.z, endPoint.position.z, 50 * Time.deltaTime);
				Vector3 gE = transform.position;
				gE.z = b;					
				transform.position = gE;
				if(endPoint.position.z - transform.position.z < 10)
					DeScend();
				
			}
			MoveToEnd();
		}
	}
	
	public virtual void MoveToStart(){
		ball.Rotate(750 * Time.deltaTime, 0, 0, Space.World);
		float c = Mathf.MoveTowards(transform.position.x, startPoint.position.x, 3 * Time.deltaTime);
		Vector3 gH = transform.position;
		gH.x = c;					
		transform.position = gH;
		float d = Mathf.MoveTowards(transform.position.z, startPoint.position.z, 5 * Time.deltaTime);
		Vector3 gI = transform.position;
		gI.z = d;					
		transform.position = gI;
	}

	public virtual void MoveToEnd(){
		ball.Rotate(750 * Time.deltaTime, 0, 0, Space.World);
		float e = Mathf.MoveTowards(transform.position.x, win.position.x, 5 * Time.deltaTime);
		Vector3 gK = transform.position;
		gK.x = e;					
		transform.position = gK;
		float f = Mathf.MoveTowards(transform.position.z, win.position.z, 5 * Time.deltaTime);
		Vector3 gL = transform.position;
		gL.z = f;					
		transform.position = gL;
	}
	
	public virtual void Ascend(){
		float g = Mathf.MoveTowards(transform.position.y, 2.5f, 5 * Time.deltaTime);
		Vector3 gN = transform.position;
		gN.y = g;					
		transform.position = gN;
	}
	
	public virtual void DeScend(){
		float h = Mathf.MoveTowards(transform.position.y, initPos, 5 * Time.deltaTime);
		Vector3 gO = transform.position;
		gO.y = h;					
		transform.position = gO;
		if(transform.position.y == initPos)
			once = false;
	}
}
