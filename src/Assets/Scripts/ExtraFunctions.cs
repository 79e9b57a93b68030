/*
 * Draws up to four centered modal dialogs with the immediate-mode GUI, each shown while a static
 * flag set by other code is true: OK for a product or message panel, buying for a purchase
 * confirmation, IABAndroidEventListener.bought for a purchase result, and quit for an exit prompt.
 * Callers fill the shared statics mesaj, product and width before raising a flag, and the dialog's
 * buttons clear that flag to close it. Choices go back to other code through static fields on
 * PowerUpDemo123Fixed, such as price, purchased, buy and bought. Start picks font sizes from the
 * screen width and resets the flags.
 */
using UnityEngine;

public class ExtraFunctions : MonoBehaviour {

	public Font fontSmall, fontMed, fontLarge, fontSmall1, fontMed1, fontLarge1;
	public GUIStyle[] prodList;
	public GUIStyle rectStyle, frameStyle, framelessStyle;
	public int[] priceArray;
	public GUIStyle energyBar;
	public GUIStyle shieldBar;

	/// <summary>
	/// Used directly as pixel widths of the energy and shield bars, so a value of 150 draws a bar
	/// 150 pixels wide.
	/// </summary>
	public static float shieldLevel, energyLevel;

	public static string mesaj;
	public static bool OK, buying, quit;
	/// <summary>
	/// Index into prodList that picks the image style for every dialog, so it must stay below
	/// prodList's length; width is that image's pixel width.
	/// </summary>
	public static int product;
	public static float width;
	public static bool ballS, prodS;
	
	public static int chapterNr;

	void OnGUI () 
	{
		// A lower depth draws on top, so these dialogs cover GUI drawn by scripts with depth 0 or
		// higher.
		GUI.depth = -1;

		if(OK)
		{
			// Alpha 0.75 makes only the frame box see-through; alpha goes back to 1 before the
			// contents so the image, text and buttons draw opaque.
			Color frameColor = GUI.color;
			frameColor.a = .75f;
			GUI.color = frameColor;

			// The box is half the screen wide and centered, with its top half its height above the
			// middle; on an 800 by 480 screen with Global.AR of 1 that gives x 200, y about 103,
			// 400 wide and about 274 tall.
			GUI.Box (new Rect (Screen.width/2-Screen.width/4, Screen.height/2-Screen.height/(3.5f)*Global.AR, 
				               Screen.width/2, Screen.height/(1.75f)*Global.AR), string.Empty, frameStyle);
			
			frameColor = GUI.color;
			frameColor.a = 1;
			GUI.color = frameColor;
			GUILayout.BeginArea(new Rect(Screen.width/2-Screen.width/4, Screen.height/2-Screen.height/(3.5f)*Global.AR, 
				                         Screen.width/2, Screen.height/(1.75f)*Global.AR));
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			
			GUILayout.Label(string.Empty, prodList[product], GUILayout.Width(width), GUILayout.Height(Screen.height/(5)*Global.AR));
			
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

			// framelessStyle is shared by every dialog drawn later in the same pass, so the font
			// picked here also applies to the later messages; the else branch restores the size
			// Start gave to both framelessStyle and prodList[14].
			if(mesaj.Contains("Chapter 3") || mesaj.Contains("replay = volts"))
			framelessStyle.font = rectStyle.font;
			else
			framelessStyle.font = prodList[14].font;

			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			
			// Color is reset to white right after the label so the red never tints the bars or
			// buttons below.
			if(mesaj.Contains("Not Enough Volts"))
			GUI.color = Color.red;
			else
			GUI.color = Color.white;

			GUILayout.Label(mesaj, framelessStyle, GUILayout.Width(Screen.width/2), GUILayout.Height(Screen.height/9*Global.AR));

			GUI.color = Color.white;
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			
			GUILayout.FlexibleSpace();

			// Only products 5 to 12 inclusive show the energy and shield bars.
			if(product >= 5 && product <= 12)
			{
				GUILayout.BeginHorizontal();
				
				GUILayout.Label("Energy", framelessStyle, GUILayout.Width(Screen.width/5), GUILayout.Height(Screen.height/20*Global.AR));
				GUILayout.Label(string.Empty, energyBar, GUILayout.Width(energyLevel), GUILayout.Height(Screen.height/20*Global.AR));
				
				GUILayout.EndHorizontal();

				GUILayout.FlexibleSpace();

				GUILayout.BeginHorizontal();
				
				GUILayout.Label("Shield", framelessStyle, GUILayout.Width(Screen.width/5), GUILayout.Height(Screen.height/20*Global.AR));
				GUILayout.Label(string.Empty, shieldBar, GUILayout.Width(shieldLevel), GUILayout.Height(Screen.height/20*Global.AR));

				GUILayout.EndHorizontal();

				GUILayout.FlexibleSpace();
			}

			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			
			// On OK, a pending sale is confirmed: the price comes from priceArray, a custom
			// analytics metric named after the product style is logged unless the style is volts,
			// Quit or Level, and purchased is set before both sale flags clear. If ballS and prodS
			// are both true, the ballS branch runs second and its price is kept.
			if(GUILayout.Button("OK", rectStyle, GUILayout.Width(Screen.width/5), GUILayout.Height(Screen.height/15*Global.AR)))
			{
				if(Global.SFXVolume == true)
				audio.Play();
				
				if(ballS || prodS)
				{
					if(prodS)
					{
						// prodID and ballNr are used as indexes into priceArray and must be within
						// its range.
						PowerUpDemo123Fixed.price = priceArray[PowerUpDemo123Fixed.prodID];
						if(prodList[product].name != "volts" && prodList[product].name != "Quit" && prodList[product].name != "Level")
						Playtomic.Log.CustomMetric(prodList[product].name);
					}
						
					if(ballS)
					{
						PowerUpDemo123Fixed.price = priceArray[PowerUpDemo123Fixed.ballNr];
						if(prodList[product].name != "volts" && prodList[product].name != "Quit" && prodList[product].name != "Level")
						Playtomic.Log.CustomMetric(prodList[product].name);
					}

					PowerUpDemo123Fixed.purchased = true;
					ballS = false;
					prodS = false;
				}

				OK = false;
			}
			
			// Cancel appears only while a sale is pending; if OK was clicked in this pass the
			// flags are already false, so Cancel is not drawn.
			if(ballS || prodS)
			{
				GUILayout.FlexibleSpace();
				
				if(GUILayout.Button("Cancel", rectStyle, GUILayout.Width(Screen.width/5), GUILayout.Height(Screen.height/15*Global.AR)))
				{
					if(Global.SFXVolume == true)
					audio.Play();
					
					OK = false;
					ballS = false;
					prodS = false;
				}
			}
			
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
		}
			
		// Each dialog is a separate if, so when several flags are set their boxes are drawn one
		// over another. SURE sets PowerUpDemo123Fixed.buy and closes; No thanks only closes.
		if(buying)
		{
			GUI.Box (new Rect (Screen.width/2-Screen.width/4, Screen.height/2-Screen.height/4*Global.AR, 
				               Screen.width/2, Screen.height/2*Global.AR), string.Empty, frameStyle);

			GUILayout.BeginArea(new Rect(Screen.width/2-Screen.width/4, Screen.height/2-Screen.height/4*Global.AR, 
				                         Screen.width/2, Screen.height/2*Global.AR));
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label(string.Empty, prodList[product], GUILayout.Width(width), GUILayout.Height(Screen.height/(6)*Global.AR));
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();

			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label(mesaj, framelessStyle, GUILayout.Width (Screen.width/2), GUILayout.Height (Screen.height/9*Global.AR));
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			
			GUILayout.FlexibleSpace();
			
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			
			if(GUILayout.Button("SURE", rectStyle, GUILayout.Width(Screen.width/5), GUILayout.Height(Screen.height/15*Global.AR)))
			{ 
				if(Global.SFXVolume == true)
				audio.Play();
				
				buying = false;
				PowerUpDemo123Fixed.buy = true;
			}
			
			GUILayout.FlexibleSpace();
			
			if(GUILayout.Button("No thanks", rectStyle, GUILayout.Width(Screen.width/5), GUILayout.Height(Screen.height/15*Global.AR)))
			{ 
				if(Global.SFXVolume == true)
				audio.Play();
				
				buying = false; 
			}

			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
		}

		// While the listener's flag stays true, PowerUpDemo123Fixed.bought is set again every
		// frame; Resume clears only the listener's flag and leaves the other as it is.
		if(IABAndroidEventListener.bought == true)
		{
			PowerUpDemo123Fixed.bought = true;

			GUI.Box (new Rect (Screen.width/2-Screen.width/4, Screen.height/2-Screen.height/4*Global.AR, 
				               Screen.width/2, Screen.height/2*Global.AR), string.Empty, frameStyle);
			
			GUILayout.BeginArea(new Rect(Screen.width/2-Screen.width/4, Screen.height/2-Screen.height/4*Global.AR, 
				                         Screen.width/2, Screen.height/2*Global.AR));
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label(string.Empty, prodList[product], GUILayout.Width(width), GUILayout.Height(Screen.height/(6)*Global.AR));
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();

			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label(IABAndroidEventListener.mesaj, framelessStyle, GUILayout.Width (Screen.width/2), GUILayout.Height (Screen.height/9*Global.AR));
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			
			GUILayout.FlexibleSpace();
			
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			
			if(GUILayout.Button("Resume", rectStyle, GUILayout.Width(Screen.width/5), GUILayout.Height(Screen.height/15*Global.AR)))
			{ 
				if(Global.SFXVolume == true)
					audio.Play();
				
				IABAndroidEventListener.bought = false;
			}
			
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
		}
		
		if(quit)
		{
			GUI.Box (new Rect (Screen.width/2-Screen.width/4, Screen.height/2-Screen.height/4*Global.AR, 
				               Screen.width/2, Screen.height/2*Global.AR), string.Empty, frameStyle);
			
			GUILayout.BeginArea(new Rect(Screen.width/2-Screen.width/4, Screen.height/2-Screen.height/4*Global.AR, 
				                         Screen.width/2, Screen.height/2*Global.AR));
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			
			GUILayout.Label(string.Empty, prodList[product], GUILayout.Width(width), GUILayout.Height(Screen.height/(6)*Global.AR));
			
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label(mesaj, framelessStyle, GUILayout.Width (Screen.width/2), GUILayout.Height (Screen.height/9*Global.AR));
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			
			GUILayout.FlexibleSpace();
			
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			
			if(GUILayout.Button("YES", rectStyle, GUILayout.Width(Screen.width/5), GUILayout.Height(Screen.height/15*Global.AR)))
			{ 
				if(Global.SFXVolume == true)
					audio.Play();
				
				// Application.Quit has no effect inside the editor, so YES only closes a built
				// player.
				Application.Quit();
			}
			
			GUILayout.FlexibleSpace();
			
			if(GUILayout.Button("NO", rectStyle, GUILayout.Width(Screen.width/5), GUILayout.Height(Screen.height/15*Global.AR)))
			{ 
				if(Global.SFXVolume == true)
					audio.Play();
				
				quit = false;
			}
			
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
		}
	}
	
	/// <summary>
	/// Widths up to 640 get the small fonts, 641 to 800 the medium ones and above 800 the large
	/// ones, so a 720-pixel screen uses fontMed and fontMed1. prodList[14] receives the same font
	/// as framelessStyle so the restore in OnGUI matches.
	/// </summary>
	void Start () 
	{
		if(Screen.width <= 640)
		{
			rectStyle.font = fontSmall;
			framelessStyle.font = fontSmall1;
			prodList[14].font = fontSmall1;
		}
		
		else if(Screen.width > 640 && Screen.width <= 800)
		{
			rectStyle.font = fontMed;
			framelessStyle.font = fontMed1;
			prodList[14].font = fontMed1;
		}
		
		else if(Screen.width > 800)
		{
			rectStyle.font = fontLarge;
			framelessStyle.font = fontLarge1;
			prodList[14].font = fontLarge1;
		}
		
		// These flags are static and persist beyond this object, so clearing them here drops any
		// dialog left raised earlier.
		OK = false;
		buying = false;
		quit = false;
		ballS = false;
	}
}
