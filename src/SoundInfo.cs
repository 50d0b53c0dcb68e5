/*
 * Shows the info panel only the first time scene 4 or scene 5 loads in a session, then hides it
 * after four seconds. The static flags live for the whole process but are not saved.
 */
using UnityEngine;

public class SoundInfo : MonoBehaviour {
	
	public static bool Track1SoundInfoShown = false;
	public static bool ArenaSoundInfoShown;
	/// <summary>
	/// Deactivating the object in Awake stops Start from running, so the flag is set and the timer
	/// started only on the first showing.
	/// </summary>
	void Awake(){
		if (Application.loadedLevel == 4) {
			if(Track1SoundInfoShown == true)
				gameObject.SetActive(false);
		}

		if (Application.loadedLevel == 5) {
			if(ArenaSoundInfoShown == true)
				gameObject.SetActive(false);
		}
	}

	// Use this for initialization
	void Start () {
		if (Application.loadedLevel == 4) {
			if (Track1SoundInfoShown == false) {
				Track1SoundInfoShown = true;
				gameObject.SetActive (true);
				Invoke ("CloseSoundInfo", 4F);
			}
		}
		if (Application.loadedLevel == 5) {
			if (ArenaSoundInfoShown == false) {
				ArenaSoundInfoShown = true;
				gameObject.SetActive (true);
				Invoke ("CloseSoundInfo", 4F);
			}
		}
	}

	public void CloseSoundInfo(){
		gameObject.SetActive (false);
	}
}
