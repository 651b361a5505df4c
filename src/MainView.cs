/*
 * Switches between edit and test modes: the static nowinTestMode flag is set before the matching
 * static event is raised, so handlers can read it. gotoEditScene only enters edit mode; an event
 * with no subscribers is skipped.
 */
using UnityEngine;

public class MainView : MonoBehaviour
{
    public static MainView mee;
    public static bool nowinTestMode;
    public delegate void EditorMode();
    public delegate void TestingMode();
    public static event EditorMode IsEditorModeEvent;
    public static event TestingMode IsTestingModeEvent;

    void Awake()
    {
        mee = this;
    }

    public void EditMode()
    {
        nowinTestMode = false;
        IsEditorModeEvent?.Invoke();
    }

    public void TestMode()
    {
        nowinTestMode = true;
        IsTestingModeEvent?.Invoke();
    }

    public void gotoEditScene()
    {
        EditMode();
    }
}
