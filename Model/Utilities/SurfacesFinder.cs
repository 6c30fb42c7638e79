/*
 * Finds the planar faces of a point set. Each triple of indices defines a plane, and the points on
 * that plane form a face when every other point lies strictly on one side. Triples whose three
 * points already belong to a found face are skipped, so each face is yielded once.
 */
using Geometry;
using Model.Interfaces;
using System.Linq;

namespace Model.Utilities {
    public class SurfacesFinder {
        static double epsilon = 0.000001;

        public static IEnumerable<T[]> FindSurfaceNodes<T>(T[] nodes) where T : IPoint {
            List<bool[]> usedSurfaces = new();

            foreach (var indexes in GetSubsets(nodes)) {
                if (usedSurfaces.Any(arr => arr[indexes[0]] && arr[indexes[1]] && arr[indexes[2]])) {
                    continue;
                }
                Plane currentPlane = new Plane(nodes[indexes[0]].Position, nodes[indexes[1]].Position, nodes[indexes[2]].Position);
                List<int> liesOn = new List<int>() { indexes[0], indexes[1], indexes[2] };
                List<int> sides = new();

                for (int i = 0; i < nodes.Length; i++) {

                    if (i == indexes[0] || i == indexes[1] || i == indexes[2]) {
                        continue;
                    }
                    // Points within 1e-6 of the plane by PointPosition count as lying on it; for
                    // the rest, only the sign is recorded.
                    if (Math.Abs(currentPlane.PointPosition(nodes[i].Position)) < epsilon) {
                        liesOn.Add(i);
                        continue;
                    }
                    else {
                        int side = Math.Sign(currentPlane.PointPosition(nodes[i].Position));
                        sides.Add(side);
                    }
                }

                // A plane with points on both sides cuts through the set and is not a face; with
                // no off-plane points the check passes. For a cube, a face triple collects its
                // fourth corner, and the other four corners lie on one side.
                if (!sides.All(x => x > 0) && !sides.All(x => x < 0)) {
                    continue;
                }
                bool[] used = new bool[nodes.Length];
                liesOn.ForEach(i => used[i] = true);
                usedSurfaces.Add(used);
                yield return liesOn.Select(i => nodes[i]).ToArray();
            }
        }

        static IEnumerable<int[]> GetSubsets<T>(T[] set) {
            for (int i = 0; i < set.Length - 2; i++) {
                for (int j = i + 1; j < set.Length - 1; j++) {
                    for (int k = j + 1; k < set.Length; k++) {
                        yield return new[] { i, j, k };
                    }
                }
            }
        }
    }

}
