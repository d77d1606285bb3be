using UnityEngine;

public class RankingLife : MonoBehaviour {

	public static bool checkRankLife;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void OnClick() {
		// Clicking here shows the time-mode list and arms the other ranking button.
		if (checkRankLife) {
			checkRankLife = false;
			RankingTime.checkRankTime = true;
			Ranking.showRanking2(GameMode.MODE_TIME, Ranking.countPlayer);
		}
	}
}
