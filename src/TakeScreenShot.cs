using UnityEngine;

public class TakeScreenShot : MonoBehaviour {

	int start = 250;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetKeyDown (KeyCode.F5)) {
			Time.timeScale = 0F;
		}
		else if (Input.GetKeyDown (KeyCode.F6)) {
			Time.timeScale = 1F;
		}

		if (Input.GetKeyDown (KeyCode.N)) {
			// Supersize 4 saves at four times screen resolution. The counter keeps file names
			// unique, starting from 250.
			Application.CaptureScreenshot( "yeni_resim"+start.ToString()+".png", 4);
			start ++;
		}
	}
}
