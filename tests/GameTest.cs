using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh in the host's scene and plays it with the host's commands.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Host.BuildScene();
        Engine.RunFrame();
    }

    protected static GameManager Game { get { return GameManager.Instance; } }

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines)
            Host.Run(line);
    }

    /// <summary>What the game logs while the lines run.</summary>
    protected static string Output(params string[] lines)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Run(lines);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    protected static string Sprite(string name)
    {
        return GameObject.Find(name).GetComponent<UnityEngine.UI.Image>().sprite.name;
    }
}
