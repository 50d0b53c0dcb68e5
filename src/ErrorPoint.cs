/*
 * Hitting an object named Cone flags a drift error, clears MyStatic.Point and calls that cone's
 * ReturnPosition.Return.
 */
using UnityEngine;

public class ErrorPoint : MonoBehaviour {
	
	void Start (){
		Physics.IgnoreLayerCollision(12,12);
	}
    void OnCollisionEnter( Collision col ) {
        if ( col.gameObject.name == "Cone" ) {
            MyStatic.DriftErrorPoint=true;
			MyStatic.Point=0;
			ReturnPosition ReturnScript=col.gameObject.GetComponent<ReturnPosition>();
			ReturnScript.Return();
        }
    }
}
