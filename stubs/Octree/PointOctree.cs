// Stand-in for the NuGet package Octree (not served here): a point octree with the members the
// project calls. A cube splits into eight when it holds more than a few points and is still larger
// than the minimum size; a point outside the root makes the root grow to twice its size.
using System.Numerics;

namespace Octree
{
    /// <summary>
    /// Add first grows the root towards the point until it encloses it. Grow reinserts every old
    /// item into the larger root. Add then descends by ChildIndex to a leaf, and Split
    /// redistributes that leaf's items. GetNearby prunes every cube whose nearest point lies beyond
    /// the distance, then checks each remaining item. Count only counts additions, because nothing
    /// removes items.
    /// </summary>
    public class PointOctree<T>
    {
        private const int MaxItemsPerNode = 8;

        private readonly float minNodeSize;
        private Node root;

        public PointOctree(float worldSize, Vector3 centre, float minNodeSize)
        {
            this.minNodeSize = minNodeSize;
            root = new Node(Math.Max(worldSize, minNodeSize), centre);
        }

        public int Count { get; private set; }

        public void Add(T item, Vector3 position)
        {
            while (!root.Encloses(position))
            {
                Grow(position);
            }
            root.Add(item, position, minNodeSize);
            Count++;
        }

        /// <summary>
        /// Items whose positions lie within maxDistance of position.
        /// </summary>
        public T[] GetNearby(Vector3 position, float maxDistance)
        {
            var found = new List<T>();
            root.GetNearby(position, maxDistance, found);
            return found.ToArray();
        }

        private void Grow(Vector3 towards)
        {
            var half = root.Size / 2;
            var shift = new Vector3(towards.X >= root.Centre.X ? half : -half, towards.Y >= root.Centre.Y ? half : -half, towards.Z >= root.Centre.Z ? half : -half);
            var oldRoot = root;
            root = new Node(root.Size * 2, root.Centre + shift);
            foreach (var (item, position) in oldRoot.All())
            {
                root.Add(item, position, minNodeSize);
            }
        }

        private class Node
        {
            private List<(T Item, Vector3 Position)> items = new();
            private Node[] children;

            public Node(float size, Vector3 centre)
            {
                Size = size;
                Centre = centre;
            }

            public float Size { get; }

            public Vector3 Centre { get; }

            public bool Encloses(Vector3 p)
            {
                var half = Size / 2;
                return Math.Abs(p.X - Centre.X) <= half && Math.Abs(p.Y - Centre.Y) <= half && Math.Abs(p.Z - Centre.Z) <= half;
            }

            public void Add(T item, Vector3 position, float minSize)
            {
                if (children == null)
                {
                    items.Add((item, position));
                    if (items.Count > MaxItemsPerNode && Size / 2 >= minSize)
                    {
                        Split(minSize);
                    }
                    return;
                }
                children[ChildIndex(position)].Add(item, position, minSize);
            }

            public void GetNearby(Vector3 position, float maxDistance, List<T> found)
            {
                // Skip a cube whose nearest point is farther than maxDistance.
                var half = Size / 2;
                var d = Vector3.Max(Vector3.Abs(position - Centre) - new Vector3(half), Vector3.Zero);
                if (d.LengthSquared() > maxDistance * maxDistance)
                {
                    return;
                }
                foreach (var (item, p) in items)
                {
                    if (Vector3.DistanceSquared(p, position) <= maxDistance * maxDistance)
                    {
                        found.Add(item);
                    }
                }
                if (children != null)
                {
                    foreach (var child in children)
                    {
                        child.GetNearby(position, maxDistance, found);
                    }
                }
            }

            public IEnumerable<(T, Vector3)> All()
            {
                foreach (var entry in items)
                {
                    yield return entry;
                }
                if (children != null)
                {
                    foreach (var entry in children.SelectMany(c => c.All()))
                    {
                        yield return entry;
                    }
                }
            }

            private void Split(float minSize)
            {
                var quarter = Size / 4;
                children = new Node[8];
                for (int i = 0; i < 8; i++)
                {
                    var offset = new Vector3((i & 1) == 0 ? -quarter : quarter, (i & 2) == 0 ? -quarter : quarter, (i & 4) == 0 ? -quarter : quarter);
                    children[i] = new Node(Size / 2, Centre + offset);
                }
                var old = items;
                items = new();
                foreach (var (item, position) in old)
                {
                    children[ChildIndex(position)].Add(item, position, minSize);
                }
            }

            private int ChildIndex(Vector3 p)
            {
                return (p.X >= Centre.X ? 1 : 0) | (p.Y >= Centre.Y ? 2 : 0) | (p.Z >= Centre.Z ? 4 : 0);
            }
        }
    }
}
