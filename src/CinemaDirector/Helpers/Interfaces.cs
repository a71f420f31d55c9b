using UnityEngine;

namespace CinemaDirector.Helpers
{
	/// <summary>
	/// Represents the abiltiy of a TimelineTrack to bake an Atomized version of it's contents
	/// </summary>
	internal interface IBakeable
	{
		/// <summary>
		/// Bake object animation paths
		/// </summary>
		void Bake();
	}

	/// <summary>
	/// Represents the ability of a CutsceneItem to specify how it should revert/finalize at Production Time
	/// </summary>
	internal interface IRevertable
	{
		/// <summary>
		/// Runtime revert/finalize mode
		/// </summary>
		RevertMode RuntimeRevertMode { get; set; }

		/// <summary>
		/// Editor revert/finalize mode
		/// </summary>
		RevertMode EditorRevertMode { get; set; }

		/// <summary>
		/// Return an array of RevertInfo to be used
		/// </summary>
		RevertInfo[] CacheState();
	}	
}
