namespace AnimationOrTween
{
	/// <summary>
	/// What to do with the target object before the tween?
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// This sets whether an inactive target is switched on before it plays.
		/// </summary>
		DoNothing,
		EnableThenPlay,
	}
}
