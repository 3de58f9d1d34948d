/*
 * Holds two 32-bit integer coordinates, copied from values or a Point.
 */
using System;
using System.Drawing;

internal struct IntPoint
{
	public Int32 X, Y;

	public IntPoint(Int32 x,Int32 y)
	{
		X = x;
		Y = y;
	}

	public IntPoint(Point pt)
	{
		X = pt.X;
		Y = pt.Y;
	}

}
