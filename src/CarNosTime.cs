using UnityEngine;

public class CarNosTime : MonoBehaviour {

	UISprite NosFullSlider;
	GameObject NosFull;
    public float NTime=0.5f;
	// Use this for initialization
	void Awake () {
		NosFull=GameObject.Find("NosFull");
		NosFullSlider=NosFull.GetComponent<UISprite>();
	}
	void Start () {
		NosFullSlider.fillAmount=NTime;
		MyStatic.NTime=NTime;
	}
	
	// Update is called once per frame
	void Update () {
		NosFullSlider.fillAmount=MyStatic.NTime;
	}
}
