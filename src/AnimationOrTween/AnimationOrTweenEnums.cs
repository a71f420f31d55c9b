namespace AnimationOrTween
{
	/// <summary>
	/// Directions animation can play.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Forward and Reverse have opposite signs, so negating one gives the other. Toggle is 0.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// What to do when it's time to enable the target.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}

	/// <summary>
	/// What to do once the animation finishes.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// The -1 and 1 values line up with Direction's Reverse and Forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// Which event will trigger the animation to start playing.
	/// </summary>

	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}
