using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example with typed commands, as a player does, and reads what it printed.</summary>
public abstract class Game
{
    protected Game() => PlayerPrefs.DeleteAll();

    protected static string Run(string commands, params string[] start)
    {
        var output = new StringWriter();
        Program.Run(start, new StringReader(commands), output);
        return output.ToString();
    }

    /// <summary>Goes on with the level as it stands.</summary>
    protected static string More(string commands)
    {
        var output = new StringWriter();
        Program.Commands(new StringReader(commands), output);
        return output.ToString();
    }

    /// <summary>A shot in which the cue ball touches first, then pots, the named balls.</summary>
    protected static string Play(string first, string potted = null) =>
        "roll manna(Clone) 5 0 0\n" + (first != null ? "hit manna(Clone) " + first + "\n" : "")
        + (potted != null ? "pot " + potted + "\n" : "") + "rest\n";

    protected static GameObject Named(string name) => Engine.Named(name);
    protected static Vector3 At(string name) => Named(name).transform.position;
}
