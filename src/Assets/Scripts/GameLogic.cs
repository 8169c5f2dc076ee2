/*
 * Singleton game flow: the menu starts the first of a fixed scene list, each scene loaded
 * additively. A win advances the index, and a loss costs one of three lives and reloads the same
 * scene. A record passed to win is saved under the level name plus the flip suffix, and Update
 * plays the record saved for the current level. Running out of scenes or lives unloads the level,
 * hides the life bar and reshows the menu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameLogic : MonoBehaviour {

	/// <summary>
	/// Assigned in Start, so it is null for callers that run before this component starts.
	/// </summary>
	static public GameLogic DO;
	private const string FLIP_SUFFIX = "_op";

	public GameObject menuRoot;

	private int currentSceneIndex = 0;
	private string lastLoadedLevel;
	private int lives = 3;
	[HideInInspector]
	public GameObject sceneRoot;

	private string[] startScenes = {
		"bridge",
		"bridge" + FLIP_SUFFIX,
		"collect",
		"stairs",
		"stairs" + FLIP_SUFFIX
	};
	private Dictionary<string, bool> seenScenes = new Dictionary<string, bool>();
	private Dictionary<string, IRecord> savedRecords = new Dictionary<string, IRecord>();
	public LifeBarControl lifeBarcontrol;
	public IRecord currentRecord;
	public bool showMenu = true;

	// Use this for initialization
	void Start () {
		DO = this;
		menuRoot.SetActive(true);
	}
	
	public void win(IRecord record) {
		Debug.Log("win");
		// For example, winning "bridge" saves the record under "bridge_op", the next entry in
		// startScenes, where it is replayed.
		this.savedRecords[lastLoadedLevel + FLIP_SUFFIX] = record;
		this.currentSceneIndex++;
		if (currentSceneIndex < startScenes.Length) {
			doLoadLevel(startScenes[currentSceneIndex]);
		} else {
			Debug.Log("YOU WIN!!!");
			unloadCurrentLevel();
			this.lifeBarcontrol.hide();
			this.lives = 3;
			this.showMenu = true;
		}
	}

	public void lose() {
		Debug.Log("lose");
		lives -= 1;
		this.lifeBarcontrol.setLife(lives);
		if (lives < 1) {
			Debug.Log("Game Over");
			unloadCurrentLevel();
			this.lives = 3;
			this.lifeBarcontrol.hide();
			this.showMenu = true;
		} else {
			Recorder.loadTime = Time.time;
			Recorder.curr = 0;
			Debug.Log(Recorder.loadTime);
			doLoadLevel(lastLoadedLevel);
		}
	}

	void unloadCurrentLevel() {
		if (sceneRoot) {
			Destroy(sceneRoot);
			sceneRoot = null;
		}
		if (lastLoadedLevel != null && savedRecords.ContainsKey(lastLoadedLevel)) {
			savedRecords[lastLoadedLevel].loadRecord();
		}
	}

	void doLoadLevel(string level) {
		unloadCurrentLevel();

		Recorder.loadTime = Time.time;
		Recorder.curr = 0;

		loadRecord(level);
		seenScenes[level] = true;
		Application.LoadLevelAdditive(level);
		lastLoadedLevel = level;
		StartCoroutine(waitThenCheck(level));
    }

	/// <summary>
	/// After a 0.1 s wait, sceneRoot is found as a root object named like the level. Until then it
	/// stays null, so an unload in that window destroys nothing.
	/// </summary>
	IEnumerator waitThenCheck(string level) {
		yield return new WaitForSeconds(0.1f);
		sceneRoot = GameObject.Find(level);
	}

	void loadRecord(string level) {
		if (savedRecords.ContainsKey(level)) {
			currentRecord = savedRecords[level];
		} else {
			currentRecord = null;
		}
	}



	public void menuBeginButtonPressed() {
		showMenu = false;

		currentSceneIndex = 0;
		doLoadLevel(this.startScenes[currentSceneIndex]);

		this.lifeBarcontrol.reset();
		this.lifeBarcontrol.show();
	}
	
	// Update is called once per frame
	void Update () {
		if (lastLoadedLevel != null && savedRecords.ContainsKey(lastLoadedLevel)) {
			savedRecords[lastLoadedLevel].play();		
		}

		if (showMenu) {
			menuRoot.SetActive(true);
		} else {
			menuRoot.SetActive(false);
		}
	}
}
