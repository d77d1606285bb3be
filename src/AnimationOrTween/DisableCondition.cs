namespace AnimationOrTween
{
	/// <summary>
	/// At what point should the game object be disabled?
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// The sign matches Direction, so the object is disabled after playing in that direction.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
