using UnityEngine;

public class RankingTime : MonoBehaviour {

	public static bool checkRankTime;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void OnClick() {
		// Clicking here shows the life-mode list and arms the other ranking button.
		if (checkRankTime) {
			checkRankTime = false;
			RankingLife.checkRankLife = true;
			Ranking.showRanking2(GameMode.MODE_LIFE, Ranking.countPlayer);
		}
	}
}
