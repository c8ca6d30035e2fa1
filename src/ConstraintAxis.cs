/*
 * Serializable enum of the three axes, in order: X is 0, Y is 1 and Z is 2.
 */
using System;
using UnityEngine;

[Serializable]
public enum ConstraintAxis
{
    X,
    Y,
    Z,
}
