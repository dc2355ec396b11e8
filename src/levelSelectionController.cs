using UnityEngine;

public class levelSelectionController : MonoBehaviour {

	public void LevelClick(int index){
		// Levels above the highest unlocked one stay locked.
		if (index > PlayerPrefs.GetInt ("LevelLockBiggner")) {
			return;
		}
		PlayerPrefs.SetInt ("SelectedLevel", index);
		Application.LoadLevel ("Gameplay");
	}
}
