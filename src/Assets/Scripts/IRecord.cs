/*
 * Contract for an input recording that is set up, updated each frame, replayed and loaded.
 */
using UnityEngine;

public interface IRecord {
	void Initialize();
	void update();
	void play();
	void loadRecord();
}
