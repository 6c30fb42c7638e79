/*
 * Links each node of the smaller group to the nearest nodes of the larger group by checking every
 * pair directly. incidentEdgesCount is reset in Connect and counts the beams already attached to
 * each larger node. ConnectOneToMany reads it to break distance ties and adds to it for each beam
 * it makes.
 */
using Model.MeshObjects;
using Model.Interfaces.MeshObjects;

namespace OperationalController.MeshObjsCreator
{
    public class SimpleBeamGroupConnection : BeamGroupConnection
    {
        private Dictionary<Node, int> incidentEdgesCount;

        protected override IEnumerable<Beam> Connect(IEnumerable<Node> smaller, IEnumerable<Node> larger)
        {
            int startIndex = 0;

            incidentEdgesCount = larger.ToDictionary(n => n, _ => 0);

            foreach (var node in smaller)
            {
                foreach (var beam in ConnectOneToMany(node, larger, startIndex))
                {
                    yield return beam;
                    startIndex++;
                }
            }
        }

        private IEnumerable<Beam> ConnectOneToMany(
            Node node,
            IEnumerable<Node> slave,
            int startIndex)
        {
            var binded = 0;
            foreach (var slaveNode in slave
                .Where(n => GetSquaredDistance(node, n) <= searchRadius * searchRadius)
                .OrderBy(n => GetSquaredDistance(node, n))
                .ThenBy(n => incidentEdgesCount[n])
                .Take(maxIncidentBeams))
            {
                incidentEdgesCount[slaveNode]++;
                yield return new Beam(startIndex + binded, [node, slaveNode]);

                binded++;
            }
        }
    }
}
