/*
 * Declares a two-dimensional point as an IPosition2D that adds no members of its own.
 */
namespace Geometry.Interfaces
{
    public interface IPoint2D : IPosition2D
    {
    }
}
