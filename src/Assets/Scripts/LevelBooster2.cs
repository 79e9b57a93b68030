/*
 * Runs a scripted teleport for the ball it is attached to: while the static LB is true, Update
 * walks a state machine through Start, TeleportS, Fly, TeleportF and Finish. The ball's Control1
 * script is disabled and its Rigidbody destroyed, so each move is a direct write to the transform
 * with Mathf.MoveTowards; at the end a Rigidbody is added back, Control1 re-enabled and LB
 * cleared. Scene markers are found by tag in GetVariables, and both booster objects start hidden
 * until other code calls ActivateLevelBooster.
 */
using UnityEngine;
using System.Collections;

public class LevelBooster2 : MonoBehaviour {
	public Transform ball;
	public Control1 script;
	public GameObject cameraEfect;
	public static bool LB = false;
	private Rigidbody rigid;
	private Transform ballGeo;
	private Transform ballEFX;
	private float initPos;
	private Transform start;
	private Transform finish;
	private Transform endLine;
	private GameObject shadow;
	public static GameObject levelBooster;
	public static GameObject levelBoosterF;
	
	enum message{Start, TeleportS, Fly, TeleportF, Finish};
	message progress;
	
	void Start () 
	{
		// GetVariables must run first because the lines below read endLine, start and finish.
		GetVariables ();
		
		DeActivateLevelBooster (levelBooster);
		DeActivateLevelBooster (levelBoosterF);
		
		ball = transform;
		rigid = (Rigidbody)transform.GetComponent (typeof(Rigidbody));
		// Height the ball returns to in Descend.
		initPos = endLine.position.y;
		ballGeo = script.ball.transform;
		ballEFX = script.ballEffect.transform;
		script.enabled = false;
		
		progress = message.Start;
		cameraEfect.active = false;
		
		((ParticleSystem)(start.GetComponent (typeof(ParticleSystem)))).active = false;
		((ParticleSystem)(finish.GetComponent (typeof(ParticleSystem)))).active = false;
	}
	
	void Update () 
	{
		if (LB)
		switch (progress)
		{
		case message.Start:
			MoveToStart();
			
			// MoveTowards lands exactly on its target once within one step, so this exact
			// comparison eventually holds; z closes at 5 units per second.
			if(ball.position.z == start.position.z)
				progress = message.TeleportS;
			break;
			
		case message.TeleportS:
			levelBooster.animation.Play("levelBooster");
			
			ballGeo.active = false;
			ballEFX.active = false;
			
			// Destroy takes effect at the end of the frame, after which rigid compares equal to
			// null, so later frames skip this.
			if(rigid != null)
			Destroy(rigid);
			
			// A new Ascend starts every frame in this stage; each waits 2 seconds, then moves y
			// one step of up to 5 * deltaTime toward start.y + 2, so climbing begins 2 seconds in.
			StartCoroutine(Ascend());
			
			if(ball.position.y == start.position.y + 2)
			{
				progress = message.Fly;
				shadow.active = false;
			}
			break;
			
		case message.Fly:
			Fly();
			
			((ParticleSystem)(start.GetComponent (typeof(ParticleSystem)))).active = false;
			cameraEfect.active = true;
			
			if(finish.position.z == ball.position.z)
			{
				progress = message.TeleportF;
				cameraEfect.active = false;
			}
			break;
			
		case message.TeleportF:
			levelBoosterF.animation.Play("levelBooster");
			
			// As with Ascend, one Descend starts per frame; the one that finds y at initPos shows
			// the ball again, waits 2 seconds and moves on to Finish.
			StartCoroutine(Descend());
			break;
			
		case message.Finish:
			MoveToFinish();
			((ParticleSystem)(finish.GetComponent (typeof(ParticleSystem)))).active = false;
			
			if(ball.position.z == endLine.position.z)
			{
				// Control and physics come back only once z reaches the end line.
				script.enabled = true;
				gameObject.AddComponent("Rigidbody");
				LB = false;
			}
			break;
		}
	}
	
	void MoveToStart()
	{
		// Spins 750 degrees per second about the world x axis while x and z close on the target at
		// their own speeds, so the path bends rather than running straight.
		ball.Rotate (750 * Time.deltaTime, 0, 0, Space.World);

		Vector3 pos = transform.position;
		pos.x = Mathf.MoveTowards (transform.position.x, start.position.x,//acceleratie pe X
		                                          3 * Time.deltaTime);
		transform.position = pos;
		pos = transform.position;
		pos.z = Mathf.MoveTowards (transform.position.z, start.position.z,//acceleratie pe Z
		                                          5 * Time.deltaTime);
		transform.position = pos;
	}
	
	IEnumerator Ascend()
	{
		((ParticleSystem)(start.GetComponent (typeof(ParticleSystem)))).active = true;
		yield return new WaitForSeconds (2);
		
		Vector3 pos = transform.position;
		pos.y = Mathf.MoveTowards (transform.position.y, start.position.y + 2,//acceleratie pe Y
		                                          5 * Time.deltaTime);
		transform.position = pos;
	}
	
	/// <summary>
	/// x drifts at 0.5 units per second while z moves at 100, so the ball reaches finish's z long
	/// before its x.
	/// </summary>
	void Fly()
	{
		Vector3 pos = transform.position;
		pos.x = Mathf.MoveTowards (transform.position.x, finish.position.x,//acceleratie pe X
		                                          0.5f * Time.deltaTime);
		transform.position = pos;
		pos = transform.position;
		pos.z = Mathf.MoveTowards (transform.position.z, finish.position.z,//acceleratie pe Z
		                                          100 * Time.deltaTime);
		transform.position = pos;
	}
	
	IEnumerator Descend()
	{
		((ParticleSystem)(finish.GetComponent (typeof(ParticleSystem)))).active = true;
		yield return new WaitForSeconds (1);
		
		Vector3 pos = transform.position;
		pos.y = Mathf.MoveTowards (transform.position.y, initPos,//acceleratie pe Y
		                                          2.5f * Time.deltaTime);
		transform.position = pos;

		if(ball.position.y == initPos)
		{
			ballGeo.active = true;
			ballEFX.active = true;
			yield return new WaitForSeconds (2);
			
			progress = message.Finish;
			shadow.active = true;
		}
	}
	
	void MoveToFinish()
	{
		ball.Rotate (750 * Time.deltaTime, 0, 0, Space.World);
		
		Vector3 pos = transform.position;
		pos.x = Mathf.MoveTowards (transform.position.x, endLine.position.x,//acceleratie pe X
		                                          5 * Time.deltaTime);
		transform.position = pos;
		pos = transform.position;
		pos.z = Mathf.MoveTowards (transform.position.z, endLine.position.z,//acceleratie pe Z
		                                          5 * Time.deltaTime);
		transform.position = pos;
	}
	
	//*************************OTHER FUNCTIONS********************************
	void GetVariables()
	{
		// FindGameObjectWithTag returns null when no object has the tag, so each of these tags
		// must exist in the scene or the following access throws.
		start = GameObject.FindGameObjectWithTag ("teleportStart").transform;
		finish = GameObject.FindGameObjectWithTag ("teleportFinish").transform;
		endLine = GameObject.FindGameObjectWithTag ("finish").transform;
		shadow = GameObject.FindGameObjectWithTag ("umbra");
		levelBooster = GameObject.FindGameObjectWithTag ("levelBooster");
		levelBooster.active = false;
		levelBoosterF = GameObject.FindGameObjectWithTag ("levelBoosterF");
		levelBoosterF.active = false;
	}
	
	/// <summary>
	/// Static so other code can reveal a booster; only the root and its direct children are
	/// switched, not deeper descendants.
	/// </summary>
	public static void ActivateLevelBooster(GameObject levelBooster)
	{
		levelBooster.active = true;
		
		for(int i = 0; i < levelBooster.transform.GetChildCount(); i++)
			levelBooster.transform.GetChild(i).gameObject.active = true;
	}
	
	public void DeActivateLevelBooster(GameObject levelBooster)
	{
		levelBooster.active = false;
		
		for(int i = 0; i < levelBooster.transform.GetChildCount(); i++)
			levelBooster.transform.GetChild(i).gameObject.active = false;
	}
}
