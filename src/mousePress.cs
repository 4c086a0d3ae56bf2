/*
 * Drives a race-setup menu: handlers step through car, track and lap choices, update the UI labels
 * and copy each choice into playerVar. Changing car swaps the preview model loaded from Resources.
 * startRace and clicks on the object load other scenes.
 */
using UnityEngine;

public class mousePress : MonoBehaviour {
	
	public UILabel uiCar,uiTrack,uiLaps;
	public int id;
	public player playerVar;
	/// <summary>
	/// These are static, so every mousePress instance shares the same car, track and lap choice,
	/// and the menu instance's Start resets them.
	/// </summary>
	private static int noCar;
	private static int noTrack;
	public bool menu;
	private static int laps=2;
	// Use this for initialization
	
	void Start () {
        
		// Only the menu instance spawns the default preview and resets player choices and the
		// stepping to its start.
		if (menu)
		{
			noCar=0;
			noTrack=0;
			laps=2;
			Instantiate(Resources.Load("menuCars/" + tracksAndCarss.getCar (0)+" menu"));
			string uiCarNume=tracksAndCarss.getCar (0);
			string uiTrackNume=tracksAndCarss.getTrack(0);
			playerVar.masina=uiCarNume;
			playerVar.traseu=uiTrackNume;
			uiCar.text=uiCarNume;
			uiTrack.text=uiTrackNume;
			playerVar.idMasina=0;
			playerVar.idTraseu=0;
		}
	}

	public void nextLap()
	{
		// Laps stay between 1 and 9. At 9 this call changes nothing, and that includes the label.
		if (laps != 9)
		{
			laps++;
			uiLaps.text=laps.ToString();
			playerVar.laps=laps;
		}
	}

	public void prevLap()
	{
		if (laps!= 1)
		{
			laps--;
			uiLaps.text=laps.ToString();
			playerVar.laps=laps;
		}
	}

	public void prevCar()
	{
		if (noCar != 0)
		{
			deleteAllMenuCars();
			noCar--;
			uiCar.text=tracksAndCarss.getCar(noCar);
				Instantiate(Resources.Load("menuCars/" + uiCar.text+" menu"));
			playerVar.masina=uiCar.text;
			playerVar.idMasina=noCar;
		}
	}

	public void nextCar()
	{
		// The old preview is destroyed before the next one is loaded, so only one stays on screen.
		if(noCar < tracksAndCarss.getNrOfCars()-1) 
		{
			deleteAllMenuCars();
			noCar++;
			uiCar.text=tracksAndCarss.getCar(noCar);
				Instantiate(Resources.Load("menuCars/" + uiCar.text+" menu"));
			playerVar.masina=uiCar.text;
			playerVar.idMasina=noCar;
		}
	}

	public void prevTrack()
	{
		// Unlike the car methods, the label and player fields are rewritten even when the first
		// track is already selected.
		if(noTrack!=0)
			noTrack--;
		uiTrack.text=tracksAndCarss.getTrack(noTrack);
		playerVar.traseu=tracksAndCarss.getTrack(noTrack);
		playerVar.idTraseu=noTrack;
		print (playerVar.traseu);
	}
	
	public void nextTrack()
	{
		if(noTrack < tracksAndCarss.getNrOfTracks()-1)
			noTrack++;
		uiTrack.text=tracksAndCarss.getTrack(noTrack);
		playerVar.traseu=tracksAndCarss.getTrack(noTrack);
		playerVar.idTraseu=noTrack;
	}	

	public void startRace()
	{
			Application.LoadLevel("Racing");
	}

	void OnMouseDown()
	{
		// id chooses the action: 7 advances the camera and 8 reloads scene index 0.
		if (id==7)
		{
			GameObject.Find("/Main Camera").GetComponent<CameraControl>().Next();
		}

		if (id == 8)
		{
			Application.LoadLevel(0);
		}
	}

	/// <summary>
	/// Finds previews by their instantiated clone names, so a preview whose name is missing here is
	/// never removed.
	/// </summary>
	public static void deleteAllMenuCars(){
		Destroy (GameObject.Find("Dag FX menu(Clone)"));
		Destroy (GameObject.Find("Rengan Mondu menu(Clone)"));
		Destroy (GameObject.Find("Scandar M menu(Clone)"));
		Destroy (GameObject.Find("Vristo MH500 menu(Clone)"));
		Destroy (GameObject.Find("Petrikmit 939 menu(Clone)"));
	}
}
