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
	/// Recording stores the poses in turn until the arrays are full. Playback reads them in turn
	/// from the first and holds the last.
	/// </summary>
	void FixedUpdate () {
		if (play == false) {
			if (i == t_array.Length - 1)
				return;
			i++;
			t_array [i] = replayObj.position;
			t_array2 [i] = replayObj.localEulerAngles;

		} 
		else {
			if (r < i)
				r++;
			transform.position = t_array [r];
			transform.localEulerAngles = t_array2 [r];
		}
	}

}
