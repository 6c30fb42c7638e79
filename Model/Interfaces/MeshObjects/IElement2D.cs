/*
 * Describes planar surface elements that also compute a square. They hold a transition matrix, can
 * build one from point coordinates, and create integration points from a weight and the local
 * coordinates ksi and eta.
 */
using Geometry.Interfaces;
using MathNet.Numerics.LinearAlgebra;
using Model.Interfaces.IntegralObject;
using Model.MeshObjects;
namespace Model.Interfaces.MeshObjects;

public interface IElement2D : ISurfaceElement, ISquare
{
    Matrix<double> TransitionMatrix { get; set; }

    double[,] CalcTransitionMatrix(IPoint3D[] points);
    IntegralPoint CreateIntegrationPoint(double w, double ksi, double eta);
}
