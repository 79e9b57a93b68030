/*
 * Keeps the object tagged umbra under this object as a ground shadow: a downward ray places it
 * 0.05 above a surface tagged shadow at half alpha, and it turns invisible when the ray hits
 * nothing or Global.lose is set. Its x and z follow this object every frame.
 */
using UnityEngine;

public class Shadow : MonoBehaviour {
	
	private Transform shadow;
	public RaycastHit hit;// Raycast hit情報

	// Use this for initialization
	void Start () {
		shadow = GameObject.FindGameObjectWithTag("umbra").transform;
	}
	
	// Update is called once per frame
	void Update () {
		Color shadowColor;
		
		if(Physics.Raycast(transform.position, -Vector3.up, out hit))
		{
			// A hit on anything not tagged shadow changes neither alpha nor height, so the last
			// values stay.
			if(hit.transform.tag == "shadow")
			{
				shadowColor = shadow.renderer.material.color;
				shadowColor.a = 0.5f;
				shadow.renderer.material.color = shadowColor;
				
				Vector3 shadowHeight = shadow.position;
				shadowHeight.y = hit.point.y + 0.05f;
				shadow.position = shadowHeight;
			}
		}
		else
		{
			shadowColor = shadow.renderer.material.color;
			shadowColor.a = 0;
			shadow.renderer.material.color = shadowColor;
		}
		
		if(Global.lose)
		{
			shadowColor = shadow.renderer.material.color;
			shadowColor.a = 0;
			shadow.renderer.material.color = shadowColor;
		}
		
		Vector3 shadowPos = shadow.position;
		shadowPos.x = transform.localPosition.x;
		shadow.position = shadowPos;
		shadowPos = shadow.position;
		shadowPos.z = transform.localPosition.z;
		shadow.position = shadowPos;
	}
}
