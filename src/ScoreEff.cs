using UnityEngine;

public class ScoreEff : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Runs when this component goes away and takes its game object with it.
	/// </summary>
	void OnDestroy(){
	
		Destroy (gameObject);
	}
}
