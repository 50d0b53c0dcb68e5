/*
 * Runs the pre-race countdown and the race clock through MyStatic.StartGame. State 0 counts down
 * and then switches to 1. State 1 counts up, or counts down in TimeReverse mode until zero sets
 * state 2 and shows the finish menu.
 */
using UnityEngine;
using System.Collections;

public class Timer : MonoBehaviour {

	float minutes = 0;
	public UILabel TimeText;
	public UILabel StartTimeText;
	float seconds = 0;
	public bool TimeReverse;
	/// <summary>
	/// Counting from 4 and switching at 1 gives three whole seconds on screen before "Go".
	/// </summary>
	float Startseconds = 4F;

	public GameObject FinishMenu;

	// Use this for initialization
	void Start () {
		MyStatic.StartGame = 0;
		if (TimeReverse == true) {
			// Reverse mode starts at 0:59.
			seconds = 59;
		}
	}
	
	public void AddSecond(){
		// In reverse mode, the rollover check turns an overflow into minutes. For example, 58 + 5
		// = 63 becomes 1 minute and 3 seconds.
		seconds += 5;
	}

	// Update is called once per frame
	void Update () {
		if (MyStatic.StartGame == 1) {
			if (TimeReverse == false) {
				seconds += Time.deltaTime;
				// Forward mode resets seconds to 0 rather than carrying the fraction over.
				if (seconds > 60) {
					minutes++;
					seconds = 0;
				}
			} 
			else {
				seconds -= Time.deltaTime;
				if (seconds > 60) {
					minutes ++;
					seconds -= 60;
				}
				if (seconds < 0 && minutes > 0) {
					minutes --;
					seconds += 60;
				}
				if (seconds <= 0 && minutes <=0){
					MyStatic.StartGame = 2;
					FinishMenu.SetActive(true);
				}
			}
			TimeText.text = Localization.Get("Time") + ": " + minutes.ToString ()+":"+seconds.ToString ("00");
		}
		else if (MyStatic.StartGame == 0){
			Startseconds -= Time.deltaTime;
			if(Startseconds <= 1F){
				// The text is prefixed with an NGUI colour tag. The coroutine hides the label one
				// second later.
				StartTimeText.text = "[54ff4b]"+Localization.Get("Go");
				StartCoroutine(HideStartTimeText());
				MyStatic.StartGame = 1;
			} else {
				StartTimeText.text = Startseconds.ToString ("0");
			}
		}
	}

	IEnumerator HideStartTimeText()
	{
		yield return new WaitForSeconds(1F);
		StartTimeText.gameObject.SetActive (false);
	}
}
