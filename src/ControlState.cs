/*
 * Serializable enum of seven states; the first, WaitingForFirstTouch, is the default value 0.
 */
using System;
using UnityEngine;

[Serializable]
public enum ControlState
{
    WaitingForFirstTouch,
    WaitingForSecondTouch,
    MovingCharacter,
    WaitingForMovement,
    ZoomingCamera,
    RotatingCamera,
    WaitingForNoFingers,
}
