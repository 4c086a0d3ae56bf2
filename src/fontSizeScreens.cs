/*
 * Every frame, picks one of three font sizes from the screen width.
 */
using UnityEngine;

public class fontSizeScreens : MonoBehaviour {
	public GUIText font;
	public int size800;
	public int size1280;
	public int moreThan1920;
	// Update is called once per frame
	void Update () {
		// Widths under 1180 use size800, 1180 to 1719 use size1280, and 1720 or more use
		// moreThan1920; 1366 gets size1280.
		if(Screen.width < 1180)
		{
			font.fontSize = size800;
		}
		else if(Screen.width < 1720)
		{
			font.fontSize = size1280;
		}
		else
		{
			font.fontSize = moreThan1920;
		}
	}
}
