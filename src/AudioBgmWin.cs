using UnityEngine;

public class AudioBgmWin : MonoBehaviour {

	public AudioClip clipBgmWin;

	// Use this for initialization
	void Start () {
		Play ();
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	public void Play() {
		if (this.audio.isPlaying) {
			this.audio.Stop();
		}
		
		// This needs an AudioSource on the same object, and the clip is reassigned before every
		// play.
		this.audio.clip = clipBgmWin;
		this.audio.Play();
	}
}
