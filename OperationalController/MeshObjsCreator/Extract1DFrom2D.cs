/*
 * Finds the outer edges of a set of 2D elements and returns them as beams. Each edge is toggled in
 * a set: it is added the first time it is seen and removed the next time, in either direction.
 * Edges shared by two elements therefore drop out, and edges used once remain.
 */
using Geometry.Extensions;
using Model.Interfaces.MeshObjects;
using Model.MeshObjects;
using OperationalController.ObjsCreator;

namespace OperationalController.MeshObjsCreator
{
    public class Extract1DFrom2D : IExtractor1DFrom2D
    {
        public IEnumerable<Beam> Create(int startNumber, IElement2D[] elements)
        {
            HashSet<Tuple<Node, Node>> boundaryBeams = new HashSet<Tuple<Node, Node>>();

            foreach (IElement2D element in elements)
            {
                foreach (Tuple<Node, Node> bigram in element.GetVertexes().Bigrams(returFirstObj: true))
                {
                    //Читаем Bigrams как: (1, 2), (2, 3), (3, 4); в обратном порядке: (2, 1), (3, 2), (4, 3)
                    var bigramReverse = new Tuple<Node, Node>(bigram.Item2, bigram.Item1);

                    // Tuples compare by their items, so an edge and its reverse match only through
                    // this second lookup.
                    if (!boundaryBeams.Contains(bigram) && !boundaryBeams.Contains(bigramReverse))
                    {
                        boundaryBeams.Add(bigram);
                    }
                    else if (boundaryBeams.Contains(bigram))
                    {
                        boundaryBeams.Remove(bigram);
                    }
                    else if (boundaryBeams.Contains(bigramReverse))
                    {
                        boundaryBeams.Remove(bigramReverse);
                    }
                }
            }

            // Numbers follow the set's enumeration order and count up by one from startNumber.
            return boundaryBeams.Select((t, i) => new Beam(startNumber + i, t.Item1, t.Item2));
        }
    }
}
