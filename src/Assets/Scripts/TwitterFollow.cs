/*
 * Opens the Twitter page address held in Global.tw.
 */
using UnityEngine;

public class TwitterFollow {
	
	public static void FollowChecker () {
		Application.OpenURL(Global.tw);
	}
}
