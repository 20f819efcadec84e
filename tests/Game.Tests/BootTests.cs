// Boots the game through the Player's host, from the launch scene, as the start does.
using Xunit;

// The engine is one per process: tests that boot the game run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BootTests
{
    [Fact]
    public void LaunchLoadsTheStartSceneThroughFrameworkInit()
    {
        var host = TestGame.Boot();
        Assert.True(host.Until(() => StartHUDControl.Instance != null, 5));
        var show = host.Execute("show").Replace("\r", "");
        // GameStartLaunch loads GameStart; its FrameworkInit (kept across loads) loads StartHUD through LoadLevel
        Assert.StartsWith("scenes: StartHUD", show);
        Assert.Equal("StartHUD", LoadLevel.sceneName);
        Assert.Contains("[DontDestroyOnLoad]\nFrameworkInit", show);
    }
}
