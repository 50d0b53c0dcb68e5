/*
 * Restores the saved language on Awake, defaulting to English. ChangeLanguage toggles between
 * English and Turkish and saves each choice.
 */
using UnityEngine;

public class MyI18N : MonoBehaviour
{
	[AddComponentMenu("NGUI/Interaction/Language Selection")]
	void Awake ()
	{
		string Language = PlayerPrefs.GetString ("Language", "English");
		
		Localization.language = Language;
	}
	
	public void ChangeLanguage(){
		string Language = PlayerPrefs.GetString ("Language", "English");
		// Any saved value other than "English" switches back to English.
		if (Language == "English") {
			Localization.language = "Turkish";
			PlayerPrefs.SetString ("Language", "Turkish");
		} else {
			Localization.language = "English";	
			PlayerPrefs.SetString ("Language", "English");
			
		}
	}
}
