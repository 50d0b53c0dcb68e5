using UnityEngine;
using System.Collections;

public class MyReplay : MonoBehaviour {

	public Transform replayObj;
	private int i;

	public bool play = false;

	public System.Collections.ArrayList arrayList = new System.Collections.ArrayList();

	Vector3[] t_array = new Vector3[60000];
	Vector3[] t_array2 = new Vector3[60000];


		void Start () 
	{

	}

	private int r;

	/// <summary>
	/// Recording stores each pose at index Time.frameCount, so the frame count must stay below
	/// 60000. Playback reads by frames elapsed.
	/// </summary>
	void FixedUpdate () {
		if (play == false) {
			i = Time.frameCount;
			t_array [i] = replayObj.position;
			t_array2 [i] = replayObj.localEulerAngles;

		} 
		else {
			r = Time.frameCount;
			transform.position = t_array [r - i];
			transform.localEulerAngles = t_array2 [r - i];
		}
	}

}
