using UnityEngine;

// The finish line: the Player entering it wins the level.
public class Finish : MonoBehaviour {
	
	void OnTriggerEnter (Collider other) {
		if(other.tag == "Player")
		{
			Global.win = true;
			InGameGUI1.wait = true;
		}
	}
}
