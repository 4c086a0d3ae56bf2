/*
 * Loads the Titlescreen scene when endAnimation is called.
 */
using UnityEngine;

public class Preloader : MonoBehaviour
{

    void Start()
    {
    }

    public void endAnimation()
    {
		Application.LoadLevel("Titlescreen");
    }
	
}
