using UnityEngine;

public class CarMain : MonoBehaviour {
	// load puts the player's car in slot 0.
	public CarControl[] Cars = new CarControl[1];
}
