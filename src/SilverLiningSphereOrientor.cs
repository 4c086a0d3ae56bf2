/*
 * Each frame, turns this object to face the point given by the celestial equator vector from the
 * first SilverLining found, using the pole as its up hint.
 */
using UnityEngine;

public class SilverLiningSphereOrientor : MonoBehaviour {

	public bool flipVertical = false;
	public bool flipHorizontal = false;

	private SilverLining silverLining = null;

	void Update () 
	{
		// The result is cached once found, so the scene search repeats every frame only until a
		// SilverLining exists.
		if (silverLining == null)
		{
			silverLining = (SilverLining)FindObjectOfType(typeof(SilverLining));
		}

		if (silverLining != null)
		{
			Vector3 pole = new Vector3();
			Vector3 equator = new Vector3();				
		
			silverLining.GetCelestialPole(ref pole, ref equator);

			if (flipVertical == true)
			{
				pole *= -1.0f;
			}
			
			if (flipHorizontal == true)
			{
				equator *= -1.0f;
			}

			// The flags negate the vectors before this call, so flipping the equator makes the
			// object face the mirrored point.
			gameObject.transform.LookAt(equator, pole);
		}		
	}
}
