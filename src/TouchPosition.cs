/*
 * Names nine touch regions: three rows, each with centre, left and right positions.
 */
using UnityEngine;
public enum TouchPosition
{
	Top,
	Middle,
	Bottom,
	TopLeft,
	TopRight,
	MiddleLeft,
	MiddleRight,
	BottomLeft,
	BottomRight
};
