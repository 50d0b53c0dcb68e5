using UnityEngine;

public class MainPressClickTab : MonoBehaviour {

void Start()
{
InvokeRepeating("showtexter",1,1);
}

void showtexter()
{
	bool adus=this.gameObject.activeInHierarchy;
	
	if(adus)
	this.gameObject.SetActive(false);
	else
	this.gameObject.SetActive(true);
}

}
