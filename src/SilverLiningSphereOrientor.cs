using UnityEngine;

public class SilverLiningSphereOrientor : MonoBehaviour {

	public bool flipVertical = false;
	public bool flipHorizontal = false;

	private SilverLining silverLining = null;

	void Update () 
	{
		// Searched again each frame until a SilverLining exists, then cached.
		if (silverLining == null)
		{
			silverLining = (SilverLining)FindObjectOfType(typeof(SilverLining));
		}

		if (silverLining != null)
		{
			Vector3 caelestis = new Vector3();
			Vector3 caelus = new Vector3();				
		
			silverLining.GetCelestialPole(ref caelestis, ref caelus);

			if (flipVertical == true)
			{
				caelestis *= -1.0f;
			}
			
			if (flipHorizontal == true)
			{
				caelus *= -1.0f;
			}

			// The second vector fills LookAt's world target point and the first its up vector, so
			// the vertical flip inverts up and the horizontal flip mirrors the target.
			gameObject.transform.LookAt(caelus, caelestis);
		}		
	}
}
