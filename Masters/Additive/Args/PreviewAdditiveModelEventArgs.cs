/*
 * Holds read-only preview settings for an additive model: its width, length, thickness, triangle
 * and edge colors, and start position.
 */
using System;
using System.Drawing;
using System.Numerics;

namespace Masters.Additive.Args;

public class PreviewAdditiveModelEventArgs : EventArgs
{
    public float Width { get; }
    public float Length { get; }
    public float Thickness { get; }
    public Color TriangleColor { get; }
    public Color EdgeColor { get; }
    public Vector3 StartPosition { get; }


    /// <summary>
    /// Width comes before length here, which is the reverse of CenterModelBeforeMeshEventArgs; both
    /// are float, so swapped arguments still compile.
    /// </summary>
    public PreviewAdditiveModelEventArgs(
        float width,
        float length, 
        float thickness,
        Color triangleColor,
        Color edgeColor,
        Vector3 startPosition)
    {
        Width = width;
        Length = length;
        Thickness = thickness;
        TriangleColor = triangleColor;
        EdgeColor = edgeColor;
        StartPosition = startPosition;
    }
}
