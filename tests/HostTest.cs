using System;
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

// The stand-in engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a new run of the stand-in engine and reads what the game logs.</summary>
public abstract class HostTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter Log = new StringWriter();

    protected HostTest()
    {
        Engine.Reset();
        Console.SetOut(Log);
    }

    public void Dispose() => Console.SetOut(console);

    protected static T Make<T>(string name, string tag = "Untagged") where T : Component, new() =>
        new GameObject(name) { tag = tag }.AddComponent<T>();

    /// <summary>A touch, as the physics engine would raise it.</summary>
    protected static void Touch(Component zone, string otherTag) =>
        zone.gameObject.SendMessage("OnTriggerEnter", Make<Collider>(otherTag, otherTag));

    protected static void AssertNear(Quaternion expected, Quaternion actual)
    {
        float dot = expected.x * actual.x + expected.y * actual.y + expected.z * actual.z + expected.w * actual.w;
        Assert.True(Math.Abs(Math.Abs(dot) - 1) < 1e-4, $"rotation ({actual.x}, {actual.y}, {actual.z}, {actual.w})");
    }

    protected static void AssertNear(Vector3 expected, Vector3 actual) =>
        Assert.True(Vector3.Distance(expected, actual) < 1e-3, $"expected {expected}, got {actual}");
}
