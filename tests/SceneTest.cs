using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps the scene in static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene at time 0 and runs frames as the example does.
/// </summary>
public abstract class SceneTest
{
    protected const float FrameTime = Program.FrameTime;

    protected SceneTest()
    {
        Engine.Clear();
    }

    protected static void Run(float pSeconds)
    {
        Program.Run(pSeconds);
    }

    protected static void AssertNear(Vector3 pExpected, Vector3 pActual, float pTolerance = 1e-3f)
    {
        Vector3 d = pExpected - pActual;
        Assert.True(Math.Abs(d.x) < pTolerance && Math.Abs(d.y) < pTolerance && Math.Abs(d.z) < pTolerance, "expected " + pExpected + ", got " + pActual);
    }

    protected static float Distance(Vector3 pA, Vector3 pB)
    {
        Vector3 d = pA - pB;
        return (float) Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
    }

    /// <summary>The playing sources of that clip on the audio manager.</summary>
    protected static AudioSource[] Playing(string pClip)
    {
        return AudioManager.Instance.gameObject.GetComponents<AudioSource>().Where(s => s.clip != null && s.clip.name == pClip && s.isPlaying).ToArray();
    }

    /// <summary>What pAction writes to the console, the log included.</summary>
    protected static string ConsoleOf(Action pAction)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { pAction(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }
}
