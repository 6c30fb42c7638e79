/*
 * Describes an integration point: an index, a weight, named coordinates that are added one by one
 * and read by name, and a MathNet Jacobi matrix.
 */
using MathNet.Numerics.LinearAlgebra;
using System;
using System.Collections.Generic;
namespace Model.Interfaces.IntegralObject;

public interface IIntegralPoint
{
    int Index { get; set; }
    double Weigt { get; set; }
    IEnumerable<KeyValuePair<string, double>> GetCoordinates();
    void AddCoordinate(string name, double value);
    double this[string dirInd] { get; }
    Matrix<double> Jacobi { get; }
}
