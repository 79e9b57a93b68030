/*
 * Spins every object in rotObj about one local axis at rotationSpeed degrees per second.
 */
using UnityEngine;

public class rotateCircularScript : MonoBehaviour
{    
    public float rotationSpeed = 360f;
    public string axis = "y";
	public GameObject[] rotObj;

	private Vector3 direction;
	
    void Update()
    {
		for (int i = 0; i < rotObj.Length; i++)
		    Rotate(axis, rotObj[i]);
    }

	/// <summary>
	/// The axis letter is matched in either case; any other string leaves the object unrotated.
	/// </summary>
	public void Rotate(string axa, GameObject obj)
	{
		if (axa == "x" || axa == "X")
		obj.transform.Rotate(rotationSpeed * Time.deltaTime, 0, 0);
		
		else if (axa == "z" || axa == "Z")
		obj.transform.Rotate(0, 0, rotationSpeed * Time.deltaTime);

		else if (axa == "y" || axa == "Y")
		obj.transform.Rotate(0, rotationSpeed * Time.deltaTime, 0);
	}
}
