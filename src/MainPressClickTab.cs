/*
 * Blinks its own GameObject by flipping its active state once a second.
 */
using UnityEngine;

public class MainPressClickTab : MonoBehaviour {

void Start()
{
InvokeRepeating("showtexter",1,1);
}

void showtexter()
{
	if(this.gameObject.activeInHierarchy)
	this.gameObject.SetActive(false);
	else
	this.gameObject.SetActive(true);
}

}
