/*
 * Spawns the trailer resource at start and links it to the truck's joint.
 */
using UnityEngine;

public class addTrailer : MonoBehaviour {
	public Vector3 trailerPosition;
	public Quaternion trailerRotation = Quaternion.identity;
	public ConfigurableJoint truck;
	// Use this for initialization
	void Start () {
		// trailerPosition is subtracted in world space without rotation, while trailerRotation is
		// added on top of this object's rotation.
		GameObject trailer = Instantiate(Resources.Load("trailer"), transform.position - trailerPosition, transform.rotation * trailerRotation) as GameObject;
		truck.connectedBody = trailer.GetComponent<Rigidbody>();
	}
}
