/*
 * Builds the faces of one mesh element from its nodes. SurfacesFinder groups the nodes into face
 * node lists, PointsSorter orders each list around its face, and each face becomes an
 * ElementSurface numbered 0, 1, 2 in the order found. CalcCentr averages all node positions, and
 * each face's normal is checked against that centroid.
 */
using Geometry;
using Model.MeshObjects;

namespace Model.Utilities
{
    public class SurfacesCreator
    {
        public static List<ElementSurface> CreateSurfacesFromSetOfNodes(int elementNumber, Node[] nodes)
        {
            List<ElementSurface> surfaces = new();
            Point3D centrPos = CalcCentr(nodes);
            int surfIndex = 0;
            foreach (var item in SurfacesFinder.FindSurfaceNodes(nodes))
            {
                PointsSorter.RoundSort(item);
                var newSurf = new ElementSurface(elementNumber, surfIndex, item);
                Point3D normal = newSurf.CalcNormal();
                Plane newPlane = new Plane(newSurf[0].Position, normal);
                var dist = centrPos.GetPointProectionOnPlane(newPlane).Sub(centrPos);
                // dist runs from the centroid to its projection on the face plane. A negative dot
                // product means the normal points back toward the centroid, so the vertex order is
                // reversed.
                if (Vector.DotProd(normal, dist) < 0)
                    newSurf.ReverseVertexes();
                surfaces.Add(newSurf);
                surfIndex++;
            }

            return surfaces;
        }

        private static Point3D CalcCentr(Node[] nodes)
        {
            Point3D sum = new Point3D();
            foreach (var item in nodes)
            {
                sum = sum.Sum(item.Position);
            }

            return sum.Div(nodes.Length);
        }
    }
}
