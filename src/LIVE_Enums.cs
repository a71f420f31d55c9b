/// <summary>
/// Enums used by various classes in the Live engine.
/// </summary>
public enum RandomMoveCoordinates{None, XY, XZ, YZ, XYZ}	// in which directions the item may move when it is turning in a pipeline
/// <summary>
/// None is last here, so its value is 2, not 0; in RandomMoveCoordinates it is first, 0.
/// </summary>
public enum ItemEffect{Pulsing, Fade, None}					// which (if any) visual effect should be applied at the time the projectile is created
