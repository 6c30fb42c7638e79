/*
 * Describes a mesh element whose vertexes are Node objects. It offers indexed node access and node
 * index lookup, an incidence array, and form functions with their derivatives at an integration
 * point. It also covers Jacobi matrix calculation and the creation of integration points for a
 * given level.
 */
using Geometry;
using Model.Interfaces.IntegralObject;
using Model.MeshObjects;
using System.Collections.Generic;
namespace Model.Interfaces.MeshObjects;
public interface IElement : IVertexObject<Node>, IIntegralObject
{
    /// <summary>
    /// This is a jagged array, so each row can have its own length.
    /// </summary>
    int[][] IncidentMatrix { get; }
    int GetNodeIndex(Node node);
    int Level { get; set; }
    MathNet.Numerics.LinearAlgebra.Matrix<double> CalcJacobi(IIntegralPoint integralPoint);
    ElementKind ElementKind { get; }
    Node this[int nodeInd] { get; set; }
    public double[,] GetDerivativesFormFunctions(IIntegralPoint intPoint);
    double[] GetFormFunctions(IIntegralPoint intPoint);
    IEnumerable<IntegralPoint> CreateIntegrationPoints(int level);
}
