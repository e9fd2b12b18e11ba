using UnityEngine;

/// <summary>
/// Plays the named clip through this object's AudioSource; a name with no clip plays nothing.
/// </summary>
public class Sounder : MonoBehaviour {
	public static Sounder Instance;
	public AudioClip[] clips;

	void Awake () {
		Instance = this;
	}

	public void Play (string clipName) {
		foreach (AudioClip clip in clips) {
			if (clip.name == clipName)
				GetComponent<AudioSource> ().PlayOneShot (clip);
		}
	}
}
