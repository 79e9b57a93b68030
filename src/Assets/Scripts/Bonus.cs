using UnityEngine;

// A pick-up, ramp or booster on the track.
public class Bonus : MonoBehaviour {
	
	public float speed;
	public int height;
	public int score;
	public int energy;
}
