/*
 * Logs the name of every object this collides with, plus an extra message for objects named
 * "xbariyer".
 */
using UnityEngine;

public class SparkController : MonoBehaviour {
	
	void OnCollisionEnter(Collision col){

		Debug.Log ("dddddddddddddddddddddddd");
		print (col.gameObject.name);
		if (col.gameObject.name == "xbariyer") {
			print ("bariyer");
		}
	}
}
