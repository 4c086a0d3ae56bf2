/*
 * Holds the fixed names of five cars and three tracks and hands them out by index or by count; an
 * index outside either array throws IndexOutOfRangeException.
 */
using UnityEngine;

public class tracksAndCarss : MonoBehaviour {
	// The cars in the order mousePress.deleteAllMenuCars removes their previews.
	static string[] cars = { "Dag FX", "Rengan Mondu", "Scandar M", "Vristo MH500", "Petrikmit 939" };
	static string[] tracks = { "Desert", "Forest", "City" };

	public static string getCar(int i) {
		return cars[i];
	}

	public static string getTrack(int i) {
		return tracks[i];
	}

	public static int getNrOfCars() {
		return cars.Length;
	}

	public static int getNrOfTracks() {
		return tracks.Length;
	}
}
