/*
 * Shows a scaling pop-up label for each drift score, adds the scored points to
 * MyStatic.DriftPoint, and can pass a marker value to the PerfectPoint object's own copy of this
 * component. ReverseText later slides the label away and shrinks it.
 */
using UnityEngine;
using System.Collections;

public class DriftPointText : MonoBehaviour {
	public UILabel DriftText;
	public TweenScale TextAnime;
	public TweenPosition TextPos;
	bool animstart;
	Vector3 FirstPos;
	public UILabel DriftPointShowArena;
    public Timer myTimer;

	GameObject DriftTextPerfectObj;
	DriftPointText PerfectText;
	
	
	void Awake(){
		DriftTextPerfectObj=GameObject.Find("PerfectPoint");
		PerfectText=DriftTextPerfectObj.GetComponent<DriftPointText>();
		FirstPos=transform.position;
		}
	public void DriftPointTextShow(float[] v){
		// v[0] is scaled by 1000: 0.25 becomes 250, and with combo 2 the label shows 500 with an
		// x2 suffix.
		float ptholder = v[0]*1000f;
		// The check uses the score before the combo multiplier.
		if(ptholder>200){
			// 9999.1 marks a perfect call; skipping it here keeps the perfect label from calling
			// itself again.
			if(v[0]!=9999.1f){
			float[] perfect=new float[2];
			perfect[0]=9999.1f;
			perfect[1]=0f;
			PerfectText.DriftPointTextShow(perfect);
			}
		}
	 

		if(v[0]!=9999.1f){
		int combo= (int)v[1];
		MyStatic.DriftErrorPoint=false;
		if(combo>0){
			ptholder*=combo;
			DriftText.text=ptholder.ToString("00")+"[ff0000]x"+combo;
			}else{
			DriftText.text=ptholder.ToString("00")+"+n";
			}
		TextAnime.delay=0;
		MyStatic.DriftPoint+=ptholder;
		if(DriftPointShowArena){
			myTimer.AddSecond();
			DriftPointShowArena.text="PT:"+MyStatic.DriftPoint.ToString("00");
			}
		}else{
		    // The marker case adds no points and only pops up the label after a one-second delay.
		    TextAnime.delay=1;
			TextAnime.duration=0.4f;
		}
		// Moves the label back to its starting spot, because the TextPos tween moves it.
		transform.position=FirstPos;
		animstart=true;
		DriftText.gameObject.SetActive(true);
		TextAnime.from=Vector3.zero;
		TextAnime.to=Vector3.one;
		TextAnime.enabled=true;
		TextAnime.ResetToBeginning();
	}
	public void ReverseText(){
		if(animstart){
			animstart=false;
			TextPos.enabled=true;
			TextPos.ResetToBeginning();
			StartCoroutine(ReverseTextW());
		}
	}
	IEnumerator ReverseTextW(){
		yield return new WaitForSeconds(1f);
		TextAnime.from=Vector3.one;
		TextAnime.to=Vector3.zero;
		TextAnime.delay=0;
		TextAnime.enabled=true;
		TextAnime.ResetToBeginning();
	}
}
