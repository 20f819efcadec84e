// Shared by the job tests: one server stand-in in-process on free ports, and the game booted through the Player's host.
using System;
using System.IO;
using Player;
using UnityEngine;

public static class TestGame
{
    public static readonly GameServer.Server Server = new GameServer.Server();

    static TestGame()
    {
        // xunit runs the game's frame loop on a pool thread that sleeps between frames: more pool threads keep the requests' answers coming
        System.Threading.ThreadPool.SetMinThreads(16, 16);
        Server.Start(0, 0, 0);
        Environment.SetEnvironmentVariable("GAME_SERVER", "127.0.0.1:" + Server.HttpPort);
    }

    // Boots the game as a device of its own (its own guest account, its own saved settings) up to the title screen.
    public static Host Boot(string device = null)
    {
        new StartJobsTests().Dispose();   // a new process, with nothing left from an earlier boot
        Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests-" + (device ?? Guid.NewGuid().ToString("N"))));
        SystemInfo.deviceUniqueIdentifier = device ?? Guid.NewGuid().ToString("N");
        var host = new Host { Speed = 20 };
        host.Boot();
        host.Until(() => StartHUDControl.Instance != null, 5);
        return host;
    }

    // Runs the game until the condition holds; false when the time runs out first.
    public static bool Until(this Host host, Func<bool> done, float seconds = 10)
    {
        for (float t = 0; t < seconds; t += 0.1f)
        {
            if (done()) return true;
            host.RunFor(0.1f);
        }
        return done();
    }

    // Runs a command and fails on an error.
    public static string Do(this Host host, string line)
    {
        var o = host.Execute(line);
        if (o.StartsWith("error") || o.StartsWith("unknown") || o.StartsWith("no ")) throw new InvalidOperationException(line + ": " + o);
        return o;
    }
}
