/*
 * Lays instances along x in the order their Start runs.
 */
using UnityEngine;

public class lightsscripttest : MonoBehaviour {
	/// <summary>
	/// Shared by all instances; distances 5 and 5 place x=0, then x=5.
	/// </summary>
	public static float position = 0;
	public float distance;
	void Start () {
		transform.position = new Vector3(position,0,0);
		position += distance;
	}
	void Update () {
		
	}
}
