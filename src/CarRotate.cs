using UnityEngine;

public class CarRotate : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		transform.Rotate(new Vector3(0,10*Time.deltaTime,0));
	}
}
