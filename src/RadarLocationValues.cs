/*
 * Ten screen anchors for the radar, which Radar.setMapLocation turns into a center point.
 */
using System;
using UnityEngine;

[Serializable]
public enum radarLocationValues
{
    topLeft,
    topCenter,
    topRight,
    middleLeft,
    middleCenter,
    middleRight,
    bottomLeft,
    bottomCenter,
    bottomRight,
    custom,
}
