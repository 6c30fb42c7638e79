/*
 * Computes direction vectors for mesh faces. CalcNodeNormals sums, for each visible node, one
 * vector per face of every element that touches it. CalcElemsNormals yields a short line segment
 * per surface for drawing its normal.
 */
using Geometry;
using Model.GeometryObjects;
using Model.Interfaces.MeshObjects;
using Model.MeshObjects;

namespace OperationalController.MeshObjsUtility
{
    public class NormalsCalculator : INormalCalculator
    {
        public Dictionary<int, Point3D> CalcNodeNormals(IEnumerable<IElement3D> elements)
        {
            Dictionary<int, Point3D> result = new();
            foreach (IElement3D el in elements)
            {
                Point3D? elCentr = el.CalcCentr();
                foreach (ElementSurface surface in el.GetSurfaces())
                {
                    Point3D? normal = surface.CalcNormal();
                    Plane plane = new(surface[0].Position, normal);
                    // Projecting the element centre onto the face plane and subtracting the centre
                    // gives a vector from the centre towards the face, whatever the surface
                    // winding, with length equal to the centre's distance from the plane. For a
                    // unit cube centred at (0.5, 0.5, 0.5), the face at z = 1 gives (0, 0, 0.5),
                    // and corner (1, 1, 1) sums to (0.5, 0.5, 0.5).
                    Point3D normPoint = elCentr.GetPointProectionOnPlane(plane).Sub(elCentr);
                    foreach (var node in surface.GetVertexes())
                    {
                        if (node.ViewState)
                        {
                            if (result.ContainsKey(node.Number))
                            {
                                result[node.Number] = result[node.Number].Sum(normPoint);
                            }
                            else
                            {
                                result.Add(node.Number, normPoint);
                            }
                        }
                    }
                }
            }
            return result;
        }

        public IEnumerable<Curve> CalcElemsNormals(IEnumerable<ISurfaceElement> elements)
        {
            foreach (ISurfaceElement el in elements)
            {
                foreach (ElementSurface surface in el.GetSurfaces())
                {
                    Point3D? normal = surface.CalcNormal();
                    GeometryPoint p1 = new (0, surface.CalcCentr());
                    // The segment runs 10 units from the surface centre along the unit normal and
                    // takes the surface number as its id.
                    Point3D n = normal.GetVectorNorm().Mult(10f);
                    GeometryPoint p2 = new (1, surface.CalcCentr().Sum(n));
                    yield return new Curve(surface.Number, new GeometryPoint[] { p1, p2 });
                }
            }
        }
    }
}
