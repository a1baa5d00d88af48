using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as README's start command does, on a saved-stage file of its own, runs typed
/// commands and fails the test when the game printed an exception.
/// </summary>
public sealed class Play : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    public Play(int? stage = null)
    {
        PlayerPrefs.file = Path.GetTempFileName();
        if (stage is int saved) PlayerPrefs.SetInt("SaveGame", saved);
        Console.SetOut(output);
        Host.Start();
    }

    public static Play Continue(int stage, float seconds = 5)
    {
        var play = new Play(stage);
        play.Run("click Continue", "wait " + seconds);
        return play;
    }

    /// <summary>
    /// Runs the commands and returns what they printed.
    /// </summary>
    public string Run(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string command in commands) Host.Command(command);
        return output.ToString().Substring(from);
    }

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(PlayerPrefs.file);
        Assert.DoesNotContain("Exception", output.ToString());
    }
}
