using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time, each from the example's main menu scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest {
	protected GameLogic gameLogic = MainScene.Build();
	protected StringWriter log = new StringWriter();

	protected SceneTest() {
		// The output is captured so that tests can read what the game prints, including the
		// exceptions it catches.
		Console.SetOut(log);
		// One empty frame runs Start on the menu scripts before a test sends any input.
		MainScene.Step("");
	}

	protected int iconsShown {
		get { return gameLogic.lifeBarcontrol.lives.Count(life => life.activeSelf); }
	}

	protected static void Run(int frames, string line = "") {
		for (int i = 0; i < frames; i++) {
			MainScene.Step(line);
		}
	}

	protected static void RunUntil(Func<bool> done, string line = "") {
		// After 600 frames (10 s of game time) this returns even if done never holds, so the next
		// assert reports it.
		for (int i = 0; i < 600 && !done(); i++) {
			MainScene.Step(line);
		}
	}

	// Clicks Begin, then runs past GameLogic's 0.1 s wait for the level's root.
	protected static GameObject Begin() {
		// Begin sits at screen point (0, 0), and the click releases the button in that one frame.
		Run(1, "click 0 0");
		Run(10);
		return GameObject.Find("bridge");
	}

	// Wins the level as WinTrigger does, with its initialized Recorder.
	protected static void Win() {
		Recorder record = new Recorder();
		record.Initialize();
		GameLogic.DO.win(record);
		Run(10);
	}

	protected static GameObject Add(string name, GameObject parent, float x, float y) {
		GameObject gameObject = new GameObject(name);
		gameObject.transform.parent = parent.transform;
		gameObject.transform.position = new Vector3(x, y);
		return gameObject;
	}

	protected static Rigidbody Body(string name, GameObject parent, float x, float y) {
		GameObject body = Add(name, parent, x, y);
		body.AddComponent<SphereCollider>();
		// A SphereCollider's box is fixed by radius 0.5, whatever its scale.
		return body.AddComponent<Rigidbody>();
	}

	protected static GameObject Trigger(GameObject parent, float x) {
		GameObject trigger = Add("Trigger", parent, x, 0);
		// Left at scale 1, the trigger is a unit box centred at (x, 0).
		trigger.AddComponent<Collider>().isTrigger = true;
		return trigger;
	}
}
