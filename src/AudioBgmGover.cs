using UnityEngine;

public class AudioBgmGover : MonoBehaviour {

	public AudioClip clipBgmGover;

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
		this.audio.clip = clipBgmGover;
		this.audio.Play();
	}
}
