// Boots the game through the Player's host, from the launch scene, as the start does.
using System;
using System.IO;
using Player;
using Xunit;

// The engine is one per process: tests that boot the game run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BootTests
{
    [Fact]
    public void LaunchLoadsTheStartSceneThroughFrameworkInit()
    {
        Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N")));
        var host = new Host { Speed = 10 };
        host.Boot();
        host.RunFor(1);
        var show = host.Execute("show");
        // GameStartLaunch loads GameStart; its FrameworkInit (kept across loads) loads StartHUD through LoadLevel
        Assert.StartsWith("scenes: StartHUD", show);
        Assert.Equal("StartHUD", LoadLevel.sceneName);
        Assert.Contains("[DontDestroyOnLoad]\nFrameworkInit", show.Replace("\r", ""));
    }
}
