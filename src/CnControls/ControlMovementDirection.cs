/*
 * Bit flags for the axes a control may move on; Both combines them into 0x3.
 */
using System;
using UnityEngine;

namespace CnControls
{
	[Flags]
	public enum ControlMovementDirection
	{
		Horizontal = 0x1,
		Vertical = 0x2,
		Both = Horizontal | Vertical
	}
}
