/*
 * Gives each test class a freshly built fight scene, plus helpers that turn command lines into
 * captured console text. Parallel runs are disabled because tests share static state and redirect
 * Console.Out.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example's fight scene (example/Program.cs): each line as the example reads it, one frame after each.
/// </summary>
public abstract class SceneTest
{
    protected InputBoxerController player1;
    protected BoxerController player2;

    /// <summary>
    /// Resets shared static state for each test. Other tests leave timeScale at 0 or the level name
    /// at BoxingGym, so both are set back here, along with full stamina and health.
    /// </summary>
    protected SceneTest()
    {
        Program.Build();
        Time.timeScale = 1;
        Application.loadedLevelName = "BoxingPlaying";
        player1 = Program.player1;
        player2 = player1.opponent;
        player1.boxerInfo.stamina = player1.boxerInfo.health = 1;
    }

    /// <summary>
    /// The finally block restores Console.Out even when the action throws, so a failed assert
    /// cannot leave the console redirected.
    /// </summary>
    protected static string Capture(Action action)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static string Run(params string[] lines)
    {
        return Capture(() =>
        {
            foreach (string line in lines)
            {
                // Splitting on spaces turns "tap 300 900 0.6" into four arguments. One
                // Program.Frame step follows each line so its effects land before the next line.
                Program.Run(line.Split(' '));
                Engine.Step(Program.Frame);
            }
        });
    }
}
