using UnityEngine;
using Xunit;

// The engine stand-in and the scripts keep static state: the tests run one at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene
{
	protected Scene()
	{
		Engine.Reset();
	}

	protected static T Add<T>(string name = "objeto") where T : Component, new() => new GameObject(name).AddComponent<T>();
}
