using UnityEngine;

// Switches everything under a shop ball on or off.
public class ActivateObjects : MonoBehaviour {
	
	public void Activate () {
		SetActive(transform, true);
	}
	
	public void DeActivate () {
		SetActive(transform, false);
	}
	
	void SetActive (Transform parent, bool state) {
		for(int i = 0; i < parent.GetChildCount(); i++)
		{
			parent.GetChild(i).gameObject.active = state;
			SetActive(parent.GetChild(i), state);
		}
	}
}
