/*
 * Counts laps and flags wrong-way driving from trigger checkpoints tagged CheckPoint and named "1"
 * to the count. Passing checkpoints in order adds their numbers to CurrentCheck; a full lap of n
 * checkpoints sums to n(n+1)/2. The lap counts once checkpoint 1 is passed again after that.
 */
using UnityEngine;

public class LapController : MonoBehaviour {
public UILabel Lap;
public GameObject WrongWay;
public MyReplay replay;


private int CheckPointCount;
private int lap = 1;
private int TotalFinish;
private int CurrentCheck;
private int next = 1;
private int lastCheckCount;
private int way;
private Transform LastObj;
private Transform nextObj;
private Transform CarPoint;
private Transform FinishMenu;

private float distance;
private float lastDistance; 


	
void Awake(){

		// Found before being hidden, because Find cannot locate inactive objects.
		FinishMenu=GameObject.Find("FinishMenu").transform;
		if(FinishMenu)
		FinishMenu.gameObject.SetActive(false);
		
		CarPoint = GameObject.Find("Car").transform;
	    CheckPointCount = GameObject.FindGameObjectsWithTag("CheckPoint").Length;
	
	   
	
	    if (!WrongWay){WrongWay = GameObject.Find("WrongWay"); }
	    WrongWay.SetActive(false);
	
	    if (!Lap){Lap = GameObject.Find("Lap").GetComponent<UILabel>();}
	    
	
	
	    // For 5 checkpoints: 15, so passing 1 through 5 and then 1 again reaches 16 and completes
	    // a lap.
	    TotalFinish = CheckPointCount * (CheckPointCount + 1) / 2;
	    nextObj = GameObject.Find("1").transform;
	    lastDistance = Vector3.Distance(CarPoint.position, nextObj.position);
	

}

void Update () {
    distance = Vector3.Distance(CarPoint.position, nextObj.position);
    // Only changes of more than 40 units count; a growing distance to the next checkpoint shows
    // WrongWay.
    if (distance > lastDistance + 40 || distance < lastDistance - 40)
    {
        if (lastDistance >= distance)
        {
            WrongWay.SetActive(false);
        }
        else
        {
            WrongWay.SetActive(true);
        }
        lastDistance = distance;
    }
}


void OnTriggerEnter(Collider other)
{

    Transform col = other.transform;

    if (col.tag == "CheckPoint")
    {
        // Re-enables the previously hit checkpoint and disables this one, so the same checkpoint
        // cannot count twice in a row.
        if (LastObj)
        {
            LastObj.gameObject.SetActive(true);
            LastObj = col;
            col.gameObject.SetActive(false);
        }
        else
        {
            LastObj = col;
            col.gameObject.SetActive(false);
        }
        int ObjName;
        // A name that is not a number parses to 0.
        int.TryParse(col.name, out ObjName);
        if (next == ObjName)
        {
            if (way == 2)
            {
                // Returning to forward travel adds back the number taken away when direction
                // flipped.
                CurrentCheck += lastCheckCount;
            }
            way = 1;
            CurrentCheck += ObjName;
        }
        else 
        {
            if (way == 1)
            {
                // Turning back undoes the last forward gain as well as subtracting this
                // checkpoint.
                CurrentCheck -= lastCheckCount;
            }
            CurrentCheck -=  ObjName;
            way = 2;
        }
        lastCheckCount = ObjName;

        next = ObjName + 1;
		
        if (next > CheckPointCount)
        {
            next = 1;
        }
		
        nextObj = GameObject.Find(next.ToString()).transform;
        lastDistance = Vector3.Distance(CarPoint.position, nextObj.position);
		
		
		
       if (CurrentCheck == TotalFinish+1)
        {
            lap++;
            // Starts at 1 because checkpoint 1, just passed, begins the next lap.
            CurrentCheck = 1;
            Lap.text = "LAP : " + lap + " / 3";
		
        }
		
		// After the third lap, marks the race finished and shows the finish menu.
		if(lap == 4)
		{
		MyStatic.StartGame =2;
		FinishMenu.gameObject.SetActive(true);
		}
    }

   

}
}
