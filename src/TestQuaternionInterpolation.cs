using UnityEngine;

/// <summary>
/// Logs two rotations and copies a Slerp of them onto a third object each frame.
/// </summary>
public class TestQuaternionInterpolation : MonoBehaviour
{
	public Transform object0;		// Object with his own rotation.
	public Transform object1;		// Object with his own rotation.
	public Transform averageObject;	// Object which gets his rotation, by interpolating the rotations of object 0 and 1.

	// Use this for initialization
	void Start () {
	
	}
	
	private void printQuaternion( Quaternion q, string name)
	{
		// A unit rotation should log a length close to 1.
		float length = Mathf.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
		Debug.Log("Quaternion: " + name + ", " + q.x + ", " + q.y + ", " + q.z + ", " + q.w + " - Length: " + length);
	}
	
	// Update is called once per frame
	void Update () 
	{
		Quaternion rotStart;	// Creates a quaternion from the rotation of object 0.
		Quaternion rotEnd;		// Creates a quaternion from the rotation of object 1.
		
		Quaternion rotAverage;	// Contains the result of the interpolated rotation between the two objects.
	
		// 1. - Quaternions are set in this example from the rotations of the objects.
		rotStart = object0.rotation;
		rotEnd = object1.rotation;
		
		printQuaternion(rotStart, object0.name);
		printQuaternion(rotEnd, object1.name);

		// 2. - Use Unity's own interpolation function 'Slerp' to interpolate the two quaternions which each have their own rotation into the result quaternion.
		Debug.Log("Dot: " + Quaternion.Dot(rotStart, rotEnd));
		// t of 0.5 gives the midpoint of the two rotations.
		rotAverage = Quaternion.Slerp(rotStart, rotEnd, 0.5f);
		
		// 3. - Set the average object's rotation from the interpolated quaternion allowing us to visualise the results of the chosen interpolation.
		averageObject.rotation = rotAverage;

	}
}
