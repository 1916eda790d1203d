using UnityEngine;
using Xunit;

// The engine stand-in is one static scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty scene and builds the objects a scene would hold.
public abstract class SceneTest {
	protected SceneTest() {
		Engine.Reset();
	}

	protected static GameObject NewObject(string name, string tag = "Untagged", Transform parent = null) {
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.parent = parent;
		return go;
	}

	protected static void Steps(int count, float deltaTime) {
		for(int i = 0; i < count; i++) Engine.Step(deltaTime);
	}
}
