/*
 * Fails the level when this trigger touches the bike collider named 3DBikeCol, first switching the
 * rider to physics and a 3D body; opponents and layer 22 are ignored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class collisionTestForSward : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter(Collider col) {
		
		if (col.transform.tag == "Opponent" || transform.tag == "Opponent" || col.transform.name == "OpponentBike" || col.gameObject.layer == 22)
        {

            return;
        }
		if (col.transform.name == "3DBikeCol")
        {

            print("++++++++++++++++++++++++++++++++++++++++++");
			RBike.obj.ConvertAnimToPhyChar();
			RBike.obj.ConvertBodyTo3D();
			// The level editor's fail path is used whenever its instance exists, otherwise the
			// game's.
			if (LevelEditorController.instance)
				LevelEditorController.NotifyLevelFail();
			else
				GameController.NotifyLevelFail();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
