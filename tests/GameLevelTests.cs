/*
 * Plays one level end to end: a key is collected through its 3D trigger, then the bike body enters
 * the finish's 2D trigger, and two seconds of engine time let the completion panel appear before
 * the asserts run.
 */
using UnityEngine;
using Xunit;

public class GameLevelTests
{
    [Fact]
    public void KeysAndFinishCompleteTheLevel()
    {
        Scene.Reset();
        Scene.Game g = Scene.BuildGame();
        var key = Scene.Add<keyCollected>("Key", g.root);
        key.particleEffect = Scene.Obj("Effect");
        Scene.Load(g.root);

        key.SendMessage("OnTriggerEnter", g.bikeCollider);
        g.Finish.SendMessage("OnTriggerEnter2D", g.bikeBody);
        Engine.Run(2f);

        Assert.True(GameController.isLevelCompleted);
        Assert.True(g.complete.gameObject.activeSelf);
        // For the same level, keys are read at index 1 but the score is read at index 0, and
        // world-A progress rises from its default of 1 to 2.
        Assert.Equal(1, PlayerPrefs.GetInt(StoreManager.KeysAccheivedInLevel[1]));
        Assert.Equal(StoreManager.LevelScores_KingOfBikes[0], StoreManager.GetCoins());
        Assert.Equal(2, PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wa_Unlocked, 1));
        Assert.True(g.complete.keysGained1.activeSelf);
        Assert.False(g.complete.keysGained2.activeSelf);

        g.complete.NextLevel();
        Assert.Equal("LoadingScene", Application.loadedLevelName);
        Assert.Equal("MENU_BIKEMASTER", StaticVariables._SceneToLoad);
        Assert.Empty(Scene.Thrown);
    }
}
