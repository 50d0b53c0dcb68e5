/*
 * On Awake, it adds a click handler that sends funcname as a message to the object named "Car".
 */
using UnityEngine;

public class MyAddMessageButton : MonoBehaviour {

public string funcname;
	
	void Awake()
	{
		GameObject car=GameObject.Find("Car");
		UIButtonMessage comp = gameObject.AddComponent<UIButtonMessage>();
		comp.target=car;
		comp.functionName=funcname;
		comp.trigger = UIButtonMessage.Trigger.OnClick;
	}
}
