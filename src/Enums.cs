/// <summary>
/// Declares five placements and the fade in/out modes, several of which are tied to a collision.
/// </summary>
public enum Place
{
	Left,
	Right,
	Top,
	Down,
	Center
}

public enum FadeInOutStatus{
	In,
	Out,
	InOut,
	In_OutAfterCollision,
	InAfterCollision,
	OutAfterCollision,
	InOutAfterCollision
}
