/*
 * Captures the object's pose three seconds after Start. Return restores that pose three seconds
 * after it is called and zeroes the rigidbody's linear and angular velocity.
 */
using UnityEngine;

public class ReturnPosition : MonoBehaviour {

	Vector3 FirstPos;
	Vector3 FirstRot;
	Transform CurrentPos;
	Transform FirtTPos;

	void initialize(){

		FirstPos = gameObject.transform.position;
		FirstRot = gameObject.transform.eulerAngles;
		CurrentPos = gameObject.transform;
	}
	
	void Start () {
		// CurrentPos is set only here, so ReturnMyPos depends on this having run first.
		Invoke ("initialize", 3.0F);
	}

	public void Return(){
		Invoke ("ReturnMyPos", 3F);
	}

	void Update(){

	}

	void ReturnMyPos(){
		CurrentPos.position = FirstPos;
		CurrentPos.eulerAngles = FirstRot;
		gameObject.rigidbody.angularVelocity = Vector3.zero;
		gameObject.rigidbody.velocity = Vector3.zero;
	}
}
