/*
 * Gives a scene one place for its four game sounds. Each public method starts or stops one
 * AudioSource that the scene assigns to a field, and only the menu music can be stopped.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public AudioSource MainMenuSound;
	public AudioSource LevelFailedSound;
	public AudioSource LevelCompleteSound;
	public AudioSource ButtonClickSound;

	public void MainMenuSoundPlay(){
		MainMenuSound.Play ();
	}

	public void MainMenuSoundStop(){
		MainMenuSound.Stop ();
	}

	public void LevelFailedSoundPlay(){
		LevelFailedSound.Play ();
	}

	public void LevelCompleteSoundPlay(){
		LevelCompleteSound.Play ();
	}

	public void ButtonClickSoundPlay(){
		ButtonClickSound.Play ();
	}
}
