/*
 * Finish-line trigger: a collider named BikeCollisionBody reports completion at this position, to
 * LevelEditorController when isEditor is set, otherwise to GameController unless tagged Opponent.
 * Each path first checks that its isLevelCompleted flag is false.
 */
using UnityEngine;

public class LevelFinishTrigger : MonoBehaviour
{
    public bool isEditor;
    void Start()
    {
    }

    void OnTriggerEnter2D(Collider2D colInfo)
    {
        if (isEditor)
        {
            if (colInfo.name == "BikeCollisionBody" && LevelEditorController.isLevelCompleted == false)
            {
                BikeUpgrade.Instance.Bike.gameObject.SetActive(true);
                // In tutorial help mode the finish advances the help steps instead of completing
                // the level.
                if (Tutorialhelp.Obj && Tutorialhelp.HelpMode)
                {
                    Tutorialhelp.Helpcount++;
                    Tutorialhelp.Obj.Nexthelp();
                }
                else
                {
                    LevelEditorController.NotifyLevelComplete(transform.position);
                }
            }

        }
        else if (colInfo.name == "BikeCollisionBody" && colInfo.tag != "Opponent" && GameController.isLevelCompleted == false)
            GameController.NotifyLevelComplete(transform.position);
    }
}
