/*
 * Exposes a single Transform as the actor of whatever track implements it.
 */
using UnityEngine;

namespace CinemaDirector
{
    public interface IActorTrack
    {
        Transform Actor { get; }
    }
}
