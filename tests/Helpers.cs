using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Helpers
{
    /// <summary>A mouse press and release at a world point, a frame each.</summary>
    public static void Press(Vector3 at)
    {
        Input.SetMouse(at, true);
        Engine.Step();
        Input.SetMouse(at, false);
        Engine.Step();
    }

    /// <summary>The name of the last clip the sound manager played.</summary>
    public static string LastClip(this MainScene s)
    {
        return s.sound.soundSource.played.Last().Key.name;
    }
}
