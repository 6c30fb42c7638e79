/*
 * Holds a model's length, width and start position as read-only event data; the constructor takes
 * length first, then width.
 */
using System;
using System.Numerics;

namespace Masters.Additive.Args;

public class CenterModelBeforeMeshEventArgs : EventArgs
{
    public float Width { get; }
    public float Length { get; }
    public Vector3 StartPosition { get; }


    public CenterModelBeforeMeshEventArgs(float length, float width, Vector3 startPosition)
    {
        Width = width;
        Length = length;
        StartPosition = startPosition;
    }
}
