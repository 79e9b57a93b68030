/*
 * Opens the Facebook page address held in Global.fb.
 */
using UnityEngine;

public class FacebookLikes {
	
	public static void LikeChecker () {
		Application.OpenURL(Global.fb);
	}
}
