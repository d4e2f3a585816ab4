// The start: builds the game's scene and runs the frame loop as the engine would, printing a status
// line each second (50 frames). The optional argument is the number of frames to run.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : 1000;
        var scene = Scene.Build();
        for (int i = 1; i <= frames; i++)
        {
            Engine.Frame();
            if (i % 50 == 0)
            {
                Console.WriteLine("frame " + i + ", scores " + scene.gc.scores + ", money " + scene.pc.money + ", bots " + scene.gc.botNum
                    + ", health " + scene.playerHealth.health + ", recipes " + (scene.loader.recipes == null ? 0 : scene.loader.recipes.Length));
            }
        }
    }
}
