/*
 * A tap or click that hits no collider within 100 units plays the start sound and, one second
 * later, loads scene 1 with LoadingScene set to 2. isstart stops it from firing twice. Touches
 * count only in their Began phase.
 */
using UnityEngine;

public class MainMenuStart : MonoBehaviour {

public UIPlaySound StartMusic;
private bool isstart=false;

void Update () {

		if (Input.touchCount > 0 || Input.GetMouseButtonDown(0))
		{
		RaycastHit hit; 
		Ray ray;
		
		TouchPhase phase;
			
			if (Input.touchCount > 0)
			{
				Touch touch=Input.touches[0];
				phase=touch.phase;
				ray = Camera.mainCamera.ScreenPointToRay(touch.position); 
			}
			else
			{
				phase=TouchPhase.Canceled;
				ray = Camera.mainCamera.ScreenPointToRay(Input.mousePosition);
			}

		if (Physics.Raycast(ray, out hit, 100) || Input.touchCount > 0 && phase != TouchPhase.Began) 
		{
		
		}
	    else
		{
			if(isstart==false)
			{
			isstart=true;	
			StartMusic.Play();
			Invoke("begin",1);

			}
		}

		}
	
	}
	
	void begin () 
	{
	MyStatic.LoadingScene=2;
	Application.LoadLevel(1);
	}
}
