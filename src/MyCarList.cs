/*
 * Shows the car chosen in PlayerPrefs and applies that car's style through the sibling
 * GetMyCarStyle component.
 */
using UnityEngine;

public class MyCarList : MonoBehaviour {
	public GameObject[] List;
	private GetMyCarStyle mstyle;
	
	
	void Awake () {
		// The saved index must be within List, and GetMyCarStyle must be on this object.
		int selectedCar = PlayerPrefs.GetInt ("SelectedCar", 0);
		List[selectedCar].SetActive(true);
		mstyle = gameObject.GetComponent<GetMyCarStyle>();
		mstyle.UpdateCarStyle(selectedCar);
	}
	
}
