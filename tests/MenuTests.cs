/*
 * Checks level 2's main menu through the host: record and gold labels from PlayerPrefs, the music
 * toggle, tab panels and colours, car selection and purchase, garage colours, the turning showroom
 * car and the track list. Part reads a colour straight from a named object's shared material, with
 * _Color as the default property.
 */
using UnityEngine;
using Xunit;

// Level 2: the main menu.
public class MenuTests : GameTest
{
	/// <summary>
	/// Pressed is the colour a tab takes when clicked; the other tabs go back to White.
	/// </summary>
	const string White = "RGBA(1.000, 1.000, 1.000, 1.000)", Pressed = "RGBA(1.000, 0.600, 0.200, 1.000)";

	static Color Part(string part, string property = "_Color") => GameObject.Find(part).renderer.sharedMaterial.GetColor(property);

	[Fact]
	public void LabelsShowTheSavedRecordsAndGold()
	{
		PlayerPrefs.SetString("Track1BestTimeText", "0:42");
		PlayerPrefs.SetFloat("ArenaDriftPoint", 1500);
		PlayerPrefs.SetFloat("CurrentGold", 250);
		Run("load 2", "wait 0.1");
		Assert.Equal("Best time : [ff9a19]0:42", Get("BestTime", "text"));
		Assert.Equal("Best Drift : [ff9a19]1500", Get("BestDriftLabel", "text"));
		Assert.Equal("[ff9a19]Gold : 250", Get("CurrentGold", "text"));
		Assert.Equal("[ff9a19]Gold : 250", Get("CarSelectCurrentGold", "text"));
	}

	[Fact]
	public void MusicToggleHoldsAtTheNextVisit()
	{
		Assert.Contains("MenuMusic plays", Run("load 2", "wait 0.1"));
		Run("send SoundButton OnClick");
		Assert.Equal("False", Get("MenuMusic", "isPlaying"));
		Assert.Equal("sound_icon_close", Get("MusicIcon", "spriteName"));
		// Once turned off, the music stays off when the menu loads again.
		Assert.DoesNotContain("MenuMusic plays", Run("load 2", "wait 0.1"));
		Run("send SoundButton OnClick");
		Assert.Equal("True", Get("MenuMusic", "isPlaying"));
		Assert.Equal("sound_icon", Get("MusicIcon", "spriteName"));
	}

	[Fact]
	public void EachTabShowsItsPanelAndTakesItsPressedColour()
	{
		Run("load 2", "wait 0.1", "send OptionButton OnClick");
		Active(true, "OptionMenuGUI", "BgImage");
		Active(false, "TrackMenu", "CarSelect", "CarSelectMenuGUI", "GarageMenuGUI", "ShopMenuGUI");
		Assert.Equal(Pressed, Get("OptionButton", "defaultColor"));
		Run("send GarageButton OnClick");
		Active(true, "GarageMenuGUI", "CarSelect");
		Active(false, "OptionMenuGUI", "BgImage", "TrackMenu", "CarSelectMenuGUI", "MyColorPalet");
		Assert.Equal(Pressed, Get("GarageButton", "defaultColor"));
		Assert.Equal(White, Get("OptionButton", "defaultColor"));
		Run("send CarButton OnClick");
		Active(true, "CarSelectMenuGUI");
		Active(false, "GarageMenuGUI");
		Run("send ShopButton OnClick", "send Buy20Gold OnClick");
		// Buy20Gold opens MessageMenu over the shop, and CloseButton below hides it again.
		Active(true, "ShopMenuGUI", "BgImage", "MessageMenu");
		Active(false, "CarSelect", "CarSelectMenuGUI");
		Run("send CloseButton OnClick", "send TrackButton OnClick");
		Active(false, "MessageMenu", "ShopMenuGUI");
		Active(true, "TrackMenu");
		Assert.Equal(Pressed, Get("TrackButton", "defaultColor"));
		Assert.Equal(White, Get("CarButton", "defaultColor"));
	}

	[Fact]
	public void CarSelectStepsThroughTheCarsAndBuysWithGold()
	{
		PlayerPrefs.SetInt("SelectedCar", 1);
		PlayerPrefs.SetFloat("CurrentGold", 500);
		Run("load 2", "wait 0.1", "send CarButton OnClick");
		Active(true, "Car1", "SelectCarButton");
		Active(false, "Car0", "Car2", "BuyCarButton");
		Assert.Equal("Price: Free", Get("PriceLabel", "text"));
		Assert.Equal("0.625", Get("SpeedSlider", "value"));
		// From Car1 two steps right stop at Car2, and later three steps left from Car2 stop at
		// Car0, so the list does not wrap.
		Run("send CarRight OnClick", "send CarRight OnClick");
		Active(true, "Car2", "BuyCarButton");
		Active(false, "Car1", "SelectCarButton");
		Assert.Equal("Price: 500", Get("PriceLabel", "text"));
		Assert.Equal("0.7", Get("AccSlider", "value"));
		Assert.Equal("0.75", Get("SuspenSlider", "value"));
		// Gold equal to the price of 500 is not enough: the message shows and gold stays 500; with
		// 501 the purchase goes through and 1 remains, shown as 01.
		Run("send BuyCarButton OnClick");
		Active(true, "MessageCarSelect", "BuyCarButton");
		Assert.Equal("[ff9a19]Gold : 500", Get("CarSelectCurrentGold", "text"));
		PlayerPrefs.SetFloat("CurrentGold", 501);
		Run("send BuyCarButton OnClick");
		Active(true, "SelectCarButton");
		Assert.Equal("[ff9a19]Gold : 01", Get("CurrentGold", "text"));
		Assert.Equal("[ff9a19]Gold : 01", Get("CarSelectCurrentGold", "text"));
		Assert.Equal(1, PlayerPrefs.GetInt("BuyCar2"));
		Run("send CarLeft OnClick", "send CarLeft OnClick", "send CarLeft OnClick");
		Active(true, "Car0");
		Active(false, "Car1", "Car2", "MessageCarSelect");
		Run("send SelectCarButton OnClick");
		// The default of 9 shows that 0 was really saved.
		Assert.Equal(0, PlayerPrefs.GetInt("SelectedCar", 9));
		Active(true, "TrackMenu");
		// After a car is chosen, TrackButton takes a colour other than Pressed.
		Assert.Equal("RGBA(1.000, 0.400, 0.400, 1.000)", Get("TrackButton", "defaultColor"));
	}

	[Fact]
	public void GarageColoursAreTriedCancelledAndSaved()
	{
		Run("load 2", "wait 0.1", "send GarageButton OnClick", "send BodyButton OnClick");
		Active(true, "MyColorPalet");
		Assert.Equal("Body Color", Get("MyColorPaletInfoText", "text"));
		Run("send Red OnClick");
		Assert.Equal(new Color(1, 0, 0, 1), Part("Car_Body"));
		Assert.Equal(new Color(0.5f, 0, 0, 1), Part("Car_Body", "_ReflectColor"));
		// Cancel restores the body to white before the rim palette opens.
		Run("send ModifyCancel OnClick", "send JantButton OnClick");
		Assert.Equal(new Color(1, 1, 1, 1), Part("Car_Body"));
		Assert.Equal("Rim Color", Get("MyColorPaletInfoText", "text"));
		Run("send DiskButton OnClick", "send Blue OnClick", "send ModifyOk OnClick");
		Assert.Equal("Disc Color", Get("MyColorPaletInfoText", "text"));
		// Six entries, each with four channels split by one letter: the body, rim and disc colours
		// (b, j, d), then their reflect colours (w, y, z), each half of the picked colour, so blue
		// 0,0,1 gives 0,0,0.5 for the disc.
		Assert.Equal("1b1b1b1,1j1j1j1,0d0d1d1,0.5w0.5w0.5w1,0.5y0.5y0.5y1,0z0z0.5z1,", PlayerPrefs.GetString("CarStyle0"));
	}

	[Fact]
	public void SavedCarStyleIsAppliedInTheShowroomAndTheRace()
	{
		PlayerPrefs.SetInt("SelectedCar", 2);
		// Red body, green rim, blue disc and black reflections, in the format traced in the test
		// above.
		PlayerPrefs.SetString("CarStyle2", "1b0b0b1,0j1j0j1,0d0d1d1,0w0w0w1,0y0y0y1,0z0z0z1,");
		Run("load 2", "wait 0.1", "send CarButton OnClick");
		Assert.Equal(new Color(1, 0, 0, 1), Part("Car_Body"));
		Assert.Equal(new Color(0, 1, 0, 1), Part("Jant"));
		Assert.Equal(new Color(0, 0, 1, 1), Part("Disk"));
		Assert.Equal(new Color(0, 0, 0, 1), Part("Disk", "_ReflectColor"));
		Run("load 4", "wait 0.1");
		Active(true, "Car2");
		Assert.Equal(new Color(1, 0, 0, 1), Part("Car_Body"));
		PlayerPrefs.SetInt("SelectedCar", 1);
		Run("load 4", "wait 0.1");
		Active(true, "Car1");
		// Car1 has no saved style, so its body stays white.
		Assert.Equal(new Color(1, 1, 1, 1), Part("Car_Body"));
	}

	[Fact]
	public void ShowroomCarTurnsTenDegreesASecond()
	{
		Run("load 2", "wait 0.1", "send CarButton OnClick");
		float before = GameObject.Find("Car0").transform.localEulerAngles.y;
		Run("wait 1");
		// One second of turning adds 10 degrees, checked to two decimals.
		Assert.Equal(10, GameObject.Find("Car0").transform.localEulerAngles.y - before, 2);
	}

	[Fact]
	public void TrackListStepsAndStartsTheRaceOrTheArena()
	{
		Run("load 2", "wait 0.1", "send NextTrack OnClick", "send NextTrack OnClick");
		Active(true, "ArenaPanel");
		Active(false, "Track1Panel");
		// Two steps forward from Track1 reach the arena panel, and two steps back return to it.
		Run("send LastTrack OnClick", "send LastTrack OnClick");
		Active(true, "Track1Panel");
		Active(false, "ArenaPanel");
		// Nothing loads within 1.3 s of the click; the next 0.2 s loads level 1 and then level 4.
		Assert.DoesNotContain("Level", Run("send StartTrack1 OnClick", "wait 1.3"));
		Assert.Contains("Level 1\nLevel 4", Run("wait 0.2"));
		// The arena follows the same path, level 1 and then level 5.
		Assert.Contains("Level 1\nLevel 5", Run("load 2", "wait 0.1", "send NextTrack OnClick", "send StartArena OnClick", "wait 1.5"));
	}
}
