using UnityEngine;

public class MyCarList : MonoBehaviour {
	public GameObject[] List;
	private GetMyCarStyle mstyle;
	
	
	void Awake () {
		// The saved SelectedCar must be a valid index into List. The same index also picks the car
		// style.
		int a = PlayerPrefs.GetInt ("SelectedCar", 0);
		List[a].SetActive(true);
		mstyle = gameObject.GetComponent<GetMyCarStyle>();
		mstyle.UpdateCarStyle(a);
	}
	
}
