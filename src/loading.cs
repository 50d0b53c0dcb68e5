using UnityEngine;

public class loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Opens whichever scene the caller stored in MyStatic.LoadingScene.
		Application.LoadLevel (MyStatic.LoadingScene);
	}
}
