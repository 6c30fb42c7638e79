/*
 * Builds volume elements between two layers of surface elements that match element for element,
 * and CreateCopy can make such a layer on fresh nodes registered in Nodes. Both layer builders
 * pair the n-th element of one list with the n-th of the other and join their vertices, bottom
 * first, into a prism (six) or hexahedron (eight). CreateTransfiniteLayer keeps these shapes,
 * shrinking them where a vertical edge collapses to one node, while CreateLayerTetrahedrons cuts
 * each shape into tetrahedra and counts in MissedElements those it cannot cut. The cutting reads
 * and writes the primEdges and lateralEdges sets of face diagonals, which persist across calls, so
 * a face shared with an element cut earlier gets the same diagonal. The nodeTag and elementTag
 * counters also persist and number every new node and element.
 */
using Model.MeshObjects;
using Model;
using System;
using System.Collections.Generic;
using System.Linq;
using Geometry;

namespace OperationalController.MeshObjsCreator
{
    /// <summary>
    /// Holds state across calls: the two counters, the diagonal sets, MissedElements and Nodes are
    /// never reset in this class, so successive layers share them.
    /// </summary>
    public abstract class MeshExtruder
    {
        /// <summary>
        /// Next node number; CreateCopy post-increments it for each node it makes. Nodes.Add throws
        /// on an existing key, so it must start above every number already in Nodes.
        /// </summary>
        protected int nodeTag;
        /// <summary>
        /// Next number for a kept 3D element or a tetrahedron. The temporary prisms and hexahedra
        /// built with number 0 during splitting do not consume it.
        /// </summary>
        protected int elementTag;
       
        /// <summary>
        /// Orders a layer by the distance of each element's centre from the mean of all vertex
        /// positions, nearest first. A vertex shared by k elements is summed k times, so the mean
        /// leans toward well-connected vertices.
        /// </summary>
        protected List<Element2D> SortFirstLayer(IEnumerable<Element2D> layer)
        {
            double sum_x = 0;
            double sum_y = 0;
            double sum_z = 0;
            int vertexCount = 0;
            foreach (Element2D element2D in layer)
                foreach (Node element2dVertex in element2D.GetVertexes())
                {
                    sum_x += element2dVertex.Position._x;
                    sum_y += element2dVertex.Position._y;
                    sum_z += element2dVertex.Position._z;
                    vertexCount++;
                }
            // The cast applies to the sum before the division, so the mean is taken in float.
            // Center is static and read by Compare, so it must be set before OrderBy runs. An
            // empty layer gives 0/0, a NaN centre, but the comparer is never called and the result
            // is empty.
            Element2DSorter.Center = new Point3D((float)sum_x / vertexCount, (float)sum_y / vertexCount, (float)sum_z / vertexCount);
            Element2DSorter sorter = new();

            // OrderBy is a stable sort, so elements whose squared distances differ by less than
            // 0.0001, which Compare calls equal, keep their input order.
            return layer.OrderBy(v => v, sorter).ToList();
        }

        /// <summary>
        /// Copies the layer onto fresh nodes at the same positions, keeping each element's number
        /// and vertex order, so the result lines up element for element with src as the layer
        /// builders need.
        /// </summary>
        protected virtual List<Element2D> CreateCopy(IEnumerable<Element2D> src)
        {
            List<Element2D> res = new();
            // Keyed by the source node number, so a vertex shared by several source elements gets
            // one copy that all their copies share.
            Dictionary<int, Node> nodesMap = new();
            foreach (Element2D el2 in src)
            {
                List<Node> nodes = new();

                foreach (Node n in el2.GetVertexes())
                {
                    if (!nodesMap.ContainsKey(n.Number))
                    {
                        // The first sighting of a source node creates its copy, numbered from
                        // nodeTag, and records it in nodesMap and Nodes; later sightings reuse
                        // that copy.
                        Node newNode = new(nodeTag++, new Point3D(n.Position._x, n.Position._y, n.Position._z));
                        nodesMap.Add(n.Number, newNode);
                        nodes.Add(newNode);
                        Nodes.Add(newNode.Number, newNode);
                    }
                    else
                    {
                        nodes.Add(nodesMap[n.Number]);
                    }
                }
                
                var nds = nodes.ToArray();
                // Exactly three vertices gives a Triangle_c; any other count, not only four, gives
                // a Quad.
                Element2D el2d = nds.Length != 3 ? new Quad(el2.Number, nds) : new Triangle_c(el2.Number, nds);
                res.Add(el2d);
            }

            return res;
        }

        /// <summary>
        /// Cuts the volume between two layers into tetrahedra. The n-th element of curLayer is
        /// paired with nextLayer[n], so nextLayer needs at least as many elements in matching order
        /// or the indexer throws ArgumentOutOfRangeException; extra elements in it are ignored.
        /// </summary>
        protected List<Element3D> CreateLayerTetrahedrons(IEnumerable<Element2D> curLayer, List<Element2D> nextLayer)
        {
            int n = 0;
            List<Element3D> resultElements = new();
            foreach (Element2D el in curLayer)
            {
                var vertexes1 = el.GetVertexes();
                var vertexes2 = nextLayer[n++].GetVertexes();
                // Bottom vertices come first, then top ones, so index i and i+3 (prism) or i+4
                // (hexahedron) lie on one vertical edge when both elements list their vertices in
                // the same order; every splitting routine below relies on this.
                Node[] totalVertexes = vertexes1.Concat(vertexes2).ToArray();
                List<Tetra_c> result = null;
                // Six vertices means two triangles; any other count goes to the hexahedron path.
                if (totalVertexes.Length == 6)
                {
                    // Built with number 0 only to carry the vertices; SplitPenta marks it
                    // non-existing and numbers only the tetrahedra.
                    Penta penta = new Penta(0, totalVertexes);
                    result = SplitPenta(penta);
                }
                else
                {
                    Hexa hexa = new Hexa(0, totalVertexes);
                    result = SplitHexa(hexa);
                }

                if (result.Count != 0)
                    resultElements.AddRange(result);
            }

            // Runs after the loop, so every pair has been read before either layer is marked
            // non-existing.
            UnlinkLayers(curLayer, nextLayer);
            return resultElements;
        }

        /// <summary>
        /// Builds kept prisms and hexahedra between two layers, paired by position as in
        /// CreateLayerTetrahedrons, replacing shapes with collapsed vertical edges by smaller ones.
        /// Pairs whose joined vertex count is neither six nor eight add nothing.
        /// </summary>
        protected List<Element3D> CreateTransfiniteLayer(IEnumerable<Element2D> curLayer, List<Element2D> nextLayer)
        {
            int n = 0;
            List<Element3D> resultElements = new();
            foreach (Element2D el in curLayer)
            {
                var vertexes1 = el.GetVertexes();
                var vertexes2 = nextLayer[n++].GetVertexes();
                Node[] totalVertexes = vertexes1.Concat(vertexes2).ToArray();

                if (totalVertexes.Length == 6)
                {
                    List<Element3D> elements = CreateElementsBy6Points(totalVertexes);
                    resultElements.AddRange(elements);
                }
                else if (totalVertexes.Length == 8)
                {
                    List<Element3D> elements = CreateElementsBy8Points(totalVertexes);
                    resultElements.AddRange(elements);
                }
            }

            UnlinkLayers(curLayer, nextLayer);
            return resultElements;
        }

        /// <summary>
        /// The layers are temporary: their elements are unlinked from the nodes once the volume
        /// between them is built.
        /// </summary>
        private static void UnlinkLayers(IEnumerable<Element2D> curLayer, List<Element2D> nextLayer)
        {
            foreach (Element2D el in curLayer.Concat(nextLayer))
                el.ExistState = false;
        }

        /// <summary>
        /// Builds the elements for one prism, nodes 0-2 below and 3-5 above, according to how many
        /// vertical edges have zero length.
        /// </summary>
        private List<Element3D> CreateElementsBy6Points(Node[] nodes)
        {
            List<Element3D> elements = new();
            var allIndices = new HashSet<int>() { 0, 1, 2 };
            List<int> emptyEdges = new();
            for (int i = 0; i < 3; i++)
            {
                // Index i is recorded when nodes[i] and nodes[i + 3] compare equal with ==,
                // meaning vertical edge i has collapsed to one node.
                if (nodes[i] == nodes[i + 3])
                    emptyEdges.Add(i);
            }

            if (emptyEdges.Count == 0)
            {
                elements.Add(new Penta(elementTag++, nodes));
            }
            else if (emptyEdges.Count == 2)
            {
                // Two collapsed edges leave one tetrahedron: both collapsed nodes plus the bottom
                // and top of the remaining edge. If all three collapse, no branch matches and the
                // list stays empty.
                var differenceEmpty = allIndices.Except(emptyEdges).First();
                Tetra_c tetra_c = new(elementTag++,
                    new Node[4] { nodes[emptyEdges[0]], nodes[differenceEmpty + 3], nodes[differenceEmpty], nodes[emptyEdges[1]] });
                elements.Add(tetra_c);
            }
            else if (emptyEdges.Count == 1)
            {
                // One collapsed edge turns the prism into a pyramid with that node as apex, cut
                // into two tetrahedra along the diagonal from the first remaining bottom node to
                // the top of the second. For edge 0, remaining 1 and 2: {1,2,5,0} and {1,5,4,0}.
                int[] differenceEmpty = allIndices.Except(emptyEdges).ToArray();
                Tetra_c t1 = new(elementTag++, new Node[4] { nodes[differenceEmpty[0]], nodes[differenceEmpty[1]], nodes[differenceEmpty[1] + 3], nodes[emptyEdges[0]] });
                Tetra_c t2 = new(elementTag++, new Node[4] { nodes[differenceEmpty[0]], nodes[differenceEmpty[1] + 3], nodes[differenceEmpty[0] + 3], nodes[emptyEdges[0]] });
                elements.Add(t1); elements.Add(t2);
            }

            return elements;
        }

        /// <summary>
        /// Same as the prism case for a hexahedron, nodes 0-3 below and 4-7 above; three or four
        /// collapsed edges give nothing.
        /// </summary>
        private List<Element3D> CreateElementsBy8Points(Node[] nodes)
        {
            List<Element3D> elements = new();
            var allIndices = new HashSet<int>() { 0, 1, 2, 3 };
            List<int> emptyEdges = new();
            for (int i = 0; i < 4; i++)
            {
                if (nodes[i] == nodes[i + 4])
                    emptyEdges.Add(i);
            }

            if (emptyEdges.Count == 0)
            {
                elements.Add(new Hexa(elementTag++, nodes));
            }
            else if (emptyEdges.Count == 2)
            {
                // Keyed by two collapsed neighbouring corners; the values are the other two
                // corners, each placed beside its collapsed neighbour. For key "01" the values 3
                // and 2 give the prism {0,3,7 | 1,2,6}: face 0-3-7-4 shrinks to triangle 0-3-7
                // because node 4 is node 0.
                Dictionary<string, int[]> penta_map = new() {
                    { "01", new int[] { 3, 2 } },
                    { "03", new int[] { 1, 2 } },
                    { "12", new int[] { 0, 3 } },
                    { "23", new int[] { 1, 0 } }
                };
                // The loop fills emptyEdges in ascending order, so the key puts the smaller index
                // first; only neighbouring pairs appear in the map, and a pair across the diagonal
                // such as "02" makes the lookup throw KeyNotFoundException.
                var key = $"{emptyEdges[0]}{emptyEdges[1]}";
                var indices = penta_map[key];
                Penta penta = new(elementTag++, new Node[6] { nodes[emptyEdges[0]], nodes[indices[0]], nodes[indices[0] + 4], nodes[emptyEdges[1]], nodes[indices[1]], nodes[indices[1] + 4] });
                elements.Add(penta);
            }
            else if (emptyEdges.Count == 1)
            {
                // Maps a collapsed corner to its two neighbours and then its opposite corner. The
                // plane through vertical edges v[0] and v[1] leaves a kept prism on v[0], v[1],
                // v[2] and, on the collapsed side, a pyramid cut into two tetrahedra.
                Dictionary<int, int[]> map = new() {
                    { 0, new int[] { 1, 3, 2 } },
                    { 1, new int[] { 0, 2, 3 } },
                    { 2, new int[] { 1, 3, 0 } },
                    { 3, new int[] { 0, 2, 1 } }
                };
                int[] v = map[emptyEdges[0]];
                // For corner 0, v is {1,3,2}: t1 = {1,3,7,0}, t2 = {1,7,5,0} and the prism is
                // {1,3,2 | 5,7,6}.
                Tetra_c t1 = new(elementTag++, new Node[4] { nodes[v[0]], nodes[v[1]], nodes[v[1] + 4], nodes[emptyEdges[0]] });
                Tetra_c t2 = new(elementTag++, new Node[4] { nodes[v[0]], nodes[v[1] + 4], nodes[v[0] + 4], nodes[emptyEdges[0]] });
                Penta penta = new(elementTag++, new Node[6] { nodes[v[0]], nodes[v[1]], nodes[v[2]], nodes[v[0] + 4], nodes[v[1] + 4], nodes[v[2] + 4] });
                elements.Add(t1); elements.Add(t2); elements.Add(penta);
            }
            return elements;
        }

        #region SplittingPentaAndHexa
        /// <summary>
        /// Cuts a prism into tetrahedra so that the diagonal on each quadrilateral face agrees with
        /// any diagonal already recorded in lateralEdges for that face. A repeated node sends it to
        /// the degenerate path; otherwise the number of faces with a recorded diagonal, zero to
        /// three, picks the routine, and each routine records the diagonals it uses.
        /// </summary>
        private List<Tetra_c> SplitPenta(Penta penta)
        {
            Node[] pentaNodes = penta.GetVertexes().ToArray();
            // The prism is temporary: only its tetrahedra stay on the nodes.
            penta.ExistState = false;
            List<int> coincidents = new();
            // Maps each node number to its first local index and lists the indices of repeats.
            Dictionary<int, int> converter = GetNumberConverter(pentaNodes, coincidents);
            if (coincidents.Count != 0)
                return DoDegeneratedPentaSplitting(pentaNodes, converter, coincidents);

            // One entry per quadrilateral face, null where no diagonal of that face is recorded
            // yet; the nulls are dropped, so only the count and the index pairs remain.
            var edges = GetExistingLateralEdges(pentaNodes, converter, 3);
            edges = edges.Where(v => v != null).ToArray();
            if (edges.Length == 0)
            { 
                return DoPentaDefaultSplitting(pentaNodes);
            }
            else if(edges.Length == 1)
            {
                return DoPentaOneEdgeSplitting(pentaNodes, edges[0]);
            }
            else if(edges.Length == 2)
            {
                return DoPentaTwoEdgeSplitting(pentaNodes, edges);
            }
            else
            {
                return DoPentaThreeEdgeSplitting(pentaNodes, edges);
            }
        }

        /// <summary>
        /// Cuts a hexahedron into two prisms along a diagonal plane chosen to match recorded
        /// diagonals, then cuts each prism with SplitPenta. A hexahedron with a repeated node goes
        /// to the degenerate path instead.
        /// </summary>
        private List<Tetra_c> SplitHexa(Hexa hexa)
        {
            Node[] hexaNodes = hexa.GetVertexes().ToArray();
            hexa.ExistState = false;
            List<int> coincidents = new();
            Dictionary<int, int> converter = GetNumberConverter(hexaNodes, coincidents);
            if (coincidents.Count != 0)
                return DoDegeneratedHexaSplitting(hexaNodes, converter, coincidents);

            // Two six-index rows, one per prism, in local indices 0-7; empty when no consistent
            // plane is found.
            int[][] indicesArr = GetPentaSplittingIndices(hexaNodes, converter);
            List<Tetra_c> resultElements = new();
            if (indicesArr.Length == 0)
            {
                // Six is the tetrahedron count of two prisms of three each.
                MissedElements += 6;
                return resultElements;
            }

            var fPInd = indicesArr[0];
            var sPInd = indicesArr[1];
            Penta fPenta = new(0, new Node[6] { hexaNodes[fPInd[0]], hexaNodes[fPInd[1]], hexaNodes[fPInd[2]], hexaNodes[fPInd[3]], hexaNodes[fPInd[4]], hexaNodes[fPInd[5]] });
            Penta sPenta = new(0, new Node[6] { hexaNodes[sPInd[0]], hexaNodes[sPInd[1]], hexaNodes[sPInd[2]], hexaNodes[sPInd[3]], hexaNodes[sPInd[4]], hexaNodes[sPInd[5]] });

            // The cut face is a side face of both prisms and the keys use node numbers, so the
            // diagonals the first call records are seen by the second and the shared face is cut
            // the same way.
            var t1 = SplitPenta(fPenta);
            if (t1.Count != 0)
                resultElements.AddRange(t1);
            
            var t2 = SplitPenta(sPenta);
            if (t2.Count != 0)
                resultElements.AddRange(t2);

            return resultElements;
        }

        /// <summary>
        /// Chooses the cut plane by priority: a match with recorded bottom or top diagonals, then
        /// parallel recorded diagonals on opposite side faces, then one recorded side diagonal with
        /// its parallel partner derived, and last a default plane for a face pair with nothing
        /// recorded. Except in the parallel-pair case, the chosen plane's two diagonals are then
        /// recorded.
        /// </summary>
        private int[][] GetPentaSplittingIndices(Node[] nodes, Dictionary<int, int> converter)
        {
            List<int[][]> primary = new();
            List<int[][]> slave = new();
            List<int> emptyConfigs = new();

            GetPentaConfigurationFromPrimaryEdges(nodes, converter, primary, slave, emptyConfigs);
            if (primary.Count != 0)
            {
                // SetEdgeConfig records index pairs 0-1 and 3-4 of the row, which for these rows
                // are the two cutting diagonals.
                SetEdgeConfig(primEdges, nodes, primary[0][0]);
                return primary[0];
            }

            // Both flags are read before the lateral search appends to the same lists, so they
            // describe only the top-and-bottom search.
            bool isPrimaryEmpty = slave.Count != 0;
            bool isEmptyCfgsExist = emptyConfigs.Count != 0;
            GetPentaConfigurationFromLateralEdges(nodes, converter, primary, slave, emptyConfigs);
            if (primary.Count != 0)
            {
                // Both side diagonals were found in lateralEdges, so nothing new is recorded.
                return primary[0];
            }

            if (slave.Count != 0)
            {
                var edges = isPrimaryEmpty ? primEdges : lateralEdges;
                SetEdgeConfig(edges, nodes, slave[0][0]);
                return slave[0];
            }

            if (emptyConfigs.Count != 0)
            {
                int[][] cfg = CreateTetraConfigFromEmptyEdges(emptyConfigs[0]);
                // emptyConfigs[0] is 2 exactly when the top-and-bottom search found nothing, and
                // then the default plane cuts those faces, so its diagonals go to primEdges.
                var edges = isEmptyCfgsExist ? primEdges : lateralEdges;
                SetEdgeConfig(edges, nodes, cfg[0]);
                return cfg;
            }

            // No candidate at all; SplitHexa then counts the hexahedron as missed.
            return Array.Empty<int[]>();
        }

        /// <summary>
        /// Looks at opposite side faces in two pairs: i = 0 pairs faces 0 and 2, i = 1 pairs faces
        /// 1 and 3. A plane through both faces is usable only if their diagonals are parallel.
        /// </summary>
        private void GetPentaConfigurationFromLateralEdges(Node[] nodes, Dictionary<int, int> converter, List<int[][]> primary, List<int[][]> slave, List<int> emptyConfigs)
        {
            var edges = GetExistingLateralEdges(nodes, converter, 4);
            for (int i = 0; i < 2; i++)
            {
                if (edges[i] != null && edges[i + 2] != null)
                {
                    SortIndices(edges[i]);
                    SortIndices(edges[i + 2]);

                    int f = edges[i][0];
                    int s = edges[i + 2][0];
                    // After sorting, f and s are the bottom ends; hexIndexMap[i] gives the corner
                    // facing f, so equality means parallel. Face 0 diagonal (0,5) and face 2
                    // diagonal (3,6): hexIndexMap[0][0] is 3, a match. Non-parallel pairs add
                    // nothing to any list.
                    if (hexIndexMap[i][f] == s)
                    {
                        int[][] indices = CreateTetraConfigFromLateralEdges(edges, i);
                        primary.Add(indices);
                    }
                }
                else if (edges[i] != null)
                {
                    SortIndices(edges[i]);
                    // Only one face of the pair has a diagonal: its parallel partner on the
                    // opposite face is derived, and the result is kept as a slave config whose
                    // diagonals are recorded if it is chosen.
                    edges[i + 2] = GetOppositeLateralEdge(edges[i], i);
                    int[][] indices = CreateTetraConfigFromLateralEdges(edges, i);
                    slave.Add(indices);
                }
                else if (edges[i + 2] != null)
                {
                    SortIndices(edges[i + 2]);
                    edges[i] = GetOppositeLateralEdge(edges[i + 2], i + 2);
                    int[][] indices = CreateTetraConfigFromLateralEdges(edges, i);
                    slave.Add(indices);
                }
                else
                {
                    // Neither face has a diagonal, so i is kept as a candidate for a default
                    // plane.
                    emptyConfigs.Add(i);
                }
            }
        }

        /// <summary>
        /// Same test for the bottom (0-3) and top (4-7) faces, whose recorded diagonals live in
        /// primEdges. A single recorded diagonal also counts as primary, since its partner is
        /// derived by a shift of four.
        /// </summary>
        private void GetPentaConfigurationFromPrimaryEdges(Node[] nodes, Dictionary<int, int> converter, List<int[][]> primary, List<int[][]> slave, List<int> emptyConfigs)
        {
            var edges = GetExistingPrimaryEdges(nodes, converter);
            if (edges[0] != null && edges[1] != null)
            {
                SortIndices(edges);
                // Parallel when the top diagonal is the bottom one shifted by four, e.g. (0,2) and
                // (4,6). Crossed diagonals add nothing to any list.
                if (edges[0][0] == edges[1][0] - 4)
                {
                    int[][] indices = CreateTetraConfigFromPrimaryEdges(edges);
                    primary.Add(indices);
                    return;
                }
            }
            else if(edges[0] != null)
            {
                SortIndices(edges[0]);
                edges[1] = GetOppositePrimaryEdge(edges[0]);
                int[][] indices = CreateTetraConfigFromPrimaryEdges(edges);
                primary.Add(indices);
                return;
            }
            else if (edges[1] != null)
            {
                SortIndices(edges[1]);
                edges[0] = GetOppositePrimaryEdge(edges[1]);
                int[][] indices = CreateTetraConfigFromPrimaryEdges(edges);
                primary.Add(indices);
                return;
            }
            else
            {
                // 2 stands for the bottom-and-top pair in CreateTetraConfigFromEmptyEdges; side
                // pairs use 0 and 1.
                emptyConfigs.Add(2);
            }
        }

        /// <summary>
        /// Default planes when no face of the pair has a recorded diagonal: pair 2 cuts along
        /// (0,2)-(4,6), pair 1 along (1,6)-(0,7), pair 0 along (0,5)-(3,6). Each row is a prism
        /// whose two triangles begin with the cutting diagonal.
        /// </summary>
        private int[][] CreateTetraConfigFromEmptyEdges(int faceIndex)
        {
            if(faceIndex == 2)
            {
                return new int[][]
                {
                    new int[]{ 0, 2, 1, 4, 6, 5},
                    new int[]{ 0, 2, 3, 4, 6, 7 }
                };
            }
            else if(faceIndex == 1)
            {
                return new int[][]
                {
                    new int[]{ 1, 6, 2, 0, 7, 3 },
                    new int[]{ 1, 6, 5, 0, 7, 4 }
                };
            }
            else
            {
                return new int[][]
                {
                    new int[]{ 0, 5, 1, 3, 6, 2 },
                    new int[]{ 0, 5, 4, 3, 6, 7 }
                };
            }
        }

        /// <summary>
        /// Turns two parallel side diagonals, bottom end first, into two prisms: one adds the
        /// corners below the top ends, the other the corners above the bottom ends. For (0,5) and
        /// (3,6): {0,5,1,3,6,2} and {0,5,4,3,6,7}.
        /// </summary>
        private int[][] CreateTetraConfigFromLateralEdges(int[][] indices, int index)
        {
            int firstEdgeIndex = index;
            int secondEdgeIndex = index + 2;

            int f1 = indices[firstEdgeIndex][1] - 4;
            int f2 = indices[firstEdgeIndex][0] + 4;
            int s1 = indices[secondEdgeIndex][1] - 4;
            int s2 = indices[secondEdgeIndex][0] + 4;

            return new int[][]
            {
                new int[]{ indices[firstEdgeIndex][0], indices[firstEdgeIndex][1], f1, indices[secondEdgeIndex][0], indices[secondEdgeIndex][1], s1 },
                new int[]{ indices[firstEdgeIndex][0], indices[firstEdgeIndex][1], f2, indices[secondEdgeIndex][0], indices[secondEdgeIndex][1], s2 }
            };
        }

        /// <summary>
        /// Same for a bottom diagonal (a,b) and its top partner: the third corners are a+1 and the
        /// one from hexIndexMap. For (0,2): f1 = 1 and f2 = hexIndexMap[0][0] = 3, giving
        /// {0,2,1,4,6,5} and {0,2,3,4,6,7}; for (1,3) the odd index selects row 1, giving corners 2
        /// and 0.
        /// </summary>
        private int[][] CreateTetraConfigFromPrimaryEdges(int[][] indices)
        {
            int faceIndex = ((indices[0][0] & 1) == 1) ? 1 : 0;
            int f1 = indices[0][0] + 1;
            int f2 = hexIndexMap[faceIndex][indices[0][0]];
            int s1 = indices[1][0] + 1;
            int s2 = hexIndexMap[faceIndex][indices[1][0]];

            return new int[][] 
            { 
                new int[]{ indices[0][0], indices[0][1], f1, indices[1][0], indices[1][1], s1},
                new int[]{ indices[0][0], indices[0][1], f2, indices[1][0], indices[1][1], s2 }
            };
        }

        /// <summary>
        /// Moves a bottom diagonal to the top face, or back, by adding or subtracting four.
        /// </summary>
        private int[] GetOppositePrimaryEdge(int[] edge)
        {
            int[] revertEdge = new int[2];
            if(edge[0] < 4)
            {
                revertEdge[0] = edge[0] + 4;
                revertEdge[1] = edge[1] + 4;
            }
            else
            {
                revertEdge[0] = edge[0] - 4;
                revertEdge[1] = edge[1] - 4;
            }

            return revertEdge;
        }
        
        /// <summary>
        /// Maps both ends through the face table; for face 0, (1,4) becomes (2,7).
        /// </summary>
        private int[] GetOppositeLateralEdge(int[] edge, int faceIndex)
        {
            return new int[]{ hexIndexMap[faceIndex][edge[0]], hexIndexMap[faceIndex][edge[1]] };
        }

        /// <summary>
        /// Handles a hexahedron with repeated nodes, taking each repeat to be a top node equal to
        /// the bottom node below it, so coincidents holds indices 4-7. Two repeats leave a prism;
        /// one repeat leaves a prism plus a pyramid whose apex is the collapsed corner.
        /// </summary>
        private List<Tetra_c> DoDegeneratedHexaSplitting(Node[] nodes, Dictionary<int, int> converter, List<int> coincidents)
        {
            HashSet<int> indexes = new() { 0, 1, 2, 3 };
            if (coincidents.Count == 2)
            {
                // With corners 0 and 1 collapsed (coincidents 4 and 5) the rest are 2 and 3,
                // giving the prism {2,6,5 | 3,7,4}, where nodes 5 and 4 are nodes 1 and 0.
                List<int> nonCoincedentIndices = indexes.Except(new HashSet<int>() { coincidents[0] - 4, coincidents[1] - 4 }).ToList();
                Penta prism = new Penta(0, new Node[]
                { 
                    nodes[nonCoincedentIndices[0]], nodes[nonCoincedentIndices[0] + 4], nodes[coincidents[0]],
                    nodes[nonCoincedentIndices[1]], nodes[nonCoincedentIndices[1] + 4], nodes[coincidents[1]]
                });

                return SplitPenta(prism);
            }

            // For coincident 4 (corner 0): i1 = 1, i2 = 3, i3 = 5, i4 = 7 and the excluded corner
            // is 2. The plane through edges 1 and 3 splits off the pyramid with apex 4 over base
            // 1-3-7-5, cut along 3-5, and leaves the prism {2,1,3 | 6,5,7}.
            int i1 = (coincidents[0] + 1) % 4;
            int i2 = (coincidents[0] - 1) % 4;
            int i3 = i1 + 4;
            int i4 = i2 + 4;
            int notIncludInPentaIndex = (coincidents[0] - 2) % 4;
            List<Tetra_c> resultElements = DoPyramidSplitting(new Node[] { nodes[i1], nodes[i4], nodes[coincidents[0]] }, new Node[] { nodes[i2], nodes[i3] });
            Penta penta = new Penta(0, new Node[]
            { 
                nodes[notIncludInPentaIndex], nodes[i1], nodes[i2],
                nodes[notIncludInPentaIndex + 4], nodes[i3], nodes[i4]
            });
            resultElements.AddRange(SplitPenta(penta));

            return resultElements;
        }

        /// <summary>
        /// Prism counterpart, with repeats expected at indices 3-5. Two repeats leave one
        /// tetrahedron: the remaining vertical edge plus the two collapsed nodes.
        /// </summary>
        private List<Tetra_c> DoDegeneratedPentaSplitting(Node[] nodes, Dictionary<int, int> converter, List<int> coincidents)
        {
            HashSet<int> indexes = new() { 0, 1, 2 };
            if (coincidents.Count == 2)
            {
                int nonCoincedentIndice = indexes.Except(new HashSet<int>() { coincidents[0] - 3, coincidents[1] - 3 }).First();
                List<Tetra_c> elements = new();
                Tetra_c tetra_c = GetSingleTetraFromSplitting(new Node[] { nodes[nonCoincedentIndice], nodes[nonCoincedentIndice + 3], nodes[coincidents[0]], nodes[coincidents[1]] }, Array.Empty<Node>());
                elements.Add(tetra_c);
                return elements;
            }

            // One repeat: the remaining bottom corners a and b bound the only intact side face,
            // cut along b to a+3 into two tetrahedra with the collapsed node as apex. For
            // coincident 3, a = 1 and b = 2: {2,4,1,3} and {2,4,5,3}.
            List<int> notIncludInTetraIndexes = indexes.Except(new int[] { coincidents[0] - 3 }).ToList();
            return DoPyramidSplitting(
                new Node[]
                {
                    nodes[notIncludInTetraIndexes[0]], nodes[notIncludInTetraIndexes[1] + 3], nodes[coincidents[0]]
                }
                , new Node[] { nodes[notIncludInTetraIndexes[1]], nodes[notIncludInTetraIndexes[0] + 3] });
        }

        /// <summary>
        /// Cut with no recorded diagonal: pyramid tetrahedra {1,5,2,3} and {1,5,4,3} plus
        /// {0,1,2,3}, recording diagonals 1-5, 1-3 and 2-3, one per side face.
        /// </summary>
        private List<Tetra_c> DoPentaDefaultSplitting(Node[] nodes)
        {
            List<Tetra_c> elements = DoPyramidSplitting(new Node[] { nodes[2], nodes[4], nodes[3] }, new Node[] { nodes[1], nodes[5] });
            Tetra_c tetra_c = GetSingleTetraFromSplitting(new Node[] { nodes[0], nodes[1], nodes[2], nodes[3] }, new Node[] { nodes[1], nodes[3], nodes[2], nodes[3] });
            elements.Add(tetra_c);
            return elements;
        }

        /// <summary>
        /// Keeps the recorded diagonal and picks the other two around it. For (1,3): min 1, max 3,
        /// middle_2 = 0, middle_1 = 4, additional = 5, giving {1,3,0,5}, {1,3,4,5} and {0,1,2,5},
        /// recording 1-3, 0-5 and 1-5.
        /// </summary>
        private List<Tetra_c> DoPentaOneEdgeSplitting(Node[] nodes, int[] indices)
        {
            var origin_1 = indices[0];
            var origin_2 = indices[1];
            var min = Math.Min(indices[0], indices[1]);
            var max = Math.Max(indices[0], indices[1]);
            var middle_2 = max - 3;
            var middle_1 = min + 3;
            var additional = new HashSet<int>() { 0, 1, 2 }.Except(new int[] { middle_2, min }).First() + 3;
            var elements = DoPyramidSplitting(new Node[] { nodes[middle_2], nodes[middle_1], nodes[additional] }, new Node[] { nodes[origin_1], nodes[origin_2 ]});
            var tetra_c = GetSingleTetraFromSplitting(new Node[] { nodes[0], nodes[1], nodes[2], nodes[additional] }, new Node[] { nodes[middle_2], nodes[additional], nodes[min], nodes[additional] });
            elements.Add(tetra_c);
            return elements;
        }

        /// <summary>
        /// SortIndices puts each diagonal's bottom index first, so equal first or second entries
        /// mean the two diagonals share a bottom or a top corner; otherwise they meet only along a
        /// vertical edge.
        /// </summary>
        private List<Tetra_c> DoPentaTwoEdgeSplitting(Node[] nodes, int[][] indices)
        {
            SortIndices(indices);
            if(indices[0][0] == indices[1][0]) // Общая точка снизу.
                return DoSplittingWithCommonDownPoint(nodes, indices);
            if (indices[0][1] == indices[1][1]) // Общая точка сверху.
                return DoSplittingWithCommonUpPoint(nodes, indices);
            
            return DoSplittingWithCommonVerticalEdge(nodes, indices);
        }

        /// <summary>
        /// With three diagonals, any two sharing a corner are swapped into the first two rows,
        /// leaving the third last for the pyramid cut. If none share a corner, no tetrahedra are
        /// made and three are counted as missed.
        /// </summary>
        private List<Tetra_c> DoPentaThreeEdgeSplitting(Node[] nodes, int[][] indices)
        {
            SortIndices(indices);
            if (indices[0][0] == indices[1][0]) // Общая точка снизу.
                return DoSplittingWithCommonDownPoint(nodes, indices);

            if (indices[0][0] == indices[2][0]) // Общая точка снизу.
            {
                Swap(indices, 1, 2);
                return DoSplittingWithCommonDownPoint(nodes, indices);
            }

            if (indices[1][0] == indices[2][0]) // Общая точка снизу.
            {
                Swap(indices, 0, 2);
                return DoSplittingWithCommonDownPoint(nodes, indices);
            }

            if (indices[0][1] == indices[1][1]) // Общая точка сверху.
                return DoSplittingWithCommonUpPoint(nodes, indices);

            if (indices[0][1] == indices[2][1]) // Общая точка сверху.
            {
                Swap(indices, 1, 2);
                return DoSplittingWithCommonUpPoint(nodes, indices);
            }

            if (indices[1][1] == indices[2][1]) // Общая точка сверху.
            {
                Swap(indices, 0, 2);
                return DoSplittingWithCommonUpPoint(nodes, indices);
            }

            MissedElements += 3;
            return new();
        }

        /// <summary>
        /// Two diagonals (a,t) and (b,t) meet at top corner t. For rows (0,4) and (2,4): the
        /// pyramid with apex 4 over corners 3 and 2 is cut along 0-5, giving {0,5,3,4} and
        /// {0,5,2,4}, plus {0,2,1,4}; a third row replaces 0-5 with its own diagonal.
        /// </summary>
        private List<Tetra_c> DoSplittingWithCommonUpPoint(Node[] nodes, int[][] indices)
        {
            var originIndex = indices[0][1];
            var additionalIndex = new HashSet<int>() { 0, 1, 2 }.Except(new int[] { indices[0][0], indices[1][0] }).First();
            var additionaldowIndex = indices[0][0] + 3;
            var additionaldowIndex2 = indices[1][0];
            var additionalDowIndex3 = indices.Length == 3 ? indices[2][0] : indices[0][0];
            var additionalupIndex3 = indices.Length == 3 ? indices[2][1] : indices[1][0] + 3;
            List<Tetra_c> elements = DoPyramidSplitting(new Node[] { nodes[additionaldowIndex], nodes[additionaldowIndex2], nodes[originIndex] }, new Node[] { nodes[additionalDowIndex3], nodes[additionalupIndex3] });
            Tetra_c tetra_c = GetSingleTetraFromSplitting(new Node[] { nodes[indices[0][0]], nodes[indices[1][0]], nodes[additionalIndex], nodes[originIndex] }, new Node[] { nodes[indices[0][0]], nodes[indices[0][1]], nodes[indices[0][0]], nodes[indices[1][1]] });
            elements.Add(tetra_c);
            return elements;
        }

        /// <summary>
        /// Two diagonals (o,p) and (o,q) meet at bottom corner o. For rows (0,4) and (0,5): the
        /// pyramid with apex 0 over corners 4 and 2 is cut along 1-5, giving {1,5,4,0} and
        /// {1,5,2,0}, plus {4,5,3,0}, which records 0-4 and 0-5.
        /// </summary>
        private List<Tetra_c> DoSplittingWithCommonDownPoint(Node[] nodes, int[][] indices)
        {
            var originIndex = indices[0][0];
            var origin2Index = new HashSet<int>() { 3, 4, 5 }.Except(new int[] { indices[0][1], indices[1][1] }).First();
            var additionalindex1 = indices[0][1];
            var additionalindex2 = indices[1][1] - 3;
            var additionalindex3 = indices.Length == 3 ? indices[2][0] : indices[0][1] - 3;
            var additionalindex4 = indices.Length == 3 ? indices[2][1] : indices[1][1];
            List<Tetra_c> elements = DoPyramidSplitting(new Node[] { nodes[additionalindex1], nodes[additionalindex2], nodes[originIndex] }, new Node[] { nodes[additionalindex3], nodes[additionalindex4] });
            Tetra_c tetra_c = GetSingleTetraFromSplitting(new Node[] { nodes[indices[0][1]], nodes[indices[1][1]], nodes[origin2Index], nodes[originIndex] }, new Node[] { nodes[indices[0][0]], nodes[indices[0][1]], nodes[indices[0][0]], nodes[indices[1][1]] });
            elements.Add(tetra_c);
            return elements;
        }

        /// <summary>
        /// The diagonals form a chain around a vertical edge. When the first one's top lies over
        /// the second one's bottom, e.g. rows (0,4) and (1,5): {0,4,1,5}, {0,4,3,5} and {1,5,0,2},
        /// recording 0-4, 1-5 and 0-5; the other branch swaps the roles of the two rows.
        /// </summary>
        private List<Tetra_c> DoSplittingWithCommonVerticalEdge(Node[] nodes, int[][] indices)
        {
            List<Tetra_c> elements;
            Tetra_c tetra;
            if(indices[0][1] - 3 == indices[1][0])
            {
                List<Tetra_c> elements1Pyramid = DoPyramidSplitting(new Node[] { nodes[indices[1][0]], nodes[indices[0][0] + 3], nodes[indices[1][1]] }, new Node[] { nodes[indices[0][0]], nodes[indices[0][1]] });
                Tetra_c t = GetSingleTetraFromSplitting(new Node[] { nodes[indices[1][0]], nodes[indices[1][1]], nodes[indices[0][0]], nodes[indices[1][1] - 3] }, new Node[] { nodes[indices[1][0]], nodes[indices[1][1]], nodes[indices[0][0]], nodes[indices[1][1]] });
                elements1Pyramid.Add(t);
                return elements1Pyramid;
            }

            elements = DoPyramidSplitting(new Node[] { nodes[indices[0][0]], nodes[indices[1][0] + 3], nodes[indices[0][1]] }, new Node[] { nodes[indices[1][0]], nodes[indices[1][1]] });
            tetra = GetSingleTetraFromSplitting(new Node[] { nodes[indices[0][0]], nodes[indices[0][1]], nodes[indices[1][0]], nodes[indices[0][1] - 3] }, new Node[] { nodes[indices[0][0]], nodes[indices[0][1]], nodes[indices[1][0]], nodes[indices[0][1]] });
            elements.Add(tetra);
            return elements;
        }

        private void SortIndices(int[][] indices)
        {
            for (int i = 0; i < indices.Length; i++)
            {
                SortIndices(indices[i]);
            }
        }
        
        /// <summary>
        /// Orders a pair ascending in place; for these diagonals that puts the bottom corner first.
        /// </summary>
        private void SortIndices(int[] indices)
        {
            int min = Math.Min(indices[0], indices[1]);
            int max = Math.Max(indices[0], indices[1]);
            indices[0] = min; indices[1] = max;
        }
        private void Swap(int[][] source, int aIndex, int bIndex)
        {
            int[] temp = source[aIndex];
            source[aIndex] = source[bIndex];
            source[bIndex] = temp;
        }

        /// <summary>
        /// Creates one numbered tetrahedron and records each consecutive node pair of edges, (0,1)
        /// then (2,3), as a side diagonal; an empty array records nothing.
        /// </summary>
        private Tetra_c GetSingleTetraFromSplitting(Node[] nodes, Node[] edges)
        {
            Tetra_c tetra = new Tetra_c(elementTag++, nodes);
            for (int i = 1; i < edges.Length; i += 2)
            {
                string key = GetEdgeConfig(edges[i - 1], edges[i]);
                SetEdgeConfig(lateralEdges, key);
            }

            return tetra;
        }

        /// <summary>
        /// nodes holds two base corners and the apex, edge the base diagonal: both tetrahedra share
        /// that diagonal and the apex, and the diagonal is recorded in lateralEdges.
        /// </summary>
        private List<Tetra_c> DoPyramidSplitting(Node[] nodes, Node[] edge)
        {
            List<Tetra_c> result = new();
            Tetra_c t1 = GetSingleTetraFromSplitting(new Node[] { edge[0], edge[1], nodes[0], nodes[2] }, Array.Empty<Node>());
            Tetra_c t2 = GetSingleTetraFromSplitting(new Node[] { edge[0], edge[1], nodes[1], nodes[2] }, Array.Empty<Node>());
            result.Add(t1); result.Add(t2);

            string key = GetEdgeConfig(edge[0], edge[1]);
            SetEdgeConfig(lateralEdges, key);
            return result;
        }
        #endregion

        #region EdgeUtilities

        /// <summary>
        /// Row i maps corners of side face i to the facing corners of the opposite face: rows 0 and
        /// 1 go from faces 0 and 1 to faces 2 and 3, rows 2 and 3 back. Row 0 also gives the third
        /// corner 3 for bottom diagonal 0-2, and row 1 gives 0 for 1-3.
        /// </summary>
        List<Dictionary<int, int>> hexIndexMap = new List<Dictionary<int, int>>
        {
            new Dictionary<int, int>{ { 0, 3 }, { 1, 2 }, { 4, 7 }, { 5, 6 } },
            new Dictionary<int, int>{ { 1, 0 }, { 2, 3 }, { 5, 4 }, { 6, 7 } },
            new Dictionary<int, int>{ { 2, 1 }, { 3, 0 }, { 6, 5 }, { 7, 4 } },
            new Dictionary<int, int>{ { 0, 1 }, { 3, 2 }, { 4, 5 }, { 7, 6} }
        };

        /// <summary>
        /// Recorded bottom and top face diagonals of hexahedra as "min max" node-number keys; never
        /// cleared here, so later elements sharing such a face cut it the same way.
        /// </summary>
        protected HashSet<string> primEdges = new();
        /// <summary>
        /// Recorded side face diagonals in the same key form; written by every tetrahedron and
        /// pyramid split and read before each new prism or hexahedron is cut.
        /// </summary>
        protected HashSet<string> lateralEdges = new();

        /// <summary>
        /// Example: a hexahedron whose node at index 4 has the same number as the one at index 0
        /// yields coincidents [4], and that number maps to 0.
        /// </summary>
        private Dictionary<int, int> GetNumberConverter(Node[] nodes, List<int> coincidents)
        {
            Dictionary<int, int> resultMap = new();
            for (int i = 0; i < nodes.Length; i++)
            {
                if (!resultMap.ContainsKey(nodes[i].Number))
                {
                    resultMap.Add(nodes[i].Number, i);
                    continue;
                }

                coincidents.Add(i);
            }

            return resultMap;
        }

        /// <summary>
        /// Parses a "min max" key and maps both node numbers to local indices; the result follows
        /// number order, not index order, which is why callers sort it.
        /// </summary>
        private int[] ConvertEdgeNumbersToIndices(Dictionary<int, int> converter, string key)
        {
            int[] res = new int[2];
            var nums = key.Split(' ');
            res[0] = int.Parse(nums[0]);
            res[1] = int.Parse(nums[1]);
            res[0] = converter[res[0]];
            res[1] = converter[res[1]];

            return res;
        }

        /// <summary>
        /// For each side face, the first of its two diagonals found in lateralEdges, as local
        /// indices; null if neither is recorded.
        /// </summary>
        private int[][] GetExistingLateralEdges(Node[] nodes, Dictionary<int, int> converter, int pointsPerFace)
        {
            var edges = GetLateralFaceEdges(nodes, pointsPerFace);
            int[][] result = new int[pointsPerFace][];
            for (int i = 0; i < pointsPerFace; i++)
            {
                for (int j = 0; j < edges[i].Length; j++)
                {
                    var key = edges[i][j];
                    if (lateralEdges.Contains(key))
                    {
                        result[i] = ConvertEdgeNumbersToIndices(converter, key);
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Index 0 holds the recorded bottom diagonal and index 1 the top one, each null when
        /// absent.
        /// </summary>
        private int[][] GetExistingPrimaryEdges(Node[] nodes, Dictionary<int, int> converter)
        {
            int[][] res = new int[2][];
            var edges = GetPrimaryFaceEdges(nodes);
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < edges[i].Length; j++)
                {
                    var key = edges[i][j];
                    if (primEdges.Contains(key))
                    {
                        res[i] = ConvertEdgeNumbersToIndices(converter, key);
                        break;
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Bottom corners are passed as 0,1,3,2 so the pairs formed are the diagonals 0-2 and 1-3;
        /// the top gives 4-6 and 5-7.
        /// </summary>
        private string[][] GetPrimaryFaceEdges(Node[] nodes)
        {
            return new string[][]
            {
                GetEdgeConfigs(nodes[0], nodes[1], nodes[3], nodes[2]),
                GetEdgeConfigs(nodes[4], nodes[5], nodes[7], nodes[6])
            };
        }

        /// <summary>
        /// Side face i joins bottom corners i and i+1 with the corners above them; the last face
        /// wraps to corner 0. For a prism, face 2 is 2,0,5,3, with diagonals 2-3 and 0-5.
        /// </summary>
        private string[][] GetLateralFaceEdges(Node[] nodes, int pointsPerFace)
        {
            string[][] edges = new string[pointsPerFace][];
            int length = pointsPerFace - 1;
            for (int i = 0; i < length; i++)
            {
                edges[i] = GetEdgeConfigs(nodes[i], nodes[i + 1], nodes[i + pointsPerFace], nodes[i + pointsPerFace + 1]);
            }

            edges[length] = GetEdgeConfigs(nodes[length], nodes[0], nodes[length + pointsPerFace], nodes[pointsPerFace]);
            return edges;
        }

        /// <summary>
        /// Returns the two diagonals of the face: downA to upB and downB to upA.
        /// </summary>
        private string[] GetEdgeConfigs(Node downA, Node downB, Node upA, Node upB)
        {
            return new string[2] { GetEdgeConfig(downA, upB), GetEdgeConfig(downB, upA) };
        }

        /// <summary>
        /// The key orders node numbers ascending, so both directions give one key: nodes 12 and 7
        /// give "7 12".
        /// </summary>
        private string GetEdgeConfig(Node downA, Node downB)
        {
            int min = Math.Min(downA.Number, downB.Number);
            int max = Math.Max(downA.Number, downB.Number);
            return $"{min} {max}";
        }

        /// <summary>
        /// Records index pairs 0-1 and 3-4 of a six-index prism row, which are its two cutting
        /// diagonals.
        /// </summary>
        private void SetEdgeConfig(HashSet<string> edgesMap, Node[] nodes, int[] config)
        {
            Node node1 = nodes[config[0]];
            Node node2 = nodes[config[1]];
            string key = GetEdgeConfig(node1, node2);
            SetEdgeConfig(edgesMap, key);
            node1 = nodes[config[3]];
            node2 = nodes[config[4]];
            key = GetEdgeConfig(node1, node2);
            SetEdgeConfig(edgesMap, key);
        }

        private void SetEdgeConfig(HashSet<string> edgesMap, string value)
        {
            edgesMap.Add(value);
        }
        #endregion
        #region SortElement2D
        private class Element2DSorter : IComparer<Element2D>
        {
            /// <summary>
            /// Static, so every sorter instance shares the centre set last by SortFirstLayer.
            /// </summary>
            public static Point3D Center { get; set; }

            public int Compare(Element2D? x, Element2D? y)
            {
                Point3D xc = x.CalcCentr().Sub(Center);
                Point3D yc = y.CalcCentr().Sub(Center);
                float a = xc._x * xc._x + xc._y * xc._y + xc._z * xc._z;
                float b = yc._x * yc._x + yc._y * yc._y + yc._z * yc._z;
                // Squared distances are compared, so no square root is taken; the fixed tolerance
                // applies to squared units, so whether two elements tie depends on the mesh scale.
                if (Math.Abs(a - b) < 0.0001)
                    return 0;

                if (a > b)
                    return 1;

                return -1;
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// Tetrahedra not produced: six per hexahedron with no usable cut plane, three per prism
        /// whose three recorded diagonals share no corner.
        /// </summary>
        public int MissedElements { get; private set; }
        /// <summary>
        /// Nodes made by CreateCopy, keyed by their new number.
        /// </summary>
        public Dictionary<int, Node> Nodes { get; private set; } = new();
        #endregion Properties
    }
}
