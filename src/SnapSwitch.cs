using UnityEngine;
using UnityEngine.UI;

public class SnapSwitch : MonoBehaviour {

	public GameObject snapBtn;
	public Button btn;
	// Use this for initialization
	void OnEnable () {
		// Subscriptions are paired with the removals in OnDisable so a disabled switch does not
		// react to mode changes.
		MainView.IsEditorModeEvent += new MainView.EditorMode (showShapBtn);
		MainView.IsTestingModeEvent += new MainView.TestingMode (hideShapBtn);
	}
	
	
	void OnDisable(){
		// Removing a new delegate still works because delegate equality compares target and
		// method.
		MainView.IsEditorModeEvent -= new MainView.EditorMode (showShapBtn);
		MainView.IsTestingModeEvent -= new MainView.TestingMode (hideShapBtn);
	}
	
	void showShapBtn(){
		snapBtn.SetActive (true);
	}
	
	void hideShapBtn(){
		snapBtn.SetActive (false);
	}
	public Sprite[] snapBtnSkin;

	public void SnapOnOrOff(){
	}

}
