using UnityEngine;
using Xunit;

public class BootTests : AppTest
{
    // start -> Main -> the launcher's action -> Home, where SceneManager builds the chosen scene.
    [Theory]
    [InlineData("0", SceneManager.SceneTypePrefabs.movie, null)]
    [InlineData("1", SceneManager.SceneTypePrefabs.player, PlayerType.Player3D)]
    [InlineData("2", SceneManager.SceneTypePrefabs.player, PlayerType.Player3603D)]
    [InlineData("3", SceneManager.SceneTypePrefabs.player, PlayerType.Player360)]
    [InlineData("x", SceneManager.SceneTypePrefabs.detail, null)]
    public void LaunchActionPicksTheScene(string action, SceneManager.SceneTypePrefabs expected, PlayerType? player)
    {
        // An unknown action leaves the scene type as it was.
        SceneManager._sceneType = action == "x" ? SceneManager.SceneTypePrefabs.detail : SceneManager.SceneTypePrefabs.unknown;
        PlayerMain.playertype = PlayerType.Player3D;
        Scenes.Start(action);
        RunUntil(() => Engine.log.Contains("CreatScenePrefab2" + expected));

        Assert.Equal("Home", Engine.loadedLevelName);
        Assert.Equal(expected, SceneManager.instance.currentScene);
        // The native side now talks to the Home scene's receiver.
        Assert.Equal("VelbebexMsgReciver", Device.inputManagerObject);
        if (player.HasValue) Assert.Equal(player.Value, PlayerMain.playertype);
        GameObject scene = SceneManager.instance.CurrentGameObject;
        if (expected == SceneManager.SceneTypePrefabs.player)
        {
            // The player replaces the lobby's common Home object.
            Assert.Null(GameObject.Find("Home(Clone)"));
        }
        else
        {
            Assert.Equal("UI Root", scene.transform.parent.name);
            Assert.Equal("Home(Clone)", scene.transform.parent.parent.name);
        }
    }
}
