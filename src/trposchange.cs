/*
 * In Turkish, moves the object along x by a fifth of its x, so 100 becomes 120.
 */
using UnityEngine;

public class trposchange : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (Localization.language=="Turkish") {
			Vector3 pos= gameObject.transform.position;
			pos.x+=pos.x/5;
			gameObject.transform.position = pos;
		}
	}
}
