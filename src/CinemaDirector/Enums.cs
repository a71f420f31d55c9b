namespace CinemaDirector
{
	/// <summary>
	/// Describes the genre of a <see cref="Cutscene"/>
	/// </summary>
	public enum CutsceneItemGenre
	{
		/// <summary>
		/// Unity saves enum fields as their integer value, so inserting or reordering members
		/// changes cutscenes already saved. Add new members at the end.
		/// </summary>
		ActorItem,
		AudioClipItem,
		CameraShot,
		CurveClipItem,
		GlobalItem,
		MecanimItem,
		MultiActorCurveClipItem,
		TransformItem,
		ComponentItem
	}

	/// <summary>
	/// How a Cutscene should revert to its backup data.
	/// </summary>
	public enum RevertMode
	{
		Revert,
		Finalize
	}

	/// <summary>
	/// Describes the genre of a <see cref="TimelineTrack"/>
	/// </summary>
	public enum TimelineTrackGenre
	{
		GlobalTrack,
		ActorTrack,
		MultiActorTrack,
		CharacterTrack,
		ShotTrack
	}

	/// <summary>
	/// Returns the type of the property save, for serialization
	/// </summary>
	public enum PropertyTypeInfo
	{
		Color,
		Double,
		Float,
		Int,
		Long,
		/// <summary>
		/// None sits mid-list, so its stored value is 5, not 0.
		/// </summary>
		None,
		Quaternion,
		Vector2,
		Vector3,
		Vector4
	}


	/// <summary>
	/// Describes how a cutscene should start playback.
	/// </summary>
	public enum StartMethod
	{
		OnStart,
		OnTrigger,
		None
	}

	/// <summary>
	/// Describes when a <see cref="Cutscene"/> or <see cref="CutsceneItem"/> is allowed to play
	/// </summary>
	public enum PlaybackMode
	{
		Disabled,
		Runtime,
		EditMode,
		RuntimeAndEdit
	}
}
