/*
 * Every frame it shows the car speed scaled by 1.4 and fades the sprite's red channel at 0.99 per
 * second while above top speed, then restores it afterwards.
 */
using UnityEngine;

public class KM : MonoBehaviour {
    public UILabel LB;
	public UISprite G;
	float NossVolume=1;
	
    void Update()
    {
        LB.text =(MyStatic.carspeed*1.4).ToString("00");

		if(MyStatic.carspeed >MyStatic.TopSpeed && NossVolume >=0)
		{
			NossVolume-=0.99f*Time.deltaTime;
			G.color=new Color(NossVolume,1,1,1);
		}
		else if(NossVolume <1)
		{
			NossVolume+=0.99f*Time.deltaTime;
			G.color=new Color(NossVolume,1,1,1);
		}
    }
}
