using UnityEngine;

public class player : MonoBehaviour {
	// The menu's choices, read by load in the race: car and track names and their indexes.
	public string masina;
	public string traseu;
	public int idMasina;
	public int idTraseu;
	public int laps = 2;
}
