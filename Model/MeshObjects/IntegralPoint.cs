/*
 * An integration point: named local coordinates, a weight that is 1 unless set, and the Jacobian
 * stored by the element that created it.
 */
using Model.Interfaces.IntegralObject;
using System.Collections.Generic;

namespace Model.MeshObjects;

public class IntegralPoint : IIntegralPoint
{
    private Dictionary<string, double> coordinates = 
        new Dictionary<string, double>();

    public double Weigt { get; set; }= 1;

    public int Index { get; set; }
    public MathNet.Numerics.LinearAlgebra.Matrix<double> Jacobi { get; set; }

    #region IIntegralPoint
    public double this[string dirName]
    {
        get
        {
            return coordinates[dirName];
        }
    }

    public IEnumerable<KeyValuePair<string, double>> GetCoordinates()
    {
        foreach (var pair in coordinates)
        {
            yield return pair;
        }
    }

    /// <summary>
    /// Dictionary.Add throws on a repeated name, and the indexer throws for a name that was never
    /// added.
    /// </summary>
    public void AddCoordinate(string name, double value)
    {
        coordinates.Add(name, value);
    }

    public override string ToString() => $"{Weigt} : {string.Join(" ", coordinates)}";
    #endregion
}
