using UnityEngine;

public class loadingScreen : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
		// Covers the screen size read once at Start; later resizes are not followed.
		guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
    }
	
}
