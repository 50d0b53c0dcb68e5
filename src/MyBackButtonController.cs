/*
 * On Escape or Backspace, the action depends on the scene index captured at Start. In scene 0 it
 * opens the quit prompt, whose Yes and No buttons quit the app or hide the prompt. In scene 2 it
 * sets MyStatic.LoadingScene to 0 and loads scene 1. Other scenes ignore the keys.
 */
using UnityEngine;

public class MyBackButtonController : MonoBehaviour {
	
	private int SelectedMenu;
	
	public GameObject QuitMenu;
	
	// Use this for initialization
	void Start () {
		// This is read once, so the component assumes the scene does not change while it is alive.
		SelectedMenu = Application.loadedLevel;
	}
	
	public void Yes(){
		Application.Quit();
	}
	
	public void No(){
		QuitMenu.SetActive(false);
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape) || Input.GetKeyDown(KeyCode.Backspace)) {
		
			switch(SelectedMenu){
			
			case 0:
				QuitMenu.SetActive(true);
				break;
			case 2:
				MyStatic.LoadingScene = 0;
				Application.LoadLevel(1);
				break;
			}
		}
	}
}
