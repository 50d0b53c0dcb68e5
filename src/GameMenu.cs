/*
 * Runs the main menu: it switches which panels are visible, lets the player step through a car
 * list, buy cars with gold and repaint the shown car, and launches races after a short delay.
 * Purchases, gold, the chosen car and sound state are all kept in PlayerPrefs, so the menu reads
 * them back each time it opens. The field selection is shared by the car browser, buying, and the
 * saving of paint under "CarStyle" plus the index. ColorChangeObject must run before ColorPalet,
 * ModifyCancel or ModifyOkey, because it sets the materials and the colour snapshot those methods
 * use.
 */
using UnityEngine;

public class GameMenu : MonoBehaviour {

public GameObject SelectedCar;
public GameObject BgImage;
public GameObject CarSelect;
public GameObject TrackMenu;
public GameObject CarSelectMenuGUI;
public GameObject GarageMenuGUI;
public GameObject OptionMenuGUI;
public GameObject ShopMenuGUI;
public UILabel BestTime;
public UILabel CurrentGold;
public AudioSource MenuMusic;
public UILabel BestDriftLabel;
public UISprite MusicIcon;
public UIButton TrackButton;
public UIButton CarButton;
public UIButton GarageButton;
public UIButton OptionButton;
public UISlider SpeedSlider;
public UISlider AccSlider;
public UISlider SuspenSlider;
public UILabel CarSelectCurrentGold;
public GameObject[] CarList;
/// <summary>
/// Index into CarList of the car shown now; it is also the suffix of the BuyCar and CarStyle keys.
/// </summary>
private int selection;
/// <summary>
/// Looked up by name in CarSelectMenu, after the car select panel is made active.
/// </summary>
private UILabel PriceLabel;
public GameObject SelectCarButton;
public GameObject BuyCarButton;
public GameObject MessageCarSelect;
public GameObject MyColorPalet;
public UILabel MyColorPaletInfoText;
private GetMyCarStyle mstyle;
private Material SelectedMaterial;


private int CarPrice;
/// <summary>
/// Shared materials of the shown car's parts, so colour edits reach every renderer that uses them.
/// </summary>
private Material BackBodyMaterial;
private Material BackDiskMaterial;
private Material BackJantMaterial;
/// <summary>
/// Colour snapshot restored by ModifyCancel. An alpha of 0 on BodyColor means no snapshot has been
/// taken yet.
/// </summary>
private Color BodyColor;
private Color DiskColor;
private Color JantColor;
private Color RBodyColor;
private Color RDiskColor;
private Color RJantColor;


	
	void  Start (){
	 SoundInfo.Track1SoundInfoShown=false;
	 SoundInfo.ArenaSoundInfoShown=false;
	 // The bracketed hex tag colours the value text in the label, and "00:00" is shown when no
	 // best time is stored.
	 BestTime.text=Localization.Get("Besttime")+" : [ff9a19]"+PlayerPrefs.GetString("Track1BestTimeText","00:00");
	 float bestdriftPoint=PlayerPrefs.GetFloat("ArenaDriftPoint",0.0f);
	 // Rounds to a whole number of at least two digits, so 7.6 becomes "08".
	 BestDriftLabel.text=Localization.Get("BestDrift")+" : [ff9a19]"+bestdriftPoint.ToString("00");
	 GoldSet();
	 // A stored 0, which is also the default, means music on; ToggleMenuSound stores 1 when
	 // muting.
	 if(PlayerPrefs.GetInt("menu_sound",0)==0)
	 MenuSoundStart();
	 else
	 MenuSoundStop();
	}

public void GoldSet()
{
	CurrentGold.text="[ff9a19]"+Localization.Get("Gold")+" : "+PlayerPrefs.GetFloat("CurrentGold").ToString("00");
	CarSelectCurrentGold.text=CurrentGold.text;
}

void StartGame(){
  // Invoke calls the method by its name after 1.4 seconds, so the string must match StartTrack1.
  Invoke("StartTrack1",1.4f);
}

void StartTrack1(){
// Stores 4 in the shared LoadingScene value before loading build index 1; the arena path stores 5.
MyStatic.LoadingScene=4;
Application.LoadLevel(1);
}

void StartTrackArena(){
MyStatic.LoadingScene=5;
Application.LoadLevel(1);
}


void StartGameArena(){
  Invoke("StartTrackArena",1.4f);
}

/// <summary>
/// Flips playback and saves the new state, so Start restores it on the next visit.
/// </summary>
public void ToggleMenuSound(){
if(MenuMusic.isPlaying)
{
MenuMusic.Stop();
PlayerPrefs.SetInt("menu_sound",1);
MusicIcon.spriteName="sound_icon_close";	
}
else
{
PlayerPrefs.SetInt("menu_sound",0);
MenuMusic.Play();	
MusicIcon.spriteName="sound_icon";	
}
}
public void MenuSoundStart()
{
MenuMusic.Play();	
MusicIcon.spriteName="sound_icon";	
}
public void MenuSoundStop()
{
MenuMusic.Stop();	
MusicIcon.spriteName="sound_icon_close";	
}
public void CarSelectMenu()
{
BgImage.SetActive(false);
TrackMenu.SetActive(false);
CarSelect.SetActive(true);
GarageMenuGUI.SetActive(false);
CarSelectMenuGUI.SetActive(true);
OptionMenuGUI.SetActive(false);
ShopMenuGUI.SetActive(false);

// Hides every car first, so only the stored choice is left visible.
NonSelection();
selection=PlayerPrefs.GetInt("SelectedCar",0);
CarList[selection].SetActive(true);
BuyControl(selection);
// GameObject.Find skips inactive objects, so this must come after CarSelectMenuGUI is activated,
// and before CarProperties, which writes to this label.
PriceLabel=GameObject.Find("PriceLabel").GetComponent<UILabel>();
CarProperties();
}


/// <summary>
/// Shows the stored car for painting and closes the colour palette that may be left open.
/// </summary>
public void CarGarageMenu()
{
NonSelection();
BgImage.SetActive(false);
TrackMenu.SetActive(false);
CarSelect.SetActive(true);
CarSelectMenuGUI.SetActive(false);
selection=PlayerPrefs.GetInt("SelectedCar",0);
CarList[selection].SetActive(true);	
MyColorPalet.SetActive(false);
selection=PlayerPrefs.GetInt("SelectedCar",0);
CarList[selection].SetActive(true);	
GarageMenuGUI.SetActive(true);
OptionMenuGUI.SetActive(false);
ShopMenuGUI.SetActive(false);

}

	
public void OptionMenu()
{
OptionMenuGUI.SetActive(true);
BgImage.SetActive(true);
TrackMenu.SetActive(false);
CarSelect.SetActive(false);
CarSelectMenuGUI.SetActive(false);
GarageMenuGUI.SetActive(false);
ShopMenuGUI.SetActive(false);

}
public void ShopMenu()
{
OptionMenuGUI.SetActive(false);
BgImage.SetActive(true);
TrackMenu.SetActive(false);
CarSelect.SetActive(false);
CarSelectMenuGUI.SetActive(false);
GarageMenuGUI.SetActive(false);
ShopMenuGUI.SetActive(true);

}
	
private void CarProperties()
{
// Reads stats from the car now shown; the slider and price updates are skipped if the car has no
// such component.
CARPROPERTIES carProp=CarList[selection].GetComponent<CARPROPERTIES>();
if(carProp)
{
// Casting to float keeps the fraction: Speed 180 with MaxSpeed 240 gives 0.75.
SpeedSlider.value=(float)carProp.Speed/carProp.MaxSpeed;
AccSlider.value=(float)carProp.Acc/carProp.MaxAcc;
SuspenSlider.value=(float)carProp.Suspension/carProp.MaxSuspension;

if(carProp.price==0)
PriceLabel.text=Localization.Get("Price")+": "+Localization.Get("Free");
else
{
PriceLabel.text=Localization.Get("Price")+": "+carProp.price.ToString();
// CarPrice is what BuyCar later charges for this car.
CarPrice=carProp.price;	
}
}

// The style component is fetched once and cached; it then applies any saved paint for this index.
if(!mstyle)
mstyle=gameObject.GetComponent<GetMyCarStyle>();

mstyle.UpdateCarStyle(selection);
}
public void TrackSelectMenu()
{
BgImage.SetActive(true);
TrackMenu.SetActive(true);
CarSelect.SetActive(false);
CarSelectMenuGUI.SetActive(false);
GarageMenuGUI.SetActive(false);
OptionMenuGUI.SetActive(false);
ShopMenuGUI.SetActive(false);

}

protected void NonSelection()
{
    foreach (GameObject car in CarList)
    {
        car.SetActive(false);
    }
	// Zeroing the alpha makes the next ColorChangeObject take a fresh snapshot of the newly shown
	// car.
	BodyColor.a=0;
}

/// <summary>
/// Cars 0 and 1 can always be selected; any other index needs BuyCar plus that index set to 1
/// before its select button shows instead of the buy button.
/// </summary>
private void BuyControl(int selection)
{
int buyCarStatu=PlayerPrefs.GetInt("BuyCar"+selection.ToString(),0);
if(buyCarStatu==0 && selection!=0 && selection!=1)
{
SelectCarButton.SetActive(false);
BuyCarButton.SetActive(true);
}
else if(selection==0 || selection==1 )
{
SelectCarButton.SetActive(true);
BuyCarButton.SetActive(false);
}
else
{
SelectCarButton.SetActive(true);
BuyCarButton.SetActive(false);
}
}

public void SelectedCarLeft ()
{

        // Stops at the first car; it also hides the message about too little gold.
        if (selection > 0)
        {

            NonSelection();
            selection = selection - 1;
            CarList[selection].SetActive(true);
            CarProperties();
			BuyControl(selection);
			MessageCarSelect.SetActive(false);
        }


}
public void SelectedCarRight()
{

        // Stops at the last index, so the index stays inside CarList.
        if (selection != CarList.Length - 1)
        {
            NonSelection();
            selection = selection + 1;
            CarList[selection].SetActive(true);
            CarProperties();
			BuyControl(selection);
			MessageCarSelect.SetActive(false);
        }

}

public void SelectedCarOk()
{
	// Saves the choice, opens track selection and gives the track button the default highlight.
	PlayerPrefs.SetInt("SelectedCar",selection);
	TrackSelectMenu();
	ChangeColoredButton(true);
}


public void BuyCar()
{
float mcurrentgold=PlayerPrefs.GetFloat("CurrentGold");
// Gold must be strictly greater than the price: 500 gold for a 500 car shows the message.
if(mcurrentgold>CarPrice)
{
PlayerPrefs.SetFloat("CurrentGold",(mcurrentgold-CarPrice));
// Marks the car as owned, then refreshes the buttons and the gold labels.
PlayerPrefs.SetInt("BuyCar"+selection.ToString(),1);
BuyControl(selection);
GoldSet();
}
else
MessageCarSelect.SetActive(true);
}
/// <summary>
/// Called by the body, rim or disc button, and picks the material from the clicked button's name.
/// </summary>
public void ColorChangeObject()
{
	// Inactive cars are skipped by Find, so these parts belong to the car now shown.
	BackBodyMaterial=GameObject.Find("Car_Body").renderer.sharedMaterial;
	BackJantMaterial=GameObject.Find("Jant").renderer.sharedMaterial;
	BackDiskMaterial=GameObject.Find("Disk").renderer.sharedMaterial;
	
	// The snapshot is taken once per shown car, so repeated part clicks keep the pre-edit colours.
	if(BodyColor.a==0)
	{
	BodyColor=BackBodyMaterial.color;
	DiskColor= BackDiskMaterial.color;
	JantColor= BackJantMaterial.color;
	
	RBodyColor= BackBodyMaterial.GetColor("_ReflectColor");
	RDiskColor=BackDiskMaterial.GetColor("_ReflectColor");
	RJantColor=BackJantMaterial.GetColor("_ReflectColor");
	}
	
	string mcolorstring=UIButton.current.name;
	
	
		if(mcolorstring=="BodyButton")
		{SelectedMaterial=BackBodyMaterial;MyColorPaletInfoText.text=Localization.Get("BodyColor");}
		else if(mcolorstring=="JantButton")
		{SelectedMaterial=BackJantMaterial;MyColorPaletInfoText.text=Localization.Get("RimColor");}
		else if(mcolorstring=="DiskButton")
		{SelectedMaterial=BackDiskMaterial;MyColorPaletInfoText.text=Localization.Get("DiscColor");}
	
	
	MyColorPalet.SetActive(true);
}
/// <summary>
/// The swatch's hover colour becomes the main colour and its pressed colour the reflection colour,
/// on the part picked last.
/// </summary>
public void ColorPalet(UIButtonColor mColors)
{
	SelectedMaterial.color=mColors.hover;
	SelectedMaterial.SetColor("_ReflectColor",mColors.pressed);
}

/// <summary>
/// Puts back the colours and reflection colours captured by ColorChangeObject.
/// </summary>
public void ModifyCancel()
{
	BackBodyMaterial.color =BodyColor;
	BackDiskMaterial.color=DiskColor;
	BackJantMaterial.color=JantColor;
	BackBodyMaterial.SetColor("_ReflectColor", RBodyColor);
	BackJantMaterial.SetColor("_ReflectColor", RJantColor);
	BackDiskMaterial.SetColor("_ReflectColor", RDiskColor);
}
/// <summary>
/// Parses the string built in ModifyOkey into six colours, matching each comma piece by its
/// separator letter; slots with no matching piece stay at the default all-zero Color.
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
public void ModifyOkey()
{
	
     // Reopening the garage hides the palette first; the current colours then become the new
     // snapshot.
     CarGarageMenu();
	
	BodyColor=BackBodyMaterial.color;
	DiskColor= BackDiskMaterial.color;
	JantColor= BackJantMaterial.color;
	RBodyColor= BackBodyMaterial.GetColor("_ReflectColor");
	RDiskColor=BackDiskMaterial.GetColor("_ReflectColor");
	RJantColor=BackJantMaterial.GetColor("_ReflectColor");
	
	// Builds six pieces in the fixed order b, j, d, w, y, z, each ending in a comma, so the stored
	// string ends in a comma.
	string MyColor=string.Empty;
	MyColor=MyColor+GetColorString(BodyColor,"b")+",";
	MyColor=MyColor+GetColorString(JantColor,"j")+",";
	MyColor=MyColor+GetColorString(DiskColor,"d")+",";
	MyColor=MyColor+GetColorString(RBodyColor,"w")+",";
	MyColor=MyColor+GetColorString(RJantColor,"y")+",";
	MyColor=MyColor+GetColorString(RDiskColor,"z")+",";

	PlayerPrefs.SetString("CarStyle"+selection,MyColor);
}

/// <summary>
/// Joins the four channels with the code letter: Color(1,0.5,0,1) with "b" gives "1b0.5b0b1".
/// </summary>
public string GetColorString(Color mcolor,string code)
	{
	return mcolor.r.ToString() + code + mcolor.g.ToString() + code + mcolor.b.ToString() + code +mcolor.a.ToString();
	}
	
	
/// <summary>
/// Resets all four buttons to white, then highlights either the track button with a reddish tint or
/// the button just clicked.
/// </summary>
public void ChangeColoredButton(bool DefaultButton=false)
{
TrackButton.defaultColor=Color.white;
CarButton.defaultColor=Color.white;
GarageButton.defaultColor=Color.white;
OptionButton.defaultColor=Color.white;

if(DefaultButton)
TrackButton.defaultColor=new Color(1,0.4f,0.4f,1);
else if(UIButton.current.name=="TrackButton")
TrackButton.defaultColor=TrackButton.pressed;
else if(UIButton.current.name=="CarButton")
CarButton.defaultColor=CarButton.pressed;
else if(UIButton.current.name=="GarageButton")
GarageButton.defaultColor=GarageButton.pressed;
else if(UIButton.current.name=="OptionButton")
OptionButton.defaultColor=OptionButton.pressed;
}

/// <summary>
/// Hides whatever object the UI event passes in.
/// </summary>
public void CloseParent(GameObject obj)
{
obj.SetActive(false);
}

}
