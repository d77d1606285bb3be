using UnityEngine;

public class SetCoin : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Shows the saved coins and extra lives when the scene starts; unset keys show 0.
		setCoin ();
		setCountSaveme ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void setCoin(){
		GameObject Coin = GameObject.Find ("Label - Coin");
		
		Coin.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinEnd") + " Coin";
	}

	void setCountSaveme() {
		GameObject Saveme = GameObject.Find ("Label - Count");
		
		Saveme.GetComponent<UILabel>().text = "x " + PlayerPrefs.GetInt("CountSaveme");
	}
}
