/*
 * Runs the main-menu scene of a ball game with Unity's immediate-mode GUI. Each OnGUI pass draws
 * whichever screens have their bool flag set: main menu, chapter carousel, level grid, options,
 * difficulty, help, credits, store, ball shop, quit prompt and offer popup. Start loads saved
 * progress from PlayerPrefs and PlayerPrefsX into fields and the shared Global statics, works out
 * sizes and fonts from the screen, and starts web requests for an ad shown on a sliding TV panel
 * and for a remote offer. Update animates that panel and the chapter carousel and turns the escape
 * key into a step back. Purchases are shared with ExtraFunctions: this class fills its static
 * message, product and flag fields to raise a prompt, then applies the result on the frame the
 * static purchased or buy flag is found true.
 */
#pragma warning disable 162

using UnityEngine;
using System.Collections;

[System.Serializable]
public class PowerUpDemo123Fixed : MonoBehaviour
{
	bool count = false;
	
	bool offerShown=false;
	
	int offer;
	/// <summary>
	/// Filled from the third '$'-separated field of the offer reply, upper-cased, and shown only
	/// when the offer type is "text".
	/// </summary>
	public string offerTitle="";
	/// <summary>
	/// Fourth field of the offer reply; drawn as the popup body, and also passed as an image
	/// address when the offer type is "photo".
	/// </summary>
	public string offerText="";
	
	//Ball Chooser
	public GameObject[] ballAll;
	/// <summary>
	/// Not read anywhere in this class; ball placement on screen comes from each ball object's
	/// world position instead.
	/// </summary>
	public Vector3[] shopBallsPos;
	
	//balltitle;
	public GUIStyle title;
	
	//TV
	public Texture facebook;
	public Texture twitter;
	public Texture OF;
	/// <summary>
	/// Indexed by Global.starsNr of a level to choose the background of a completed level's button,
	/// so it needs one entry for every star count that array can hold.
	/// </summary>
	public Texture[] stars;
	/// <summary>
	/// Backdrop object switched on with the ball shop and off again by every exit from it (escape,
	/// BACK, Menu).
	/// </summary>
	public GameObject ballBG;
	public Texture tvBg;
	public GUIStyle TV;
	/// <summary>
	/// Replaces the TV background when there is no WiFi or when the ad image download gives no
	/// texture.
	/// </summary>
	public Texture noNet;
	/// <summary>
	/// Set by GetTVDimensions from the TV background's aspect ratio; every TV rectangle and the
	/// docking target in Update depend on them.
	/// </summary>
	private float tvHeight,tvWidth;
	public float density;
	

	/// <summary>
	/// Ad id from the first field of the ad reply; saved under the "ID" pref so the next launch
	/// requests the ad after it.
	/// </summary>
	private string id;
	private string imgUrl;
	/// <summary>
	/// Base address of the ad request; adsId is appended as the id query value.
	/// </summary>
	private string urlAds;
	
	/// <summary>
	/// Current ad request; MainMenu replaces it with a fresh one each time the panel is re-docked.
	/// </summary>
	private WWW www;
	
	/// <summary>
	/// Loaded from the "ID" pref, with "1" used when nothing is saved yet.
	/// </summary>
	private string adsId;
	
	/// <summary>
	/// Top y of the TV panel in GUI pixels; Update moves it toward 0 when undocked, or toward a
	/// negative value when docked so that only the bottom strip stays on screen.
	/// </summary>
	private float posy;
	/// <summary>
	/// Second field of the ad reply; stored only.
	/// </summary>
	private string btn_text;
	/// <summary>
	/// Link opened when the undocked TV is tapped; set from the ad reply, or to a fixed fallback
	/// link when offline or when no link was parsed.
	/// </summary>
	private string ad;
	/// <summary>
	/// True while the panel is tucked under the top edge; tapping its visible strip clears it and
	/// lets the panel slide down.
	/// </summary>
	private bool docked;
	/// <summary>
	/// Set when the panel is docked again, so that the next MainMenu pass requests a new ad exactly
	/// once.
	/// </summary>
	private bool once;
	private UnityScript.Lang.Array initPos = new UnityScript.Lang.Array();
	/// <summary>
	/// Screen flags read by OnGUI. Each button moves between screens by clearing one flag and
	/// setting another.
	/// </summary>
	private bool selectChapter,selectLevel,OK,selectBall,options,dificulty,info,help,confirm;
	/// <summary>
	/// Static so that other components can see or change which of these screens is open.
	/// </summary>
	public static bool start, shop, shopBall;
	
	/// <summary>
	/// Not read in this class.
	/// </summary>
	private Vector2 scrollViewVector = Vector2.zero;
	/// <summary>
	/// The ballAll entry currently in use; ShopBall compares against it to tell the "Default" label
	/// from "Set Default".
	/// </summary>
	private GameObject ballSelected;
	/// <summary>
	/// Index into ballAll, saved under the "Ball" pref and copied to Global.ballType.
	/// </summary>
	private int ballCurrNr;
	
	//font size
	public Font[] fontSmall, fontMed, fontLarge;
	
	//MainMenu variables
	private float paddingX, paddingY;
	/// <summary>
	/// Picked by GetSizes from the small, medium or large set; the digit only tells the slots
	/// apart.
	/// </summary>
	private Font font0,font2,font5,font10,font15;
	/// <summary>
	/// bBtn sizes are the labels over the 3D balls in the ball shop; btn sizes are the regular menu
	/// buttons. All are set in GetSizes.
	/// </summary>
	private float btnHeight, btnWidth, bBtnWidth, bBtnHeight;
	private float dist;
	private iPhoneTouch touch;
	private string onM,onSFX,onVib;
	/// <summary>
	/// Carousel page from 0 to 3, changed by MoveButtons and used as the index into btnPosList.
	/// </summary>
	private int btnPos;
	private int level, page;
	/// <summary>
	/// Horizontal offset of each chapter page; currBtnPos slides toward the negative of the
	/// selected entry.
	/// </summary>
	private float[] btnPosList;
	/// <summary>
	/// mousePos is the x where a press started; currBtnPos is the carousel's current left offset,
	/// kept as an int.
	/// </summary>
	private int mousePos, currBtnPos;
	/// <summary>
	/// Stops GetMousePos from overwriting the press position until the button is released.
	/// </summary>
	private bool gotPos;
	private RaycastHit hit;
	private Transform cam;
	/// <summary>
	/// Saved 0/1 flags; 0 means the social button has not yet paid out its one-time bonus.
	/// </summary>
	private int onceFB, onceTW;
	/// <summary>
	/// Only cleared in this class. When it is found true, the open chapter, store or ball-shop
	/// screen applies the pending purchase on that frame.
	/// </summary>
	public static bool purchased;
	/// <summary>
	/// Subtracted from volts when a store or ball-shop purchase completes; Start resets it to 0.
	/// </summary>
	public static int price;
	/// <summary>
	/// ballNr and prodID are the Global.owned indices that the next completed purchase will mark as
	/// owned, set by the ball-shop and store prompts.
	/// </summary>
	public static int ballNr, prodID;
	public Texture stand;
	private int currentLevel, defaultLevel;
	/// <summary>
	/// volts is the in-game currency shown in the corner counters and mirrored to the "Volts" pref
	/// after every change.
	/// </summary>
	private int volts,firstPlayed;
	/// <summary>
	/// Not loaded in this class, so it starts at the default DateTime; the offer buttons update it
	/// only when today's date is later than it.
	/// </summary>
	System.DateTime lastOfferTime;
	private UnityScript.Lang.Array available = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array owned = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array tempScore = new UnityScript.Lang.Array();
	private string mesaj;
	
	//IAP
	string productId = "";
	public static string prodId;
	/// <summary>
	/// When buy is true, Shop starts the purchase and clears it. When bought is true, Shop reloads
	/// volts from prefs, because the grant was stored there.
	/// </summary>
	public static bool buy, bought;
	
	//Styles	
	public GUISkin btnSkin;
	/// <summary>
	/// Four styles, one per chapter tile. The backgrounds of tiles 2 and 3 are replaced every frame
	/// with a locked or unlocked texture.
	/// </summary>
	public GUIStyle[] chapters;
	public GUIStyle LB,NA;
	public Texture volt;
	public GUIStyle balls;
	/// <summary>
	/// Not read in this class.
	/// </summary>
	public GUIStyle[] BS;
	
	public GUIStyle infoStyle,helpStyle;
	public GUIStyle frameStyle,voltsStyle;
	public GUIStyle rectRStyle;
	public GUIStyle levelLocked,levelOpen,levelComplete,AdC,mesage;
	public GUIStyle frameLess;
	
	//Chapter unlock
	public Texture[] chapterLocked,chapterUnlocked;
	/// <summary>
	/// Two entries, for chapters 3 and 4; 1 means unlocked. Saved under "Chapters".
	/// </summary>
	private int[] boughtChapter;
	
	//Energy, Shield
	public GUIStyle energyBar,shieldBar;
	/// <summary>
	/// Pixel heights of the energy and shield bars for each ball, filled by SetEnergyShield with
	/// nine entries each.
	/// </summary>
	private float[] energyLevel,shieldLevel;
	
	//Offers
	private string offerId,points,btnTxt,offerType,offerUrl;
	/// <summary>
	/// Created once in Start; every GetOffer call waits on this same request.
	/// </summary>
	private WWW offerWWW;
	/// <summary>
	/// Set when a "photo" offer's image has downloaded; not drawn in this class.
	/// </summary>
	private Texture offerImg;

	public void Start () 
	{
	
		// PlayerPrefsX returns the saved array; anything other than exactly two entries (for
		// example an empty array on first run) is replaced by two zeros and saved.
		boughtChapter = PlayerPrefsX.GetIntArray("Chapters");
		if(boughtChapter.Length!=2)
		{
			boughtChapter = new int[2];
			boughtChapter[0]=0;
			boughtChapter[1]=0;
			PlayerPrefsX.SetIntArray("Chapters",boughtChapter);
		}
		gotPos = false;
		offerShown = false;
		// The offer request starts here, but it is only read later, when Global.offer becomes 3
		// and OnGUI starts GetOffer.
		offerWWW = new WWW("http://ads.example/marketing/lolo.php");
		
		onceFB = PlayerPrefs.GetInt("onceFB");
		onceTW = PlayerPrefs.GetInt("onceTW");
		productId = "";

		// Must run before any GUI work: it sets Global.AR, the button sizes and the fonts that
		// every screen uses.
		GetSizes();
		ballCurrNr = PlayerPrefs.GetInt("Ball");
		// The saved index defaults to 0 and has to be within ballAll, or this throws.
		ballSelected = ballAll[ballCurrNr];
		Global.ballType = ballCurrNr;
		
		docked = true;
			
		// An empty string means no ad has been fetched yet, so the first request asks for id 1.
		adsId=PlayerPrefs.GetString("ID");
		if(adsId=="")
			adsId="1";
	
		urlAds="http://ads.example/marketing/marketing2.php?id=";
		www=new WWW(urlAds+adsId);
	
		// The TV style needs a texture before GetTVDimensions reads its width and height.
		TV.normal.background=(Texture2D)tvBg;
		TV.active.background=(Texture2D)tvBg;
		GetTVDimensions();
	
		// Starting height of the panel; Update then slides it to the docked target, because docked
		// was just set true.
		posy=0-tvHeight+Screen.height/5.5f;
	
		once=false;
		
		//IAP
		purchased=false;
		ballNr = 0;
		prodID = 0;
		price = 0;
		
		btnPos = 0;
		
		Time.timeScale=1;
		// The number of playable levels is the scene count minus two; for example, 82 scenes give
		// level 80. SelectLevel compares against it to decide which buttons can show as completed.
		level = Application.levelCount - 2;
		defaultLevel = 6;
		start = true;
		options = false;
		info = false;
		help = false;
		selectLevel=false;
		OK = false;
		selectBall=false;
		selectChapter=false;
		dificulty = false;
		shop = false;
		shopBall = false;
		confirm=false;
		buy=false;
		page = 1;
		cam = transform;
		currentLevel = 0;
		volts = 0;
		// Loads or creates the StarPoints array and fills Global.maxScore.
		SetMaxScoreArray();
		// Carousel offsets depend on Screen.width and must exist before Update reads btnPosList.
		SetBtnPositions();
		volts=0;
		
		Global.shieldLevel = PlayerPrefs.GetFloat("Shield");
		
		// Bar heights must be ready before ShopBall draws.
		SetEnergyShield();
				
		volts = PlayerPrefs.GetInt("Volts");
			
		if(Global.MVolume == true)
			onM = "on";
		else
			onM = "off";
			
		if(Global.SFXVolume == true)
			onSFX = "on";
		else
			onSFX = "off";
			
		if(Global.vibrate == true)
			onVib = "on";
		else
			onVib = "off";
			
		// A saved value of 0 means no difficulty was ever chosen, so Normal is used and saved.
		Global.speed = PlayerPrefs.GetInt("Dificulty Level");
		if(Global.speed==0)
		{
			Global.speed = Speed.MED_SPEED;
			PlayerPrefs.SetInt ("Dificulty Level", Global.speed);
		}
		
		Global.highScore = PlayerPrefs.GetInt("HighScore");
		
		// Reports the current difficulty once per menu load; a value other than the three known
		// speeds reports nothing.
		if(Global.speed == Speed.MED_SPEED)
			Playtomic.Log.CustomMetric("Normal");
		else if(Global.speed == Speed.MIN_SPEED)
			Playtomic.Log.CustomMetric("Easy");
		else if(Global.speed == Speed.MAX_SPEED)
			Playtomic.Log.CustomMetric("Hard");
		
		// AdColony is set up only when SDCardChecker returns false; the other branch logs an error
		// and leaves AdColony unconfigured.
		if(StorageAvailability.SDCardChecker()==false)
		{
			Debug.Log("Works");
			try 
			{
				// The callback is set before Configure, so that a finished video credits volts
				// through OnVideoFinished.
				AdColony.OnVideoFinished = OnVideoFinished;
				AdColony.Configure( "1.0", 
				                   "YOUR_ADCOLONY_APP_ID",
				                   "YOUR_ADCOLONY_ZONE_ID");
			}
			catch (System.Exception e)
			{
				Debug.LogError("AdColony error appeared "+e);
			}
		}
		else
				Debug.LogError("SD is not Available");
						   
		// Begins the ad fetch using the request built from adsId above.
		StartCoroutine(GetAd(www));
	}
	
	
	/// <summary>
	/// Sizes the TV panel to half the screen width, keeping the background's aspect ratio. For
	/// example, an 800-pixel screen and a 512x256 texture give tvWidth 400 and tvHeight 200.
	/// Screen.width/2 is integer division, so odd widths round down.
	/// </summary>
	public virtual void GetTVDimensions()
	{
		tvWidth=Screen.width/2;
		tvHeight=tvWidth*TV.normal.background.height/TV.normal.background.width;
	}
	
	/// <summary>
	/// Unity can call OnGUI several times per frame (layout, repaint, input). Screens drawn later
	/// in this method appear on top, so the offer popup sits above everything else.
	/// </summary>
	public virtual void OnGUI()
	{
		GUI.skin = btnSkin;
		
		if(start)
			MainMenu();
		
		if(selectChapter)
			SelectChapter();
			
		if(selectLevel)
			SelectLevel();
			
		if(dificulty)
			SelectDificulty();
			
		if(options)
			Options();
			
		if(info)
			Info();
			
		if(help)
			HelpScreen();
			
		if(shop)
			Shop();
			
		if(shopBall)
			ShopBall();
			
		if(confirm)
			Confirmation();
			
		// While Global.offer stays 3, every call starts another GetOffer, and all of them wait on
		// the single offerWWW. Once a reply with at least seven fields is parsed, CheckOffer sets
		// offer to 1 or 0 and the starts stop.
		if(Global.offer==3)
			StartCoroutine(GetOffer(offerWWW));
		
		if(Global.offer==1)
			ShowOfferWindow();
		
		}  // OnGUI() ends
	
	/// <summary>
	/// Animates the TV panel, handles escape as a step back, and runs the swipe control of the
	/// chapter carousel.
	/// </summary>
	public void Update()
	{
		if(!docked)
		{
			// Slides the panel fully into view at 500 pixels per second, so it reaches posy 0.
			posy=Mathf.MoveTowards(posy, 0, 500 * Time.deltaTime);
		}
		else
			posy=Mathf.MoveTowards(posy, 0-tvHeight+tvHeight/5.5f, 500 * Time.deltaTime);
	
		// Escape closes the innermost screen first: ball shop to main menu, level grid to
		// chapters, any other submenu to main menu. On the main menu itself it opens the quit
		// prompt.
		if (Input.GetKeyDown("escape")) 
		{
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			if(shopBall)
			{
				shopBall = false;
				start = true;
				
				// Leaving the ball shop hides the 3D balls again and saves the energy value chosen
				// there.
				ballBG.active=false;
				PlayerPrefs.SetFloat("EnergyLevel",Global.energyLevel);
				if(ExtraFunctions.OK)
					ExtraFunctions.OK=false;
					
				ActivateObjects act=null;
				for(int i=0;i<ballAll.Length;i++)
				  if(ballAll[i].transform.GetChildCount()==1)
				  {
				    ballAll[i].active=false;
					act=(ActivateObjects)ballAll[i].GetComponent(typeof(ActivateObjects));
					act.DeActivate();
				  }
				  else
				  {
				    ballAll[i].active=false;
					for(int t=0;t<ballAll[i].transform.GetChildCount();t++)
					  ballAll[i].transform.GetChild(t).active=false;
				  }
			}	
			else
				if(selectLevel)
				{	
					selectLevel = false;
					selectChapter = true;
				}
				else
					if(selectChapter || options || shop || info || help)
					{
						selectChapter = false;
						options = false;
						shop = false;
						info = false;
						help = false;
						start = true;
						if(ExtraFunctions.OK)
							ExtraFunctions.OK=false;
						if(ExtraFunctions.buying)
							ExtraFunctions.buying=false;
					}
					else
						if(start)
							confirm=true;
		}
		#region TOUCH
		if(selectChapter)
		{
				// Swipe handling: the x position at press is kept until release, and their
				// difference picks the next or previous chapter page.
				var mouseX=(int)Input.mousePosition.x;
				if(Input.GetMouseButtonDown(0) && !gotPos)
					GetMousePos();
				else
					if(Input.GetMouseButtonUp(0))
					{
						// The difference is positive when the finger moved left, which MoveButtons
						// treats as a request for the next page.
						MoveButtons(mousePos - mouseX);
						gotPos = false;
					}
			#endregion //TOUCH
			// Moves at Screen.width/1.25 pixels per second. Each step is cast back to int, so
			// currBtnPos only holds whole pixels.
			currBtnPos = (int)Mathf.MoveTowards(currBtnPos,-btnPosList[btnPos],(Screen.width/1.25f) * Time.deltaTime);
		}
	}
	
	/// <summary>
	/// Records the x position where the press began and locks it until release.
	/// </summary>
	public virtual void GetMousePos()
	{
		mousePos = (int)Input.mousePosition.x;
		gotPos = true;
	}
	
	/// <summary>
	/// Changes the page only for swipes longer than a sixth of the screen width, clamped to 0
	/// through btnPosList.Length-1. On a 960-wide screen, a 200-pixel drag left moves one page
	/// forward, while a 100-pixel drag does nothing.
	/// </summary>
	public virtual void MoveButtons(float diff)
	{
		if(Mathf.Sign(diff)>0 && diff>Screen.width/6)
		{
			if(btnPos<btnPosList.Length-1)
				btnPos++;
		}
		else
			if(Mathf.Sign(diff)<0 & diff<-Screen.width/6)
			{
				if(btnPos>0)
					btnPos--;
			}
	}
	
	/// <summary>
	/// Draws the main menu: volts counter, social buttons, leaderboard button with the high score,
	/// title, START/SETTINGS/STORE, QUIT, and the TV panel on top.
	/// </summary>
	public virtual void MainMenu()
	{
		int fbOffers=0;
		int twOffers=0;
		Color guiColor;
		// Menu controls are disabled while the TV is pulled down, the quit prompt is up, or an
		// offer popup is shown. The TV itself is drawn after GUI.enabled is set back to true.
		if(!docked || ExtraFunctions.quit || Global.offer==1)
			GUI.enabled=false;
		else
			GUI.enabled=true;
			
		frameLess.font = font2;
		guiColor = GUI.color;
		guiColor.a=0.5f;
		GUI.color = guiColor;
		// The frame is drawn at half alpha, then the number goes over it at full alpha in the same
		// rectangle.
		GUI.Label(new Rect(Screen.width-btnWidth-paddingX,paddingY,btnWidth,btnHeight),"",frameStyle);
		guiColor = GUI.color;
		guiColor.a=1;
		GUI.color = guiColor;
		frameLess.padding.left = -Screen.width/26;
		GUI.Label(new Rect(Screen.width-btnWidth-paddingX,paddingY,btnWidth,btnHeight),Global.SetIntToString(volts),frameLess);
		GUI.Label(new Rect(Screen.width-Screen.width/18-paddingX,paddingY+btnHeight/2-Screen.height/40*Global.AR,Screen.width/20,Screen.height/20*Global.AR),volt);
		GUILayout.BeginArea(new Rect(paddingX,Screen.height-btnHeight-paddingY,btnWidth,btnHeight));
		GUILayout.FlexibleSpace();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();		
		// The first press grants 300 volts, unless an offer with id "fb1" was already recorded in
		// Global.offerArray (empty slots hold "a"). The onceFB pref makes sure that bonus is
		// checked only on the first press.
		if(GUILayout.Button(facebook,btnSkin.customStyles[1],GUILayout.Width(Screen.width/12.5f), GUILayout.Height(btnHeight)))
		{
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			Playtomic.Log.CustomMetric("Accesed facebook site");
			if(onceFB==0)
			{
				for(int i=0;i<Global.offerArray.Length;i++)
					if(Global.offerArray[i]!="a" && Global.offerArray[i]=="fb1")
						fbOffers++;
				if(fbOffers==0)
				{
					volts+=300;
					PlayerPrefs.SetInt("Volts",volts);
				}
							
				onceFB=1;
				PlayerPrefs.SetInt("onceFB",onceFB);
				FacebookLikes.LikeChecker();
			}
			else
				FacebookLikes.LikeChecker();
			
		}
		GUILayout.FlexibleSpace();
		// Same one-time bonus rule as the Facebook button, keyed on the "tw1" offer id and the
		// onceTW pref.
		if(GUILayout.Button(twitter,btnSkin.customStyles[1],GUILayout.Width(Screen.width/12.5f), GUILayout.Height(btnHeight)))
		{
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			Playtomic.Log.CustomMetric("Accesed twitter site");
			if(onceTW==0)
			{
				for(int i=0;i<Global.offerArray.Length;i++)
					if(Global.offerArray[i]!="a" && Global.offerArray[i]=="tw1")
						twOffers++;
				if(twOffers==0)
				{
					volts+=300;
					PlayerPrefs.SetInt("Volts",volts);
				}
				onceTW=1;
				PlayerPrefs.SetInt("onceTW",onceTW);
				TwitterFollow.FollowChecker();
			}	
			else
				TwitterFollow.FollowChecker();
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.EndArea();	
		guiColor = GUI.color;
		guiColor.a=0.5f;
		GUI.color = guiColor;
		guiColor = GUI.color;
		guiColor.a=1;
		GUI.color = guiColor;
		btnSkin.font = font2;
		// The first press starts OpenFeint with Global's credentials and clears Global.OFOn; later
		// presses open its dashboard.
		if(GUI.Button(new Rect(paddingX, paddingY, btnWidth, btnHeight),Global.SetIntToString(Global.highScore)))
		{
			if(Global.OFOn==true)
			{
				OpenFeint.Init(Global.oFName, Global.key, Global.secret, Global.oFId, 3);
				Global.OFOn=false;
			}
			else
				OpenFeint.LaunchDashboard();
		}
		btnSkin.font = font5;
		GUI.Label(new Rect(btnWidth+paddingX-Screen.width/40,paddingY+Screen.height/40*Global.AR/3,Screen.width/20,Screen.height/20*Global.AR),OF);	
		GUI.DrawTexture(new Rect(Screen.width/2-Screen.width/3,Screen.height/17.5f,Screen.width/1.5f,Screen.height/1.5f),title.normal.background);
		GUILayout.BeginArea(new Rect(Screen.width/2-Screen.width/6,Screen.height/2,Screen.width/3,Screen.height/2));
		GUILayout.FlexibleSpace();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		if(GUILayout.Button("START",GUILayout.Height(btnHeight), GUILayout.Width(Screen.width/5)))
		{
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			start = false;
			selectChapter = true;
			Playtomic.Log.Play();
		}
		
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		if(GUILayout.Button("SETTINGS",GUILayout.Height(btnHeight), GUILayout.Width(Screen.width/3.5f)))
		{
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			start = false;
			options = true;
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();		
		GUILayout.FlexibleSpace();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		// Opening the store also starts the Android billing client; a failure is only logged and
		// the store still opens.
		if(GUILayout.Button("STORE",GUILayout.Height(btnHeight), GUILayout.Width(Screen.width/4.5f)))
		{
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			start = false;
			shop = true;
			var publicKey="YOUR_GOOGLE_PLAY_PUBLIC_KEY";
			try
			{
				IABAndroid.init(publicKey);
			}
			catch(System.Exception e)
			{
				Debug.LogError("In-app purchase initialising error "+e);
			}
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.EndArea();
		// QUIT only raises confirm; Confirmation then hands the prompt to ExtraFunctions on the
		// next GUI pass.
		if(GUI.Button(new Rect(Screen.width - btnWidth-paddingX, Screen.height - btnHeight-paddingY, btnWidth, btnHeight),"QUIT"))
		{
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			confirm = true;
		}
		// Re-enabled here, so the TV panel stays clickable even while the menu above is disabled.
		GUI.enabled=true;
		if(docked)
		{
			// Set when the panel was docked again; requests a fresh ad once.
			if(once)
			{
				www=new WWW(urlAds+adsId);
				StartCoroutine(GetAd(www));
				once=false;
			}
			
			// An invisible button (alpha 0) over the visible bottom strip of the docked panel;
			// tapping it undocks the panel.
			guiColor = GUI.color;
			guiColor.a = 0;
			GUI.color = guiColor;
			if(GUI.Button(new Rect(Screen.width/2 - Screen.width/4 - paddingX,posy+tvHeight-tvHeight/5.5f,Screen.width/2 + paddingX*2, tvHeight/5.5f),""))
			{
				if(Global.SFXVolume == true)
					gameObject.audio.Play();
				Playtomic.Log.CustomMetric("TV got Clicked");
				docked=false;
			}
			guiColor = GUI.color;
			guiColor.a = 1;
			GUI.color = guiColor;
			// Drawn as a button only to show the TV style; its return value is ignored while
			// docked.
			GUI.Button(new Rect(Screen.width/2 - tvWidth/2 - paddingX,posy, tvWidth + paddingX*2,tvHeight),"",TV);
		}
		else
		{
			// When undocked, the invisible strip at the panel's bottom docks it again and sets
			// once to fetch a new ad.
			guiColor = GUI.color;
			guiColor.a = 0;
			GUI.color = guiColor;
			if(GUI.Button(new Rect(Screen.width/2 - tvWidth/2 - paddingX, posy+tvHeight-tvHeight/5.5f, tvWidth + paddingX*2, tvHeight/5.5f),""))
			{
				if(Global.SFXVolume == true)
					gameObject.audio.Play();
				docked=true;
				once=true;
			}
			guiColor = GUI.color;
			guiColor.a = 1;
			GUI.color = guiColor;
			// Tapping the open TV opens the ad link only on WiFi, but logs the ad metric either
			// way.
			if(GUI.Button(new Rect(Screen.width/2 - tvWidth/2 - paddingX, posy, tvWidth + paddingX*2, tvHeight),"",TV))
			{
				if(Global.SFXVolume == true)
					gameObject.audio.Play();
				if(iPhoneSettings.internetReachability==iPhoneNetworkReachability.ReachableViaWiFiNetwork)
					Application.OpenURL(SetAdUrl(ad));
				WhichAd();
			}
		}
	
	} // void MainMenu() ends
	
	/// <summary>
	/// Logs which of three fixed destinations the current ad points to; any other link logs
	/// nothing.
	/// </summary>
	public virtual void WhichAd()
	{
		if(ad=="https://www.facebook.com/SampleGamePage")
			Playtomic.Log.CustomMetric("FaceBook");
		else if(ad=="https://twitter.com/#!/SampleGamePage")
			Playtomic.Log.CustomMetric("Twitter");
		else if(ad=="http://www.youtube.com/watch?v=SAMPLEVIDEO")
			Playtomic.Log.CustomMetric("YouTube");
			
	}
	
	/// <summary>
	/// On WiFi, waits for the ad reply and parses it. Otherwise it shows the offline texture and
	/// falls back to a fixed link, with no request made.
	/// </summary>
	public virtual IEnumerator GetAd(WWW www) 
	{
		if(iPhoneSettings.internetReachability==iPhoneNetworkReachability.ReachableViaWiFiNetwork)
		{
			yield return www;
			GetFields(www.text);
		}
		else
		{
			TV.normal.background=(Texture2D)noNet;
			TV.active.background=(Texture2D)noNet;
			ad = "https://www.facebook.com/SampleGamePage";
		}
	}
		
	/// <summary>
	/// The ad reply is split on '$' into id, button text, link and image address, in that order.
	/// Replies with fewer than four fields are ignored, so the old ad stays.
	/// </summary>
	public virtual void GetFields(string text)
	{
		
		string[] words = text.Split('$');
		if(words.Length>3)
		{
		id = words[0];
		btn_text = words[1];
		ad = words[2];
		imgUrl = words[3];
		StartCoroutine(SetImage(imgUrl));
		// Saving the id means the next launch asks the server for the ad after this one.
		PlayerPrefs.SetString("ID", id);
		
		}
	}
	public virtual IEnumerator SetImage(string url)
	{
		var http="http://";
		WWW www;
		if(url.Contains(http) || url.Contains("https://"))
			www=new WWW(url);
		else
		{
			http=http+url;
			www=new WWW(http);
		}
			
		
		yield return www;
		if(www.texture!=null) 
		{
			TV.normal.background=www.texture;
			TV.active.background=www.texture;
		}
		else
		{	
			TV.normal.background=(Texture2D)noNet;
			TV.active.background=(Texture2D)noNet;	
		}
		
	}
	public virtual string SetAdUrl(string url)
	{
		var http="http://";
		if(url!=null)
		{
		
		if (!url.Contains(http) && !url.Contains("https://"))
		{
			http=http+url;
			url=http;
			return url;
		}
		
		}
		else
			url=ad="https://www.facebook.com/SampleGamePage";
			
		return url;
	}
		

	/// <summary>
	/// Four carousel offsets, i*(W/3 + W/6); on a 960-wide screen these are 0, 480, 960, 1440. That
	/// matches the layout in SelectChapter (a lead space of W/3, tiles W/3 wide, gaps W/6), so
	/// shifting by entry i puts tile i at x = W/3, in the centre.
	/// </summary>
	public virtual void SetBtnPositions()
	{
		btnPosList = new float[4];
		
		for(var i=0;i<btnPosList.Length;i++)
			btnPosList[i] = Screen.width/3*i + Screen.width/6 * i;
	}
	
	/// <summary>
	/// Draws the sliding row of four chapter tiles inside an area 4 screens wide that starts at
	/// currBtnPos. Tiles 3 and 4 act as buy prompts until boughtChapter unlocks them.
	/// </summary>
	public virtual void SelectChapter()
	{
		Color guiColor;
		// While an ExtraFunctions prompt is open, the volts counter is shown and the tiles are
		// disabled.
		if(ExtraFunctions.OK)
		{
			frameLess.font = font2;
			guiColor = GUI.color;
			guiColor.a=0.5f;
			GUI.color = guiColor;
			GUI.Label(new Rect(Screen.width-btnWidth-paddingX,paddingY,btnWidth,btnHeight),"",frameStyle);
			guiColor = GUI.color;
			guiColor.a=1;
			GUI.color = guiColor;
			frameLess.padding.left = -Screen.width/26;
			GUI.Label(new Rect(Screen.width-btnWidth-paddingX,paddingY,btnWidth,btnHeight),Global.SetIntToString(volts),frameLess);
			GUI.Label(new Rect(Screen.width-Screen.width/18-paddingX,paddingY+btnHeight/2-Screen.height/40*Global.AR,Screen.width/20,Screen.height/20*Global.AR),volt);
			GUI.enabled=false;	
		}
		else
			GUI.enabled=true;
		GUILayout.BeginArea(new Rect(currBtnPos,Screen.height/2-Screen.height/6*Global.AR-btnHeight,Screen.width*4,Screen.height/3*Global.AR));
		GUILayout.BeginHorizontal();
		
		GUILayout.Space(Screen.width/3);
		
		//chapter 1
		
			if(GUILayout.Button("",chapters[0], GUILayout.Height(Screen.height/3*Global.AR), GUILayout.Width(Screen.width/3)))
			{
				if(Global.SFXVolume == true)
					gameObject.audio.Play();
				selectChapter = false;
				selectLevel = true;
				// page selects which 20 levels SelectLevel shows: page p covers levels 20p-19 to
				// 20p.
				page = 1;
			}
		
		GUILayout.Space(Screen.width/6);
		//chapter 2
		
			if(GUILayout.Button("",chapters[1], GUILayout.Height(Screen.height/3*Global.AR), GUILayout.Width(Screen.width/3)))
			{
				if(Global.SFXVolume == true)
					gameObject.audio.Play();
				selectChapter = false;
				selectLevel = true;
				page = 2;
			}
		
		GUILayout.Space(Screen.width/6);
		
		//chapter 3
		
		if(boughtChapter[0]==1)
		{
			chapters[2].normal.background = (Texture2D)chapterUnlocked[0];
			chapters[2].active.background = (Texture2D)chapterUnlocked[0];
			if(GUILayout.Button("",chapters[2], GUILayout.Height(Screen.height/3*Global.AR), GUILayout.Width(Screen.width/3)))
			{
				if(Global.SFXVolume == true)
					gameObject.audio.Play();
				selectChapter = false;
				selectLevel = true;
				page = 3;
			}
		}
		else
		{
			chapters[2].normal.background = (Texture2D)chapterLocked[0];
			chapters[2].active.background = (Texture2D)chapterLocked[0];
			if(GUILayout.Button("",chapters[2], GUILayout.Height(Screen.height/3*Global.AR), GUILayout.Width(Screen.width/3)))
			{
				if(Global.SFXVolume == true)
					gameObject.audio.Play();
				// The 1500-volt check happens before the prompt, and chapterNr tells the
				// completion step which boughtChapter entry to set.
				if(volts>=1500)
				{
					ExtraFunctions.chapterNr=0;
					ExtraFunctions.OK = true;
					ExtraFunctions.prodS = true;
					ExtraFunctions.mesaj = "Would you like to buy\nChapter 3?";
					ExtraFunctions.product = 14;
					ExtraFunctions.width = Screen.width/5;
				}
				else
				{
					// Without enough volts, the same prompt slot shows a message instead, and
					// prodS is not set.
					ExtraFunctions.OK = true;
					ExtraFunctions.mesaj = "Not Enough Volts\nbuy volts\nreplay = volts\nmore difficult = volts\nvideo ads = volts";
					ExtraFunctions.product = 14;
					ExtraFunctions.width = Screen.width/5;
				}			
			}
		}
		
		GUILayout.Space(Screen.width/6);
		
		//chapter 4
		
		if(boughtChapter[1]==1)
		{
			chapters[3].normal.background = (Texture2D)chapterUnlocked[1];
			chapters[3].active.background = (Texture2D)chapterUnlocked[1];
			if(GUILayout.Button("",chapters[3], GUILayout.Height(Screen.height/3*Global.AR), GUILayout.Width(Screen.width/3)))
			{
				if(Global.SFXVolume == true)
					gameObject.audio.Play();
				selectChapter = false;
				selectLevel = true;
				page = 4;
			}
		}
		else
		{
			chapters[3].normal.background = (Texture2D)chapterLocked[1];
			chapters[3].active.background = (Texture2D)chapterLocked[1];
			if(GUILayout.Button("",chapters[3], GUILayout.Height(Screen.height/3*Global.AR), GUILayout.Width(Screen.width/3)))
			{
				if(Global.SFXVolume == true)
					gameObject.audio.Play();
				if(volts>=1500)
				{
					ExtraFunctions.chapterNr=1;
					ExtraFunctions.OK = true;
					ExtraFunctions.prodS = true;
					ExtraFunctions.mesaj = "Would you like to buy\nChapter 4?";
					ExtraFunctions.product = 14;
					ExtraFunctions.width = Screen.width/5;
				}
				else
				{
					ExtraFunctions.OK = true;
					ExtraFunctions.mesaj = "Not Enough Volts\nbuy volts\nreplay = volts\nmore difficult = volts\nvideo ads = volts";
					ExtraFunctions.product = 14;
					ExtraFunctions.width = Screen.width/5;
				}			
			}
		}
		
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		if(GUI.Button(new Rect(Screen.width - btnWidth-paddingX, Screen.height - btnHeight-paddingY, btnWidth, btnHeight),"BACK"))
		{	
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			// Clears the press position so a stale value does not feed the next swipe.
			mousePos = 0;
			selectChapter = false;
			start = true;
		}
		
		// Completes a chapter purchase: unlocks the chosen chapter, takes a fixed 1500 volts (not
		// the static price) and saves both arrays.
		if(purchased==true)
		{
			boughtChapter[ExtraFunctions.chapterNr]=1;
			volts-=1500;
			PlayerPrefs.SetInt("Volts",volts);
			
			PlayerPrefsX.SetIntArray("Chapters",boughtChapter);
			purchased=false;
		}
	}
	
	/// <summary>
	/// Draws a 4x5 grid of level buttons for the current page. The loop starts i at 20*page-19 and
	/// steps by 5, so page 1 yields rows starting at 1, 6, 11 and 16. Each row handles levels i to
	/// i+4.
	/// </summary>
	public virtual void SelectLevel()
	{
		if(ExtraFunctions.OK)
			GUI.enabled=false;
		else
			GUI.enabled=true;
		GUILayout.BeginArea(new Rect(0,0,Screen.width,Screen.height-btnHeight-paddingY));
		// Lifts the level number inside the completed-level button by about 1/53 of the screen
		// width.
		levelComplete.padding.bottom = Screen.width/53;
		GUILayout.FlexibleSpace();
		for(int i=page*20-19;i<page*20;i+=5)
		{
			
		
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			
			levelOpen.font = font15;
			levelLocked.font = font15;
			levelComplete.font = font15;	
					
			// Completed-level backgrounds use the star count stored at index level-1, so the style
			// is changed right before each button is drawn.
			levelComplete.normal.background = (Texture2D)stars[Global.starsNr[i-1]];
			levelComplete.active.background = (Texture2D)stars[Global.starsNr[i-1]];
			//level1
			if((i<level && Global.score[i-1]>0))
				
			{
					if(GUILayout.Button(i.ToString(),levelComplete,GUILayout.Width(Screen.width/8), GUILayout.Height(Screen.height/6)))
					{
						if(Global.SFXVolume == true)
							gameObject.audio.Play();
						Global.triesPerLevel=0;
						// Scene index equals the level number. The try counter is reset before
						// loading.
						Application.LoadLevel(i);
					}
			}
			else
				if(CheckLevel(i))
				{
					if(GUILayout.Button(i.ToString(),levelOpen,GUILayout.Width(Screen.width/8), GUILayout.Height(Screen.height/6)))
					{
						if(Global.SFXVolume == true)
							gameObject.audio.Play();
						Global.triesPerLevel=0;
						Application.LoadLevel(i);
					}
				}
				else
				{
					if(GUILayout.Button(i.ToString(),levelLocked,GUILayout.Width(Screen.width/8), GUILayout.Height(Screen.height/6)))
					{
						if(Global.SFXVolume == true)
							gameObject.audio.Play();
						// Locked levels open an ExtraFunctions message naming the level instead of
						// loading it.
						ExtraFunctions.OK=true;
						ExtraFunctions.mesaj="LEVEL "+ i + " LOCKED";
						ExtraFunctions.product=14;
						ExtraFunctions.width=Screen.width/5;
					}
				}
				
			GUILayout.FlexibleSpace();
			
				levelComplete.normal.background = (Texture2D)stars[Global.starsNr[i]];
				levelComplete.active.background = (Texture2D)stars[Global.starsNr[i]];
			
			//level 2
			
			if(i+1<level+1 && Global.score[i]>0)
				
			{
					if(GUILayout.Button((i+1).ToString(),levelComplete,GUILayout.Width(Screen.width/8), GUILayout.Height(Screen.height/6)))
					{
						if(Global.SFXVolume == true)
							gameObject.audio.Play();
						Global.triesPerLevel=0;
						Application.LoadLevel(i+1);
					}
			}
			else
				if(CheckLevel(i+1))
				{
					if(GUILayout.Button((i+1).ToString(),levelOpen,GUILayout.Width(Screen.width/8), GUILayout.Height(Screen.height/6)))
					{
						if(Global.SFXVolume == true)
							gameObject.audio.Play();
						Global.triesPerLevel=0;
						Application.LoadLevel(i+1);
					}
				}
				else
				{
					if(GUILayout.Button((i+1).ToString(),levelLocked,GUILayout.Width(Screen.width/8), GUILayout.Height(Screen.height/6)))
					{
						if(Global.SFXVolume == true)
							gameObject.audio.Play();
						ExtraFunctions.OK=true;
						ExtraFunctions.mesaj="LEVEL "+ (i+1) + " LOCKED";
						ExtraFunctions.product=14;
						ExtraFunctions.width=Screen.width/5;
					}
				}
			
			GUILayout.FlexibleSpace();
			
			levelComplete.normal.background = (Texture2D)stars[Global.starsNr[i+1]];
			levelComplete.active.background = (Texture2D)stars[Global.starsNr[i+1]];
			//level 3
			
			if(i+2<level+1 && Global.score[i+1]>0)
				
			{
					if(GUILayout.Button((i+2).ToString(),levelComplete,GUILayout.Width(Screen.width/8), GUILayout.Height(Screen.height/6)))
					{
						if(Global.SFXVolume == true)
							gameObject.audio.Play();
						Global.triesPerLevel=0;
						Application.LoadLevel(i+2);
					}
			}
			else
				if(CheckLevel(i+2))
				{
					if(GUILayout.Button((i+2).ToString(),levelOpen,GUILayout.Width(Screen.width/8), GUILayout.Height(Screen.height/6)))
					{
						if(Global.SFXVolume == true)
							gameObject.audio.Play();
						Global.triesPerLevel=0;
						Application.LoadLevel(i+2);
					}
				}
				else
				{
					if(GUILayout.Button((i+2).ToString(),levelLocked,GUILayout.Width(Screen.width/8), GUILayout.Height(Screen.height/6)))
					{
						if(Global.SFXVolume == true)
							gameObject.audio.Play();
						ExtraFunctions.OK=true;
						ExtraFunctions.mesaj="LEVEL "+ (i+2) + " LOCKED";
						ExtraFunctions.product=14;
						ExtraFunctions.width=Screen.width/5;
					}
				}
			
			GUILayout.FlexibleSpace();
			
			levelComplete.normal.background = (Texture2D)stars[Global.starsNr[i+2]];
			levelComplete.active.background = (Texture2D)stars[Global.starsNr[i+2]];
			//level 4
			
			if(i+3<level+1 && Global.score[i+2]>0)
				
			{
					if(GUILayout.Button((i+3).ToString(),levelComplete,GUILayout.Width(Screen.width/8), GUILayout.Height(Screen.height/6)))
					{
						if(Global.SFXVolume == true)
							gameObject.audio.Play();
						Global.triesPerLevel=0;
						Application.LoadLevel(i+3);
					}
			}
			else
				if(CheckLevel(i+3))
				{
					if(GUILayout.Button((i+3).ToString(),levelOpen,GUILayout.Width(Screen.width/8), GUILayout.Height(Screen.height/6)))
					{
						if(Global.SFXVolume == true)
							gameObject.audio.Play();
						Global.triesPerLevel=0;
						Application.LoadLevel(i+3);
					}
				}
				else
				{
					if(GUILayout.Button((i+3).ToString(),levelLocked,GUILayout.Width(Screen.width/8), GUILayout.Height(Screen.height/6)))
					{
						if(Global.SFXVolume == true)
							gameObject.audio.Play();
						ExtraFunctions.OK=true;
						ExtraFunctions.mesaj="LEVEL "+ (i+3) + " LOCKED";
						ExtraFunctions.product=14;
						ExtraFunctions.width=Screen.width/5;
					}
				}
			//level 5
			
			GUILayout.FlexibleSpace();
			
			levelComplete.normal.background = (Texture2D)stars[Global.starsNr[i+3]];
			levelComplete.active.background = (Texture2D)stars[Global.starsNr[i+3]];
			
			if(i+4<level+1 && Global.score[i+3]>0)
				
			{
					if(GUILayout.Button((i+4).ToString(),levelComplete,GUILayout.Width(Screen.width/8), GUILayout.Height(Screen.height/6)))
					{
						if(Global.SFXVolume == true)
							gameObject.audio.Play();
						Global.triesPerLevel=0;
						Application.LoadLevel(i+4);
					}
			}
			else
				if(CheckLevel(i+4))
				{
					if(GUILayout.Button((i+4).ToString(),levelOpen,GUILayout.Width(Screen.width/8), GUILayout.Height(Screen.height/6)))
					{
						if(Global.SFXVolume == true)
							gameObject.audio.Play();
						Global.triesPerLevel=0;
						Application.LoadLevel(i+4);
					}
				}
				else
				{
					if(GUILayout.Button((i+4).ToString(),levelLocked,GUILayout.Width(Screen.width/8), GUILayout.Height(Screen.height/6)))
					{
						if(Global.SFXVolume == true)
							gameObject.audio.Play();
						ExtraFunctions.OK=true;
						ExtraFunctions.mesaj="LEVEL "+ (i+4) + " LOCKED";
						ExtraFunctions.product=14;
						ExtraFunctions.width=Screen.width/5;
					}
				}
				
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
		}
		GUILayout.EndArea();	
		if(GUI.Button(new Rect(Screen.width - btnWidth-paddingX, Screen.height - btnHeight-paddingY, btnWidth, btnHeight),"BACK"))
		{
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			selectLevel = false;
			selectChapter = true;
		}
		
		if(GUI.Button(new Rect(paddingX, Screen.height - btnHeight-paddingY, btnWidth, btnHeight),"Menu"))
		{
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			selectLevel = false;
			start = true;
		}
		
		GUI.enabled=true;
		
		// OK is only set false in this class, so this button appears only if another path sets it.
		if(OK==true)
		if(GUI.Button(new Rect(Screen.width/2-Screen.width/8,Screen.height/2-Screen.height/16,Screen.width/4,btnHeight),"This is an undone level"))
		{
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			OK=false;
		}
	} // void SelectLevel()
	
	
	/// <summary>
	/// Settings screen. Each toggle flips a Global flag, updates its on/off label and saves the
	/// flag with PlayerPrefsX.SetBool.
	/// </summary>
	public virtual void Options()
	{
		GUILayout.BeginArea(new Rect(Screen.width/2-Screen.width/5,paddingY,Screen.width/2.5f,Screen.height-btnHeight-paddingY*2));
		btnSkin.font = font2;
		
		GUILayout.FlexibleSpace();
		if(GUILayout.Button("Music " + onM, GUILayout.Width(Screen.width/2.5f),GUILayout.Height(btnHeight)))
		{
			// The click sound plays using the state from before the toggle, so turning SFX on is
			// silent and turning it off still clicks.
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			if(Global.MVolume == true)
			{
				onM = "off";
				Global.MVolume = false;
				PlayerPrefsX.SetBool("Music Volume", Global.MVolume);
			}
			else
				if(Global.MVolume == false)
				{
					onM = "on";
					Global.MVolume = true;	
					PlayerPrefsX.SetBool("Music Volume", Global.MVolume);
				}
		}
		
		GUILayout.FlexibleSpace();
		
		if(GUILayout.Button("SFX Volume " + onSFX, GUILayout.Width(Screen.width/2.5f),GUILayout.Height(btnHeight)))
		{
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			if(Global.SFXVolume == true)
			{
				onSFX = "off";
				Global.SFXVolume = false;
				PlayerPrefsX.SetBool("SFX Volume", Global.SFXVolume);
			}
			else
				if(Global.SFXVolume == false)
				{
					onSFX = "on";
					Global.SFXVolume = true;
					PlayerPrefsX.SetBool("SFX Volume", Global.SFXVolume);
				}
		
		}
		
		GUILayout.FlexibleSpace();
		
		if(GUILayout.Button("Vibration " + onVib, GUILayout.Width(Screen.width/2.5f),GUILayout.Height(btnHeight)))
		{
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			if(Global.vibrate == true)
			{
				onVib="off";
				Global.vibrate = false;
				PlayerPrefsX.SetBool("Vibration", Global.vibrate);	
			}
			else
				if(Global.vibrate==false)
				{
					onVib="on";
					Global.vibrate = true;
					PlayerPrefsX.SetBool("Vibration", Global.vibrate);	
				}
		
		}
		
		GUILayout.FlexibleSpace();
		
		if(GUILayout.Button("Difficulty",GUILayout.Width(Screen.width/2.5f),GUILayout.Height(btnHeight)))
		{
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			options = false;
			dificulty = true;
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndArea();
		
		if(GUI.Button(new Rect(Screen.width - btnWidth-paddingX, Screen.height - btnHeight-paddingY, btnWidth, btnHeight),"BACK"))
		{
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			options = false;
			start = true;
		}
		
		// Small info and help buttons in the lower left open the credits and hints screens.
		if(GUI.Button(new Rect(paddingX,Screen.height-btnHeight-paddingY,Screen.width/15,btnHeight),"",infoStyle))
		{
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			options = false;
			info = true;
		}
		
		if(GUI.Button(new Rect(paddingX*2+Screen.width/15,Screen.height-btnHeight-paddingY,Screen.width/15,btnHeight),"",helpStyle))
		{
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			options = false;
			help = true;
		}
	}
	
	//More Difficult
	public virtual void SelectDificulty()
	{
		rectRStyle.font = font2;
		GUILayout.BeginArea(new Rect(Screen.width/2 - Screen.width/10, paddingY, Screen.width/5, Screen.height-btnHeight-paddingY*2));
		GUILayout.FlexibleSpace();
		if(Global.speed == Speed.MIN_SPEED)
			GUILayout.Button("Easy",rectRStyle, GUILayout.Width(btnWidth), GUILayout.Height(btnHeight));
		else
			if(GUILayout.Button("Easy", GUILayout.Width(btnWidth), GUILayout.Height(btnHeight)))
			{
				if(Global.SFXVolume == true)
					gameObject.audio.Play();
				Global.speed = Speed.MIN_SPEED;
				PlayerPrefs.SetInt ("Dificulty Level", Global.speed);
				dificulty = false;
				options = true;
			}
		
		GUILayout.FlexibleSpace();
		if(Global.speed == Speed.MED_SPEED)
			GUILayout.Button("Normal",rectRStyle, GUILayout.Width(btnWidth), GUILayout.Height(btnHeight));
		else
			if(GUILayout.Button("Normal", GUILayout.Width(btnWidth), GUILayout.Height(btnHeight)))
			{
				if(Global.SFXVolume == true)
					gameObject.audio.Play();
				Global.speed = Speed.MED_SPEED;
				PlayerPrefs.SetInt ("Dificulty Level", Global.speed);
				dificulty = false;
				options = true;
			}
		GUILayout.FlexibleSpace();
		if(Global.speed == Speed.MAX_SPEED)
			GUILayout.Button("Hard", rectRStyle, GUILayout.Width(btnWidth), GUILayout.Height(btnHeight));
		else
			if(GUILayout.Button("Hard", GUILayout.Width(btnWidth), GUILayout.Height(btnHeight)))
			{
				if(Global.SFXVolume == true)
					gameObject.audio.Play();
				Global.speed = Speed.MAX_SPEED;
				PlayerPrefs.SetInt ("Dificulty Level", Global.speed);
				dificulty = false;
				options = true;
			}
		GUILayout.FlexibleSpace();
		
		GUILayout.EndArea();
		
		if(GUI.Button(new Rect(Screen.width - btnWidth-paddingX, Screen.height - btnHeight-paddingY, btnWidth, btnHeight),"BACK"))
		{
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			dificulty = false;
			options = true;
		}
	} // void SelectDificulty()
	
	/// <summary>
	/// A full-screen hint page over a 75 percent alpha frame. The whole text block is a button that
	/// returns to settings.
	/// </summary>
	public virtual void HelpScreen()
	{
		Color guiColor;
		guiColor = GUI.color;
		guiColor.a=0.75f;
		GUI.color = guiColor;
		GUI.Box(new Rect(0,0,Screen.width,Screen.height),"",frameStyle);
		guiColor = GUI.color;
		guiColor.a=1;
		GUI.color = guiColor;
		GUILayout.BeginArea(new Rect(0,0,Screen.width,Screen.height));
		GUILayout.FlexibleSpace();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		// The same style is used for the title in white, then set to yellow for the body text
		// drawn after it.
		mesage.font = font15;
		mesage.normal.textColor = Color.white;
		GUILayout.Label("HINTS\nFOR LEVEL HIGHSCORE",mesage,GUILayout.Width(Screen.width),GUILayout.Height(Screen.height/7.5f));
		mesage.normal.textColor = Color.yellow;
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		mesage.font = font5;
		if(GUILayout.Button("Enter all Tunnels\n\nClimb all Ramps\n\nSlam into all Speed Boosters\n\nFor points + energy Gather all:\nElectrons, Protons, Neutrons\n\nIf the energy bar is red \nyou can't finish the level",mesage,
		GUILayout.Width(Screen.width), GUILayout.Height(Screen.height-Screen.height/5)))
		
		{
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			help = false;
			options = true;
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.EndArea();
	}
	
	/// <summary>
	/// Credits page laid out like HelpScreen; tapping the text returns to settings.
	/// </summary>
	public virtual void Info()
	{
		Color guiColor;
		guiColor = GUI.color;
		guiColor.a=0.75f;
		GUI.color = guiColor;
		GUI.Box(new Rect(0,0,Screen.width,Screen.height),"",frameStyle);
		guiColor = GUI.color;
		guiColor.a=1;
		GUI.color = guiColor;
		GUILayout.BeginArea(new Rect(0,0,Screen.width,Screen.height));
		GUILayout.FlexibleSpace();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		mesage.font = font15;
		mesage.normal.textColor = Color.white;
		GUILayout.Label("CREDITS",mesage,GUILayout.Width(Screen.width),GUILayout.Height(Screen.height/10));
		mesage.normal.textColor = Color.yellow;
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		mesage.font = font5;
		if(GUILayout.Button("Programmer: Sam Carter\n\n3D Modeler: Lee Morgan\n\nConcept Artist: Kim Foster\n\nUI Designer: Pat Reyes\n\nGame Designer: Sam Carter\n\nGame Designer: Chris Doyle\n\nQA Tester: Jordan Blake\n\nMarketing and PR Manager: Taylor Quinn\n\n\nCopyright 2012 Cynotix\nAll rights reserved",mesage,
		GUILayout.Width(Screen.width), GUILayout.Height(Screen.height-Screen.height/5)))
		
		{
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			info = false;
			options = true;
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.EndArea();
	}
	

	
	
	#region Shop
	
	/// <summary>
	/// Store screen: volts counter, optional rewarded video, the ball-shop link, level-booster and
	/// no-ads buys paid in volts, and three real-money volt packs.
	/// </summary>
	public virtual void Shop()
	{
		Color guiColor;
		// Set when a volt pack was granted, so volts is read back from the pref instead of the
		// value held here.
		if(bought)
		{
			volts = PlayerPrefs.GetInt("Volts");
			bought = false;
		}
		
		if(ExtraFunctions.OK)
			GUI.enabled=false;
		else
			GUI.enabled=true;
			
		frameLess.font = font2;
		guiColor = GUI.color;
		guiColor.a=0.5f;
		GUI.color = guiColor;
		GUI.Label(new Rect(Screen.width - Screen.width/5 - paddingX, paddingY, btnWidth, btnHeight),"",frameStyle);
		guiColor = GUI.color;
		guiColor.a=1;
		GUI.color = guiColor;
		GUI.Label(new Rect(Screen.width - Screen.width/5 - paddingX, paddingY, btnWidth, btnHeight),Global.SetIntToString(volts),frameLess);
		GUI.Label(new Rect(Screen.width-Screen.width/18-paddingX,paddingY+btnHeight/2-Screen.height/40*Global.AR,Screen.width/20,Screen.height/20*Global.AR),volt);
		
		AdC.font = font5;
		
		// The "Free" button exists only while AdColony has a video ready; OnVideoFinished pays the
		// reward.
		if((AdColony.IsVideoAvailable("YOUR_ADCOLONY_ZONE_ID")) && GUI.Button(new Rect(paddingX,Screen.height-paddingY-btnHeight,btnWidth,btnHeight),"Free",AdC))
		{
			AdColony.ShowVideoAd("YOUR_ADCOLONY_ZONE_ID");
			Playtomic.Log.CustomMetric("AdColony_Store");		
		}	
		//balls tab
		LB.padding.bottom = -Screen.height/40;
		NA.padding.bottom = -Screen.height/40;
		balls.padding.bottom = -Screen.height/40;
		guiColor = GUI.color;
		guiColor.a=0.65f;
		GUI.color = guiColor;
		GUI.DrawTexture(new Rect(paddingX,btnHeight+paddingY*2,Screen.width-paddingX*2,Screen.height - btnHeight*2 - paddingY*4),stand,ScaleMode.StretchToFill);
		guiColor = GUI.color;
		guiColor.a=1;
		GUI.color = guiColor;
		GUILayout.BeginArea(new Rect(paddingX,btnHeight+paddingY*4,Screen.width-paddingX*2,Screen.height - btnHeight*2 - paddingY*8));
	
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		balls.font = font0;
		GUILayout.Button("BALLS",balls,GUILayout.Width(Screen.width/5),GUILayout.Height(Screen.height/8*Global.AR));
		GUILayout.FlexibleSpace();
		LB.font = font0;
		GUILayout.Label("LEVEL BOOSTER",LB,GUILayout.Width(Screen.width/5),GUILayout.Height(Screen.height/8*Global.AR));
		GUILayout.FlexibleSpace();
		NA.font = font0;
		GUILayout.Label("NO ADS",NA,GUILayout.Width(Screen.width/5),GUILayout.Height(Screen.height/8*Global.AR));
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.Space(Screen.height/30);
		#region BUYING LB & NO ADS
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		btnSkin.font = font0;
		// Opens the ball shop and shows the 3D balls, using the same one-child / many-children
		// rule as the code that hides them.
		if(GUILayout.Button("Ball Shop",GUILayout.Width(btnWidth),GUILayout.Height(btnHeight)))
		{
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			shop = false;
			shopBall = true;
						
			ballBG.active=true;
			ActivateObjects act=null;
			for(int i=0;i<ballAll.Length;i++)
			  if(ballAll[i].transform.GetChildCount()==1)
			  {
			    ballAll[i].active=true;
				act=(ActivateObjects)ballAll[i].GetComponent(typeof(ActivateObjects));
				act.Activate();
			  }
			  else
			  {
			    ballAll[i].active=true;
				for(var t=0;t<ballAll[i].transform.GetChildCount();t++)
				  ballAll[i].transform.GetChild(t).active=true;
			  }
		}
		GUILayout.FlexibleSpace();
		// Level booster: needs 500 volts, sets prodID 0 so a completed purchase marks
		// Global.owned[0].
		if(GUILayout.Button(Global.SetIntToString(500) + " Volts", GUILayout.Width(btnWidth), GUILayout.Height(btnHeight)))
		{
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			
			if(volts>=500)
			{
				prodID = 0;
				ExtraFunctions.OK = true;
				ExtraFunctions.prodS = true;
				ExtraFunctions.mesaj = "Buy LevelBooster\n\n500 Volts";
				ExtraFunctions.product = 3;
				ExtraFunctions.width = Screen.width/3;
			}
			else
			{
				ExtraFunctions.OK=true;
				ExtraFunctions.mesaj = "Not Enough Volts";
				ExtraFunctions.product=3;
				ExtraFunctions.width = Screen.width/3;
			}
		}
		GUILayout.FlexibleSpace();
		// The no-ads item is offered only while Global.owned[9] is 0; after that a dead
		// "Purchased" button shows in its slot.
		if(Global.owned[9]==0)
		{
			if(GUILayout.Button(Global.SetIntToString(4000) + " Volts", GUILayout.Width(btnWidth), GUILayout.Height(btnHeight)))
			{
				if(Global.SFXVolume == true)
					gameObject.audio.Play();
				if(volts>=4000)
				{
					prodID = 9;
					ExtraFunctions.OK = true;
					ExtraFunctions.prodS = true;
					ExtraFunctions.mesaj = "Buy No-Ads Feature\n\n3000 Volts";
					ExtraFunctions.product = 2;
					ExtraFunctions.width = Screen.width/3;
				}
				else
				{
					ExtraFunctions.OK=true;
					ExtraFunctions.mesaj = "Not Enough Volts";
					ExtraFunctions.product=2;
					ExtraFunctions.width = Screen.width/3;
				}
			}
		}
		else
			GUILayout.Button("Purchased", GUILayout.Width(btnWidth), GUILayout.Height(btnHeight));
		btnSkin.font = font5;
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		#endregion
		
		#region BUYING Balls
		GUILayout.FlexibleSpace();
		
		//Show Volts
		GUILayout.BeginHorizontal();
		voltsStyle.font = font5;
		voltsStyle.padding.right = Screen.width/15;
		voltsStyle.normal.textColor = Color.white;
		GUILayout.FlexibleSpace();
		GUILayout.Label(Global.SetIntToString(5000),voltsStyle,GUILayout.Width(btnWidth),GUILayout.Height(Screen.height/10));
		GUILayout.FlexibleSpace();
		GUILayout.Label(Global.SetIntToString(20000),voltsStyle,GUILayout.Width(btnWidth),GUILayout.Height(Screen.height/10));
		GUILayout.FlexibleSpace();
		GUILayout.Label(Global.SetIntToString(50000),voltsStyle,GUILayout.Width(btnWidth),GUILayout.Height(Screen.height/10));
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		
		//YOU CAN BUY HERE
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		// The three pack buttons only store the store id and raise the ExtraFunctions buying
		// prompt. The actual purchase starts below, once buy turns true.
		if(GUILayout.Button(" 0,99 $ ",GUILayout.Width(btnWidth),GUILayout.Height(btnHeight)))
		{
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			productId = "5000v";
			ExtraFunctions.mesaj = "Would you like\nto buy 5000 Volts\nfor 0,99 $ ?";
			ExtraFunctions.buying = true;
			ExtraFunctions.product = 0;
			ExtraFunctions.width = Screen.width/6;
		}
		GUILayout.FlexibleSpace();
		if(GUILayout.Button(" 1,99 $ ",GUILayout.Width(btnWidth),GUILayout.Height(btnHeight)))
		{
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			productId = "20000v";
			ExtraFunctions.mesaj = "Would you like\nto buy 20000 Volts\nfor 1,99 $ ?";
			ExtraFunctions.buying = true;
			ExtraFunctions.product = 0;
			ExtraFunctions.width = Screen.width/6;
		}
		GUILayout.FlexibleSpace();
		if(GUILayout.Button(" 2,99 $ ",GUILayout.Width(btnWidth),GUILayout.Height(btnHeight)))
		{
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			productId = "50000v";
			ExtraFunctions.mesaj = "Would you like\nto buy 50000 Volts\nfor 2,99 $ ?";
			ExtraFunctions.buying = true;
			ExtraFunctions.product = 0;
			ExtraFunctions.width = Screen.width/6;
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		// Runs the billing purchase for the chosen pack at most once per buy signal; errors are
		// logged and buy is cleared either way.
		if(buy)
		{
			try
			{
				IABAndroid.purchaseProduct(productId);
			}
			catch(System.Exception e)
			{
				Debug.LogError("In-app purchase error "+e);
			}
			buy=false;
		}
		#endregion
		GUILayout.EndArea();
		
		// Completes a volt purchase made here: marks the product owned, takes price from volts and
		// saves both.
		if(purchased == true)
		{
			Global.owned[prodID] = 1;
			volts = volts - price;
			PlayerPrefs.SetInt("Volts",volts);
			PlayerPrefsX.SetIntArray("Owned Assets",Global.owned);
			purchased = false;
		}
		
		if(GUI.Button(new Rect(Screen.width - btnWidth-paddingX, Screen.height - btnHeight-paddingY, btnWidth, btnHeight),"BACK"))
		{
			
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			shop = false;
			start = true;
			if(ExtraFunctions.OK)
				ExtraFunctions.OK=false;
			if(ExtraFunctions.buying)
				ExtraFunctions.buying=false;
			// Leaving the store stops the billing service that STORE or a shop offer started.
			IABAndroid.stopBillingService();
		}
		
		
	}
	
	#endregion
	
	/// <summary>
	/// Ball shop drawn over the 3D ball models. Each ball gets energy and shield bars plus a label
	/// placed at the ball's screen position, offering purchase, selection or showing that it is
	/// selected.
	/// </summary>
	public virtual void ShopBall()
	{
		Color guiColor;
		if(ExtraFunctions.OK)
			GUI.enabled=false;
		else
			GUI.enabled=true;
			
		ActivateObjects act=null;
		
		frameLess.font = font2;
		// frameLess is shared with the volts counter and the ball labels, so its alignment and
		// padding are switched here and restored at the end.
		frameLess.alignment=TextAnchor.MiddleCenter;
		frameLess.padding.left = -Screen.width/26;
		guiColor = GUI.color;
		guiColor.a=0.5f;
		GUI.color = guiColor;
		GUI.Label(new Rect(Screen.width-btnWidth-paddingX, paddingY, btnWidth, btnHeight),"",frameStyle);
		guiColor = GUI.color;
		guiColor.a=1;
		GUI.color = guiColor;
		GUI.Label(new Rect(Screen.width-btnWidth-paddingX,paddingY,btnWidth,btnHeight),Global.SetIntToString(volts),frameLess);
		GUI.Label(new Rect(Screen.width-Screen.width/18-paddingX,paddingY+btnHeight/2-Screen.height/40*Global.AR,Screen.width/20,Screen.height/20*Global.AR),volt);
		
		frameLess.font = font0;
		frameLess.alignment=TextAnchor.LowerCenter;
		frameLess.padding.left = 0;
		// Needs at most nine balls, because the bar height arrays have nine entries.
		// WorldToScreenPoint counts y upward, so the GUI y is Screen.height minus it.
		for(int i=0;i<ballAll.Length;i++)
		{
			GUI.Label(new Rect(Camera.main.WorldToScreenPoint(ballAll[i].transform.position).x-bBtnWidth/3-btnWidth/50,-Camera.main.WorldToScreenPoint(ballAll[i].transform.position).y+Screen.height-btnHeight/1.5f,btnWidth/25,energyLevel[i]),"",energyBar);
			GUI.Label(new Rect(Camera.main.WorldToScreenPoint(ballAll[i].transform.position).x+bBtnWidth/3-btnWidth/50,-Camera.main.WorldToScreenPoint(ballAll[i].transform.position).y+Screen.height-btnHeight/1.5f,btnWidth/25,shieldLevel[i]),"",shieldBar);
		}
		if(ballSelected == ballAll[0])
		{
			// Ball 0 is always owned. While it is selected its energy is held at 30 on every pass.
			if(Global.energyLevel!=30)
				Global.energyLevel=30;
			GUI.Button(new Rect(Camera.main.WorldToScreenPoint(ballAll[0].transform.position).x - bBtnWidth/2, Screen.height - Camera.main.WorldToScreenPoint(ballAll[0].transform.position).y - bBtnHeight/2, bBtnWidth, bBtnHeight),NameBall("Lamp") + "\n\n" + Context("Default") ,frameLess);
		}
		else
			if(GUI.Button(new Rect(Camera.main.WorldToScreenPoint(ballAll[0].transform.position).x - bBtnWidth/2, Screen.height - Camera.main.WorldToScreenPoint(ballAll[0].transform.position).y - bBtnHeight/2, bBtnWidth, bBtnHeight),NameBall("Lamp") +"\n\n" + Context("Set Default") ,frameLess))
			{
				if(Global.SFXVolume == true)
					gameObject.audio.Play();
				// Selecting ball 0 removes the shield. Shield and ball index are saved at once;
				// energy is saved when the screen is left.
				ballCurrNr = 0;
				Global.shieldLevel = 0;
				PlayerPrefs.SetFloat("Shield", Global.shieldLevel);
				ballSelected = ballAll[ballCurrNr];
				PlayerPrefs.SetInt("Ball", ballCurrNr);
				Global.ballType = ballCurrNr;
			}
		//default
		
		if(Global.owned[1] == 0)
		{
			if(GUI.Button(new Rect(Camera.main.WorldToScreenPoint(ballAll[1].transform.position).x - bBtnWidth/2, Screen.height - Camera.main.WorldToScreenPoint(ballAll[1].transform.position).y - bBtnHeight/2, bBtnWidth, bBtnHeight),NameBall("FUSION") + "\n\n" + Context("500 Volts") ,frameLess))
			{
				if(Global.SFXVolume == true)
					gameObject.audio.Play();
				// ballNr is set only when volts cover the price. The prompt receives bar sizes so
				// it can preview the ball's energy and shield.
				if(volts >= 500)
				{
					ballNr = 1;
					ExtraFunctions.OK = true;
					ExtraFunctions.ballS = true;
					ExtraFunctions.mesaj = "Buy Fusion\n\n500 Volts";
					ExtraFunctions.product = 5;
					ExtraFunctions.shieldLevel=Screen.width/10;
					ExtraFunctions.energyLevel=Screen.width/7.5f;
					ExtraFunctions.width = Screen.width/3;
				}
				else
				{
					ExtraFunctions.OK=true;
					ExtraFunctions.mesaj = "Not Enough Volts";
					ExtraFunctions.product=5;
					ExtraFunctions.shieldLevel=Screen.width/10;
					ExtraFunctions.energyLevel=Screen.width/7.5f;
					ExtraFunctions.width = Screen.width/3;
				}
			}
		}
		else
			if(ballSelected == ballAll[1])
			GUI.Button(new Rect(Camera.main.WorldToScreenPoint(ballAll[1].transform.position).x - bBtnWidth/2, Screen.height - Camera.main.WorldToScreenPoint(ballAll[1].transform.position).y - bBtnHeight/2, bBtnWidth, bBtnHeight),NameBall("FUSION") +"\n\n" + Context("Default") ,frameLess);
			 
			else
				if(GUI.Button(new Rect(Camera.main.WorldToScreenPoint(ballAll[1].transform.position).x - bBtnWidth/2, Screen.height - Camera.main.WorldToScreenPoint(ballAll[1].transform.position).y - bBtnHeight/2, bBtnWidth, bBtnHeight),NameBall("FUSION") +"\n\n" + Context("Set Default") ,frameLess))
				{
					if(Global.SFXVolume == true)
						gameObject.audio.Play();
					ballCurrNr = 1;
					Global.energyLevel = 34;
					Global.shieldLevel = 0.05f;
					PlayerPrefs.SetFloat("Shield", Global.shieldLevel);
					ballSelected = ballAll[ballCurrNr];
					PlayerPrefs.SetInt("Ball", ballCurrNr);
					Global.ballType = ballCurrNr;
					
				}
		
		//Cooper
		
		if(Global.owned[2] == 0)
		{
			if(GUI.Button(new Rect(Camera.main.WorldToScreenPoint(ballAll[2].transform.position).x - bBtnWidth/2, Screen.height - Camera.main.WorldToScreenPoint(ballAll[2].transform.position).y - bBtnHeight/2, bBtnWidth, bBtnHeight),NameBall("COOPER") + "\n\n" + Context("1000 Volts") ,frameLess))
			{
				if(Global.SFXVolume == true)
					gameObject.audio.Play();
				if(volts >= 1000)
				{
					ballNr = 2;
					ExtraFunctions.OK = true;
					ExtraFunctions.ballS = true;
					ExtraFunctions.mesaj = "Buy Cooper\n\n1000 Volts";
					ExtraFunctions.product = 6;
					ExtraFunctions.shieldLevel=Screen.width/9;
					ExtraFunctions.energyLevel=Screen.width/7;
					ExtraFunctions.width = Screen.width/3;
				}
				else
				{
					ExtraFunctions.OK=true;
					ExtraFunctions.mesaj = "Not Enough Volts";
					ExtraFunctions.product=6;
					ExtraFunctions.shieldLevel=Screen.width/9;
					ExtraFunctions.energyLevel=Screen.width/7;
					ExtraFunctions.width = Screen.width/3;
				}
			}
		}
		else
			if(ballSelected == ballAll[2])
			GUI.Button(new Rect(Camera.main.WorldToScreenPoint(ballAll[2].transform.position).x - bBtnWidth/2, Screen.height - Camera.main.WorldToScreenPoint(ballAll[2].transform.position).y - bBtnHeight/2, bBtnWidth, bBtnHeight),NameBall("COOPER") +"\n\n" + Context("Default") ,frameLess);
			 
			else
				if(GUI.Button(new Rect(Camera.main.WorldToScreenPoint(ballAll[2].transform.position).x - bBtnWidth/2, Screen.height - Camera.main.WorldToScreenPoint(ballAll[2].transform.position).y - bBtnHeight/2, bBtnWidth, bBtnHeight),NameBall("COOPER") +"\n\n" + Context("Set Default") ,frameLess))
				{
					if(Global.SFXVolume == true)
						gameObject.audio.Play();
					ballCurrNr = 2;
					Global.shieldLevel = 0.1f;
					PlayerPrefs.SetFloat("Shield", Global.shieldLevel);
					Global.energyLevel = 37;
					ballSelected = ballAll[ballCurrNr];
					PlayerPrefs.SetInt("Ball", ballCurrNr);
					Global.ballType = ballCurrNr;
					
				}
		
		
		//STORM
		
		if(Global.owned[3] == 0)
		{
			if(GUI.Button(new Rect(Camera.main.WorldToScreenPoint(ballAll[3].transform.position).x - bBtnWidth/2, Screen.height - Camera.main.WorldToScreenPoint(ballAll[3].transform.position).y - bBtnHeight/2, bBtnWidth, bBtnHeight),NameBall("STORM") + "\n\n" + Context("1500 Volts") ,frameLess))
			{
				if(Global.SFXVolume == true)
					gameObject.audio.Play();
				if(volts >= 1500)
				{
					ballNr = 3;
					ExtraFunctions.OK = true;
					ExtraFunctions.ballS = true;
					ExtraFunctions.mesaj = "Buy Storm\n\n1500 Volts";
					ExtraFunctions.product = 7;
					ExtraFunctions.shieldLevel=Screen.width/8;
					ExtraFunctions.energyLevel=Screen.width/6.5f;
					ExtraFunctions.width = Screen.width/3;
				}
				else
				{
					ExtraFunctions.OK=true;
					ExtraFunctions.mesaj = "Not Enough Volts";
					ExtraFunctions.product=7;
					ExtraFunctions.shieldLevel=Screen.width/8;
					ExtraFunctions.energyLevel=Screen.width/6.5f;
					ExtraFunctions.width = Screen.width/3;
				}
			}
		}
		else
			if(ballSelected == ballAll[3])
			GUI.Button(new Rect(Camera.main.WorldToScreenPoint(ballAll[3].transform.position).x - bBtnWidth/2, Screen.height - Camera.main.WorldToScreenPoint(ballAll[3].transform.position).y - bBtnHeight/2, bBtnWidth, bBtnHeight),NameBall("STORM") +"\n\n" + Context("Default") ,frameLess);
			 
			else
				if(GUI.Button(new Rect(Camera.main.WorldToScreenPoint(ballAll[3].transform.position).x - bBtnWidth/2, Screen.height - Camera.main.WorldToScreenPoint(ballAll[3].transform.position).y - bBtnHeight/2, bBtnWidth, bBtnHeight),NameBall("STORM") +"\n\n" + Context("Set Default") ,frameLess))
				{
					if(Global.SFXVolume == true)
						gameObject.audio.Play();
					ballCurrNr = 3;
					Global.energyLevel = 41;
					Global.shieldLevel = 0.15f;
					PlayerPrefs.SetFloat("Shield", Global.shieldLevel);
					ballSelected = ballAll[ballCurrNr];
					PlayerPrefs.SetInt("Ball", ballCurrNr);
					Global.ballType = ballCurrNr;
					
				}
		
		
		// ROBOT
		
		
		if(Global.owned[4] == 0)
		{
			if(GUI.Button(new Rect(Camera.main.WorldToScreenPoint(ballAll[4].transform.position).x - bBtnWidth/2, Screen.height - Camera.main.WorldToScreenPoint(ballAll[4].transform.position).y - bBtnHeight/2, bBtnWidth, bBtnHeight),NameBall("ROBOT") + "\n\n" + Context("2500 Volts") ,frameLess))
			{
				if(Global.SFXVolume == true)
					gameObject.audio.Play();
				if(volts >= 2500)
				{
					ballNr = 4;
					ExtraFunctions.OK = true;
					ExtraFunctions.ballS = true;
					ExtraFunctions.mesaj = "Buy Robot\n\n2500 Volts";
					ExtraFunctions.product = 8;
					ExtraFunctions.shieldLevel=Screen.width/7;
					ExtraFunctions.energyLevel=Screen.width/6;
					ExtraFunctions.width = Screen.width/3;
				}
				else
				{
					ExtraFunctions.OK=true;
					ExtraFunctions.mesaj = "Not Enough Volts";
					ExtraFunctions.product=8;
					ExtraFunctions.shieldLevel=Screen.width/7;
					ExtraFunctions.energyLevel=Screen.width/6;
					ExtraFunctions.width = Screen.width/3;
				}
			}
		}
		else
			if(ballSelected == ballAll[4])
			GUI.Button(new Rect(Camera.main.WorldToScreenPoint(ballAll[4].transform.position).x - bBtnWidth/2, Screen.height - Camera.main.WorldToScreenPoint(ballAll[4].transform.position).y - bBtnHeight/2, bBtnWidth, bBtnHeight),NameBall("ROBOT") +"\n\n" + Context("Default") ,frameLess);
			 
			else
				if(GUI.Button(new Rect(Camera.main.WorldToScreenPoint(ballAll[4].transform.position).x - bBtnWidth/2, Screen.height - Camera.main.WorldToScreenPoint(ballAll[4].transform.position).y - bBtnHeight/2, bBtnWidth, bBtnHeight),NameBall("ROBOT") +"\n\n" + Context("Set Default") ,frameLess))
				{
					if(Global.SFXVolume == true)
						gameObject.audio.Play();
					ballCurrNr = 4;
					Global.energyLevel = 45;
					Global.shieldLevel = 0.2f;
					PlayerPrefs.SetFloat("Shield", Global.shieldLevel);
					ballSelected = ballAll[ballCurrNr];
					PlayerPrefs.SetInt("Ball", ballCurrNr);
					Global.ballType = ballCurrNr;
					
				}
		//GENERATOR
		
		if(Global.owned[5] == 0)
		{
			if(GUI.Button(new Rect(Camera.main.WorldToScreenPoint(ballAll[5].transform.position).x - bBtnWidth/2, Screen.height - Camera.main.WorldToScreenPoint(ballAll[5].transform.position).y - bBtnHeight/2, bBtnWidth, bBtnHeight),NameBall("GENERATOR") + "\n\n" + Context("3000 Volts") ,frameLess))
			{
				if(Global.SFXVolume == true)
					gameObject.audio.Play();
				if(volts >= 3000)
				{
					ballNr = 5;
					ExtraFunctions.OK = true;
					ExtraFunctions.ballS = true;
					ExtraFunctions.mesaj = "Buy Generator\n\n3000 Volts";
					ExtraFunctions.product = 9;
					ExtraFunctions.shieldLevel=Screen.width/6.5f;
					ExtraFunctions.energyLevel=Screen.width/5.75f;
					ExtraFunctions.width = Screen.width/3;
				}
				else
				{
					ExtraFunctions.OK=true;
					ExtraFunctions.mesaj = "Not Enough Volts";
					ExtraFunctions.product=9;
					ExtraFunctions.shieldLevel=Screen.width/6.5f;
					ExtraFunctions.energyLevel=Screen.width/5.75f;
					ExtraFunctions.width = Screen.width/3;
				}
			}
		}
		else
			if(ballSelected == ballAll[5])
			GUI.Button(new Rect(Camera.main.WorldToScreenPoint(ballAll[5].transform.position).x - bBtnWidth/2, Screen.height - Camera.main.WorldToScreenPoint(ballAll[5].transform.position).y - bBtnHeight/2, bBtnWidth, bBtnHeight),NameBall("GENERATOR") +"\n\n" + Context("Default") ,frameLess);
			 
			else
				if(GUI.Button(new Rect(Camera.main.WorldToScreenPoint(ballAll[5].transform.position).x - bBtnWidth/2, Screen.height - Camera.main.WorldToScreenPoint(ballAll[5].transform.position).y - bBtnHeight/2, bBtnWidth, bBtnHeight),NameBall("GENERATOR") +"\n\n" + Context("Set Default") ,frameLess))
				{
					if(Global.SFXVolume == true)
						gameObject.audio.Play();
					ballCurrNr = 5;
					Global.energyLevel = 49;
					Global.shieldLevel = 0.225f;
					PlayerPrefs.SetFloat("Shield", Global.shieldLevel);
					ballSelected = ballAll[ballCurrNr];
					PlayerPrefs.SetInt("Ball", ballCurrNr);
					Global.ballType = ballCurrNr;
					
				}
		
		
		//TESLA
				
		if(Global.owned[6] == 0)
		{
			
			if(GUI.Button(new Rect(Camera.main.WorldToScreenPoint(ballAll[6].transform.position).x - bBtnWidth/2, Screen.height - Camera.main.WorldToScreenPoint(ballAll[6].transform.position).y - bBtnHeight/2, bBtnWidth, bBtnHeight),NameBall("TESLA") + "\n\n" + Context("4000 Volts") ,frameLess))
			{
				if(Global.SFXVolume == true)
					gameObject.audio.Play();
				if(volts >= 4000)
				{
					ballNr = 6;
					ExtraFunctions.OK = true;
					ExtraFunctions.ballS = true;
					ExtraFunctions.mesaj = "Buy Tesla\n\n4000 Volts";
					ExtraFunctions.product = 10;
					ExtraFunctions.shieldLevel=Screen.width/6;
					ExtraFunctions.energyLevel=Screen.width/5.5f;
					ExtraFunctions.width = Screen.width/3;
				}
				else
				{
					ExtraFunctions.OK=true;
					ExtraFunctions.mesaj = "Not Enough Volts";
					ExtraFunctions.product=10;
					ExtraFunctions.shieldLevel=Screen.width/6;
					ExtraFunctions.energyLevel=Screen.width/5.5f;
					ExtraFunctions.width = Screen.width/3;
				}
			}
		}
		else
			if(ballSelected == ballAll[6])
			GUI.Button(new Rect(Camera.main.WorldToScreenPoint(ballAll[6].transform.position).x - bBtnWidth/2, Screen.height - Camera.main.WorldToScreenPoint(ballAll[6].transform.position).y - bBtnHeight/2, bBtnWidth, bBtnHeight),NameBall("TESLA") +"\n\n" + Context("Default") ,frameLess);
			 
			else
				if(GUI.Button(new Rect(Camera.main.WorldToScreenPoint(ballAll[6].transform.position).x - bBtnWidth/2, Screen.height - Camera.main.WorldToScreenPoint(ballAll[6].transform.position).y - bBtnHeight/2, bBtnWidth, bBtnHeight),NameBall("TESLA") +"\n\n" + Context("Set Default") ,frameLess))
				{
					if(Global.SFXVolume == true)
						gameObject.audio.Play();
					ballCurrNr = 6;
					Global.energyLevel = 53;
					Global.shieldLevel = 0.25f;
					PlayerPrefs.SetFloat("Shield", Global.shieldLevel);
					ballSelected = ballAll[ballCurrNr];
					PlayerPrefs.SetInt("Ball", ballCurrNr);
					Global.ballType = ballCurrNr;
					
				}
		
		//PROTOTYPE
		
		if(Global.owned[7] == 0)
		{
			if(GUI.Button(new Rect(Camera.main.WorldToScreenPoint(ballAll[7].transform.position).x - bBtnWidth/2, Screen.height - Camera.main.WorldToScreenPoint(ballAll[7].transform.position).y - bBtnHeight/2, bBtnWidth, bBtnHeight),NameBall("PROTOTYPE") + "\n\n" + Context("4500 Volts") ,frameLess))
			{
				if(Global.SFXVolume == true)
					gameObject.audio.Play();
				if(volts >= 4500)
				{
					ballNr = 7;
					ExtraFunctions.OK = true;
					ExtraFunctions.ballS = true;
					ExtraFunctions.mesaj = "Buy Prototype\n\n4500 Volts";
					ExtraFunctions.product = 11;
					ExtraFunctions.shieldLevel=Screen.width/5.5f;
					ExtraFunctions.energyLevel=Screen.width/5.25f;
					ExtraFunctions.width = Screen.width/3;
					ExtraFunctions.ballS = true;
				}
				else
				{
					ExtraFunctions.OK=true;
					ExtraFunctions.mesaj = "Not Enough Volts";
					ExtraFunctions.product=11;
					ExtraFunctions.shieldLevel=Screen.width/5.5f;
					ExtraFunctions.energyLevel=Screen.width/5.25f;
					ExtraFunctions.width = Screen.width/3;
				}
			}
		}
		else
			if(ballSelected == ballAll[7])
			GUI.Button(new Rect(Camera.main.WorldToScreenPoint(ballAll[7].transform.position).x - bBtnWidth/2, Screen.height - Camera.main.WorldToScreenPoint(ballAll[7].transform.position).y - bBtnHeight/2, bBtnWidth, bBtnHeight),NameBall("PROTOTYPE") +"\n\n" + Context("Default") ,frameLess);
			 
			else
				if(GUI.Button(new Rect(Camera.main.WorldToScreenPoint(ballAll[7].transform.position).x - bBtnWidth/2, Screen.height - Camera.main.WorldToScreenPoint(ballAll[7].transform.position).y - bBtnHeight/2, bBtnWidth, bBtnHeight),NameBall("PROTOTYPE") +"\n\n" + Context("Set Default") ,frameLess))
				{
					if(Global.SFXVolume == true)
						gameObject.audio.Play();
					ballCurrNr = 7;
					Global.energyLevel = 56;
					Global.shieldLevel = 0.275f;
					PlayerPrefs.SetFloat("Shield", Global.shieldLevel);
					ballSelected = ballAll[ballCurrNr];
					PlayerPrefs.SetInt("Ball", ballCurrNr);
					Global.ballType = ballCurrNr;
					
				}
		
		//LIGHTNING
		
		if(Global.owned[8] == 0)
		{
			if(GUI.Button(new Rect(Camera.main.WorldToScreenPoint(ballAll[8].transform.position).x - bBtnWidth/2, Screen.height - Camera.main.WorldToScreenPoint(ballAll[8].transform.position).y - bBtnHeight/2, bBtnWidth, bBtnHeight),NameBall("LIGHTNING") + "\n\n" + Context("5000 Volts") ,frameLess))
			{
				if(Global.SFXVolume == true)
					gameObject.audio.Play();
				if(volts >= 5000)
				{
					ballNr = 8;
					ExtraFunctions.OK = true;
					ExtraFunctions.ballS = true;
					ExtraFunctions.mesaj = "Buy Lightning\n\n5000 Volts";
					ExtraFunctions.product = 12;
					ExtraFunctions.shieldLevel=Screen.width/5;
					ExtraFunctions.energyLevel=Screen.width/5;
					ExtraFunctions.width = Screen.width/3;
				}
				else
				{
					ExtraFunctions.OK=true;
					ExtraFunctions.mesaj = "Not Enough Volts";
					ExtraFunctions.product=12;
					ExtraFunctions.shieldLevel=Screen.width/5;
					ExtraFunctions.energyLevel=Screen.width/5;
					ExtraFunctions.width = Screen.width/3;
				}
			}
		}
		else
			if(ballSelected == ballAll[8])
			GUI.Button(new Rect(Camera.main.WorldToScreenPoint(ballAll[8].transform.position).x - bBtnWidth/2, Screen.height - Camera.main.WorldToScreenPoint(ballAll[8].transform.position).y - bBtnHeight/2, bBtnWidth, bBtnHeight),NameBall("LIGHTNING") +"\n\n" + Context("Default") ,frameLess);
			 
			else
				if(GUI.Button(new Rect(Camera.main.WorldToScreenPoint(ballAll[8].transform.position).x - bBtnWidth/2, Screen.height - Camera.main.WorldToScreenPoint(ballAll[8].transform.position).y - bBtnHeight/2, bBtnWidth, bBtnHeight),NameBall("LIGHTNING") +"\n\n" + Context("Set Default") ,frameLess))
				{
					if(Global.SFXVolume == true)
						gameObject.audio.Play();
					ballCurrNr = 8;
					Global.energyLevel = 60;
					Global.shieldLevel = 0.3f;
					PlayerPrefs.SetFloat("Shield", Global.shieldLevel);
					ballSelected = ballAll[ballCurrNr];
					PlayerPrefs.SetInt("Ball", ballCurrNr);
					Global.ballType = ballCurrNr;
					
				}
		
		// Completes a ball purchase: marks ballNr owned, takes price from volts and saves both.
		if(purchased == true)
		{
			Global.owned[ballNr] = 1;
			volts = volts - price;
			PlayerPrefs.SetInt("Volts",volts);
			PlayerPrefsX.SetIntArray("Owned Assets",Global.owned);
			purchased = false;
		}
		
		// BACK returns to the store, Menu to the main menu. Both hide the ball objects and save
		// the energy level chosen here.
		if(GUI.Button(new Rect(Screen.width - btnWidth-paddingX, Screen.height - btnHeight-paddingY, btnWidth, btnHeight),"BACK"))
		{
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			shopBall = false;
			shop = true;
			
			ballBG.active=false;
			PlayerPrefs.SetFloat("EnergyLevel",Global.energyLevel);
			for(int i=0;i<ballAll.Length;i++)
			  if(ballAll[i].transform.GetChildCount()==1)
			  {
			    ballAll[i].active=false;
				act=(ActivateObjects)ballAll[i].GetComponent(typeof(ActivateObjects));
				act.DeActivate();
			  }
			  else
			  {
			    ballAll[i].active=false;
				for(var t=0;t<ballAll[i].transform.GetChildCount();t++)
				  ballAll[i].transform.GetChild(t).active=false;
			  }
		}
		
		if(GUI.Button(new Rect(paddingX, Screen.height - btnHeight-paddingY, btnWidth, btnHeight),"Menu"))
		{
			if(Global.SFXVolume == true)
				gameObject.audio.Play();
			shopBall = false;
			start = true;
			
			ballBG.active=false;
			PlayerPrefs.SetFloat("EnergyLevel",Global.energyLevel);
			if(ExtraFunctions.OK)
				ExtraFunctions.OK=false;
			for(int i=0;i<ballAll.Length;i++)
			  if(ballAll[i].transform.GetChildCount()==1)
			  {
			    ballAll[i].active=false;
				act=(ActivateObjects)ballAll[i].GetComponent(typeof(ActivateObjects));
				act.DeActivate();
			  }
			  else
			  {
			    ballAll[i].active=false;
				for(var t=0;t<ballAll[i].transform.GetChildCount();t++)
				  ballAll[i].transform.GetChild(t).active=false;
			  }
		}
		// Restores frameLess to the centred, left-shifted look that the volts counters on other
		// screens expect.
		frameLess.alignment=TextAnchor.MiddleCenter;
		frameLess.padding.left = -Screen.width/26;
	} // void ShopBall()
	
	/// <summary>
	/// Returns the name unchanged and, as a side effect, sets frameLess text to yellow.
	/// </summary>
	public virtual string NameBall(string ballName)
	{
		frameLess.normal.textColor = Color.yellow;
		frameLess.active.textColor = Color.yellow;
		
		return ballName;
	}
	
	/// <summary>
	/// Returns the text unchanged and, as a side effect, sets frameLess text to white.
	/// </summary>
	public virtual string Context(string s)
	{
		frameLess.normal.textColor = Color.white;
		frameLess.active.textColor = Color.white;
		return s;
	}
	
	/// <summary>
	/// Levels 1, 41 and 61 are always open. Any other level i opens when index i-2, i+78 or i+158
	/// of Global.levelPlayed is positive, which is the entry for level i-1 in each of three 80-long
	/// blocks. For example, level 7 checks indices 5, 85 and 165.
	/// </summary>
	public virtual bool CheckLevel(int i)
	{
		switch(i)
		{
		case 1:
		case 41:
		case 61:
			return true;
		default:
			if(Global.levelPlayed[i-2]>0 || Global.levelPlayed[i+(80-2)]>0 || Global.levelPlayed[i+(160-2)]>0)
			return true;
			else
				return false;	
		}
	}
	
	/// <summary>
	/// True only when each of the first six levels has a positive score; stops at the first one
	/// that does not.
	/// </summary>
	public virtual bool FirstLevelsDone()
	{
		for(int i=0;i<6;i++)
			if(Global.score[i]>0)
				continue;
			else
				return false;
		return true;
	}
	
	/// <summary>
	/// Sets Global.AR and every size from the screen. On 800x480, AR is about 1.667, btnWidth is
	/// 160, btnHeight is 32*AR, about 53, and paddingX is 8. A zero dimension falls back to AR 1.5
	/// and logs an error.
	/// </summary>
	public virtual void GetSizes()
	{
		float width=Screen.width;
		float height=Screen.height;
		
		if(height==0 || width==0)
		{
			Global.AR=1.5f;
			Debug.LogError("Height * Width = 0 -> height : "+height + " width : " +width);
		}
		else
			Global.AR = width/height;
		
		btnWidth = Screen.width/5;
		// Screen.height/15 is integer division before the float multiply, so heights step in whole
		// units of AR.
		btnHeight = Screen.height/15 * Global.AR;
		paddingX = Screen.width/90;
		paddingY = Screen.height/90 * Global.AR;
		bBtnWidth = Screen.width/6;
		bBtnHeight = Screen.height/6 * Global.AR;
		
		// Font set by width: up to 640 pixels small, 641 to 800 medium, above 800 large.
		if(Screen.width<=640)
		{
			font0 = fontSmall[0];
			font2 = fontSmall[1];
			font5 = fontSmall[2];
			font10 = fontSmall[3];
			font15 = fontSmall[4];
		}
		else if(Screen.width>640 && Screen.width<=800)
		{
			font0 = fontMed[0];
			font2 = fontMed[1];
			font5 = fontMed[2];
			font10 = fontMed[3];
			font15 = fontMed[4];
		}
		else if(Screen.width>800)
		{
			font0 = fontLarge[0];
			font2 = fontLarge[1];
			font5 = fontLarge[2];
			font10 = fontLarge[3];
			font15 = fontLarge[4];
		}
		btnSkin.font = font2;
	}
	
	/// <summary>
	/// AdColony video callback: adds 300 volts and saves them straight away.
	/// </summary>
	public virtual void OnVideoFinished()
	{
		Debug.Log("On video finished");
		volts+=300;
		PlayerPrefs.SetInt("Volts",volts);
	}
	
	/// <summary>
	/// Loads StarPoints, creating and saving 80 zeros when nothing is stored. Then it fills
	/// Global.maxScore, where index n holds the reference score of level n+1.
	/// </summary>
	public virtual void SetMaxScoreArray()
	{
		Global.starPoints=PlayerPrefsX.GetIntArray("StarPoints");
		if(Global.starPoints.Length==0)
		{
			Global.starPoints=new int[80];
			PlayerPrefsX.SetIntArray("StarPoints",Global.starPoints);
		}
		Global.maxScore = new int[80];
		Global.maxScore[0]=1300;//1
		Global.maxScore[1]=1100;//2
		Global.maxScore[2]=1300;//3
		Global.maxScore[3]=1400;//4
		Global.maxScore[4]=1300;//5
		Global.maxScore[5]=1200;//6
		Global.maxScore[6]=1200;//7
		Global.maxScore[7]=1200;//8
		Global.maxScore[8]=1600;//9
		Global.maxScore[9]=1400;//10
		Global.maxScore[10]=2200;//11
		Global.maxScore[11]=1900;//12
		Global.maxScore[12]=1800;//13
		Global.maxScore[13]=1700;//14
		Global.maxScore[14]=2200;//15
		Global.maxScore[15]=2600;//16
		Global.maxScore[16]=2500;//17
		Global.maxScore[17]=2900;//18
		Global.maxScore[18]=2500;//19
		Global.maxScore[19]=3000;//20
		Global.maxScore[20]=3200;//21
		Global.maxScore[21]=4500;//22
		Global.maxScore[22]=3000;//23
		Global.maxScore[23]=3800;//24
		Global.maxScore[24]=4100;//25
		Global.maxScore[25]=3400;//26
		Global.maxScore[26]=3600;//27
		Global.maxScore[27]=3700;//28
		Global.maxScore[28]=2000;//29
		Global.maxScore[29]=3400;//30
		Global.maxScore[30]=3700;//31
		Global.maxScore[31]=4800;//32
		Global.maxScore[32]=2700;//33
		Global.maxScore[33]=5800;//34
		Global.maxScore[34]=10500;//35
		Global.maxScore[35]=2300;//36
		Global.maxScore[36]=2900;//37
		Global.maxScore[37]=3700;//38
		Global.maxScore[38]=3300;//39
		Global.maxScore[39]=4300;//40
		Global.maxScore[40]=2300;//41
		Global.maxScore[41]=4100;//42
		Global.maxScore[42]=2700;//43
		Global.maxScore[43]=2900;//44
		Global.maxScore[44]=4000;//45
		Global.maxScore[45]=2800;//46
		Global.maxScore[46]=3700;//47
		Global.maxScore[47]=2500;//48
		Global.maxScore[48]=4000;//49
		Global.maxScore[49]=3900;//50
		Global.maxScore[50]=3900;//51
		Global.maxScore[51]=3200;//52
		Global.maxScore[52]=3000;//53
		Global.maxScore[53]=2400;//54
		Global.maxScore[54]=4300;//55
		Global.maxScore[55]=2600;//56
		Global.maxScore[56]=3200;//57
		Global.maxScore[57]=2600;//58
		Global.maxScore[58]=3000;//59
		Global.maxScore[59]=5600;//60
		Global.maxScore[60]=4800;//61
		Global.maxScore[61]=2400;//62
		Global.maxScore[62]=2600;//63
		Global.maxScore[63]=2200;//64
		Global.maxScore[64]=2200;//65
		Global.maxScore[65]=2400;//66
		Global.maxScore[66]=2200;//67
		Global.maxScore[67]=3400;//68
		Global.maxScore[68]=3000;//69
		Global.maxScore[69]=2900;//70
		Global.maxScore[70]=2200;//71
		Global.maxScore[71]=2900;//72
		Global.maxScore[72]=3000;//73
		Global.maxScore[73]=4400;//74
		Global.maxScore[74]=5200;//75
		Global.maxScore[75]=3200;//76
		Global.maxScore[76]=3600;//77
		Global.maxScore[77]=5300;//78
		Global.maxScore[78]=3500;//79
		Global.maxScore[79]=8000;//80
	}
	
	/// <summary>
	/// Turns the confirm request into an ExtraFunctions quit prompt and clears confirm, so the
	/// prompt is set up once per request.
	/// </summary>
	public virtual void Confirmation()
	{
		ExtraFunctions.quit = true;
		ExtraFunctions.mesaj = "Are you sure\nyou want to quit?";
		ExtraFunctions.product = 13;		
		ExtraFunctions.width = Screen.width/6;
		
		confirm = false;
	}
	
	/// <summary>
	/// Bar heights in pixels, growing with ball index to match the stronger balls; for a 480-pixel
	/// screen, shield[0] is 4 and energy[0] is 32. Integer divisions such as Screen.height/100 drop
	/// the fraction.
	/// </summary>
	public virtual void SetEnergyShield()
	{
		shieldLevel=new float[9];
		energyLevel=new float[9];
		
		shieldLevel[0]=Screen.height/100;
		shieldLevel[1]=Screen.height/20;
		shieldLevel[2]=Screen.height/18;
		shieldLevel[3]=Screen.height/16;
		shieldLevel[4]=Screen.height/14;
		shieldLevel[5]=Screen.height/12;
		shieldLevel[6]=Screen.height/10.5f;
		shieldLevel[7]=Screen.height/9;
		shieldLevel[8]=Screen.height/7.5f;
		
		energyLevel[0]=Screen.height/15;
		energyLevel[1]=Screen.height/14;
		energyLevel[2]=Screen.height/13.5f;
		energyLevel[3]=Screen.height/13;
		energyLevel[4]=Screen.height/12.5f;
		energyLevel[5]=Screen.height/11.5f;
		energyLevel[6]=Screen.height/10;
		energyLevel[7]=Screen.height/8.75f;
		energyLevel[8]=Screen.height/7.5f;
	}
	
	//OFFERS
	
	public virtual void ShowOfferWindow()
	{
		
		// Popup for a remote offer: an optional title, the offer text and Later, an accept button,
		// and Dismiss.
		if(ExtraFunctions.quit)
			GUI.enabled=false;
		else
			GUI.enabled=true;
		
		// Held back for half a second after the scene loads.
		if(Time.timeSinceLevelLoad>0.5)
		{
			GUI.Box(new Rect(Screen.width/2-Screen.width/2.5f,Screen.height/2-Screen.height/4*Global.AR,Screen.width/1.25f,Screen.height/2*Global.AR),"");
			GUILayout.BeginArea(new Rect(Screen.width/2-Screen.width/2.5f,Screen.height/2-Screen.height/4*Global.AR,Screen.width/1.25f,Screen.height/2*Global.AR));
			GUILayout.FlexibleSpace();
			if(offerType == "text")
			{
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				btnSkin.label.alignment = TextAnchor.MiddleCenter;
				GUILayout.Label(offerTitle ,GUILayout.Width(Screen.width/2.3f),GUILayout.Height(btnHeight));
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.FlexibleSpace();
			}
			
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			
					GUILayout.Label(offerText,GUILayout.Width(Screen.width/2.3f));
			
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			btnSkin.label.alignment = TextAnchor.UpperLeft;
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			// Later, accept and Dismiss are nested: each one is only drawn on a pass where the one
			// before it was not clicked.
			if(GUILayout.Button("Later",GUILayout.Width(btnWidth), GUILayout.Height(btnHeight)))
			{
				// Later hides the popup for now, leaving Global.offer at 0 without saving it. The
				// offer time is stamped only if today's date is later than the last stamp.
				Global.offer=0;
				if(System.DateTime.Now.Date>lastOfferTime)
				{
					lastOfferTime = System.DateTime.Now;
					PlayerPrefs.SetString("OfferTime", lastOfferTime.ToBinary().ToString());
					print(lastOfferTime.ToString());
				}
				Playtomic.Log.CustomMetric("adid "+offerId+" LATER");
			}
			else
			{
				GUILayout.FlexibleSpace();
				if(GUILayout.Button(btnTxt,GUILayout.Width(btnWidth), GUILayout.Height(btnHeight)))
				{
					Global.offer=0;
					// Accepting adds the offer's points to volts. int.Parse throws if points is
					// not a number. The offer id is then written into the next Global.offerArray
					// slot, and both the array and the counter are saved.
					if(offerUrl.ToUpper() == Global.fb.ToUpper())
					{
						// Whether or not onceFB is 0, the reward and the record steps are the
						// same; the onceFB==0 path only returns early, before the OK metric is
						// logged.
						if(onceFB==0)
						{
							volts = volts + (int.Parse(points));
							PlayerPrefs.SetInt("Volts",volts);
							FacebookLikes.LikeChecker();
							Global.offerArray[Global.currOffer] = offerId;
							Global.currOffer++;
							PlayerPrefsX.SetStringArray("OfferArray",Global.offerArray);
							PlayerPrefs.SetInt("CurrentOffer",Global.currOffer);
							return;
						}
						volts = volts + (int.Parse(points));
						PlayerPrefs.SetInt("Volts",volts);
						FacebookLikes.LikeChecker();
						Global.offerArray[Global.currOffer] = offerId;
						Global.currOffer++;
						PlayerPrefsX.SetStringArray("OfferArray",Global.offerArray);
						PlayerPrefs.SetInt("CurrentOffer",Global.currOffer);
						
					}
					else 
						if(offerUrl.ToUpper() == Global.tw.ToUpper())
						{
							if(onceTW==0)
							{
								volts = volts + (int.Parse(points));
								PlayerPrefs.SetInt("Volts",volts);
								TwitterFollow.FollowChecker();
								Global.offerArray[Global.currOffer] = offerId;
								Global.currOffer++;
								PlayerPrefsX.SetStringArray("OfferArray",Global.offerArray);
								PlayerPrefs.SetInt("CurrentOffer",Global.currOffer);
								return;
							}
							volts = volts +  (int.Parse(points));
							PlayerPrefs.SetInt("Volts",volts);
							TwitterFollow.FollowChecker();
							Global.offerArray[Global.currOffer] = offerId;
							Global.currOffer++;
							PlayerPrefsX.SetStringArray("OfferArray",Global.offerArray);
							PlayerPrefs.SetInt("CurrentOffer",Global.currOffer);
						}
						else
							if(offerUrl.Contains("www"))
							{
								volts = volts +  (int.Parse(points));
								PlayerPrefs.SetInt("Volts",volts);
								Application.OpenURL(VerifyUrl(offerUrl));
								Global.offerArray[Global.currOffer] = offerId;
								Global.currOffer++;
								PlayerPrefsX.SetStringArray("OfferArray",Global.offerArray);
								PlayerPrefs.SetInt("CurrentOffer",Global.currOffer);
							}
							else
								if(offerUrl == "promo")
								{
									if(offerId.Contains("shop") && !offerId.Contains("ball"))
									{
										start = false;
										shop = true;
										var publicKey="YOUR_GOOGLE_PLAY_PUBLIC_KEY";
										try
										{
											IABAndroid.init(publicKey);
										}
										catch(System.Exception e)
										{
											Debug.LogError("In-app purchase initialising error "+e);
										}
										
									}
									else
										if(offerId.Contains("ball"))
										{
											start = false;
											shop = false;
											shopBall = true;
		
											ballBG.active=true;
											ActivateObjects act=null;
											for(int i=0;i<ballAll.Length;i++)
											  if(ballAll[i].transform.GetChildCount()==1)
											  {
											    ballAll[i].active=true;
												act=(ActivateObjects)ballAll[i].GetComponent(typeof(ActivateObjects));
												act.Activate();
											  }
											  else
											  {
											    ballAll[i].active=true;
												for(var t=0;t<ballAll[i].transform.GetChildCount();t++)
												  ballAll[i].transform.GetChild(t).active=true;
											  }
										}
									Global.offerArray[Global.currOffer] = offerId;
									Global.currOffer++;
									PlayerPrefsX.SetStringArray("OfferArray",Global.offerArray);
									PlayerPrefs.SetInt("CurrentOffer",Global.currOffer);
									
								}
								Playtomic.Log.CustomMetric("adid "+offerId+" OK");
				}
				else
				{
					GUILayout.FlexibleSpace();
					if(GUILayout.Button("Dismiss", GUILayout.Width(btnWidth), GUILayout.Height(btnHeight)))
					{
						// Dismiss sets Global.offer to 2 and saves it under "ShowOffer".
						Global.offer=2;
						PlayerPrefs.SetInt("ShowOffer",Global.offer);
						if(System.DateTime.Now.Date>lastOfferTime)
						{
							lastOfferTime = System.DateTime.Now;
							
							PlayerPrefs.SetString("OfferTime", lastOfferTime.ToBinary().ToString());
						}
					
						Playtomic.Log.CustomMetric("adid "+offerId+" DISMISS");
					}
				}
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
		}
			
		
	} // void showOfferWindow
	
	/// <summary>
	/// On WiFi, waits for the shared offer request and parses its text; with no WiFi it does
	/// nothing, so Global.offer stays as it was.
	/// </summary>
	public virtual IEnumerator GetOffer(WWW www)
	{
		if(iPhoneSettings.internetReachability==iPhoneNetworkReachability.ReachableViaWiFiNetwork)
		{
			yield return www;
			if(www!=null)
				GetOfferFields(www.text);
		}
	}
	
	/// <summary>
	/// An offer reply needs at least seven '$'-separated fields: id, type, title, url, text, button
	/// text and points. Shorter replies are dropped without changing Global.offer.
	/// </summary>
	public virtual void GetOfferFields (string text)
	{
		string[] words = text.Split('$');
		if(words.Length > 6)
		{
			offerId = words[0];
			offerType = words[1];
			offerTitle = words[2].ToUpper();
			offerUrl = words[3];
			offerText = words[4];
			btnTxt = words[5];
			points = words[6];
		
			if(offerType == "photo")
				StartCoroutine(VerifyImgUrl(offerText));
		
			// Decides whether the popup shows, based on whether this id was already recorded.
			CheckOffer();
		}
	}
	
	public virtual IEnumerator VerifyImgUrl(string url)
	{
		var http="http://";
		WWW www;
		if(url.Contains(http) || url.Contains("https://"))
			www=new WWW(url);
		else
		{
			http=http+url;
			www=new WWW(http);
		}
		yield return www;
			offerImg=www.texture;
	}
	public virtual string VerifyUrl(string url)
	{
		var http="http://";
		if (!url.Contains(http) && !url.Contains("https://"))
		{
			http=http+url;
			url=http;
			return url;
		}
		
		return url;
	}

	/// <summary>
	/// Sets Global.offer to 1 so the popup shows. If any non-"a" slot of Global.offerArray already
	/// equals this offerId, it sets 0 and stops, so an offer is accepted at most once.
	/// </summary>
	public virtual void CheckOffer()
	{
		int differentOffers=0;
		Global.offer=1;
		for(int j=0;j<Global.offerArray.Length;j++)
			if(Global.offerArray[j] != "a")
			if(offerId != Global.offerArray[j])
			{
				Global.offer=1;
				differentOffers++;
			}
			else
			{
				Global.offer=0;
				break;
			}
	}
}
