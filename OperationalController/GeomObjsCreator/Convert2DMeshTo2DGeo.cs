/*
 * Turns each 2D mesh element into a geometry surface with the same number. Its corner points copy
 * each vertex's number and position, and the surfaces are yielded lazily, one per element.
 */
using Model.GeometryObjects;
using Model.MeshObjects;
using System.Collections.Generic;

namespace OperationalController.GeomObjsCreator
{
    public class Convert2DMeshTo2DGeo
    {
        private IEnumerable<GeometrySurface> Convert(IEnumerable<Element2D> elements)
        {
            foreach (var element in elements)
            {
                var nodes = new List<GeometryPoint>();
                foreach (var node in element.GetVertexes())
                    nodes.Add(new GeometryPoint(node.Number, node.Position));

                yield return new GeometrySurface(element.Number, nodes.ToArray());
            }
        }
    }
}
