using UnityEngine;

public class starts : MonoBehaviour {
	// The start position and rotation of each track, indexed by player.idTraseu.
	public Vector3[] pozitii;
	public Vector3[] rotatie;
}
