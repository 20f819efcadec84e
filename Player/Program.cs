// The start (host program for the stand-in engine, for Unity): boots the game, runs frames in real time, reads commands from stdin.
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

namespace Player
{
    static class Program
    {
        static void Main()
        {
            var host = new Host();
            var lines = new BlockingCollection<string>();
            new Thread(() => { string l; while ((l = Console.ReadLine()) != null) lines.Add(l); lines.Add("quit"); }) { IsBackground = true }.Start();
            host.Boot();
            while (!host.Quit)
            {
                if (lines.TryTake(out var line)) Console.Write(host.Execute(line));
                else host.RunFor(1f / Math.Max(Application.targetFrameRate, 1));
            }
            // the game's socket threads end with the program
            Environment.Exit(0);
        }
    }
}
