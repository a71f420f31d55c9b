namespace CinemaDirector
{
	/// <summary>
	/// Base EventHandler for a Cutscene.
	/// </summary>
	public delegate void CutsceneHandler(object sender, CutsceneEventArgs e);

	/// <summary>
	/// Handles an event hook of a shot begining
	/// </summary>
	public delegate void ShotBeginsEventHandler(object sender, ShotEventArgs e);

	/// <summary>
	/// Handles an event hook of a shot ending
	/// </summary>
	public delegate void ShotEndsEventHandler(object sender, ShotEventArgs e);

}
