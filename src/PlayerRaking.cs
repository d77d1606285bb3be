/*
 * Holds one ranking entry, a player's name paired with a score, as a mutable value type.
 */
using UnityEngine;

public struct PlayerRaking{

	private string name;
	private int score;

	//strutcŒ^‚Ì—˜“_i‚±‚Ì‚ŠŠÖ” ~ »CŽÀ‘•j
	public PlayerRaking(string name, int score) {
		this.name = name;
		this.score = score;
	}

	public string Name {
		get{ return name;}
		set{ name = value;}
	}

	public int Score {
		get{ return score;}
		set{ score = value;}
	}
}
