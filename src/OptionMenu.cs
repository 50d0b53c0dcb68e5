/*
 * Drives the in-race pause menu and the input settings panel. Paused and Resume mirror each other
 * through MyStatic.StartGame: countdown 0 becomes 4 and running 1 becomes 3 while paused, and
 * Resume maps them back. Both methods also toggle time scale, audio and the throttle object. The
 * sensitivity setting and control scheme are saved to PlayerPrefs.
 */
using UnityEngine;

public class OptionMenu : MonoBehaviour {
	
	public GameObject PauseMenu;
	public GameObject InputController;
	public GameObject PowerMeter;
	public GameObject Accelerator;
	public GameObject Throtle;
	
	public UISlider SensevitySlider;
	
	public UIButton Arrow;
	public UIButton Acc;

	public void Paused(){
		// Pausing works only during the countdown or the race, so a finished game (2) or an
		// already paused one is left alone.
		if (MyStatic.StartGame == 1 || MyStatic.StartGame == 0) {
			PauseMenu.SetActive(true);
			Throtle.SetActive(false);
			
			if(MyStatic.StartGame == 0)
				MyStatic.StartGame = 4;
			else
				MyStatic.StartGame = 3;		
			Time.timeScale = 0F;
			AudioListener.pause = true;
		}
		

	}
	
	public void ReturnPauseMenu(){
		InputController.SetActive (false);
		PauseMenu.SetActive (true);
	}
	
	public void QuitMenu(){
		// Invoke uses scaled time, so time must run again before the delayed call can fire.
		Time.timeScale = 1F;
		Invoke ("QuitMainMenus", 0.5F);

	}
	
	public void QuitMainMenus(){

		{
			AudioListener.pause = false;
			
			// Scene 1 is loaded with LoadingScene set to 2, the same hand-off
			// MyBackButtonController uses with 0.
			MyStatic.LoadingScene = 2;
			Application.LoadLevel(1);
		}
	}
	
	public void ShowControllerMenu(){
		InputController.SetActive (true);
		PauseMenu.SetActive (false);
		SensevitySlider.value = MyStatic.sensevity;
	}
	
	public void LoadingDefaultParameters(){
		// The slider falls back to 0.5 when no sensitivity has been saved.
		SensevitySlider.value = PlayerPrefs.GetFloat ("InputControllerSensevity", 0.5F);
		
	}
	
	public void SetInputSensevity(){
		// UIProgressBar.current is the slider whose change callback is running.
		MyStatic.sensevity = UIProgressBar.current.value;
		PlayerPrefs.SetFloat ("InputControllerSensevity", MyStatic.sensevity);
	}
	
	public void InputAcceleratorActive(){
		// The InputController key stores 1 for the accelerator scheme and 0 for the arrow scheme.
		PlayerPrefs.SetInt ("InputController", 1);

	}
	public void InputArrowActive(){
		PlayerPrefs.SetInt ("InputController", 0);

	}
	
	public void ChangeColoredButton(){
		// The clicked button is identified by its object name. The chosen one takes Acc's pressed
		// colour and the other turns white.
		if (UIButton.current.name == "Acc") {
			
			Acc.defaultColor = Acc.pressed;
			Arrow.defaultColor = Color.white;
		}
		if (UIButton.current.name == "Arrow") {
			Acc.defaultColor = Color.white;
			Arrow.defaultColor = Acc.pressed;
		}
	}
	
	public void Resume(){
		if (MyStatic.StartGame == 3 || MyStatic.StartGame == 4) {
			PauseMenu.SetActive(false);
			Throtle.SetActive(true);
			if(MyStatic.StartGame == 4)
				MyStatic.StartGame = 0;
			else 
				MyStatic.StartGame = 1;
			Time.timeScale = 1F;
			AudioListener.pause = false;
		}
	}
}
