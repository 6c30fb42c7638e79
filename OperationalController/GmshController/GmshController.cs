/*
 * Wraps a loaded Gmsh library instance. It merges and classifies geometry, reads mesh nodes and
 * elements into the model's node, element and figure types, removes geometry entities, and stores
 * mesh settings both in Gmsh and as named model attributes. Load must run first, because every
 * other member goes through the Gmsh property it creates. Node lists from GetNodes feed the
 * element readers, which resolve each element's node tags against that list. Gmsh entity lists
 * arrive as flat dimension/tag pairs, so most loops step by two.
 */
using GmshApi;
using Model.GeometryObjects;
using Model.Interfaces;
using Model.Interfaces.MeshObjects;
using Model.Interfaces.ObjectsCollections;
using Model.Interfaces.ObjectsFinders;
using Model.MeshObjects;
using Model.ObjectsCollections;
using Model.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
namespace OperationalController.GmshController
{
    public class GmshController : IGmshController
    {
        #region IMeshGenService

        /// <summary>
        /// Set only by Load; every other member dereferences it, so calling them before Load fails
        /// on a null instance.
        /// </summary>
        public Gmsh Gmsh { get; private set; }

        /// <summary>
        /// The library handle is stored in GmshKernel.DLL before the Gmsh object is constructed and
        /// initialized, so the API calls made later go through the library loaded here.
        /// </summary>
        public void Load(string dllToLoad)
        {
            GmshKernel.DLL = GmshKernel.LoadLibrary(dllToLoad);
            Gmsh = new Gmsh();
            Gmsh.Initialize();
        }
        /// <summary>
        /// Finalizes the Gmsh session but leaves the property set, so further calls go to a
        /// finalized instance.
        /// </summary>
        public void Unload()
        {
            Gmsh.finalize();
        }
        public void MergeGeometry()
        {
            // The extension test uses Contains and is case-sensitive, so ".stp" and ".step" match
            // but ".STEP" does not.
            var extension = System.IO.Path.GetExtension(Gmsh.Model.GetFileName());

            if (extension.Contains(".stp") || extension.Contains(".step"))
            {
                var dim = Gmsh.Model.GetDimension();
                var entities = Gmsh.Model.Occ.GetEntities(dim);
                // Every entity of the model's top dimension is fragmented against the others, with
                // an empty tool list and objects and tools removed, so shapes that touch end up
                // sharing their boundary entities; Synchronize then pushes the OpenCASCADE changes
                // into the model.
                Gmsh.Model.Occ.Fragment(entities, new int[0], -1, true, true);
                Gmsh.Model.Occ.Synchronize();
            }
        }
        /// <summary>
        /// Defaults of -1 for dim and tag take nodes from every entity. The result is sorted by
        /// node number, and entries equal under DefaultModelObjsComparer are dropped.
        /// </summary>
        public List<Node> GetNodes(int dim = -1, int tag = -1, bool includeBoundary = true)
        {
            var nodes = Gmsh.Model.Mesh.GetNodes(dim, tag, includeBoundary);
            var tagArr = nodes.Item1;
            var coord = nodes.Item2;

            var iNodes = new Node[tagArr.Length];

            for (int i = 0; i < tagArr.Length; i++)
            {
                // Coordinates come as one flat array of x,y,z triples, so node i reads indices 3i
                // to 3i+2; for i = 2 that is coord[6], coord[7] and coord[8]. Values are narrowed
                // from double to float.
                var iPos = new Geometry.Point3D(
                    (float)coord[i * 3],
                    (float)coord[i * 3 + 1],
                    (float)coord[i * 3 + 2]
                );

                iNodes[i] = new Node((int)tagArr[i], iPos);
            }

            return iNodes.OrderBy(x => x.Number).Distinct(new DefaultModelObjsComparer<Node>()).ToList();
        }
        /// <summary>
        /// Builds one control point per geometry point entity, numbered by its Gmsh tag. Calling
        /// GetValue on a dimension-0 entity with empty parametric coordinates yields that point's
        /// x, y and z.
        /// </summary>
        public List<GeometryPoint> CreateControlPoints()
        {
            var pointBuilder = new List<GeometryPoint>();

            var points = Gmsh.Model.GetEntities(0);
            for (int i = 1; i < points.Length; i += 2)
            {
                var pCoords = Gmsh.Model.GetValue(0, points[i], new double[] { });
                var pos = new Geometry.Point3D((float)pCoords[0], (float)pCoords[1], (float)pCoords[2]);
                pointBuilder.Add(new GeometryPoint(points[i], pos));
            }

            return pointBuilder;
        }
        /// <summary>
        /// Approximates each curve entity by straight segments, stored as start/end point pairs.
        /// Point numbers are sample indices, not Gmsh tags; the curve keeps its Gmsh tag.
        /// </summary>
        public List<Curve> CreateLines()
        {
            var curveBuilder = new List<Curve>();
            var curves = Gmsh.Model.GetEntities(1);

            for (int i = 1; i < curves.Length; i += 2)
            {
                // A curve whose Gmsh type name contains "Line" needs only one segment; any other
                // curve is split into Geometry.NumSubEdges segments.
                var isLine = Gmsh.Model.GetType(curves[i - 1], curves[i]).Contains("Line");
                var nSegments = isLine ? 1 : (int)Gmsh.Option.GetNumber("Geometry.NumSubEdges");
                var dT = 1.0 / nSegments;
                var t = 0.0;
                var pointBounds = Gmsh.Model.GetParametrizationBounds(curves[i - 1], curves[i]);
                var curveLength = pointBounds.Item2[0] - pointBounds.Item1[0];
                var uvt = new double[1];
                var curvePoints = new List<GeometryPoint>();
                GeometryPoint prev = null;

                for (int j = 0; j <= nSegments; j++)
                {
                    // Samples the parameter evenly between the curve's bounds. For 2 segments over
                    // bounds [0, 1], the samples are t = 0, 0.5 and 1, giving points p0, p1 and
                    // p2.
                    uvt[0] = pointBounds.Item1[0] + t * curveLength;

                    var v = Gmsh.Model.GetValue(curves[i - 1], curves[i], uvt);
                    GeometryPoint next = new GeometryPoint(j, new Geometry.Point3D((float)v[0], (float)v[1], (float)v[2]));

                    // Skipping j = 0 leaves n segments stored as 2n points, each interior point
                    // repeated: for the example above, p0, p1, p1, p2.
                    if (j != 0)
                    {
                        curvePoints.Add(prev);
                        curvePoints.Add(next);
                    }

                    prev = next;
                    t += dT;
                }

                var resultGeometryCurve = new Curve(curves[i], curvePoints.ToArray());

                curveBuilder.Add(resultGeometryCurve);
            }

            return curveBuilder;
        }
        /// <summary>
        /// Returns an empty list without querying Gmsh when nodes is empty. Point elements produce
        /// null entries through CreateModelObject.
        /// </summary>
        public List<IElement> GetMeshEntities(int dim, int tag, List<Node> nodes)
        {
            var results = new List<IElement>();

            if (nodes.Count > 0)
            {
                // Item1 holds element types, Item2 the element tags per type, and Item3 the node
                // tags per type, concatenated element by element.
                var elementTags = Gmsh.Model.Mesh.GetElements(dim, tag);

                for (int i = 0; i < elementTags.Item1.Length; i++)
                {
                    var properties = Gmsh.Model.Mesh.GetElementProperties(elementTags.Item1[i]);

                    var vertexCount = properties.numNodes;
                    var nodeTags = elementTags.Item2[i];

                    for (int j = 0; j < nodeTags.Length; j++)
                    {
                        var objNodes = new Node[vertexCount];

                        for (int k = 0; k < vertexCount; k++)
                        {
                            // Node k of element j sits at j * vertexCount + k; for 3-node
                            // triangles, element 2 uses indices 6, 7 and 8. A node tag missing
                            // from nodes throws.
                            var searchNode = ByNumberFinder.Find(nodes, (int)elementTags.Item3[i][j * vertexCount + k]);
                            if (searchNode == null) throw new Exception($"Элемент с номером {elementTags.Item3[i][j * vertexCount + k]} не найден");

                            objNodes[k] = searchNode;
                        }

                        var element = CreateModelObject(properties.elementName, (int)nodeTags[j], objNodes);
                        results.Add(element);
                    }
                }
            }

            return results;
        }
        /// <summary>
        /// Groups elements of type T into one named, randomly coloured set per geometry entity of
        /// the matching dimension.
        /// </summary>
        public IEnumerable<ObjectsSet<T>> GetMeshSets<T>(List<Node> nodes) where T : class, IElement
        {
            var dim = 1;
            // The comparison is exact, so only Element2D gives dimension 2 and only Element3D
            // gives 3; any other T, including subclasses of those two, reads dimension 1.
            if (typeof(Element2D) == typeof(T))
                dim = 2;
            else if (typeof(Element3D) == typeof(T))
                dim = 3;


            var dimTags = Gmsh.Model.GetEntities(dim);

            var rnd = new Random();
            for (int i = 0; i < dimTags.Length; i += 2)
            {
                var tag = dimTags[i + 1];

                // The set name encodes dimension and entity tag; surface 5 becomes "e2D_5".
                ObjectsSet<T> set = new ObjectsSet<T>("e" + dim + "D_" + tag);

                var elem = GetMeshEntities(dim, tag, nodes);

                foreach (var element in elem)
                {
                    // This filter also drops the null entries returned for point elements.
                    if (element is T)
                        set.Add(element.Number, element as T);
                }

                var color = Color.FromArgb(rnd.Next(256), rnd.Next(256), rnd.Next(256));
                set.SetColor(color);

                // The colour is drawn even for sets that are then skipped because they are empty.
                if (set.Count != 0)
                    yield return set;
            }
        }
        /// <summary>
        /// Reads every node and all 1D, 2D and 3D elements in one pass. Each delegate picks the
        /// element class from the Gmsh element name: triangles or else quads, and tetrahedra,
        /// hexahedra or else pentas.
        /// </summary>
        public (List<Node>, List<Model.Interfaces.ILineObject<Node>>, List<Element2D>, List<Element3D>) GetMeshObjects()
        {
            // Passes includeBoundary false with the default dim and tag of -1, so nodes are read
            // from every entity.
            var nodes = GetNodes(includeBoundary: false);
            var e1D = new List<ILineObject<Node>>();
            var e2D = new List<Element2D>();
            var e3D = new List<Element3D>();

            Action<string, int, Node[]> action1D = (s, i, n) =>
            {
                var element = new Beam(i, n);
                e1D.Add(element);
            };

            Action<string, int, Node[]> action2D = (s, i, n) =>
            {
                if (s.Contains("Triangle"))
                {
                    var element = new Triangle_c(i, n);
                    e2D.Add(element);
                }
                else
                {
                    var element = new Quad(i, n);
                    e2D.Add(element);
                }
            };

            Action<string, int, Node[]> action3D = (s, i, n) =>
            {
                if (s.Contains("Tetrahedron"))
                {
                    var element = new Tetra_c(i, n);
                    e3D.Add(element);
                }
                else if (s.Contains("Hexahedron"))
                {
                    var element = new Hexa(i, n);
                    e3D.Add(element);
                }
                else
                {
                    var element = new Penta(i, n);
                    e3D.Add(element);
                }
            };

            // A tag of -1 takes the elements of every entity of that dimension. The Node objects
            // found in nodes are shared across the three lists.
            GetMeshEntities(1, -1, nodes, action1D);
            GetMeshEntities(2, -1, nodes, action2D);
            GetMeshEntities(3, -1, nodes, action3D);

            return (nodes, e1D, e2D, e3D);
        }
        public double CalcCurveLength(int curveTag)
        {
            // For a dimension-1 entity, the OpenCASCADE mass is the curve length.
            return Gmsh.Model.Occ.GetMass(1, curveTag);
        }
        /// <summary>
        /// Returns 0 for a negative size or one within 0.0001 of zero. Otherwise it returns
        /// ceil(length / size) + 1; a length of 10 with size 3 gives ceil(3.33) + 1 = 5 points.
        /// </summary>
        public int GetPointsCountByElementSize(int curveTag, float elemSize)
        {
            if (elemSize < 0 || Math.Abs(elemSize) < 0.0001)
                return 0;

            return (int)Math.Ceiling(CalcCurveLength(curveTag) / elemSize) + 1;
        }
        /// <summary>
        /// The elements are made invisible first because the Invisible plugin then acts on the
        /// invisible elements. Reversing the order would run the plugin before the visibility
        /// change.
        /// </summary>
        public void DeleteMeshElements(nint[] elementTags)
        {
            Gmsh.Model.Mesh.SetVisibility(elementTags, 0);
            Gmsh.Plugin.SetNumber(PluginName.Invisible, InvisibleOptions.dim.ToString(), 1);
            Gmsh.Plugin.Run(PluginName.Invisible);
        }

        #endregion
        /// <summary>
        /// Classifies a discrete mesh into surfaces and curves, split where the angles exceed
        /// surfAngle and curveAngle (defaults 90° and 180°). It then builds geometry for every
        /// resulting entity, so classification must come first.
        /// </summary>
        public void CreateGeometry(double surfAngle = Math.PI / 2, double curveAngle = Math.PI)
        {
            Gmsh.Model.Mesh.ClassifySurfaces(surfAngle, true, true, curveAngle, true);

            var dimTags = Gmsh.Model.GetEntities();
            Gmsh.Model.Mesh.CreateGeometry(dimTags);
        }
        /// <summary>
        /// Puts every surface figure into one orange set called "FreeSurfaces". For models of
        /// dimension above 2, it adds a randomly coloured volume figure per 3D entity, built from
        /// that set.
        /// </summary>
        public Tuple<IObjectsSet<SurfaceFigure>, VolumeData> CreateSurfaceData()
        {
            var data = new VolumeData();
            var rnd = new Random();

            var figures = CreateSurfaceFigures();
            var allSurfaces = new ObjectsSet<SurfaceFigure>("FreeSurfaces");

            figures.ForEach(x => allSurfaces.Add(x.Number, x));
            allSurfaces.SetColor(Color.FromArgb(255, 125, 0));

            if (Gmsh.Model.GetDimension() > 2)
            {
                var volumes = Gmsh.Model.GetEntities(3);

                for (int i = 0; i < volumes.Length; i += 2)
                {
                    var color = Color.FromArgb(rnd.Next(256), rnd.Next(256), rnd.Next(256));

                    var dim = volumes[i];
                    var vol3DTag = volumes[i + 1];
                    // Item2 of the adjacencies holds the downward entities, here the surfaces
                    // bounding the volume. A bounding surface missing from the set throws.
                    var surfaces = Gmsh.Model.GetAdjacencies(dim, vol3DTag);


                    var name = Gmsh.Model.GetEntityName(dim, vol3DTag);
                    // An unnamed volume is named by its tag; otherwise the "Shapes/" part is
                    // removed from its Gmsh name.
                    if (name == "" || name == null)
                        name = vol3DTag.ToString();
                    else
                        name = name.Replace("Shapes/", "");

                    var volumeSurfaces = new SurfaceFigure[surfaces.Item2.Length];
                    for (int j = 0; j < surfaces.Item2.Length; j++)
                    {
                        var surfaceTag = surfaces.Item2[j];

                        if (!allSurfaces.ContainsKey(surfaceTag))
                            throw new Exception($"Поверхность с номером {surfaceTag} не найдена");

                        volumeSurfaces[j] = allSurfaces[surfaceTag];
                    }

                    var volume = new VolumeFigure(vol3DTag, volumeSurfaces);
                    volume.Name = name;

                    volume.SetColor(color);

                    data.Add(volume);
                }
            }

            return Tuple.Create((IObjectsSet<SurfaceFigure>)allSurfaces, data);
        }
        public List<SurfaceFigure> CreateSurfaceFigures()
        {
            // Boundary nodes are included, because surface elements also reference nodes lying on
            // curves and points. No surface nodes means an empty list, with no entity query.
            var points = GetNodes(dim: 2).Select(v => new GeometryPoint(v.Number, v.Position)).ToList();

            var surfaceBuilder = new List<SurfaceFigure>();

            if (points.Count > 0)
            {
                var surfaces = Gmsh.Model.GetEntities(2);

                for (int i = 1; i < surfaces.Length; i += 2)
                {
                    var surface = CreateSurfaceFigure(points, surfaces[i]);
                    surfaceBuilder.Add(surface);
                }
            }

            return surfaceBuilder;
        }
        /// <summary>
        /// Mirrors the element reader above, but builds GeometrySurface patches from geometry
        /// points. Item2 supplies each patch's number, and Item3 supplies its point tags.
        /// </summary>
        public SurfaceFigure CreateSurfaceFigure(List<GeometryPoint> points, int surfaceTag)
        {
            var surface = Gmsh.Model.Mesh.GetElements(2, surfaceTag);
            var elemTags = surface.Item3;

            var gSurfaces = new List<GeometrySurface>();
            for (int j = 0; j < surface.Item1.Length; j++)
            {
                var properties = Gmsh.Model.Mesh.GetElementProperties(surface.Item1[j]);

                var vertexCount = properties.numNodes;
                var pointTags = surface.Item2[j];

                for (int k = 0; k < pointTags.Length; k++)
                {
                    var nodes = new GeometryPoint[vertexCount];

                    for (int l = 0; l < properties.numNodes; l++)
                    {
                        var tag = k * vertexCount + l;
                        // Point l of element k sits at k * vertexCount + l in the flat tag array;
                        // a tag missing from points throws.
                        nodes[l] = ByNumberFinder.Find(points, (int)elemTags[j][tag]);
                        if (nodes[l] == null) throw new Exception($"Элемент с номером {elemTags[j][tag]} не найден");
                    }

                    gSurfaces.Add(new GeometrySurface((int)pointTags[k], nodes));
                }
            }

            return new SurfaceFigure(surfaceTag, gSurfaces.ToArray());
        }
        /// <summary>
        /// Takes flat dimension/tag pairs and stops at the first pair whose removal reports a Gmsh
        /// error, returning false. Pairs before it stay removed.
        /// </summary>
        public bool RemoveGeometryObjects(int[] dimTags, bool delChild = false)
        {
            for (int i = 1; i < dimTags.Length; i += 2)
            {
                if (!RemoveAdjointEntities(dimTags[i - 1], dimTags[i]))
                    return false;

                if (!RemoveGeometryObject(new[] { dimTags[i - 1], dimTags[i] }, delChild))
                    return false;
            }

            return true;
        }
        /// <summary>
        /// Classifies by substring, so the order of the checks matters. Any name that matches none
        /// of them, including unknown kinds, becomes a Penta.
        /// </summary>
        private IElement CreateModelObject(string elementName, long elementId, Node[] nodes)
        {
            if (elementName.Contains("Point"))
            {
                // Point elements have no model class and come back as null.
                return null;
            }
            else if (elementName.Contains("Line"))
            {
                return new Beam((int)elementId, nodes);
            }
            else if (elementName.Contains("Triangle"))
            {
                return new Triangle_c((int)elementId, nodes);
            }
            else if (elementName.Contains("Quadrilateral"))
            {
                return new Quad((int)elementId, nodes);
            }
            else if (elementName.Contains("Tetrahedron"))
            {
                return new Tetra_c((int)elementId, nodes);
            }
            else if (elementName.Contains("Hexahedron"))
            {
                return new Hexa((int)elementId, nodes);
            }
            else
            {
                return new Penta((int)elementId, nodes);
            }
        }
        /// <summary>
        /// Same traversal and index rule as the public reader, but each element goes to
        /// fillDelegete, so callers choose the class and the target list.
        /// </summary>
        private void GetMeshEntities(int dim, int tag, List<Node> nodes, Action<string, int, Node[]> fillDelegete)
        {
            if (nodes.Count > 0)
            {
                var elementTags = Gmsh.Model.Mesh.GetElements(dim, tag);

                for (int i = 0; i < elementTags.Item1.Length; i++)
                {
                    var properties = Gmsh.Model.Mesh.GetElementProperties(elementTags.Item1[i]);

                    var vertexCount = properties.numNodes;
                    var nodeTags = elementTags.Item2[i];

                    for (int j = 0; j < nodeTags.Length; j++)
                    {
                        var objNodes = new Node[vertexCount];

                        for (int k = 0; k < vertexCount; k++)
                        {
                            var searchNode = ByNumberFinder.Find(nodes, (int)elementTags.Item3[i][j * vertexCount + k]);
                            if (searchNode == null) throw new Exception($"Элемент с номером {elementTags.Item3[i][j * vertexCount + k]} не найден");

                            objNodes[k] = searchNode;
                        }

                        fillDelegete(properties.elementName, (int)nodeTags[j], objNodes);
                    }
                }
            }
        }
        /// <summary>
        /// Success means Gmsh's last logged error is empty after the removal.
        /// </summary>
        private bool RemoveGeometryObject(int[] dimTags, bool recursive)
        {
            Gmsh.Model.RemoveEntities(dimTags, recursive);
            return string.IsNullOrEmpty(Gmsh.Logger.GetLastError());
        }
        /// <summary>
        /// Removes bottom-up from the top: for a curve, each surface containing it is handled
        /// first, which in turn handles the volumes containing that surface. Only after that is the
        /// curve removed, non-recursively.
        /// </summary>
        private bool RemoveAdjointEntities(int dim, int tag)
        {
            var adjacencies = Gmsh.Model.GetAdjacencies(dim, tag);

            for (int i = 0; i < adjacencies.Item1.Length; i++)
            {
                // Item1 holds the upward adjacencies, the higher-dimension entities that contain
                // this one; the recursion ends when there are none.
                if (!RemoveAdjointEntities(dim + 1, adjacencies.Item1[i]))
                    return false;
            }

            if (!RemoveGeometryObject(new[] { dim, tag }, false))
                return false;

            return true;
        }

        public double CalcVolume(int volTag)
        {
            return 0.0;
        }

        /// <summary>
        /// Works like the volume part of CreateSurfaceData, but without names, colours or the
        /// surface set. It looks each bounding surface up by number in a list sorted by number.
        /// </summary>
        public List<VolumeFigure> CreateVolumeFigures()
        {
            var volumeBuilder = new List<VolumeFigure>();

            if (Gmsh.Model.GetDimension() > 2)
            {
                var surfaceFigures = CreateSurfaceFigures();

                if (surfaceFigures.Count > 0)
                {
                    surfaceFigures = surfaceFigures.OrderBy(v => v.Number).ToList();
                    var volumes = Gmsh.Model.GetEntities(3);

                    for (int i = 0; i < volumes.Length; i += 2)
                    {
                        var dim = volumes[i];
                        var vol3DTag = volumes[i + 1];
                        var surfaces = Gmsh.Model.GetAdjacencies(dim, vol3DTag);
                        var volumeSurfaces = new SurfaceFigure[surfaces.Item2.Length];

                        for (int j = 0; j < surfaces.Item2.Length; j++)
                        {
                            var surfaceTag = surfaces.Item2[j];
                            var surfaceFig = ByNumberFinder.Find(surfaceFigures, surfaceTag);
                            if (surfaceFig == null) throw new Exception($"Поверхность с номером {surfaceTag} не найдена");
                            volumeSurfaces[j] = surfaceFig;
                        }

                        volumeBuilder.Add(new VolumeFigure(vol3DTag, volumeSurfaces));
                    }
                }
            }

            return volumeBuilder;
        }

        #region Параметры сетки

        /// <summary>
        /// Returns what SetTransfiniteVolume or SetGradientVolume stored under the same key: a mode
        /// string, followed by power, distMax, surfSize and coreSize for the gradient mode.
        /// </summary>
        public string[] GetTransfiniteVolume(int tag)
        {
            return Gmsh.Model.GetAttribute($"transfinite vol {tag}");
        }
        /// <summary>
        /// Each bounding surface is also made transfinite, using every distinct point of its curves
        /// as corners, and recombined into quads.
        /// </summary>
        public void SetTransfiniteVolume(int tag, int[] cornerTags = null)
        {
            Gmsh.Model.SetAttribute($"transfinite vol {tag}", new string[] { "регулярная" });
            Gmsh.Model.Mesh.SetTransfiniteVolume(tag, cornerTags);

            var surfaces = Gmsh.Model.GetAdjacencies(3, tag);
            foreach (var surface in surfaces.Item2)
            {
                var nodeTags = GetSurfaceNodes(surface);
                SetTransfiniteSurface(surface, Arrangement.Left, nodeTags);
                SetRecombineSurface(surface);
            }
        }
        /// <summary>
        /// Sets surfSize on every point of every curve of every bounding surface, then builds a
        /// field whose id is the volume tag and makes it the background mesh. Field ids and volume
        /// tags therefore share one number space.
        /// </summary>
        public void SetGradientVolume(int tag, double power, double distMax, double surfSize, double coreSize)
        {
            var list = new List<double>();
            var surfaces = Gmsh.Model.GetAdjacencies(3, tag).Item2;

            foreach (var surf in surfaces)
            {
                var curves = Gmsh.Model.GetAdjacencies(2, surf).Item2;

                foreach (var curve in curves)
                {
                    var points = Gmsh.Model.GetAdjacencies(1, curve);

                    foreach (var point in points.Item2)
                    {
                        SetSize(point, surfSize);
                    }
                    list.Add(curve);
                }
            }

            // A curve shared by two surfaces is collected twice, so Distinct keeps each tag once.
            // Gmsh's field API takes tag lists as doubles.
            double[] curveTags = list.Distinct().ToArray();
            double[] surfaceTags = surfaces.Select(x => (double)x).ToArray();

            string[] attributeValues = new string[] { "градиентная", $"{power}", $"{distMax}", $"{surfSize}", $"{coreSize}" };
            Gmsh.Model.SetAttribute($"transfinite vol {tag}", attributeValues);
            Gmsh.Model.Mesh.Field.Add(FieldType.MinMax, tag);
            Gmsh.Model.Mesh.Field.SetNumbers(tag, nameof(ExtendOptions.CurvesList), curveTags);
            Gmsh.Model.Mesh.Field.SetNumbers(tag, nameof(ExtendOptions.SurfacesList), surfaceTags);
            Gmsh.Model.Mesh.Field.SetNumber(tag, nameof(ExtendOptions.Power), power);
            Gmsh.Model.Mesh.Field.SetNumber(tag, nameof(ExtendOptions.DistMax), distMax);
            Gmsh.Model.Mesh.Field.SetNumber(tag, nameof(ExtendOptions.CoreSize), coreSize);
            Gmsh.Model.Mesh.Field.SetAsBackgroundMesh(tag);
            Gmsh.Option.SetNumber("Mesh.MeshSizeExtendFromBoundary", -2);
        }
        /// <summary>
        /// Throws when no corner tags are given. The stored attribute joins the tags with commas
        /// and adds the arrangement name; corners 1, 2, 3 and 4 become "1,2,3,4".
        /// </summary>
        public void SetTransfiniteSurface(int tag, Arrangement arrangement = Arrangement.Left, int[] cornerTags = null)
        {
            if (cornerTags == null)
                throw new Exception("Укажите угловые узлы");

            if (cornerTags.Length != 4)
                Gmsh.Model.Mesh.SetTransfiniteSurface(tag, arrangement, cornerTags);
            else
                Gmsh.Model.Mesh.SetTransfiniteSurface(tag, arrangement, null);

            var nodes = string.Join(",", cornerTags);
            string[] attributeValues = new string[] { nodes, $"{arrangement}" };

            Gmsh.Model.SetAttribute($"transfinite surface {tag}", attributeValues);
        }
        /// <summary>
        /// GetRecombineSurface only checks that this attribute exists.
        /// </summary>
        public void SetRecombineSurface(int tag)
        {
            Gmsh.Model.Mesh.SetRecombine(2, tag);
            string[] attributeValues = new string[] { "quad" };
            Gmsh.Model.SetAttribute($"recombine surface {tag}", attributeValues);
        }
        public bool GetRecombineSurface(int tag)
        {
            return Gmsh.Model.GetAttribute($"recombine surface {tag}").Length > 0;
        }
        public string[] GetTransfiniteSurface(int tag)
        {
            return Gmsh.Model.GetAttribute($"transfinite surface {tag}");
        }
        /// <summary>
        /// Stores node count, distribution type and coefficient as strings in that order, then
        /// applies them in Gmsh.
        /// </summary>
        public void SetTransfiniteCurve(int tag, int numNodes, MeshType meshType = MeshType.Progression, double coef = 1)
        {
            string[] attributeValues = new string[] { $"{numNodes}", $"{meshType}", $"{coef}" };
            Gmsh.Model.SetAttribute($"transfinite curve {tag}", attributeValues);
            Gmsh.Model.Mesh.SetTransfiniteCurve(tag, numNodes, meshType, coef);
        }
        public string[] GetTransfiniteCurve(int tag)
        {
            var attr = Gmsh.Model.GetAttribute($"transfinite curve {tag}");

            // A curve that was never set reads as 0 nodes with a progression coefficient of 1.
            if (attr.Length == 0)
                attr = new string[] { "0", $"{MeshType.Progression}", "1" };

            return attr;
        }
        /// <summary>
        /// Works only on point entities (dimension 0) and returns the first size Gmsh reports.
        /// </summary>
        public double GetSize(int tag)
        {
            int[] dimTag = new int[] { 0, tag };
            var res = Gmsh.Model.Mesh.GetSizes(dimTag);
            return res[0];
        }
        public void SetSize(int tag, double meshSize)
        {
            int[] dimTag = new int[] { 0, tag };
            Gmsh.Model.Mesh.SetSize(dimTag, meshSize);
        }
        /// <summary>
        /// Collects the end points of the surface's bounding curves. A four-sided surface yields 8
        /// end points, which dedupe to 4 tags in first-seen order.
        /// </summary>
        public int[] GetSurfaceNodes(int tag)
        {
            int dim = 2;

            var curves = Gmsh.Model.GetAdjacencies(dim, tag);
            var list = new List<int>();

            foreach (var curve in curves.Item2)
            {
                var points = Gmsh.Model.GetAdjacencies(1, curve);
                foreach (var point in points.Item2)
                {
                    list.Add(point);
                }
            }

            return list.Distinct().ToArray();
        }

        #endregion
    }
}
