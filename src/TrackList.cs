/*
 * Shows one track object at a time. Next and Last step through Track within its bounds and do
 * nothing at either end.
 */
using UnityEngine;

public class TrackList : MonoBehaviour {

	int selected = 0;
	public GameObject[] Track = new GameObject[2];
	// Use this for initialization
	void Start () {
		// Start expects at least two entries.
		Track[0].SetActive (true);
		Track[1].SetActive (false);
	
	}
	
	public void NextTrack(){
		if (selected < Track.Length - 1) {
			Track [selected].SetActive (false);
			selected++;
			Track [selected].SetActive (true);
		}
	}
	
	public void LastTrack(){
		if (selected > 0) {
			Track [selected].SetActive (false);
			selected--;
			Track [selected].SetActive (true);
		}
	}
}
