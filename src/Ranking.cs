/*
 * Keeps per-mode high-score tables in PlayerPrefs under keys "mode_<mode number>_score_<slot>",
 * with slot 0 holding the highest, and shows them on labels named "score0", "score1" and so on.
 * Start opens on the life-mode table, and Update toggles the mode sprites and the Pre/Next buttons
 * from the static flags of RankingLife and RankingTime.
 */
using UnityEngine;

public class Ranking : MonoBehaviour {
	public static int countPlayer = 4;
	public GameMode mode;
	public Transform modeLabel;
	// Use this for initialization
	void Start () {
		AdBanner.createAd();
		RankingLife.checkRankLife = true;
		RankingTime.checkRankTime = false;
		GameObject.Find ("Sprite (lbl_lifemode)").GetComponent<UISprite>().enabled = true;
		GameObject.Find ("Sprite (lbl_timemode)").GetComponent<UISprite>().enabled = false;
		mode = GameMode.MODE_LIFE;
		Ranking.showRanking2(mode,Ranking.countPlayer);
	}
	
	// Update is called once per frame
	void Update () {
		if (RankingLife.checkRankLife) {
			GameObject.Find ("Sprite (lbl_lifemode)").GetComponent<UISprite>().enabled = true;
			GameObject.Find ("Sprite (lbl_timemode)").GetComponent<UISprite>().enabled = false;
			GameObject.Find("Pre - Button").GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("Next - Button").GetComponent<UIButton>().isEnabled = true;
		} else {
			GameObject.Find ("Sprite (lbl_lifemode)").GetComponent<UISprite>().enabled = false;
			GameObject.Find ("Sprite (lbl_timemode)").GetComponent<UISprite>().enabled = true;
			GameObject.Find("Pre - Button").GetComponent<UIButton>().isEnabled = true;
			GameObject.Find("Next - Button").GetComponent<UIButton>().isEnabled = false;
		}

		// This block runs after the life-mode one, so its choice is what the sprites and buttons
		// show at the end of each frame.
		if (RankingTime.checkRankTime) {
			GameObject.Find ("Sprite (lbl_lifemode)").GetComponent<UISprite>().enabled = false;
			GameObject.Find ("Sprite (lbl_timemode)").GetComponent<UISprite>().enabled = true;
			GameObject.Find("Pre - Button").GetComponent<UIButton>().isEnabled = true;
			GameObject.Find("Next - Button").GetComponent<UIButton>().isEnabled = false;
		} else {
			GameObject.Find ("Sprite (lbl_lifemode)").GetComponent<UISprite>().enabled = true;
			GameObject.Find ("Sprite (lbl_timemode)").GetComponent<UISprite>().enabled = false;
			GameObject.Find("Pre - Button").GetComponent<UIButton>().isEnabled = false;
			GameObject.Find("Next - Button").GetComponent<UIButton>().isEnabled = true;
		}
	}

	public static PlayerRaking[] getPlayers(GameMode mode, int countPlayer){

		PlayerRaking[] playerArr = new PlayerRaking[countPlayer];

		for(int i=0; i<countPlayer; i++){
			playerArr[i].Score = PlayerPrefs.GetInt("mode_"+(int)mode+"_score_"+i);
		}

		System.Array.Sort (playerArr,delegate(PlayerRaking player1, PlayerRaking player2){
				return player1.Score.CompareTo(player2.Score);});
		return playerArr;
	}

	private void showRanking(PlayerRaking[] playerArr){
		
		for (int i=0; i<playerArr.Length; i++) {
			GameObject.Find("name"+i).GetComponent<UILabel>().text = ""+(i+1)+" ------------";
			GameObject.Find("score"+i).GetComponent<UILabel>().text = ""+playerArr[i].Score;
		}
	}

	public static void showRanking2(GameMode mode, int countPlayer){
	
		// Reads each slot directly; missing keys read as 0, so unfilled slots show 0.
		for (int i=0; i<countPlayer; i++) {
			int Score = PlayerPrefs.GetInt("mode_"+(int)mode+"_score_"+i);
			GameObject.Find("score"+i).GetComponent<UILabel>().text = ""+Score;
		}
	}

	/// <summary>
	/// Inserts score at the first slot it strictly beats, shifting lower entries down one and
	/// dropping the last, then returns that slot, or countPlayer if it beats none. For example,
	/// with 50,30,20,10 and score 25, slot 2 is the first beaten, so slot 3 becomes 20 and slot 2
	/// becomes 25, giving 50,30,25,20 and returning 2. A tie does not beat.
	/// </summary>
	public static int addRanking(int score, GameMode mode, int countPlayer){
		
		int i;
		for (i=0; i<countPlayer; i++) {
			if (score > PlayerPrefs.GetInt("mode_"+(int)mode+"_score_"+i)) {
				// Shifts from the bottom up so each entry is copied before being overwritten.
				for (int j=countPlayer-1; j>i; j--) {
					PlayerPrefs.SetInt("mode_"+(int)mode+"_score_"+j, PlayerPrefs.GetInt("mode_"+(int)mode+"_score_"+(j-1)));
				}
				PlayerPrefs.SetInt("mode_"+(int)mode+"_score_"+i, score);
				break;
			}
		}
		return i;
	}
}
