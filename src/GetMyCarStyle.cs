/*
 * Reads a car's saved paint from PlayerPrefs and applies it to the Car_Body, Jant and Disk
 * materials found in the scene. GetMyColor turns the stored string into six colours in a fixed
 * order: three main colours followed by three reflection colours.
 */
using UnityEngine;

public class GetMyCarStyle : MonoBehaviour {

	
	public void UpdateCarStyle(int selection)
	{
			// Find only returns active objects, so these are parts of whichever car is active.
			Material Car_Body_Material=GameObject.Find("Car_Body").renderer.sharedMaterial;
			Material Jant_Material     =GameObject.Find("Jant").renderer.sharedMaterial;
			Material Disk_Material     =GameObject.Find("Disk").renderer.sharedMaterial;

			// The "null" default means nothing has been saved, and the materials keep their
			// current colours.
			string mystyle=PlayerPrefs.GetString("CarStyle"+selection,"null");

			if(mystyle!="null")
			{
			Color[] mycolors=GetMyColor(mystyle);
			Car_Body_Material.color=mycolors[0];
			Jant_Material.color=mycolors[1];
			Disk_Material.color=mycolors[2];
			Car_Body_Material.SetColor("_ReflectColor",mycolors[3]);
			Jant_Material.SetColor("_ReflectColor", mycolors[4]);
			Disk_Material.SetColor("_ReflectColor", mycolors[5]);			
			}
	}
	
	/// <summary>
	/// For example, "1b0.5b0b1,0j0j0j1," puts (1,0.5,0,1) in slot 0 and (0,0,0,1) in slot 1. The
	/// trailing empty piece splits to one part and is skipped.
	/// </summary>
	public Color[] GetMyColor(string message)
		{
		string[] mycolorcount = message.Split(new char[] { ',' });
		
			Color mycolor= Color.white;
			Color[] colors = new Color[6];
	
		foreach (string mycolors in mycolorcount)
		{
			float fr=0;
			float fg=0;
			float fb=0;
			float fa=0;
			
			// A piece without this letter splits into one part and is left for the other letters.
			string[] substrings = mycolors.Split(new char[] { 'b' });
			if(substrings.Length > 1)
			{	
			fr= float.Parse(substrings[0]);
			fg= float.Parse(substrings[1]);
			fb= float.Parse(substrings[2]);
			fa= float.Parse(substrings[3]);
			mycolor=new Color(fr, fg, fb,fa);
			colors[0]=mycolor;
			}
	
			substrings = mycolors.Split(new char[] { 'j' });
			if(substrings.Length > 1)
			{	
			fr= float.Parse(substrings[0]);
			fg= float.Parse(substrings[1]);
			fb= float.Parse(substrings[2]);
			fa= float.Parse(substrings[3]);
			mycolor=new Color(fr, fg, fb,fa);
			colors[1]=mycolor;
			}
			
			substrings = mycolors.Split(new char[] { 'd' });
			if(substrings.Length > 1)
			{	
			fr= float.Parse(substrings[0]);
			fg= float.Parse(substrings[1]);
			fb= float.Parse(substrings[2]);
			fa= float.Parse(substrings[3]);
			mycolor=new Color(fr, fg, fb,fa);
			colors[2]=mycolor;
			}
			
			substrings = mycolors.Split(new char[] { 'w' });
			if(substrings.Length > 1)
			{	
			fr= float.Parse(substrings[0]);
			fg= float.Parse(substrings[1]);
			fb= float.Parse(substrings[2]);
			fa= float.Parse(substrings[3]);
			mycolor=new Color(fr, fg, fb,fa);
			colors[3]=mycolor;
			}
			
			
			substrings = mycolors.Split(new char[] { 'y' });
			if(substrings.Length > 1)
			{	
			fr= float.Parse(substrings[0]);
			fg= float.Parse(substrings[1]);
			fb= float.Parse(substrings[2]);
			fa= float.Parse(substrings[3]);
			mycolor=new Color(fr, fg, fb,fa);
			colors[4]=mycolor;
			}
			

			substrings = mycolors.Split(new char[] { 'z' });
			if(substrings.Length > 1)
			{	
			fr= float.Parse(substrings[0]);
			fg= float.Parse(substrings[1]);
			fb= float.Parse(substrings[2]);
			fa= float.Parse(substrings[3]);
			mycolor=new Color(fr, fg, fb,fa);
			colors[5]=mycolor;
			}

		}
		
		return colors;
		}

}
