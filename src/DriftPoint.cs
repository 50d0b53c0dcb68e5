/*
 * Adds one to MyStatic.Point each time an object named driftpoint exits this trigger.
 */
using UnityEngine;

public class DriftPoint : MonoBehaviour {
    void OnTriggerExit(Collider other)
    {
		if(other.transform.name=="driftpoint"){
	        MyStatic.Point++;
		}
    }

}
