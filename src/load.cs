/*
 * Sets up a race. With id 0 it spawns the chosen track and car once, then removes the Load object.
 * With id 1 it clears the setup objects.
 */
using UnityEngine;

public class load : MonoBehaviour {
	private bool loaded;
	public int id;
	public CarMain menuRace;
	public GameObject menuRaceObj;
	public TweenAlpha tw;
	void Start () {
		// Nearly freezes game time while the fade plays.
		Time.timeScale = 0.01f;
		tw.PlayForward();
	}
	// Update is called once per frame
	void Update () {
		if(id == 0)
		{
			if(!loaded)
			{
				if(Application.isPlaying)
				{
					// Set first, so the spawn runs only once and the next frame destroys Load.
					loaded = true;
					starts startPoints = GameObject.Find("Starts").GetComponent<starts>();
					player pl = GameObject.Find("player").GetComponent<player>();
	
					Instantiate(Resources.Load("tracks/" + pl.traseu));
					
					Destroy(GameObject.Find("/MainMenu"));
					// pl.idTraseu indexes both pozitii and rotatie, so both arrays need an entry
					// for every track id.
					Instantiate(Resources.Load("cars/" + pl.masina), startPoints.pozitii[pl.idTraseu], Quaternion.identity);
				
					// Unity appends "(Clone)" to the names of spawned objects, which lets this
					// lookup find the new car.
					GameObject.Find(pl.masina + "(Clone)").GetComponent<Transform>().Rotate(new Vector3(0, startPoints.rotatie[pl.idTraseu].y, 0));
					menuRace.Cars[0] = GameObject.Find(pl.masina + "(Clone)").GetComponent<CarControl>();
					menuRaceObj.active = true;
	
					print(pl.traseu);
					print(pl.masina);
				}
			}
			else
			{
				Destroy(GameObject.Find("Load"));
			}
		}
		else if(id == 1)
		{
			if(GameObject.FindGameObjectsWithTag("Player").Length == 2)
			{
				Destroy(GameObject.Find("player"));
				Destroy(GameObject.Find("Starts"));
			}
			Destroy(GameObject.Find("Load"));
		}
	}
}
