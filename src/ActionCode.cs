/*
 * Lists the control actions the game tells apart, one value per pressed control, plus
 * SlowTransform.
 */
using UnityEngine;

public enum ActionCode
{
    SpeedUpPressed,
    SpeedDownPressed,
    ForwardPressed,
    BackPressed,
    LeftPressed,
    RightPressed,
    TurnLeftPressed,
    TurnRightPressed,
    GunTurmPressed,
    EngineUpSpeedPressed,
     EngineDownSpeedPressed,
    SlowTransform


}
