/*
 * Exposes a list of Transforms as the actors of whatever track implements it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CinemaDirector
{
    public interface IMultiActorTrack
    {
        List<Transform> Actors { get; }
    }
}
