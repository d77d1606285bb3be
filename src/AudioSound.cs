using UnityEngine;

public class AudioSound : MonoBehaviour {
	public AudioClip clipShoot;
	public AudioClip clipReload;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Both sounds share one AudioSource, so a reload cuts off a shot and a shot cuts off a reload.
	/// </summary>
	public void PlaySoundShoot() {
		this.audio.clip = clipShoot;
		this.audio.Play ();
	}

	public void PlaySoundReload() {
		this.audio.clip = clipReload;
		this.audio.Play ();
	}
}
