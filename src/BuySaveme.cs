/*
 * Spends a fixed coin amount from the persisted total to add one save-me to a persisted counter
 * when clicked, then refreshes the coin and count labels from the stored values.
 */
using UnityEngine;

public class BuySaveme : MonoBehaviour {
	private const int coinCondition = 1000;
	private int coinTotal;
	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick(){

		coinTotal = PlayerPrefs.GetInt("CoinEnd");

		// Below 1000 coins the click does nothing; for example, 1500 coins becomes 500 coins with
		// one more save-me.
		if (coinTotal >= coinCondition) {

			//set saveme point
			int saveme = PlayerPrefs.GetInt("CountSaveme") + 1;

			//set coin
			coinTotal -= coinCondition;

			//save 
			PlayerPrefs.SetInt("CountSaveme", saveme);
			PlayerPrefs.SetInt("CoinEnd", coinTotal);

			//update
			setCoin();
			setCountSaveme();

		}
	}

	void setCoin() {
		GameObject labelCoin = GameObject.Find("Label - Coin");

		labelCoin.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinEnd") + " Coin";
	}

	void setCountSaveme() {
		GameObject labelSaveme = GameObject.Find("Label - Count");
		
		labelSaveme.GetComponent<UILabel>().text = "x " + PlayerPrefs.GetInt("CountSaveme");
	}
}
