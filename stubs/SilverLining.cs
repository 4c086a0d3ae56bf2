// Replacement for the SilverLining sky (a renderer, not rebuilt): only the celestial pole that the scripts ask for.
using System;
using UnityEngine;

public class SilverLining : MonoBehaviour
{
	// Degrees north.
	public float latitude;

	// With north +z and up +y: the pole's direction, and where the celestial equator crosses the meridian.
	public void GetCelestialPole(ref Vector3 pole, ref Vector3 equator)
	{
		float sin = (float)Math.Sin(latitude * Math.PI / 180), cos = (float)Math.Cos(latitude * Math.PI / 180);
		pole = new Vector3(0, sin, cos);
		equator = new Vector3(0, cos, -sin);
	}
}
