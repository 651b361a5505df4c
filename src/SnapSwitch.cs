/*
 * Shows snapBtn when MainView raises its editor-mode event and hides it on the testing-mode event.
 * The subscriptions are held only while this component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class SnapSwitch : MonoBehaviour {

	public GameObject snapBtn;
	public Button btn;
	// Use this for initialization
	void OnEnable () {
		MainView.IsEditorModeEvent += new MainView.EditorMode (showSnapBtn);
		MainView.IsTestingModeEvent += new MainView.TestingMode (hideSnapBtn);
	}
	
	
	void OnDisable(){
		// Removing a freshly created delegate still works, because delegates for the same instance
		// method compare equal.
		MainView.IsEditorModeEvent -= new MainView.EditorMode (showSnapBtn);
		MainView.IsTestingModeEvent -= new MainView.TestingMode (hideSnapBtn);
	}
	
	void showSnapBtn(){
		snapBtn.SetActive (true);
	}
	
	void hideSnapBtn(){
		snapBtn.SetActive (false);
	}
	public Sprite[] snapBtnSkin;

	public void SnapOnOrOff(){
	}

}
