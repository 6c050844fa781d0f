using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds only the shared objects of every scene (no scene of its own), on a fresh engine.</summary>
static class Bare
{
    public static void Start()
    {
        Engine.Reset();
        Engine.BeginScene("Bare");
        Common.Build();
        Engine.EndScene();
        Engine.Step();
    }
}
