/// <summary>
/// Codes for game state, mode, round type and target kind, compared as ints.
/// </summary>
public enum StatusGame {
	PLAY = 0, PAUSE = 1
}

public enum GameMode {
	MODE_LIFE = 0, MODE_TIME = 1
}

public enum TypeGame {
	NORMAL = 0, BONUS = 1
}

public enum SkeetType {
	NORMAL = 1, HIGH_POINT = 2, BREAK = 3
}
