using UnityEngine;
using Xunit;

// The stand-ins' state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene with no saved prefs.</summary>
public abstract class EngineTest
{
    protected EngineTest() => Engine.Reset();
}
