/*
 * On Start it marks the shared GameManager state as playing; OnLevelComplete ends play and raises
 * LevelUnlock to Level + 1 unless it is already higher.
 */
using UnityEngine;

public class GameLogic : MonoBehaviour {

	void Start () {
		GameManager.Instance.isActive = true;
		GameManager.Instance.isPlaced = false;
		GameManager.Instance.isLevelComplete = false;
	}

	public void OnLevelComplete () {
		GameManager.Instance.isLevelComplete = true;
		GameManager.Instance.isActive = false;
		if (Preferences.Instance.LevelUnlock <= Preferences.Instance.Level) {
			Preferences.Instance.LevelUnlock = Preferences.Instance.Level + 1;
		}
	}
}
