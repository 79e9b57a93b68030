/*
 * Drives the player ball: forward speed ramps toward a target, steering comes from keys in the
 * editor or tilt on a device, and jumps come from a key, touches or jump pads. Energy is
 * recomputed each frame from initTime and time since load, so pickups extend it by raising
 * initTime. Trigger handlers only set state that Update and FixedUpdate act on later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Control1 : MonoBehaviour {
	
	public int[] scorePerLevel;
	
	public float speed;
	public GameObject[] balls;
	public GameObject[] effects;
	public GameObject ball;
	public GameObject ballEffect;
	public GameObject poof;
	private GameObject cam;
	public GameObject blurr;
	public GameObject JBEfx;
	
	private float min;
	private float max;
	private float height;
	/// <summary>
	/// Grace seconds after touching a hit object before exploding; zero means an immediate
	/// explosion.
	/// </summary>
	private float shield;
	private bool contact;
	/// <summary>
	/// Time since level load at which a pending hit explodes; 0 when none is pending.
	/// </summary>
	private float impactTime;
	private Transform impactPoint;
	
	[System.NonSerialized]
	public static int energy;
	private int initTime;
	private int limitSpeed;
	/// <summary>
	/// 2 normally and 4 under JumpBoost; it scales jump strength and picks the cruise speed in
	/// Update.
	/// </summary>
	private float jumpSpeed;
	private Bonus bonusS;
	private GameObject bonus;
	private bool tookBoost;
	
	private float fps;
	private float distToGround;
	
	private float ballRotation;
	
	private bool onceJump;
	private bool once;
	private int posVarY;
	
	// Use this for initialization
	public virtual void Awake () {
		min = -29;
		max = 48;
		GetVariables();
		ModSpeed();
		blurr.active = false;
		energy = initTime;
		tookBoost = false;
		onceJump = false;
		posVarY = 1;
		ball.active =true;
		if(ballEffect != null)
			ballEffect.active=true;
		distToGround = collider.bounds.extents.y;
		speed = 0;
		jumpSpeed = 2;
		contact = false;
		shield = Global.shieldLevel;
		impactTime = 0;
		once = true;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		// Audio plays only while energy is under 5 during active play with SFX on, and is muted
		// from 5 upward.
		if(energy < 5 && !Global.win && !Global.lose && !Global.pause){
			
			if(Global.SFXVolume==true)
				this.audio.mute = false;
		}
		else if(energy >= 5)
			this.audio.mute = true;
		
		// Passing the hit object on z cancels the pending explosion and rearms once.
		if(impactPoint != null)
			if(transform.position.z > impactPoint.position.z){
				contact = false;
				once = true;
			}
		if(contact){
			if(Time.timeSinceLevelLoad > impactTime)
				StartCoroutine(Explode());
		}
		else
			if(impactTime != 0)
				impactTime = 0;
		
		// Example: initTime 30 at 20.5 s since load gives energy (int)(30 - 20.5 + 4) = 13.
		EnergyLoss();
		// Speed moves toward a target at 10 units per second: limitSpeed normally, 24 while the
		// boost blur is on, 15 with JumpBoost; from 0 to 24 takes 2.4 s.
		if(energy > 1){
			if(!blurr.active && jumpSpeed == 2)
				speed = Mathf.MoveTowards(speed, limitSpeed, 10 * Time.deltaTime);
			else if(blurr.active == true)
				speed = Mathf.MoveTowards(speed, 24, 10 * Time.deltaTime);
			else if(jumpSpeed == 4)
				speed = Mathf.MoveTowards(speed, 15, 10 * Time.deltaTime);
		}
		else if(energy < 1 || (Global.distance > 10 && energy < 3)){
			// Reached only at energy 1 or lower (at exactly 1, only once Global.distance exceeds
			// 10); speed drops 5 per second and under 1 the level is lost.
			speed = speed - 5 * Time.deltaTime;
			if(speed < 1){
				UnityEngine.Object.Destroy(this.rigidbody);
				enabled = false;
				InGameGUI1.eLose = true;
				Global.lose = true;
				this.audio.mute = true;
			}
		}
	}
	
	/// <summary>
	/// Adds jumpSpeed * 6 * height to vertical speed; with jumpSpeed 2 and a pad value of 1.5 that
	/// is 18.
	/// </summary>
	public virtual void Trambuline(){
		Vector3 velocity = rigidbody.velocity;
		velocity.y = rigidbody.velocity.y + jumpSpeed * 6 * height;
		rigidbody.velocity = velocity;
		onceJump = false;
		min = -29;
	}

    /// <summary>
    /// A queued pad launch runs before the clamp, so the boosted vertical speed is still capped at
    /// max (48).
    /// </summary>
    public virtual void FixedUpdate () {
		Vector3 velocity;
		if(onceJump)
			Trambuline();
		if(this.gameObject.GetComponent(typeof(Rigidbody)) != null){			
			velocity = this.rigidbody.velocity;
			velocity.y = Mathf.Clamp (this.rigidbody.velocity.y, min, max);
			this.rigidbody.velocity = velocity;
		}
				
		if(Application.isEditor){
			if(Input.GetAxis("Horizontal") > 0){
				if(rigidbody.velocity.x < 0){
					velocity = rigidbody.velocity;
					velocity.x = 0;
					rigidbody.velocity = velocity;
				}
				velocity = rigidbody.velocity;
				velocity.x = 4;
				rigidbody.velocity = velocity;
			}
			else if(Input.GetAxis("Horizontal") < 0){
				if(rigidbody.velocity.x > 0){
					velocity = rigidbody.velocity;
					velocity.x = 0;
					rigidbody.velocity = velocity;
				}
				velocity = rigidbody.velocity;
				velocity.x = -4;
				rigidbody.velocity = velocity;
			}
			else if(Input.GetAxis("Horizontal") == 0){
				velocity = rigidbody.velocity;
				velocity.x = 0;
				rigidbody.velocity = velocity;
			}
		}
		else GetSideSpeed(Input.acceleration.x, Input.acceleration.y - Global.calibVar);
		
		velocity = rigidbody.velocity;
		velocity.z = speed;
		rigidbody.velocity = velocity;
		
		// Falling off the track: below -2 the camera is unparented, below -5 the ball explodes.
		if(this.transform.position.y < -2 && !IsGrounded())
			cam.transform.parent = null;
		
		if(this.transform.position.y < -5 && !IsGrounded())
			StartCoroutine(Explode());
		
		// A grounded jump adds jumpSpeed * 6 (12, or 24 with JumpBoost) on every physics step the
		// key or a touch is held.
		if(IsGrounded()){
			if(Application.isEditor){
				if(Input.GetKey("i")){
					velocity = rigidbody.velocity;
					velocity.y = rigidbody.velocity.y + jumpSpeed * 6;
					rigidbody.velocity = velocity;
				}
			}
			else if(Input.touchCount > 0){
				for(int i = 0; i < Input.touchCount; i++){
					velocity = rigidbody.velocity;
					velocity.y = rigidbody.velocity.y + jumpSpeed * 6;
					rigidbody.velocity = velocity;
					if(Global.vibrate) 
						iPhoneUtils.Vibrate();
					break;
				}
			}
		}
		else if(!onceJump){
			// Extra fall speed in the air unless a pad launch is queued; with gravity y of -9.81
			// this adds about -0.59 per step.
			velocity = rigidbody.velocity;
			velocity.y = rigidbody.velocity.y + Physics.gravity.y * 0.06f;
			rigidbody.velocity = velocity;
		}
		
		
		ballRotation = rigidbody.velocity.z;
		if(!tookBoost)
			ballRotation *= 30;
		else
			ballRotation *= 60;
		ballRotation *= Time.deltaTime;
		ball.transform.Rotate(ballRotation, 0, 0, Space.World);
	}
	
	/// <summary>
	/// A hit with no shield explodes at once, otherwise starts the grace timer; a jump pad supplies
	/// the launch multiplier and a new min clamp, then queues the launch.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col){
		Bonus jumpBonus = null;
		int heightVar = 0;
		
		if(col.transform.tag == "hit"){
			if(shield == 0)			
        		StartCoroutine(Explode());
			else if(once){
				impactPoint = col.transform;
				GetHitTime();
			}
        }
		
		if(col.gameObject.tag == "jump"){
			jumpBonus = (Bonus) col.gameObject.GetComponent(typeof(Bonus));
			height = jumpBonus.speed;
			heightVar = jumpBonus.height;
			AddBonus(col.gameObject);
			if(heightVar != 0)
				min = heightVar;	
			if(limitSpeed < speed)					
				GetHeight();
			onceJump = true;
		}
			
		if(col.gameObject.tag == "bonus") {
			bonus = col.gameObject;
			AddBonus(bonus);
		}		
	}
		
	public virtual IEnumerator OnTriggerExit(Collider col){
		if(col.gameObject.name == "boost"){
			yield return new WaitForSeconds(2);
			blurr.active = false;
		}
	}
	
	/// <summary>
	/// Listed pickups add their score; Electron, Proton, Neutron and JumpBoost also add energy
	/// capped at what is missing: energyLevel 30, energy 25 and a bonus of 10 raise initTime by 5.
	/// </summary>
	public virtual void AddBonus(GameObject bonus){	
		if(bonus.name == "Electron" ||
			bonus.name == "Proton" ||
			bonus.name == "Neutron" ||
			bonus.name == "tunnelBonus" ||
			bonus.name == "JumpTrigger" ||
			bonus.name == "boost" ||
			bonus.name == "JumpBoost"
			) {
			bonusS = (Bonus) bonus.GetComponent(typeof(Bonus));	
			InGameGUI1.UpdateScore(bonusS.score);
			if(bonus.name != "tunnelBonus" &&
				bonus.name != "JumpTrigger" &&
				bonus.name != "boost")
				if(bonusS.energy > Global.energyLevel - energy)
					initTime = (int)(initTime + (Global.energyLevel - energy));
				else
					initTime += bonusS.energy;
		}
			
		if(bonus.name == "boost") {
			blurr.active = true;
			if(limitSpeed == Speed.MIN_SPEED)
				speed = 24;
			else if(limitSpeed == Speed.MED_SPEED)
				speed = 24;
			else if(limitSpeed == Speed.MAX_SPEED)
				speed = 24;

		}
		
		if(bonus.name == "JumpBoost"){
			GameObject JBEfxInst = (GameObject) Instantiate(JBEfx, this.transform.position, this.transform.rotation);
			JBEfxInst.transform.parent = this.transform;
			jumpSpeed = 4;
		}
		
		if(bonus.name == "JumpCrack" && jumpSpeed == 4){
			jumpSpeed = 2;
			if(this.transform.FindChild("JumpBoostEFX(Clone)") != null)
				Destroy(this.transform.FindChild("JumpBoostEFX(Clone)").gameObject);
		}
	}
	
	public virtual bool IsGrounded(){
		return Physics.Raycast(this.transform.position, -Vector3.up, distToGround + 0.1f);
	}
	
	public virtual void ModSpeed(){						
		limitSpeed = PlayerPrefs.GetInt("Dificulty Level");
	}
	
	public virtual void EnergyLoss(){
		energy = (int)(initTime - Time.timeSinceLevelLoad + 4);
	}

	/// <summary>
	/// Tilt y picks a band: under 0.05 stops, up to 0.1 gives a quarter of Global.sideSpeed, to 0.2
	/// a third, to about 0.267 a half, to 0.4 two thirds, beyond that full; a value exactly on a
	/// band edge leaves x velocity unchanged.
	/// </summary>
	public virtual void GetSideSpeed(float x, float y){
		float offset = 0.4f;
		Vector3 velocity = rigidbody.velocity;
		
		if(y > -0.05f && y < 0.05){
			velocity.x = 0;
			rigidbody.velocity = velocity;
		}
		else if(((y > 0.05f && y < offset/4) || (y < -0.05f && y > -offset/4)))
		{  
			velocity.x = Global.sideSpeed/4 * posVarY;
			rigidbody.velocity = velocity;
		}
		else if(((y > offset/4 && y < offset/2) || (y < -offset/4 && y > -offset/2)))
		{  
			velocity.x = Global.sideSpeed/3 * posVarY;
			rigidbody.velocity = velocity;
		}
		else if(((y > offset/2 && y < offset/1.5f) || (y < -offset/2 && y > -offset/1.5f)))
		{  
			velocity.x = Global.sideSpeed/2 * posVarY;
			rigidbody.velocity = velocity;
		}
		else if(((y > offset/1.5f && y < offset) || (y < -offset/1.5f && y > -offset)))
		{
			velocity.x = Global.sideSpeed/1.5f * posVarY;
			rigidbody.velocity = velocity;
		}
		else if(y > offset || y < -offset)
		{  
			velocity.x = Global.sideSpeed * posVarY;
			rigidbody.velocity = velocity;
		}

		// The sign is applied on the next call, so tilting y positive gives negative x speed from
		// then on.
		if(y > 0)
			posVarY = -1;
		else
			posVarY = 1;
	}

	public virtual void GetVariables(){
		cam = GameObject.FindGameObjectWithTag("MainCamera");
		ball = balls[Global.ballType];
		ballEffect = effects[Global.ballType];
		initTime = (int)Global.energyLevel;
	}
	
	/// <summary>
	/// Physics and visuals go at once, but the loss is flagged 0.5 s later, so the poof shows
	/// first.
	/// </summary>
	public virtual IEnumerator Explode(){
		if(transform.GetComponent(typeof(Rigidbody)) != null)
			UnityEngine.Object.Destroy(this.rigidbody);
		GameObject poofInst = (GameObject) Instantiate(poof, transform.position, Quaternion.Euler(0, 0, 0));
		if(Global.SFXVolume)
			poofInst.audio.Play();
		if(Global.vibrate) 
			iPhoneUtils.Vibrate();
		UnityEngine.Object.Destroy(ball);
		UnityEngine.Object.Destroy(ballEffect);
		enabled = false;
		yield return new WaitForSeconds(0.5f);
		Global.lose = true;
		Global.adCounter++;
	}
	
	/// <summary>
	/// Only at Speed.MIN_SPEED does the pad launch grow, by 0.2 per trigger.
	/// </summary>
	public virtual void GetHeight(){
		if(limitSpeed == Speed.MIN_SPEED)
			height += 0.2f;
	}

	public virtual void FPSUpdate(){
		// A smoothed frame time of 0.02 s gives 50 fps.
		fps = 1 / Time.smoothDeltaTime;
	}
	
	public virtual void ShowStatNums() {
		GUI.Label(new Rect(0, Screen.height/2 - Screen.height/20, Screen.width/4, Screen.height/10), fps.ToString("#,##0 fps"));
	}
	
	public virtual void GetHitTime() {
		// With shield 2 and a hit at 10 s, the ball explodes at 12 s unless it passes the hit
		// first.
		impactTime = Time.timeSinceLevelLoad + shield;
		contact = true;
		once = false;
	}
	
	public virtual void OnGUI(){
		
	}
}
