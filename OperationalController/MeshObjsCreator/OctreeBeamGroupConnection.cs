/*
 * Links each node of the smaller group to its nearest nodes in the larger group with beams. It
 * uses a point octree over the larger group, so it does not have to test every pair. Connect fills
 * the octree field before ConnectOneToMany reads it, so the two must run in that order. For each
 * smaller node, ConnectOneToMany asks the octree for nodes within searchRadius, sorts them by
 * squared distance and keeps at most maxIncidentBeams. Connect then drops beams of near-zero
 * length and carries the numbering forward.
 */
using System.Numerics;
using Model.MeshObjects;
using Model.Interfaces.MeshObjects;
using Octree;

namespace OperationalController.MeshObjsCreator
{
    public class OctreeBeamGroupConnection : BeamGroupConnection
    {
        private Dictionary<Node, int> incidentEdgesCount;
        private PointOctree<Node> octree;

        protected override IEnumerable<Beam> Connect(IEnumerable<Node> smaller, IEnumerable<Node> larger)
        {
            octree = CreateOctree(larger);
            incidentEdgesCount = larger.ToDictionary(n => n, _ => 0);

            int startIndex = 0;

            foreach (var node in smaller)
            {
                // ConnectOneToMany takes startIndex by value when it is called, so its beams count
                // up from the number after the last kept beam of earlier nodes.
                var connectedBeams = ConnectOneToMany(node, larger, startIndex);
                foreach (var beam in connectedBeams)
                {
                    // A beam shorter than 0.0001 joins two nodes at the same spot and is dropped.
                    // startIndex moves only past kept beams, so dropped beams leave gaps in the
                    // numbering but never cause repeats.
                    if (beam.CalcLength() < 0.0001f) continue;

                    startIndex = beam.Number + 1;
                    yield return beam;
                }
            }
        }

        private PointOctree<Node> CreateOctree(IEnumerable<Node> allNodes)
        {
            // Min and Max throw on an empty sequence, so the larger group must hold at least one
            // node.
            float xMin = allNodes.Min(n => n.Position._x);
            float xMax = allNodes.Max(n => n.Position._x);

            float yMin = allNodes.Min(n => n.Position._y);
            float yMax = allNodes.Max(n => n.Position._y);
            
            float zMin = allNodes.Min(n => n.Position._z);
            float zMax = allNodes.Max(n => n.Position._z);

            // The cube is sized by the largest extent and centred on the box midpoint, with 0.0001
            // as the smallest node size. For example, x from 2 to 6 gives an extent of 4 and a
            // centre of 4.
            var octree = new PointOctree<Node>(Math.Max(xMax - xMin, Math.Max(yMax - yMin, zMax - zMin)), new Vector3(xMax + xMin, yMax + yMin, zMax + zMin) * 0.5f, 0.0001f);

            foreach (var node in allNodes)
            {
                octree.Add(node, new Vector3(node._x, node._y, node._z));
            }

            return octree;
        }

        private IEnumerable<Beam> ConnectOneToMany(
            Node node,
            IEnumerable<Node> slave,
            int startIndex)
        {
            var binded = 0;
            foreach (var nearby in octree.GetNearby(new Vector3(node._x, node._y, node._z), (float)searchRadius)
                .OrderBy(n => GetSquaredDistance(n, node))
                .Take(maxIncidentBeams))
            {
                yield return new Beam(startIndex + binded, [node, nearby]);

                binded++;
            }
        }
    }
}
