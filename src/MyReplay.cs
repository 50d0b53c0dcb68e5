using UnityEngine;
using System.Collections;

public class MyReplay : MonoBehaviour {

	public Transform replayObj;
	private int recorded;

	public bool play = false;

	public System.Collections.ArrayList arrayList = new System.Collections.ArrayList();

	Vector3[] positions = new Vector3[60000];
	Vector3[] angles = new Vector3[60000];


		void Start () 
	{

	}

	private int played;

	/// <summary>
	/// Recording stores the poses in turn until the arrays are full. Playback reads them in turn
	/// from the first and holds the last.
	/// </summary>
	void FixedUpdate () {
		if (play == false) {
			if (recorded == positions.Length - 1)
				return;
			recorded++;
			positions [recorded] = replayObj.position;
			angles [recorded] = replayObj.localEulerAngles;

		} 
		else {
			if (played < recorded)
				played++;
			transform.position = positions [played];
			transform.localEulerAngles = angles [played];
		}
	}

}
