using UnityEngine;

namespace CinemaDirector
{
	/// <summary>
	/// Represents an item who's play function can be optimized into a coroutine
	/// </summary>
	internal interface IOptimizable
	{
		/// <summary>
		/// Is this item optimized
		/// </summary>
		bool CanOptimize { get; set; }

		/// <summary>
		/// Optimizes the current item
		/// </summary>
		void Optimize();
	}
}
