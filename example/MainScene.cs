// The start: builds the main menu scene as the Unity scene holds it, then runs one frame per line of standard input.
using System;
using UnityEngine;

public static class MainScene {

	// A camera; the menu with Begin at screen point (0, 0); the life bar; GameLogic.
	public static GameLogic Build() {
		Engine.Reset();
		GameObject mainCamera = new GameObject("Main Camera");
		// At z -10 the camera's rays start outside the boxes at z 0, and a ray that starts inside
		// a box does not hit it.
		mainCamera.transform.position = new Vector3(0, 0, -10);
		Camera theCam = mainCamera.AddComponent<Camera>();

		GameObject menuRoot = new GameObject("Menu");
		GameObject begin = new GameObject("Begin");
		begin.transform.parent = menuRoot.transform;
		// Width 4 makes Begin's box span x -2 to 2 around (0, 0), so "click 5 0" misses it.
		begin.transform.localScale = new Vector3(4, 1, 1);
		begin.AddComponent<Collider>();
		begin.AddComponent<Renderer>();
		begin.AddComponent<clickable>().theCam = theCam;
		begin.AddComponent<hoverable>().theCam = theCam;

		GameObject lifeBar = new GameObject("Life Bar");
		lifeBar.AddComponent<Camera>().enabled = false;
		LifeBarControl lifeBarcontrol = lifeBar.AddComponent<LifeBarControl>();
		lifeBarcontrol.lives = new GameObject[3];
		for (int i = 0; i < lifeBarcontrol.lives.Length; i++) {
			lifeBarcontrol.lives[i] = new GameObject("Life " + i);
			lifeBarcontrol.lives[i].transform.parent = lifeBar.transform;
		}

		GameLogic gameLogic = new GameObject("Game Logic").AddComponent<GameLogic>();
		gameLogic.menuRoot = menuRoot;
		gameLogic.lifeBarcontrol = lifeBarcontrol;
		return gameLogic;
	}

	// One frame; the line's words are the keys held (W A S D Space), "mouse X Y" moves the pointer, "click X Y" also releases the button.
	public static void Step(string line) {
		// Empty entries are dropped so that an empty line holds no keys and repeated spaces give
		// no empty words.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Keys are cleared each frame, so a key counts as held only on the lines that name it.
		Input.keys.Clear();
		Input.mouseUp = false;
		for (int i = 0; i < words.Length; i++) {
			if (words[i] == "mouse" || words[i] == "click") {
				// "mouse" and "click" must be followed by two numbers, or parsing throws.
				Input.mousePosition = new Vector3(float.Parse(words[i + 1]), float.Parse(words[i + 2]));
				Input.mouseUp = words[i] == "click";
				i += 2;
			} else {
				// Any other word must be a KeyCode name, such as "Space", or Enum.Parse throws.
				Input.keys.Add(Enum.Parse<KeyCode>(words[i]));
			}
		}
		Engine.Frame();
	}

	static void Main() {
		Build();
		string line;
		while ((line = Console.ReadLine()) != null) {
			Step(line);
		}
	}
}
