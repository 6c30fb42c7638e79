/*
 * Coordinate accessors: writable double pairs in 2D and read-only float triples in 3D.
 */
namespace Geometry.Interfaces
{
    public interface IPosition2D
    {
        double _x { get; set; }
        double _y { get; set; }
    }

    public interface IPosition3D
    {
        float _x { get; }
        float _y { get; }
        float _z { get; }
    }
}
