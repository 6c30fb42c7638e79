/*
 * Base for the mesh's finite elements. It holds an ordered list of nodes and keeps a two-way link
 * with them: the element registers itself with every node it uses, so a node can find its
 * elements. Subclasses supply the shape functions, their derivatives and the Jacobian at an
 * integration point, and they fill the stored integration points that GetIntegralPoints returns.
 * Replacing a node through the indexer, or marking the element as no longer existing, updates
 * those node registrations.
 */
using Model.Interfaces;
using Model.Interfaces.IntegralObject;
using Model.Interfaces.MeshObjects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Model.MeshObjects;

public abstract class Element : ModelObject, IElement
{
    /// <summary>
    /// An empty array throws. Otherwise each node gets a back-reference to this element, in array
    /// order, and that order is the local node order used by the indexer and GetNodeIndex.
    /// </summary>
    public Element(int number, Node[] nodes) : base(number)
    {
        if (nodes.Length == 0)
        {
            throw new Exception("Массив узлов не может быть пустой!");
        }
        foreach (var node in nodes)
        {
            node.AddElement(this);
            this.nodes.Add(node);
        }
    }

    public override bool ExistState
    {
        get
        {
            return base.ExistState;
        }
        set
        {
            base.ExistState = value;
            // Only deletion detaches the element from its nodes. Node's own ExistState depends on
            // this removal when it walks its element list backwards.
            if (value == false)
            {
                foreach (var node in nodes)
                {
                    node.RemoveElement(this);
                }
            }
        }
    }

    /// <summary>
    /// Returns -1 when the node is not one of this element's nodes.
    /// </summary>
    public int GetNodeIndex(Node node) => nodes.IndexOf(node);

    #region IElement--------------------------------------------------------------------------
    public abstract ElementKind ElementKind { get; }
    public abstract int Level { get; set; }

    public Element(int number, Node[] nodes, int intPoints) : this(number, nodes)
    {
    }

    public virtual Node this[int nodeInd]
    {
        get
        {
            return nodes[nodeInd];
        }
        // Moves the registration. The outgoing node forgets this element before the incoming node
        // learns of it, and the local position keeps its index.
        set
        {
            nodes[nodeInd].RemoveElement(this);
            nodes[nodeInd] = value;
            value.AddElement(this);
        }
    }
    public int[][] IncidentMatrix { get; protected set; }
    public override int NumberOfPoints => nodes.Count;

    protected List<Node> nodes = new List<Node>();
    protected List<IIntegralPoint> intPoints = new List<IIntegralPoint>();
    #endregion
    #region IVertexObject<Node>
    public IEnumerator<Node> GetEnumerator()
    {
        foreach (var node in nodes)
        {
            yield return node;
        }
    }
    public IEnumerable<Node> GetVertexes()
    {
        foreach (var node in nodes)
        {
            yield return node;
        }
    }
    #endregion

    public override IEnumerable<Geometry.Point3D> GetCoordinates()
    {
        foreach (var node in nodes)
        {
            yield return node.Position;
        }
    }

    public abstract MathNet.Numerics.LinearAlgebra.Matrix<double> CalcJacobi(IIntegralPoint integralPoint);

    public abstract double[,] GetDerivativesFormFunctions(IIntegralPoint intPoint);

    public abstract double[] GetFormFunctions(IIntegralPoint intPoint);

    public override string ToString() => $"{base.ToString()} {ElementKind} {Level} : {string.Join(" ", nodes.Select(x => x.Number.ToString()).ToArray())}";
    public IEnumerable<IIntegralPoint> GetIntegralPoints()
    {
        foreach (var intPoint in intPoints)
        {
            yield return intPoint;
        }
    }

    /// <summary>
    /// The stored list that GetIntegralPoints reads is filled separately; Hexa fills it in its
    /// Level setter.
    /// </summary>
    public abstract IEnumerable<IntegralPoint> CreateIntegrationPoints(int level);
}
