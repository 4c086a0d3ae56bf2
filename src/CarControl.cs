/*
 * An empty marker component; the test expects the player's car's CarControl in CarMain.Cars[0].
 */
using UnityEngine;

public class CarControl : MonoBehaviour {
}
