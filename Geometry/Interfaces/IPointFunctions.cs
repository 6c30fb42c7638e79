/*
 * Point arithmetic plus equality and the sum of squared coordinates.
 */
using System;

namespace Geometry.Interfaces
{
    public interface IPointFunctions<T> : IPositionFunctions<T>, IEquatable<T>
    {
        double GetSquareSumCoords();
    }
}
