using UnityEngine;

/// <summary>
/// Quality settings used in the water system
/// </summary>
public enum WaterQuality
{
	/// <summary>
	/// A higher number means higher quality, so levels compare numerically.
	/// </summary>
	High = 2,
	Medium = 1,
	Low = 0
}
