using UnityEngine;

public class CameraControl : MonoBehaviour {
	// Each view is a Transform whose position and rotation the camera takes.
	public Transform[] views;
	private int current;

	public void Next() {
		current = (current + 1) % views.Length;
		transform.position = views[current].position;
		transform.rotation = views[current].rotation;
	}
}
