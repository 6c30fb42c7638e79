/*
 * Describes objects that compute a square value as a double. SurfaceFigure adds this value up over
 * its patches.
 */
namespace Model.Interfaces;

public interface ISquare
{
    double CalcSquare();
}
