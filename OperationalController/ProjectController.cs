/*
 * Drives a finite-element project for its callers by holding one current project and forwarding
 * each request to that project's model data, its task conditions, helper objects kept in private
 * fields, or the gmsh kernel behind GmshController. Geometry is created or removed in gmsh first,
 * synchronized, and then mirrored into PointsSet, CurveSet, SurfaceSet or VolumeData under the tag
 * gmsh returned, so the two must stay in step. Mesh built here by extrusion, extraction, beam
 * connection or by hand gets numbers past the current maximum and joins the node set and the 1D,
 * 2D and 3D element collections. Removing objects or groups is followed by ClearNotExisted calls
 * on groups and then on task conditions. A project must be created, loaded or imported before most
 * calls, because the data accessors at the end of the class return null without one.
 */
using MaterialDB.FunctionData;
using MaterialDB.MaterialData;
using Model;
using Model.GeometryObjects;
using Model.Interfaces;
using Model.Interfaces.MeshObjects;
using Model.Interfaces.ObjectsCollections;
using Model.IO;
using Model.MeshObjects;
using Model.ObjectsCollections;
using OperationalController.GmshController;
using OperationalController.ModelScenePresentator;
using OperationalController.MeshObjsCreator;
using OperationalController.MeshObjsUtility;
using Project;
using Project.Interfaces;
using Project.IO;
using Project.Interfaces.IO;
using Project.Interfaces.Tasks;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;
using System.Drawing;
using System.IO;
using System.Security.AccessControl;
using Geometry;
using System.Numerics;
using OperationalController.ObjsCreator;


namespace OperationalController
{
    public class ProjectController : IProjectController
    {
        /// <summary>
        /// The only project state: CreateProject, ImportCAD, ImportMesh and Load replace it, and
        /// TaskData, ModelData and GeneralData read through it, so replacing it drops the previous
        /// model, groups and conditions.
        /// </summary>
        Project.Interfaces.IProjectData project;

        /// <summary>
        /// Dimension 1, 2 or 3 picks the 1D, 2D or 3D element collection; any other value throws
        /// before anything is renamed.
        /// </summary>
        public void ChangeMeshSetName(int elemDim, string oldName, string newName)
        {
            if (elemDim > 3 || elemDim < 1)
                throw new Exception($"Неправильная размерность элементов");

            if (elemDim == 1)
            {
                ModelData.ObjectData.E1DCollection.ChangeName(oldName, newName);
            }
            else if (elemDim == 2)
            {
                ModelData.ObjectData.E2DCollection.ChangeName(oldName, newName);
            }
            else
            {
                ModelData.ObjectData.E3DCollection.ChangeName(oldName, newName);
            }
        }
        /// <summary>
        /// Writes the same Level to every element of the named set; the set is reached through the
        /// collection indexer, so the name must already exist in that dimension.
        /// </summary>
        public void ChangeMeshSetOrder(int elemDim, string name, int order)
        {
            if (elemDim > 3 || elemDim < 1)
                throw new Exception($"Неправильная размерность элементов");

            if (elemDim == 1)
            {
                foreach (var elem in ModelData.ObjectData.E1DCollection[name].Values)
                {
                    elem.Level = order;
                }
            }
            else if (elemDim == 2)
            {
                foreach (var elem in ModelData.ObjectData.E2DCollection[name].Values)
                {
                    elem.Level = order;
                }
            }
            else
            {
                foreach (var elem in ModelData.ObjectData.E3DCollection[name].Values)
                {
                    elem.Level = order;
                }
            }
        }
        /// <summary>
        /// Sets the kind first and then clears every condition, so switching the kind never keeps
        /// conditions made for the previous kind; the ProjectKind setter does the same in the
        /// opposite order.
        /// </summary>
        public void ChangeTaskKind(TaskKind taskKind)
        {
            TaskData.TaskKind = taskKind;
            TaskData.Clear();
        }
        /// <summary>
        /// Same pattern as ChangeTaskKind: the new type is stored and all existing conditions are
        /// dropped.
        /// </summary>
        public void ChangeTaskType(TaskType taskType)
        {
            TaskData.TaskType = taskType;
            TaskData.Clear();
        }
        /// <summary>
        /// One octree-based connector reused by every ConnectByBeams call.
        /// </summary>
        private OctreeBeamGroupConnection beamGroupConnection { get; } = new OctreeBeamGroupConnection();
        /// <summary>
        /// Both groups must exist, otherwise a NullReferenceException with the missing group name
        /// is thrown before any beam is made.
        /// </summary>
        public void ConnectByBeams(string masterGroup, string slaveGroup, double radius, int maxBeams)
        {
            var master = ModelData.GroupData.Find(masterGroup);
            if (master == null)
                throw new NullReferenceException($"группа {masterGroup} не найдена");

            var slave = ModelData.GroupData.Find(slaveGroup);
            if (slave == null)
                throw new NullReferenceException($"группа {slaveGroup} не найдена");

            // Each group member's Number is used as a key into NodesSet, so the groups are
            // expected to hold nodes; a member number missing from NodesSet fails when the
            // sequence is enumerated inside Create.
            var nodes1 = master.Select(x => ModelData.ObjectData.NodesSet[x.Number]);
            var nodes2 = slave.Select(x => ModelData.ObjectData.NodesSet[x.Number]);
            var beams = beamGroupConnection.Create(nodes1, nodes2, radius, maxBeams);

            // Beams are numbered after the highest existing 1D number, for example a maximum of 41
            // gives count 42 and beams 42, 43 and so on; with no 1D elements numbering starts at
            // 0.
            int count = 0;
            if (ModelData.ObjectData.E1DCollection.Count != 0)
                count = ModelData.ObjectData.E1DCollection.GetMaxNumber() + 1;

            // The set name is fixed from the first free number before the loop advances count, so
            // the example above yields the set connect_42.
            var set = new ObjectsSet<Beam>($"connect_{count}");
            foreach (var beam in beams)
            {
                beam.SetNumber(count);
                set.Add(beam.Number, beam);
                count++;
            }
            // The whole new set is added at once, after every beam has received its number.
            ModelData.ObjectData.E1DCollection.Add(set);
        }
        public bool ContainsConditions(string grName) => TaskData.Contains(grName);
        /// <summary>
        /// Geometry types are checked by key in their dictionaries, element types by number across
        /// all sets of their collection; the default branch covers Элемент3D and any other enum
        /// value.
        /// </summary>
        public bool ContainsModelObject(ObjType objType, int objNumb)
        {
            switch (objType)
            {
                case ObjType.Точка:
                    return ModelData.ObjectData.PointsSet.ContainsKey(objNumb);
                case ObjType.Кривая:
                    return ModelData.ObjectData.CurveSet.ContainsKey(objNumb);
                case ObjType.Поверхность:
                    return ModelData.ObjectData.SurfaceSet.ContainsKey(objNumb);
                case ObjType.Узел:
                    return ModelData.ObjectData.NodesSet.ContainsKey(objNumb);
                case ObjType.Элемент1D:
                    return ModelData.ObjectData.E1DCollection.ContainsNumber(objNumb);
                case ObjType.Элемент2D:
                    return ModelData.ObjectData.E2DCollection.ContainsNumber(objNumb);
                default:
                    return ModelData.ObjectData.E3DCollection.ContainsNumber(objNumb);
            }
        }
        /// <summary>
        /// Returns false and copies nothing when the source is missing. File.Create creates or
        /// truncates the target and its stream is closed at once, then File.Copy with overwrite
        /// true replaces that file; newFolder must already exist.
        /// </summary>
        public bool CopyFile(string fileName, string oldFolder, string newFolder)
        {
            var filePath = Path.Combine(oldFolder, fileName);
            if (File.Exists(filePath))
            {
                var copyPath = Path.Combine(newFolder, fileName);
                File.Create(copyPath).Close();
                File.Copy(filePath, copyPath, true);
                return true;
            }

            return false;
        }
        /// <summary>
        /// A single finder shared by CreateBoundaryEdges and FindBoundaryEdges.
        /// </summary>
        private IBoundaryEdgesFinder boundaryEdgesFinder { get; set; } = new FindBoundaryEdges();
        /// <summary>
        /// Builds edge objects from the given list of strings through the shared finder, which
        /// receives the whole ModelData.
        /// </summary>
        public IEnumerable<ILineObject<Node>> CreateBoundaryEdges(List<string> linesNodes)
        {
            return boundaryEdgesFinder.CreateBoundaryEdges(linesNodes, ModelData);
        }

        public List<string> FindBoundaryEdges()
        {
            // An empty model throws instead of returning an empty list.
            var elements = ModelData.ObjectData.GetAllElements();
            if (elements.Count() == 0)
                throw new Exception("Модель не содержит элементов");

            // Only elements implementing ISurfaceElement reach the finder, so beams and any other
            // non-surface elements are ignored.
            var surfaceElems = elements.Where(x=> x is ISurfaceElement).Select(x => (ISurfaceElement)x);

            return boundaryEdgesFinder.Find(surfaceElems);
        }

        private IExtractor2DFrom3D extractor2DFrom3D { get; } = new Extract2DFrom3D();
        /// <summary>
        /// Returns false without change when there are no 3D elements; otherwise the extracted 2D
        /// elements go into one new set.
        /// </summary>
        public bool Create2DForm3D()
        {
            if (ModelData.ObjectData.E3DCollection.Count == 0)
                return false;

            var coll = ModelData.ObjectData.E2DCollection;
            // The next free 2D number both seeds the extractor and names the set, for example a
            // maximum of 99 gives count 100 and the set boundary2DSet_100; an empty 2D collection
            // gives boundary2DSet_0.
            int count = coll.Count != 0 ? coll.GetMaxNumber() + 1 : 0;
            var name = $"boundary2DSet_{count}";
            // The extractor receives a snapshot array of all 3D elements from every set.
            var elements = extractor2DFrom3D.Create(count, ModelData.ObjectData.E3DCollection.GetObjects().ToArray());
            ModelData.ObjectData.E2DCollection.AddRange(name, elements);
            return true;
        }

        private IExtractor1DFrom2D extractor1DFrom2D { get; set; } = new Extract1DFrom2D();
        /// <summary>
        /// Mirror of Create2DForm3D one dimension lower: no 2D elements means false, otherwise a
        /// set named boundary1DSet_ plus the next free 1D number is added.
        /// </summary>
        public bool Create1DFrom2D()
        {
            if (ModelData.ObjectData.E2DCollection.Count == 0)
                return false;

            var coll = ModelData.ObjectData.E1DCollection;
            int count = coll.Count != 0 ? coll.GetMaxNumber() + 1 : 0;
            var name = $"boundary1DSet_{count}";
            var elements = extractor1DFrom2D.Create(count, ModelData.ObjectData.E2DCollection.GetObjects().ToArray());
            ModelData.ObjectData.E1DCollection.AddRange(name, elements);
            return true;
        }
        /// <summary>
        /// Meshes a four-cornered planar region with numberOfElem by numberOfElem quads; the
        /// corners are taken in order around the outline, and any count other than four throws.
        /// </summary>
        public void CreateQuadMeshOnPoligon(List<Point2D> points, int numberOfElem)
        {
            if (points.Count != 4)
            {
                throw new Exception($"Колличество узлов не равно 4");
            }
            // Each edge is split into numberOfElem + 1 points. Seg1 and Seg2 run along the
            // opposite edges 0-1 and 3-2 in the same direction, Seg3 and Seg4 along edges 1-2 and
            // 0-3, so matching indices face each other.
            List<Point2D> Seg1 = GetBorderPoints(numberOfElem, points[0], points[1]);
            List<Point2D> Seg2 = GetBorderPoints(numberOfElem, points[3], points[2]);
            List<Point2D> Seg3 = GetBorderPoints(numberOfElem, points[1], points[2]);
            List<Point2D> Seg4 = GetBorderPoints(numberOfElem, points[0], points[3]);

            // parLin joins facing points of edges 0-1 and 3-2, pervLin joins facing points of
            // edges 1-2 and 0-3; the intersections of the two families are the grid nodes.
            List<Segment2D> parLin = new List<Segment2D>();
            List<Segment2D> pervLin = new List<Segment2D>();
            // numberOfElem + 1 lines per family, so numberOfElem = 2 gives three lines in each
            // direction.
            for (int i = 0; i <= numberOfElem; i++)
            { parLin.Add(new Segment2D(Seg1[i], Seg2[i])); }
            for (int i = 0; i <= numberOfElem; i++)
            { pervLin.Add(new Segment2D(Seg3[i], Seg4[i])); }

            // New nodes are numbered past the model's highest node number.
            int numbE = 0, numbN = ModelData.ObjectData.NodesSet.Count == 0 ? 0 : ModelData.ObjectData.NodesSet.Keys.Max() + 1;
            // The quads are first collected in a temporary collection under the single set name
            // create, which is later appended to the model.
            ObjectsCollection<Element2D> coll = new ObjectsCollection<Element2D>();
            // Each cell is bounded by two neighbouring lines of each family; with numberOfElem = 2
            // the loops run j and i over 1..2, giving 4 quads and 16 new nodes.
            for (int j = 1; j < parLin.Count; j++)
                for (int i = 1; i < pervLin.Count; i++)
                {
                    // The four corners are taken in a fixed cycle around the cell so that
                    // consecutive vertices share an edge.
                    Point2D p0 = parLin[j - 1].GetIntersection(pervLin[i - 1]);
                    Point2D p1 = parLin[j].GetIntersection(pervLin[i - 1]);
                    Point2D p2 = parLin[j].GetIntersection(pervLin[i]);
                    Point2D p3 = parLin[j - 1].GetIntersection(pervLin[i]);
                    // numbE and numbN are passed by reference so numbering continues from one cell
                    // to the next.
                    Quad quad = CreateElem(ref numbE, ref numbN, p0, p1, p2, p3);
                    coll.Add("create", quad);
                }

            //добавление созданных узлов и элементов в модель	
            foreach (var elem in coll.GetObjects())
            {
                // Node numbers were started past the model maximum, so adding them does not meet
                // an existing key.
                foreach (var node in elem.GetVertexes())
                {
                    ModelData.ObjectData.NodesSet.Add(node.Number,node);
                }
            }
            // The temporary collection is appended as a whole to the model's 2D elements.
            ModelData.ObjectData.E2DCollection.Append(coll);
        }
        /// <summary>
        /// Every quad gets four new nodes, so corners shared by neighbouring quads are duplicated
        /// with different numbers. Element numbers start at 1, because numbE is incremented before
        /// use.
        /// </summary>
        private Quad CreateElem(ref int numbE, ref int numbN, Point2D p0, Point2D p1, Point2D p2, Point2D p3)
        {
            // Coordinates are narrowed to float and every node lies in the plane z = 0.
            Node[] nodesArr = new Node[]
            {
                    new Node(numbN++, new Point3D((float)p0._x,(float)p0._y,0)),
                    new Node(numbN++, new Point3D((float)p1._x,(float)p1._y,0)),
                    new Node(numbN++, new Point3D((float)p2._x,(float)p2._y,0)),
                    new Node(numbN++, new Point3D((float)p3._x,(float)p3._y,0))
            };
            numbE++;
            return new Quad(numbE, nodesArr);
        }
        /// <summary>
        /// Returns numberOfElem + 1 points from fPoint to sPoint spaced evenly; for example a
        /// segment of length 8 with numberOfElem = 4 gives steps of 2 and points at distances 0, 2,
        /// 4, 6 and 8.
        /// </summary>
        private List<Point2D> GetBorderPoints(int numberOfElem,Point2D fPoint, Point2D sPoint)
        {
            List<Point2D> points = new List<Point2D>();
            Segment2D seg = new Segment2D(fPoint, sPoint);
            // The step is computed in float, so distances accumulate float rounding.
            float segmentLength = seg.GetLength() / numberOfElem;
            float distance = 0;
            points.Add(fPoint);
            // Only the numberOfElem - 1 interior points are computed; both end points are added
            // exactly so neighbouring edges meet at identical corners.
            for (int i = 0; i < numberOfElem - 1; i++)
            { points.Add(seg.GetPointOnLine(distance += segmentLength)); }
            points.Add(sPoint);
            return points;
        }
        /// <summary>
        /// Returns null when there is no project, through the null-conditional on TaskData;
        /// otherwise the condition is built against the current groups.
        /// </summary>
        public ICondData Create(DataKind kind, string info)
        {
            return TaskData?.Create(kind,info,ModelData?.GroupData);
        }
        /// <summary>
        /// Group naming is left to GroupData.
        /// </summary>
        public void CreateGroup(IEnumerable<IModelObject> objs)
        {
            ModelData.GroupData.Create(objs);
        }

        /// <summary>
        /// Creates a group under the given name through GroupData.
        /// </summary>
        public void CreateGroup(string grName, IEnumerable<IModelObject> objs)
        {
            ModelData.GroupData.Create(grName, objs);
        }

        /// <summary>
        /// Adds an empty named set to the collection of dimension 1, 2 or 3; any other dimension
        /// throws.
        /// </summary>
        public void CreateElementsSet(string setName, int dim)
        {
            if (dim < 1 || dim > 3)
                throw new Exception($"Неправильно указана размерность элементов");

            if (dim == 1)
                ModelData.ObjectData.E1DCollection.Add(setName);
            else if (dim == 2)
                ModelData.ObjectData.E2DCollection.Add(setName);
            else
                ModelData.ObjectData.E3DCollection.Add(setName);
        }

        #region геометрия
        /// <summary>
        /// Places a new point at distance offset from the base point, along the unit direction
        /// towards the direction point; both tags must be present in PointsSet.
        /// </summary>
        public int CreatePointByVector(int basePointTag, int directionPointTag, double offset)
        {
            GeometryPoint basePoint = ModelData.ObjectData.PointsSet[basePointTag];
            GeometryPoint directionPoint = ModelData.ObjectData.PointsSet[directionPointTag];

            double dirX = directionPoint.Position._x - basePoint.Position._x;

            double dirY = directionPoint.Position._y - basePoint.Position._y;

            double dirZ = directionPoint.Position._z - basePoint.Position._z;

            // The two points must differ, because each component is divided by this length.
            double norm = Math.Sqrt(dirX * dirX + dirY * dirY + dirZ * dirZ);
            double normX = dirX / norm;
            double normY = dirY / norm;
            double normZ = dirZ / norm;

            // Example: base (0,0,0), direction point (3,4,0) and offset 10 give the unit vector
            // (0.6,0.8,0) and the new point (6,8,0); a negative offset goes the opposite way.
            return CreatePoint(
                basePoint.Position._x + normX * offset,
                basePoint.Position._y + normY * offset,
                basePoint.Position._z + normZ * offset);
        }

        /// <summary>
        /// Projects an existing point onto the gmsh entity of the given dimension and tag and
        /// records the result as a new point.
        /// </summary>
        public int CreatePointProjectionOntoGeometry(int basePointTag, int dim, int geometryTag)
        {
            GeometryPoint basePoint = ModelData.ObjectData.PointsSet[basePointTag];

            double[] point = new double[] {basePoint.Position._x,basePoint.Position._y,basePoint.Position._z };

            // GetClosestPoint gives the closest coordinates first and parametric coordinates
            // second; only the coordinates are used.
            var (newP, _) = GmshController.Gmsh.Model.GetClosestPoint(dim, geometryTag, point);
            return CreatePoint(newP[0], newP[1], newP[2]);
        }
        /// <summary>
        /// Creates the point in gmsh OpenCASCADE and then copies gmsh's view of it into PointsSet
        /// under the same tag.
        /// </summary>
        public int CreatePoint(double x, double y, double z, double meshSize = 0)
        {
            // Tag -1 lets gmsh choose the tag, which is returned; a result of 0 is treated as
            // failure.
            int pointNumber = GmshController.Gmsh.Model.Occ.AddPoint(x, y, z, 0, -1);

            if (pointNumber == 0)
                throw new Exception("При создании точки произошла ошибка");

            // Synchronize must come before reading the points back, so the new OCC entity is
            // present in the model that CreateControlPoints reads.
            GmshController.Gmsh.Model.Occ.Synchronize();
            // All control points are rebuilt and only the one with the new tag is kept.
            var point = GmshController.CreateControlPoints().Where(a => a.Number == pointNumber).FirstOrDefault();
            ModelData.ObjectData.PointsSet.Add(point.Number, point);

            return pointNumber;
        }
        /// <summary>
        /// Same flow as CreatePoint: gmsh line between two existing point tags, failure on tag 0,
        /// synchronize, then copy the matching line into CurveSet.
        /// </summary>
        public int CreateLine(int startPointNumber, int endPointNumber)
        {
            int lineNumber = GmshController.Gmsh.Model.Occ.AddLine(startPointNumber, endPointNumber, -1);

            if (lineNumber == 0)
                throw new Exception("При создании линии произошла ошибка");

            GmshController.Gmsh.Model.Occ.Synchronize();
            var line = GmshController.CreateLines().Where(x => x.Number == lineNumber).FirstOrDefault();
            ModelData.ObjectData.CurveSet.Add(line.Number, line);

            return lineNumber;
        }
        /// <summary>
        /// Joins the given curves into a wire, fills it with a plane surface and records the
        /// surface together with its corner points.
        /// </summary>
        public int CreateSurface(int[] lineNumbers)
        {
            // The wire is built with closure checking switched off, so the curves are passed on
            // unchecked.
            int curveLoopTag = GmshController.Gmsh.Model.Occ.AddWire(lineNumbers, -1, false);
            int surfaceTag = GmshController.Gmsh.Model.Occ.AddPlaneSurface(new int[] { curveLoopTag }, -1);

            if (surfaceTag == 0)
                throw new Exception("При создании поверхности произошла ошибка");

            GmshController.Gmsh.Model.Occ.Synchronize();

            // GetBoundary with combined, oriented and recursive flags returns a flat list of
            // dimension and tag pairs; keeping odd positions leaves only the tags, which with
            // recursion are the surface's points.
            var pointNumbers = GmshController.Gmsh.Model.GetBoundary(new int[] { 2, surfaceTag }, true, true, true)
                    .Where((value, index) => index % 2 == 1)
                    .ToArray();
            // The matching GeometryPoint objects are taken from a fresh CreateControlPoints
            // result.
            var pointCenters = GmshController.CreateControlPoints()
                .Where(x => pointNumbers.Contains(x.Number)).ToArray();

            // The figure wraps a single GeometrySurface and both carry the gmsh surface tag.
            ModelData.ObjectData.SurfaceSet.Add(surfaceTag, new SurfaceFigure(surfaceTag,
                new GeometrySurface[] { new GeometrySurface(surfaceTag, pointCenters) }));

            return surfaceTag;
        }
        #endregion
        /// <summary>
        /// Sweeps the 2D mesh lying on a gmsh surface along a chain of curves, producing 3D
        /// elements and new nodes that are added to the model.
        /// </summary>
        public void ExtrudeElement3DAlongCurve(int surfaceTag, int[] curveTags, int startPointTag, double step, bool transfinite)
        {
            List<Element2D> elements = GetElements2DBelongingToSurface(surfaceTag);

            // One weight per curve, in the same order as curveTags.
            List<double> stepWeightList = new List<double>(); //список весовых коэффициентов

            //вычисляем весовые коэффициенты шагов для каждой кривой, для неравномерного разбиения,
            //чтобы размер каждого шага был примерно постоянным 
            foreach (var curveTag in curveTags)
            {
                // Circles get a computed length; every other curve type uses the width of its
                // parameter range as its length.
                var curveType = GmshController.Gmsh.Model.GetType(1, curveTag);
                double curveLength = 0;
                if (curveType == "Circle")//если кривая это окружность (из-за проблем с алгоритмом определения параметризации окружности)
                {
                    curveLength = GmshController.CalcCurveLength(curveTag);//вычисляем длинну окружности
                }
                else
                {
                    var (min, max) = GmshController.Gmsh.Model.GetParametrizationBounds(1, curveTag);
                    // Math.Abs makes the result independent of which bound is larger.
                    curveLength = Math.Abs(max[0] - min[0]);
                }

                // Example: step 2 on a curve of length 10 gives weight 0.2; a curve of zero length
                // would make the division infinite.
                double stepWeight = step / curveLength; //длинна полученного шага делится на длину кривой
                stepWeightList.Add(stepWeight); //весовой коэфф. шага для текущей кривой добавляется в список
            }

            // The extruder also receives the start point tag and a fixed angle of π/2 radians.
            CurveExtruder extruder = new CurveExtruder(GmshController, curveTags, stepWeightList.ToArray(), startPointTag, MathF.PI / 2);

            // Both modes return groups of elements, flattened here into one sequence.
            var elems3D = transfinite ? extruder.ExtrudeTransfinite(elements).SelectMany(v => v) : extruder.Extrude(elements).SelectMany(v => v);

            // The extruder is passed along so the new nodes it collected can be added too.
            UpdateModelData(extruder, elems3D);
        }
        /// <summary>
        /// Sweeps the 2D mesh of a surface around an axis through originPoint; angle comes in
        /// degrees.
        /// </summary>
        public void ExtrudeElement3DRotate(int surfaceTag, float angle, Vector3 originPoint, Vector3 rotAxis, bool transfinite)
        {
            // Degrees to radians, for example 90 becomes about 1.5708.
            float angleRadians = (float)(angle * Math.PI / 180);
            List<Element2D> elements = GetElements2DBelongingToSurface(surfaceTag);

            RotateExtruder extruder = new RotateExtruder();

            // Both branches pass the same angle, origin, axis and the literal 8, and differ only
            // in the extrusion mode.
            var elems3D = transfinite ? extruder.ExtrudeTransfinite(elements, angleRadians, originPoint, rotAxis, 8).SelectMany(v => v) : extruder.Extrude(elements, angleRadians, originPoint, rotAxis, 8).SelectMany(v => v);

            UpdateModelData(extruder, elems3D);
        }
        /// <summary>
        /// Translates the given 2D elements along a vector in equal layers; Cast throws
        /// InvalidCastException if an element is not an Element2D.
        /// </summary>
        public void Extrude3DForm2D(Point3D vector, int layers, IEnumerable<IElement2D> elements)
        {
            TranslateExtruder extruder = new TranslateExtruder();

            // The whole vector is the extrusion, split into equal layers.
            var elems3D = extruder.Extrude(elements.Cast<Element2D>(), vector, layers, vector.GetVectorLength() / layers).SelectMany(v => v);

            UpdateModelData(extruder, elems3D);
        }
        /// <summary>
        /// Builds one element on existing nodes and adds it to the named set; the element kind
        /// follows from the dimension and the node count.
        /// </summary>
        public void CreateElement(string setName, int dim, int[] nodeNumbers)
        {
            if (dim < 1 || dim > 3)
                throw new Exception($"Неправильно указана размерность элементов");

            Node[] nodes = new Node[nodeNumbers.Length];
            for (int i = 0; i < nodes.Length; i++)
            {
                int nodeNumb = nodeNumbers[i];
                // The element is built on the model's own node. Every number in the list must be
                // present in NodesSet.
                nodes[i] = ModelData.ObjectData.NodesSet[nodeNumb];
            }

            if (dim == 1)
            {
                // Numbering is per dimension: one past the largest existing number of that element
                // kind, or 0 when there are none.
                int count = 0;
                if (ModelData.ObjectData.Count(ObjType.Элемент1D) != 0)
                    count = ModelData.ObjectData.GetMaxNumber(ObjType.Элемент1D) + 1;

                var beam = new Beam(count, nodes);
                ModelData.ObjectData.E1DCollection.Add(setName, beam);
            }
             
            else if (dim == 2)
            {
                int count = 0;
                if (ModelData.ObjectData.Count(ObjType.Элемент2D) != 0)
                    count = ModelData.ObjectData.GetMaxNumber(ObjType.Элемент2D) + 1;

                Element2D elem2D;
                // Four nodes make a Quad, any other count a Triangle_c.
                if (nodeNumbers.Length == 4)
                    elem2D = new Quad(count, nodes);
                else
                    elem2D = new Triangle_c(count, nodes);

                ModelData.ObjectData.E2DCollection.Add(setName, elem2D);
            }
            else
            {
                int count = 0;
                if (ModelData.ObjectData.Count(ObjType.Элемент3D) != 0)
                    count = ModelData.ObjectData.GetMaxNumber(ObjType.Элемент3D) + 1;

                Element3D elem3D;
                // Eight nodes make a hexa, six a penta; any other count makes a tetrahedron.
                if (nodeNumbers.Length == 8)
                    elem3D = new Hexa(count, nodes);
                else if (nodeNumbers.Length == 6)
                    elem3D = new Penta(count, nodes);
                else
                    elem3D = new Tetra_c(count, nodes);

                ModelData.ObjectData.E3DCollection.Add(setName, elem3D);
            }
        }
        /// <summary>
        /// Rejects a number already in NodesSet instead of overwriting the node.
        /// </summary>
        public void CreateNode(int number, float x, float y, float z)
        {
            if (ModelData.ObjectData.NodesSet.ContainsKey(number))
                throw new Exception("Обект с таким номером уже добавлен в набор");
            
            ModelData.ObjectData.NodesSet.Add(number, new Node(number, new Point3D(x, y, z)));
        }
        /// <summary>
        /// Adds the extruded elements and the extruder's nodes to the model, renaming the set that
        /// the append creates.
        /// </summary>
        private void UpdateModelData(MeshExtruder extruder, IEnumerable<Element3D> collection)
        {
            ObjectsSet<Element3D> set = new ObjectsSet<Element3D>("Extrude");
            foreach (Element3D element3D in collection)
            {
                set.Add(element3D.Number, element3D);
            }

            // The set is wrapped in a temporary collection because Append takes a collection.
            ObjectsCollection<Element3D> elements3D = new ObjectsCollection<Element3D>() { set };
            ModelData.ObjectData.E3DCollection.Append(elements3D);//добавление созданных объемных элементов в набор
            // The set just appended is taken to be the last one whose key starts with append_;
            // this lookup throws if Append created none.
            var addedSet = ModelData.ObjectData.E3DCollection.Where(col => col.Key.StartsWith("append_")).Select(col => col.Value).Last();
            // The suffix is the text after the last underscore, so append_3 becomes extrude_3
            // below.
            string suffix = addedSet.Name.Split('_').Last();
            ModelData.ObjectData.E3DCollection.ChangeName(addedSet.Name, "extrude_" + suffix);

            ObjectsSet<Node> nodes = new ObjectsSet<Node>("Extrude");//набор созданных новых узлов
            foreach (Node node in extruder.Nodes.Values)
            {
                nodes.Add(node.Number, node);
            }

            // Nodes are appended through one temporary set, mirroring the element handling above.
            ModelData.ObjectData.NodesSet.Append(nodes);
        }
        /// <summary>
        /// Returns the model's 2D elements whose numbers match the element tags gmsh holds for one
        /// surface, so model numbers must equal gmsh element tags.
        /// </summary>
        private List<Element2D> GetElements2DBelongingToSurface(int surfaceTag)
        {
            var surfElements = GmshController.Gmsh.Model.Mesh.GetElements(2, surfaceTag);
            // The second item holds element tags grouped by element type; they are flattened and
            // converted to int.
            List<int> elems2D = surfElements.Item2.SelectMany(x => x).Select(x => x.ToInt32()).ToList();

            List<Element2D> elements = new List<Element2D>();
            // Every set is scanned, so matching elements may come from several sets.
            foreach (var set in ModelData.ObjectData.E2DCollection)
            {
                foreach (var elem in set.Value)
                {
                    if (elems2D.Contains(elem.Key))//выбираем двухмерные элементы, которые принадлежат данной поверхности
                        elements.Add(elem.Value);
                }
            }
            return elements;
        }

        /// <summary>
        /// An expression-bodied property, so each access builds a new ChangeInsideSurface.
        /// </summary>
        ChangeInsideSurface changeInsideSurface => new ChangeInsideSurface();
        /// <summary>
        /// Applies to the elements of every 3D set; true shows inner faces, false hides them.
        /// </summary>
        public void ChangeInsideSurfacesState(bool state)
        {
            var elems = ModelData.ObjectData.E3DCollection.GetObjects();

            if (state)
                changeInsideSurface.ShowInsideSurfaces(elems);
            else
                changeInsideSurface.HideInsideSurfaces(elems);
        }
        /// <summary>
        /// One presenter factory shared by both CreateModelObjectsPresentor overloads.
        /// </summary>
        private PresentersCreator presentersCreator = new PresentersCreator();
        /// <summary>
        /// Builds a presenter over every object of one kind; Узел and Точка give point presenters,
        /// curves and 1D elements line presenters, and surfaces and 2D and 3D elements surface
        /// presenters.
        /// </summary>
        public IObjsPresenter CreateModelObjectsPresentor(ObjType objType)
        {
            IObjsPresenter objsPresenter;
            switch (objType)
            {
                case ObjType.Узел:
                    objsPresenter = presentersCreator.CreatePointObjectsPresenter(ModelData.ObjectData.NodesSet.Values);
                    break;
                case ObjType.Кривая:
                    objsPresenter = presentersCreator.CreateLineObjectsPresenter(ModelData.ObjectData.CurveSet.Values);
                    break;
                case ObjType.Поверхность:
                    objsPresenter = presentersCreator.CreateSurfaceObjectsPresenter(ModelData.ObjectData.SurfaceSet.Values);
                    break;
                case ObjType.Элемент1D:
                    objsPresenter = presentersCreator.CreateLineObjectsPresenter(ModelData.ObjectData.E1DCollection.GetObjects());
                    break;
                case ObjType.Элемент2D:
                    objsPresenter = presentersCreator.CreateSurfaceObjectsPresenter(ModelData.ObjectData.E2DCollection.GetObjects());
                    break;
                case ObjType.Элемент3D:
                    objsPresenter = presentersCreator.CreateSurfaceObjectsPresenter(ModelData.ObjectData.E3DCollection.GetObjects());
                    break;
                default:
                    objsPresenter = presentersCreator.CreatePointObjectsPresenter(ModelData.ObjectData.PointsSet.Values);
                    break;
            }

            // The view mode comes from the first set of that kind, if there is one; otherwise the
            // presenter's own default stays.
            ISetInfo setInfo = ModelData.ObjectData.GetSetsInfo(objType).FirstOrDefault();
            if (setInfo != null)
                objsPresenter.ViewMode = setInfo.ViewMode;
            // The presenter is named after the enum value.
            objsPresenter.Name = objType.ToString();
            return objsPresenter;
        }
        /// <summary>
        /// Element kinds show only the named set; nodes, points, curves and surfaces show their
        /// whole collection regardless of the set name.
        /// </summary>
        public IObjsPresenter CreateModelObjectsPresentor(ISetInfo setInfo)
        {
            IObjsPresenter objsPresenter;
            switch (setInfo.ObjType)
            {
                case ObjType.Узел:
                    objsPresenter = presentersCreator.CreatePointObjectsPresenter(ModelData.ObjectData.NodesSet.Values);
                    break;
                case ObjType.Кривая:
                    objsPresenter = presentersCreator.CreateLineObjectsPresenter(ModelData.ObjectData.CurveSet.Values);
                    break;
                case ObjType.Поверхность:
                    objsPresenter = presentersCreator.CreateSurfaceObjectsPresenter(ModelData.ObjectData.SurfaceSet.Values);
                    break;
                case ObjType.Элемент1D:
                    objsPresenter = presentersCreator.CreateLineObjectsPresenter(ModelData.ObjectData.E1DCollection[setInfo.Name].Values);
                    break;
                case ObjType.Элемент2D:
                    objsPresenter = presentersCreator.CreateSurfaceObjectsPresenter(ModelData.ObjectData.E2DCollection[setInfo.Name].Values);
                    break;
                case ObjType.Элемент3D:
                    objsPresenter = presentersCreator.CreateSurfaceObjectsPresenter(ModelData.ObjectData.E3DCollection[setInfo.Name].Values);
                    break;
                default:
                    objsPresenter = presentersCreator.CreatePointObjectsPresenter(ModelData.ObjectData.PointsSet.Values);
                    break;
            }

            // View mode and name are copied from the set info unconditionally.
            objsPresenter.ViewMode = setInfo.ViewMode;
            objsPresenter.Name = setInfo.Name;
            return objsPresenter;
        }
        /// <summary>
        /// Replaces the current project, dropping any previous model and task data.
        /// </summary>
        public void CreateProject(string projectFile)
        {
            project = new ProjectData(projectFile);
        }
        /// <summary>
        /// Requires a project; the new task data replaces the old, discarding every condition.
        /// </summary>
        public void CreateTask()
        {
            if (project == null)
                throw new Exception("Создайте проект");

            project.TaskData = new Project.Tasks.TaskData();
        }
        /// <summary>
        /// Same as CreateTask, but the new task data starts with the given material and function
        /// databases.
        /// </summary>
        public void CreateTask(MaterialDBData materials, FunctionDBData functions)
        {
            if (project == null)
                throw new Exception("Создайте проект");

            project.TaskData = new Project.Tasks.TaskData(materials, functions);
        }
        /// <summary>
        /// Groups are cleared only if GroupData exists, but every condition is dropped in either
        /// case.
        /// </summary>
        public void ClearGroupData()
        {
            ModelData.GroupData?.Clear();
            TaskData.Clear();
        }
        /// <summary>
        /// Hands the group to TaskData.ClearNotExisted, the same call DeleteModelGroup makes after
        /// removing a group.
        /// </summary>
        public void DeleteCond(IGroup group)
        {
            TaskData.ClearNotExisted(group);
        }
        /// <summary>
        /// Drops conditions whose groups are no longer present in GroupData.
        /// </summary>
        public void ClearNotExistedCondData()
        {
            TaskData.ClearNotExisted(ModelData.GroupData);
        }
        /// <summary>
        /// Order matters: objects marked as not existing are removed, then empty sets, then group
        /// members that vanished, and only then conditions, so each step sees the result of the one
        /// before.
        /// </summary>
        public void ClearNotExistedModelData()
        {
            ModelData.ObjectData?.ClearNotExisted();
            ModelData.ObjectData?.ClearEmptySet();
            ModelData.GroupData?.ClearNotExisted();
            TaskData.ClearNotExisted(ModelData.GroupData);
        }
        /// <summary>
        /// Group cleanup followed by condition cleanup, leaving model objects untouched.
        /// </summary>
        public void ClearNotExistedGroupData()
        {
            ModelData.GroupData?.ClearNotExisted();
            TaskData.ClearNotExisted(ModelData.GroupData);
        }
        /// <summary>
        /// Removes empty sets only; groups and conditions are not touched.
        /// </summary>
        public void ClearEmptySet()
        {
            ModelData.ObjectData?.ClearEmptySet();
        }
        public void ClearTaskData()
        {
            // Drops every condition; model and groups stay.
            TaskData.Clear();
        }
        public void ClearAllData()
        {
            // Conditions are cleared before the model, and nothing of either remains afterwards.
            TaskData.Clear();
            ModelData.ClearAll();
        }
        /// <summary>
        /// Clearing a whole kind of objects is followed by group and condition cleanup.
        /// </summary>
        public void ClearModelCollection(ObjType objType)
        {
            ModelData.ObjectData.Clear(objType);
            ModelData.GroupData.ClearNotExisted();
            TaskData.ClearNotExisted(ModelData.GroupData);
        }
        /// <summary>
        /// Does nothing when no group has that name; otherwise the group is removed and its
        /// conditions are cleaned up.
        /// </summary>
        public void DeleteModelGroup(string grName)
        {
            IGroup group = ModelData.GroupData.Find(grName);
            if (group != null)
            {
                ModelData.GroupData.Remove(group);
                TaskData.ClearNotExisted(group);
            }
        }
        public bool DeleteCond(int index)
        {
            // The index lookup comes from TaskData's indexer; the removal result is passed back.
            var data = TaskData[index];
            return TaskData.Remove(data);
        }
        public void DeleteModelSet(ObjType objType, string name)
        {
            // Removing a set is followed by group and condition cleanup.
            ModelData.ObjectData.Remove(objType, name);
            ModelData.GroupData.ClearNotExisted();
            TaskData.ClearNotExisted(ModelData.GroupData);
        }
        /// <summary>
        /// Objects are only flagged as not existing; numbers that are not found are skipped, and
        /// the full ClearNotExistedModelData sweep does the actual removal.
        /// </summary>
        public void DeleteModelObjects(ObjType objType, IEnumerable<int> objNumbs)
        {
            foreach (int num in objNumbs)
            {
                var obj = ModelData.ObjectData.Find(objType, num);
                if (obj != null)
                    obj.ExistState = false;
            }
            ClearNotExistedModelData();
        }
        /// <summary>
        /// Removes a gmsh entity, and with recursive its lower-dimensional boundary, then drops the
        /// same tags from the model data.
        /// </summary>
        public void DeleteGeometryObject(int dim, int number, bool recursive = false)
        {
            // Maps a gmsh dimension to the model store: 0 points, 1 curves, 2 surfaces, 3
            // VolumeData, where First throws if no volume has the tag.
            void RemoveFromModelData(int entityDim, int tag)
            {
                switch (entityDim)
                {
                    case 0:
                        ModelData.ObjectData.Remove(ObjType.Точка, tag);
                        break;
                    case 1:
                        ModelData.ObjectData.Remove(ObjType.Кривая, tag);
                        break;
                    case 2:
                        ModelData.ObjectData.Remove(ObjType.Поверхность, tag);
                        break;
                    case 3:
                        var v = ModelData.VolumeData.First(vol => vol.Number == tag);
                        ModelData.VolumeData.Remove(v);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(dim));
                }
            }
            // Only the upward adjacencies are checked; an entity that still bounds something of
            // higher dimension is refused before anything changes.
            var (higher, _) = GmshController.Gmsh.Model.GetAdjacencies(dim, number);
            if (higher != null && higher.Length > 0)
                throw new InvalidOperationException(
                    "Удаление геометрии невозможно, так как существуют связанные элементы верхнего уровня.");

            // Without recursion only the entity itself leaves the model data.
            HashSet<(int dim, int tag)> tagsRemoved;
            if (!recursive)
            {
                tagsRemoved = new HashSet<(int dim, int tag)>();
                tagsRemoved.Add((dim, number));
            }
            else
            {
                // The boundary is collected before gmsh removes the entity, while its adjacencies
                // can still be queried.
                tagsRemoved = CollectLowerAdjacencies(dim, number);
            }

            // Synchronize makes the OCC removal visible in the gmsh model before the model data is
            // updated.
            GmshController.Gmsh.Model.Occ.Remove(new int[] { dim, number }, recursive);
            GmshController.Gmsh.Model.Occ.Synchronize();

            foreach (var (removedDim, removedTag) in tagsRemoved)
            {
                RemoveFromModelData(removedDim, removedTag);
            }
        }
        /// <summary>
        /// Returns the entity itself plus everything reachable downwards through boundaries, each
        /// dimension and tag pair once.
        /// </summary>
        private HashSet<(int dim, int tag)> CollectLowerAdjacencies(int dim, int tag)
        {
            var result = new HashSet<(int dim, int tag)>();
            CollectLowerAdjacencies(dim, tag, result);
            return result;
        }
        private void CollectLowerAdjacencies(int dim, int tag, HashSet<(int dim, int tag)> result)
        {
            // A pair already present stops the descent, so entities shared by several parents are
            // visited once; a surface with four curves and four shared corner points yields 9
            // pairs.
            if (!result.Add((dim, tag)))
                return;

            var (_, lower) = GmshController.Gmsh.Model.GetAdjacencies(dim, tag);
            if (lower == null || lower.Length == 0)
                return;

            foreach (var lowerTag in lower)
            {
                // Each lower adjacency is one dimension below its parent.
                CollectLowerAdjacencies(dim - 1, lowerTag, result);
            }
        }
        /// <summary>
        /// Requires a project; only .stl or .STL and .asc or .ASC are recognised, and other
        /// spellings of the same extension throw.
        /// </summary>
        public void ExportMesh(string path)
        {
            if (project == null)
                throw new Exception($"Проект не создан");

            var extention = Path.GetExtension(path);
            IModelSaver saver;
            if (extention == ".stl" || extention == ".STL")
            {
                saver = new Model.IO.STL.SaveToTxtSTLFile();
            }
            else if (extention == ".asc" || extention == ".ASC")
            {
                saver = new SaveModelToASCIITextFile();
            }
            else
                throw new Exception("Неизвестный формат сетки");

            saver.Save(project.ModelData, path);
        }
        /// <summary>
        /// One finder shared by both FindInterfacedNodes overloads.
        /// </summary>
        private IInterfacedNodesFinder interfacedNodesFinder { get; } = new InterfacedNodesFinder();
        /// <summary>
        /// Dimension 0 searches all elements, 1 to 3 only the elements of that dimension; other
        /// values throw. The given node list restricts the search.
        /// </summary>
        public Dictionary<int, List<int>> FindInterfacedNodes(List<int> nodes, int elemDim)
        {
            if (elemDim > 3 || elemDim < 0)
                throw new Exception($"Неправильная размерность элементов");

            if (elemDim == 0)
                return interfacedNodesFinder.Find(nodes, ModelData.ObjectData.GetAllElements());
            else if (elemDim == 1)
                return interfacedNodesFinder.Find(nodes, ModelData.ObjectData.E1DCollection.GetObjects());
            else if (elemDim == 2)
                return interfacedNodesFinder.Find(nodes, ModelData.ObjectData.E2DCollection.GetObjects());
            else
                return interfacedNodesFinder.Find(nodes, ModelData.ObjectData.E3DCollection.GetObjects());
        }
        /// <summary>
        /// Same dimension rules as the overload above, without a node list.
        /// </summary>
        public Dictionary<int, List<int>> FindInterfacedNodes(int elemDim)
        {
            if (elemDim > 3 || elemDim < 0)
                throw new Exception($"Неправильная размерность элементов");

            if (elemDim == 0)
                return interfacedNodesFinder.Find(ModelData.ObjectData.GetAllElements());
            else if (elemDim == 1)
                return interfacedNodesFinder.Find(ModelData.ObjectData.E1DCollection.GetObjects());
            else if (elemDim == 2)
                return interfacedNodesFinder.Find(ModelData.ObjectData.E2DCollection.GetObjects());
            else
                return interfacedNodesFinder.Find(ModelData.ObjectData.E3DCollection.GetObjects());
        }
        /// <summary>
        /// Settable, so callers may replace the gmsh wrapper; only GenerateMesh checks it for null.
        /// </summary>
        public IGmshController GmshController { get; set; } = new GmshController.GmshController();
        /// <summary>
        /// Dimension 1 meshes curves, 2 adds surfaces, and any other value, 3 included, meshes
        /// volumes; each case imports nodes first and then the element sets of every generated
        /// dimension.
        /// </summary>
        public void GenerateMesh(int elemDim)
        {
            if (GmshController == null)
                throw new Exception("Генератор сетки не загружен");

            if (elemDim == 1)
            {
                GmshController.Gmsh.Model.Mesh.Generate(1);
                // -1 for dimension and tag asks for nodes of all entities; the elements below are
                // built on these node objects.
                var nodes = GmshController.GetNodes(-1, -1, true);
                foreach (var node in nodes)
                {
                    // Nodes are added by their gmsh numbers, so a number already in NodesSet
                    // collides.
                    ModelData.ObjectData.NodesSet.Add(node.Number, node);
                }

                // Each returned set is added whole to the collection of its dimension.
                var beams = GmshController.GetMeshSets<Beam>(nodes);
                foreach (var beam in beams)
                {
                    ModelData.ObjectData.E1DCollection.Add(beam);
                }
            }
            else if (elemDim == 2)
            {
                GmshController.Gmsh.Model.Mesh.Generate(2);
                var nodes = GmshController.GetNodes(-1, -1, true);

                foreach (var node in nodes)
                {
                    ModelData.ObjectData.NodesSet.Add(node.Number, node);
                }

                var beams = GmshController.GetMeshSets<Beam>(nodes);
                foreach (var beam in beams)
                {
                    ModelData.ObjectData.E1DCollection.Add(beam);
                }

                var surfaces = GmshController.GetMeshSets<Element2D>(nodes);
                foreach (var surface in surfaces)
                {
                    ModelData.ObjectData.E2DCollection.Add(surface);
                }
            }
            else
            {
                GmshController.Gmsh.Model.Mesh.Generate(3);

                var nodes = GmshController.GetNodes(-1, -1, true);
                foreach (var node in nodes)
                {
                    ModelData.ObjectData.NodesSet.Add(node.Number, node);
                }

                var beams = GmshController.GetMeshSets<Beam>(nodes);
                foreach (var beam in beams)
                {
                    ModelData.ObjectData.E1DCollection.Add(beam);
                }

                var surfaces = GmshController.GetMeshSets<Element2D>(nodes);
                foreach (var surface in surfaces)
                {
                    ModelData.ObjectData.E2DCollection.Add(surface);
                }

                var volumes = GmshController.GetMeshSets<Element3D>(nodes);
                foreach (var volume in volumes)
                {
                    ModelData.ObjectData.E3DCollection.Add(volume);
                }
            }
        }
        /// <summary>
        /// Returns gmsh neighbours of a geometry object; direction 2 goes one dimension up and any
        /// other value one down. Being an iterator, the gmsh query runs only when enumeration
        /// starts.
        /// </summary>
        public IEnumerable<IModelObject> GetAdjacentGeometryObjects(IModelObject obj, int direction)
        {
            int dim = obj.Dim;
            //получение смежников из библиотеки gmsh
            var (up, down) = GmshController.Gmsh.Model.GetAdjacencies(dim, obj.Number);

            int[] adjacentTags;
            int dimNewObj;

            // Only the literal 2 selects the upward list.
            if (direction == 2)
            {
                adjacentTags = up;
                dimNewObj = dim + 1;
            }
            else
            {
                adjacentTags = down;
                dimNewObj = dim - 1;
            }

            //приведение типа новых объектов
            if (dimNewObj == -1)
            {
                // Points have nothing below them, so going down from dimension 0 yields nothing.
                yield break;
            }
            else if (dimNewObj == 3)
            {
                // For volumes the surface figures of each adjacent volume are yielded instead of
                // the volume itself.
                foreach (var number in adjacentTags)
                {
                    // A tag with no matching volume gives null here and fails on the next line.
                    var volume = GetModelVolumes().FirstOrDefault(x => x.Number == number);
                    foreach (var surface in volume.GetSurfaceFigures())
                    {
                        yield return surface;
                    }
                }
            }
            else
            {
                // Dimension 0 maps to points, 1 to curves and 2 to surfaces.
                var adjacentObjType = GetObjType(dimNewObj);

                foreach (var number in adjacentTags)
                {
                    yield return GetModelObject(adjacentObjType, number);
                }
            }
        }
        /// <summary>
        /// Выбирает все сущности целевой размерности, которые можно связать с исходными, 
        /// проходя по всем средним размерностям через границы
        /// </summary>
        /// <param name="startDim">размерность списка исходных объектов</param>
        /// <param name="selectedNumbers">список исходных объектов</param>
        /// <param name="targetDim">размерность списка целевых объектов</param>
        /// <returns>список объектов целевой размерности</returns>
        public HashSet<int> SelectByScope(int startDim, IEnumerable<int> selectedNumbers, int targetDim)
        {
            if (startDim == targetDim)
            {
                return new HashSet<int>(selectedNumbers);
            }

            // Two passes through the same traversal: out to targetDim and back, so the result
            // holds tags of startDim. Example: curve 5 with targetDim 2 finds its surfaces, then
            // every curve bounding them.
            var midList = TraverseAdjacenciesRecursive(startDim, selectedNumbers, targetDim);
            // Теперь от target вернёмся в начальную размерность
            return TraverseAdjacenciesRecursive(targetDim, midList, startDim);
        }

        /// <summary>
        /// Рекурсивный метод:
        /// Если currentDim == targetDim, просто возвращаем currentLevel (key != -1);
        /// Иначе формируем следующий уровень (upLevel или downLevel) и рекурсивно вызываемся.
        /// </summary>
        private HashSet<int> TraverseAdjacenciesRecursive(int currentDim, IEnumerable<int> currentLevel, int targetDim)
        {
            // Moves one dimension per call until currentDim equals targetDim, collecting adjacent
            // tags in a set so duplicates collapse.
            if (currentDim == targetDim)
            {
                return new HashSet<int>(currentLevel);
            }

            var nextLevel = new HashSet<int>();
            // The direction is fixed once, so every step moves the same way.
            int dimStep = (targetDim > currentDim) ? +1 : -1;

            foreach (var tag in currentLevel)
            {
                // Up-adjacencies when climbing, down-adjacencies when descending.
                var (up, down) = GmshController.Gmsh.Model.GetAdjacencies(currentDim, tag);
                var chosen = (dimStep > 0) ? up : down;
                foreach (var adjTag in chosen)
                {
                    nextLevel.Add(adjTag);
                }
            }

            // Рекурсивно переходим на новый уровень
            return TraverseAdjacenciesRecursive(currentDim + dimStep, nextLevel, targetDim);
        }

        /// <summary>
        /// Dimension 0 gives Точка, 1 Кривая and every other value Поверхность.
        /// </summary>
        private ObjType GetObjType(int dim)
        {
            if (dim == 0)
                return ObjType.Точка;
            else if (dim == 1)
                return ObjType.Кривая;
            else
                return ObjType.Поверхность;
        }
        public IEnumerable<Node> GetAllModelNodes()
        {
            // Returns the dictionary's live value view, not a copy.
            return ModelData.ObjectData.NodesSet.Values;
        }
        public IEnumerable<ISetInfo> GetModelSetsInfo(ObjType objType)
        {
            foreach (var setInfo in ModelData.ObjectData.GetSetsInfo(objType))
            {
                yield return setInfo;
            }
        }
        /// <summary>
        /// Walks every ObjType value in enum order and yields the set infos of each.
        /// </summary>
        public IEnumerable<ISetInfo> GetAllModelSetsInfo()
        {
            foreach (ObjType type in Enum.GetValues(typeof(ObjType)))
            {
                foreach (var setInfo in ModelData.ObjectData.GetSetsInfo(type))
                {
                    yield return setInfo;
                }
            }
        }
        public IEnumerable<IModelObject> GetModelObjects(ObjType objType)
        {
            return ModelData.ObjectData.GetObjects(objType);
        }
        /// <summary>
        /// Returns whatever ObjectData.Find gives for a missing number.
        /// </summary>
        public IModelObject GetModelObject(ObjType objType, int objNumber)
        {
            return ModelData.ObjectData.Find(objType, objNumber);
        }
        public ISetInfo GetModelSetInfo(ObjType objType, string setName)
        {
            return ModelData.ObjectData.GetSetInfo(objType, setName);
        }
        public ISetInfo GetModelSetInfo(ObjType objType, int objNumber)
        {
            return ModelData.ObjectData.GetSetInfo(objType, objNumber);
        }
        public IEnumerable<IModelObject> GetAllModelObjects()
        {
            return ModelData.ObjectData.GetAllObjects();
        }
        public IEnumerable<IElement> GetAllModelElements()
        {
            return ModelData.ObjectData.GetAllElements();
        }
        /// <summary>
        /// Dimension 1 to 3 selects the collection and the indexer fetches the set, so the name
        /// must exist; other dimensions throw.
        /// </summary>
        public IEnumerable<IElement> GetModelElements(int dim, string setName)
        {
            if (dim < 1 || dim > 3)
                throw new Exception($"Неправильно указана размерность элементов");

            if (dim == 1)
                return ModelData.ObjectData.E1DCollection[setName].Values;
            else if (dim == 2)
                return ModelData.ObjectData.E2DCollection[setName].Values;
            else
                return ModelData.ObjectData.E3DCollection[setName].Values;
        }
        
        /// <summary>
        /// Only 2D or 3D elements, and all of them, regardless of set; other dimensions throw.
        /// </summary>
        public IEnumerable<ISurfaceElement> GetModelSurfaceElements(int dim)
        {
            if (dim < 2 || dim > 3)
                throw new Exception($"Неправильно указана размерность элементов");

            if (dim == 2)
                return ModelData.ObjectData.E2DCollection.GetObjects();
            else
                return ModelData.ObjectData.E3DCollection.GetObjects();
        }
        
        /// <summary>
        /// Indexer access, so the number must be present in the dictionary.
        /// </summary>
        public GeometryPoint GetModelPoint(int objNumber)
        {
            return ModelData.ObjectData.PointsSet[objNumber];
        }

        public Curve GetModelCurve(int objNumber)
        {
            return ModelData.ObjectData.CurveSet[objNumber];
        }

        public SurfaceFigure GetModelSurface(int objNumber)
        {
            return ModelData.ObjectData.SurfaceSet[objNumber];
        }

        /// <summary>
        /// Volumes live in VolumeData rather than in ObjectData.
        /// </summary>
        public IEnumerable<VolumeFigure> GetModelVolumes()
        {
            return ModelData.VolumeData;
        }

        /// <summary>
        /// Both the materials and the function databases live in the task data, so they need a
        /// project with task data.
        /// </summary>
        public MaterialDBData MaterialsDB 
        {
            get {return TaskData.Materials;}
            set {TaskData.Materials = value;} 
        }

        public FunctionDBData FunctionsDB 
        { 
            get{return TaskData.Functions;}
            set{ TaskData.Functions = value;}
        }

        public IEnumerable<IGroup> GetAllModelGroups()
        {
            return ModelData.GroupData;
        }

        public IEnumerable<ICondData> GetAllCondData()
        {
            return TaskData;
        }

        public ICondData GetCondData(int condIndex)
        {
            return TaskData[condIndex];
        }

        public IGroup GetModelGroup(string grName)
        {
            return ModelData.GroupData.Find(grName);
        }

        public IGroup GetModelGroup(int grIndex)
        {
            return ModelData.GroupData[grIndex];
        }

        /// <summary>
        /// The setter clears conditions before storing the new kind, so conditions never outlive a
        /// kind change.
        /// </summary>
        public TaskKind ProjectKind 
        { 
            get
            {
                return TaskData.TaskKind;
            }
            set
            {
                TaskData.Clear();
                TaskData.TaskKind = value;
            }
        }

        /// <summary>
        /// Like ProjectKind, changing the type first discards every condition.
        /// </summary>
        public TaskType ProjectType 
        {
            get
            {
                return TaskData.TaskType;
            }
            set
            {
                TaskData.Clear();
                TaskData.TaskType = value;
            }
        }

        /// <summary>
        /// Copies the visibility of each geometry entity to the mesh elements on it and to their
        /// nodes; element numbers must equal gmsh element tags, since gmsh is asked which entity
        /// each one lies on.
        /// </summary>
        public void HideMesh(int elemDim)
        {
            if (elemDim == 1)
            {
                foreach (var set in ModelData.ObjectData.E1DCollection.Objects)
                {
                    foreach (var item in set)
                    {
                        // The fourth item of GetElement is the tag of the entity the element
                        // belongs to.
                        int curveTag = GmshController.Gmsh.Model.Mesh.GetElement(item.Value.Number).Item4;
                        bool viewState = ModelData.ObjectData.CurveSet[curveTag].ViewState;
                        item.Value.ViewState = viewState;
                        // A node shared by elements on entities with different visibility ends up
                        // with the state of the last element visited.
                        foreach (var node in item.Value.GetVertexes())
                        {
                            node.ViewState = viewState;
                        }
                    }
                }
            }
            else if(elemDim == 2)
            {
                foreach (var set in ModelData.ObjectData.E2DCollection.Objects)
                {
                    foreach (var item in set)
                    {
                        int surfaceTag = GmshController.Gmsh.Model.Mesh.GetElement(item.Value.Number).Item4;
                        bool viewState = ModelData.ObjectData.SurfaceSet[surfaceTag].ViewState;
                        item.Value.ViewState = viewState;
                        foreach (var node in item.Value.GetVertexes())
                        {
                            node.ViewState = viewState;
                        }
                    }
                }
            }
            else
            {
                // Volume visibility is looked up in a dictionary keyed by volume number; an entity
                // tag missing from it throws KeyNotFoundException.
                Dictionary<int, bool> volumeStates = ModelData.VolumeData.ToDictionary(v => v.Number, k => k.ViewState);

                foreach (var set in ModelData.ObjectData.E3DCollection.Objects)
                {
                    foreach (var item in set)
                    {
                        int surfaceTag = GmshController.Gmsh.Model.Mesh.GetElement(item.Value.Number).Item4;
                        item.Value.ViewState = volumeStates[surfaceTag];
                        foreach (var node in item.Value.GetVertexes())
                        {
                            node.ViewState = volumeStates[surfaceTag];
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Opens a CAD file in a fresh gmsh session and builds a new project holding its geometry
        /// only: points, curves, surfaces and volumes.
        /// </summary>
        public void ImportCAD(string projectFile)
        {
            // Any Cyrillic letter or space anywhere in the path rejects the file before any state
            // changes.
            if (Regex.IsMatch(projectFile, @"(([а-яА-Я])|([ ]))"))
                throw new ArgumentException("В пути файла присутствуют символы кириллицы или пробелы. Выберите другой файл или переименуйте этот!");

            string directory = System.IO.Path.GetDirectoryName(projectFile);
            string fileName = "новый_проект.bpf2";

            // The new project file takes a fixed name in the same folder as the CAD file.
            project = new ProjectData(directory + "//" + fileName);

            //загрузка файла stp в Gmsh
            GmshController.Gmsh.Clear();
            // Gmsh is cleared first so entities from an earlier session do not mix with the new
            // file.
            GmshController.Gmsh.Open(projectFile);
            GmshController.MergeGeometry();
            // A mesh is imported here and cleared again at the end, so only geometry stays in
            // gmsh.
            GmshController.Gmsh.Model.Mesh.ImportStl();

            //создаю и загружаю в модель данные о геометрии
            GmshController.CreateControlPoints()
                .ForEach(x => project.ModelData.ObjectData.PointsSet.Add(x.Number, x));
            // Geometry is copied by gmsh tag into the model dictionaries, points first, then
            // curves.
            GmshController.CreateLines()
                .ForEach(x => project.ModelData.ObjectData.CurveSet.Add(x.Number, x));
            // The first item holds surfaces keyed by tag, the second the volumes.
            var surfaceData = GmshController.CreateSurfaceData();
            foreach (var surface in surfaceData.Item1)
            {
                project.ModelData.ObjectData.SurfaceSet.Add(surface.Key, surface.Value);
            }
            foreach (var volume in surfaceData.Item2)
            {
                project.ModelData.VolumeData.Add(volume);
            }

            //очищаю сетку  в Gmsh
            GmshController.Gmsh.Model.Mesh.Clear();
        }
        /// <summary>
        /// Replaces the project with one built from a mesh file; the loader is chosen by exact
        /// extension, and both .inp and .inp_v2 use the same loader.
        /// </summary>
        public void ImportMesh(string filePath)
        {
            string directory = System.IO.Path.GetDirectoryName(filePath);
            string fileName = "новый_проект.bpf2";

            project = new ProjectData(directory + "//" + fileName);

            string format = System.IO.Path.GetExtension(filePath);
            IModelLoader loader;
            if (format == ".inp")
            {
                loader = new LoadModelFromINPTextFile();
            }
            else if (format == ".inp_v2")
            {
                loader = new LoadModelFromINPTextFile();
            }
            else if (format == ".ASC" || format == ".asc")
            {
                loader = new LoadModelFromASCIITextFile_v2();
            }
            else if (format == ".dat")
            {
                loader = new LoadModelFromSalomeFile();
            }
            else if (format == ".STL" || format == ".stl")
            {
                loader = new Model.IO.STL.LoadFromSTLFile();
            }
            else if (format == ".cdb")
            {
                loader = new LoadModelFromCDBTextFile();
            }
            else
                throw new Exception($"неправильно задано расширение файла");

            // Loader progress messages are forwarded to MessageEvent.
            loader.LoadEvent += (sender, args) => MessageEvent?.Invoke(args.Message);
            var modelData = loader.Load(filePath);
            // Only object and group data are taken from the loaded model.
            project.ModelData.SetObjectData(modelData.ObjectData);
            project.ModelData.SetGroupData(modelData.GroupData);
        }

        /// <summary>
        /// Carries progress and status text from loaders and from the coincident-object search.
        /// </summary>
        public event Action<string>? MessageEvent;
        /// <summary>
        /// Drops every subscriber at once.
        /// </summary>
        public void UnsubMessasge() => MessageEvent = null;
        /// <summary>
        /// The loaded project replaces the current one only after loading returns.
        /// </summary>
        public void Load(string path)
        {
            //считываем во временный проект
            LoadProjectFromTextFormat loader = new LoadProjectFromTextFormat();
            loader.LoadEvent += (sender, args) => MessageEvent?.Invoke(args.Message);
            project = loader.Load(path);
        }
        /// <summary>
        /// Requires a project; the whole project, model and task data, goes to one text file.
        /// </summary>
        public void Save(string path)
        {
            if (project == null)
                throw new Exception($"Проект не создан");

            SaveProjectTextFormat saver = new SaveProjectTextFormat();
            saver.Save(project, path);
        }
        /// <summary>
        /// Reads mesh settings written by SaveSMF: one space-separated command per line, in Unicode
        /// encoding, applied in file order, so the model should be loaded before per-entity lines
        /// refer to its tags.
        /// </summary>
        public void LoadSMF(string path)
        {
            using (StreamReader sr = new StreamReader(path, Encoding.Unicode))
            {
                while (!sr.EndOfStream)
                {
                    // data[0] selects the command and the following tokens are its arguments;
                    // numbers are parsed with the current culture, the same culture SaveSMF writes
                    // them in.
                    var data = sr.ReadLine().Split(' ');
                    var gmsh = GmshController.Gmsh;
                    // Global size limits, algorithms and size factor map one-to-one onto gmsh
                    // options.
                    if (data[0] == "Мин.размер")
                    {
                        double min = double.Parse(data[1]);
                        gmsh.Option.SetNumber("Mesh.MeshSizeMin", min);
                    }
                    else if (data[0] == "Макс.размер")
                    {
                        double max = double.Parse(data[1]);
                        gmsh.Option.SetNumber("Mesh.MeshSizeMax", max);
                    }
                    else if (data[0] == "Алгоритм2D")
                    {
                        double alg2D = double.Parse(data[1]);
                        gmsh.Option.SetNumber("Mesh.Algorithm", alg2D);
                    }
                    else if (data[0] == "Алгоритм3D")
                    {
                        double alg3D = double.Parse(data[1]);
                        gmsh.Option.SetNumber("Mesh.Algorithm3D", alg3D);
                    }
                    else if (data[0] == "Масш.фактор")
                    {
                        double factor = double.Parse(data[1]);
                        gmsh.Option.SetNumber("Mesh.MeshSizeFactor", factor);
                    }
                    else if (data[0] == "Загрузить")
                    {
                        // Only the form Загрузить модель path is acted on, and the path is the
                        // single token data[2].
                        if(data[1] == "модель")
                        {
                            gmsh.Clear();
                            gmsh.Open(data[2]);
                            GmshController.MergeGeometry();
                        }
                    }
                    else if (data[0] == ObjType.Точка.ToString())
                    {
                        // Point lines carry a tag and a mesh size applied to that point.
                        int[] dimTag = new[] { 0, int.Parse(data[1]) };
                        double size = double.Parse(data[2]);
                        gmsh.Model.Mesh.SetSize(dimTag, size);
                    }
                    else if (data[0] == ObjType.Кривая.ToString())
                    {
                        // Curve lines carry tag, node count, distribution type and coefficient;
                        // the type name must parse as GmshApi.MeshType.
                        int numNodes = int.Parse(data[2]);
                        var type = ToEnum<GmshApi.MeshType>(data[3]);
                        double coef = double.Parse(data[4]);
                        GmshController.SetTransfiniteCurve(int.Parse(data[1]),numNodes,type,coef);
                    }
                    else if (data[0] == ObjType.Поверхность.ToString())
                    {
                        // Two surface line forms share the keyword: the embeded form lists curves
                        // embedded in the surface, and continue skips the transfinite handling.
                        if (data[2] == "embeded")
                        {
                            int[] tags = GetArray(data[3]);
                            int surfaceTag = int.Parse(data[1]);
                            GmshController.Gmsh.Model.Mesh.Embed(1, tags, 2, surfaceTag);
                            continue;
                        }

                        // The transfinite form has comma-separated corner tags, an arrangement
                        // name and a final quad or tria token.
                        var array = data[2].Split(',').Select(x => int.Parse(x));
                        var arrangement = ToEnum<GmshApi.Arrangement>(data[3]);
                        GmshController.SetTransfiniteSurface(int.Parse(data[1]), arrangement, array.ToArray());

                        // Only quad turns on recombination; any other final token leaves the
                        // surface triangular.
                        if (data[4] == "quad")
                        {
                            GmshController.SetRecombineSurface(int.Parse(data[1]));
                        }
                    }
                    else if (data[0] == "Объем")
                    {
                        // A volume marked регулярная is set transfinite with no corners; any other
                        // marker must be followed by four tension values for SetGradientVolume.
                        if (data[2] == "регулярная")
                        {
                            GmshController.SetTransfiniteVolume(int.Parse(data[1]), null);
                        }
                        else
                        {
                            double tension1 = double.Parse(data[3]);
                            double tension2 = double.Parse(data[4]);
                            double tension3 = double.Parse(data[5]);
                            double tension4 = double.Parse(data[6]);
                            GmshController.SetGradientVolume(int.Parse(data[1]), tension1, tension2, tension3, tension4);

                        }
                    }
                }
            }
        }
        /// <summary>
        /// Parses an enum name with TryParse and throws ArgumentException when nothing matches,
        /// instead of returning a default.
        /// </summary>
        public T ToEnum<T>(string value) where T : struct, Enum
        {
            if (Enum.TryParse<T>(value, out T result))
            {
                return result;
            }
            else
            {
                throw new ArgumentException($"Ошибка: значение '{value}' не соответствует ни одному значению.");
            }
        }
        /// <summary>
        /// Writes the mesh settings LoadSMF reads back, in the same Unicode encoding; a path
        /// without extension is rejected.
        /// </summary>
        public void SaveSMF(string path)
        {
            var extention = Path.GetExtension(path);
            if (extention == null || extention == string.Empty)
                throw new Exception($"Расширение не задано");

            if (GmshController.Gmsh == null)
                throw new Exception($"Контроллер сетки не загружен");

            var gmsh = GmshController.Gmsh;

            using (StreamWriter sw = new StreamWriter(path, false, Encoding.Unicode))
            {
                // The load command goes first, so on reading the model is opened before any
                // per-entity setting.
                string fileName = gmsh.Model.GetFileName();
                sw.WriteLine($"Загрузить модель {fileName}");

                double globalMinSize = gmsh.Option.GetNumber("Mesh.MeshSizeMin");
                sw.WriteLine($"Мин.размер {globalMinSize}");
                double globalMaxSize = gmsh.Option.GetNumber("Mesh.MeshSizeMax");
                sw.WriteLine($"Макс.размер {globalMaxSize}");
                double alg2d = gmsh.Option.GetNumber("Mesh.Algorithm");
                sw.WriteLine($"Алгоритм2D {alg2d}");
                double alg3d = gmsh.Option.GetNumber("Mesh.Algorithm3D");
                sw.WriteLine($"Алгоритм3D {alg3d}");
                double factor = gmsh.Option.GetNumber("Mesh.MeshSizeFactor");
                sw.WriteLine($"Масш.фактор {factor}");

                foreach (var point in ModelData.ObjectData.PointsSet)
                {
                    // Sizes are read through GmshController for every point in PointsSet.
                    double pointSize = GmshController.GetSize(point.Value.Number);
                    // A point without a prescribed size (0) is skipped.
                    if (pointSize != 0)
                        sw.WriteLine($"{ObjType.Точка} {point.Value.Number} {pointSize}");
                }

                foreach (var curve in ModelData.ObjectData.CurveSet)
                {
                    // The first element of the returned data is the node count, compared as text
                    // with "0" below.
                    var data = GmshController.GetTransfiniteCurve(curve.Value.Number);
                    // Curves with no transfinite data (0 nodes) are skipped, and surfaces and
                    // volumes with none below.
                    if (data[0] != "0")
                    {
                        var line = String.Join(" ", data);
                        sw.WriteLine($"{ObjType.Кривая} {curve.Value.Number} {line}");
                    }
                        
                }

                foreach (var surface in ModelData.ObjectData.SurfaceSet)
                {
                    // An empty result means the surface has no transfinite setting, and no line is
                    // written.
                    var data = GmshController.GetTransfiniteSurface(surface.Value.Number);
                    if (data.Length != 0)
                    {
                        string line = String.Join(" ", data);
                        // The recombine flag decides the trailing quad or tria token that LoadSMF
                        // checks.
                        if (GmshController.GetRecombineSurface(surface.Value.Number))
                        {
                            line += " quad";
                        }
                        else
                        {
                            line += " tria";
                        }
                        sw.WriteLine($"{ObjType.Поверхность} {surface.Value.Number} {line}");
                    }
                    // GetEmbedded returns flat dimension and tag pairs; odd positions keep only
                    // the tags, written comma-separated in the embeded line.
                    var embeded = GmshController.Gmsh.Model.Mesh.GetEmbedded(2, surface.Value.Number)
                        .Where((v, i)=> (i & 1)==1).ToArray();
                    if (embeded.Length != 0)
                    {
                        string line = String.Join(",", embeded);
                        sw.WriteLine($"{ObjType.Поверхность} {surface.Value.Number} embeded {line}");
                    }
                }

                foreach (var volume in ModelData.VolumeData)
                {
                    // Volumes come from VolumeData, and only those with transfinite data get a
                    // line.
                    var data = GmshController.GetTransfiniteVolume(volume.Number);
                    if (data.Length != 0)
                    {
                        string line = String.Join(" ", data);
                        sw.WriteLine($"Объем {volume.Number} {line}");
                    }
                }
            }
        }
        /// <summary>
        /// Requires a project; adds a loaded model to the existing one instead of replacing it, and
        /// unlike ImportMesh it also accepts .bpf2.
        /// </summary>
        public void Append(string path)
        {
            if (project == null)
                throw new Exception($"Проект не создан");

            string format = System.IO.Path.GetExtension(path);
            IModelLoader loader;
            if (format == ".inp")
            {
                loader = new LoadModelFromINPTextFile();
            }
            else if (format == ".inp_v2")
            {
                loader = new LoadModelFromINPTextFile();
            }
            else if (format == ".ASC" || format == ".asc")
            {
                loader = new LoadModelFromASCIITextFile_v2();
            }
            else if (format == ".dat")
            {
                loader = new LoadModelFromSalomeFile();
            }
            else if (format == ".STL" || format == ".stl")
            {
                loader = new Model.IO.STL.LoadFromSTLFile();
            }
            else if (format == ".cdb")
            {
                loader = new LoadModelFromCDBTextFile();
            }
            else if (format == ".bpf2")
            {
                loader = new LoadModelFromBPF2TextFile();
            }
            else
                throw new Exception($"неправильно задано расширение файла");

            loader.LoadEvent += (sender, args) => MessageEvent?.Invoke(args.Message);
            var modelData = loader.Load(path);
            // Merging of numbers and names is left to ModelData.Append.
            project.ModelData.Append(modelData);
        }
        /// <summary>
        /// Splits on commas and keeps only tokens that parse as integers, so 3,,5 and 3,x,5 both
        /// give [3, 5].
        /// </summary>
        private int[] GetArray(string data)
        {
            return data.Split(',')
                       .Where(s => int.TryParse(s, out _))
                       .Select(int.Parse)
                       .ToArray();
        }
        /// <summary>
        /// Moves all elements of the slave set into the master set and then removes the slave set;
        /// only element kinds are accepted.
        /// </summary>
        public void MergeElements(ObjType objType, string setMaster, string setSlave)
        {
            void MoveInsideSurfaces()
            {
                var elements = ModelData.ObjectData.E3DCollection[setSlave];
                ModelData.ObjectData.E3DCollection[setMaster].Append(elements);
                // Keys are copied to an array first because the dictionary is modified while they
                // are walked.
                foreach (var item in elements.Keys.ToArray())
                {
                    elements.Remove(item);
                }
                ModelData.ObjectData.E3DCollection.Remove(setSlave);
            }
            void MoveEdges()
            {
                var elements = ModelData.ObjectData.E1DCollection[setSlave];
                ModelData.ObjectData.E1DCollection[setMaster].Append(elements);
                // For 1D the emptied set is cleared in one call instead of key by key.
                elements.Clear();
                ModelData.ObjectData.E1DCollection.Remove(setSlave);
            }
            void MoveSurfaces()
            {
                var elements = ModelData.ObjectData.E2DCollection[setSlave];
                ModelData.ObjectData.E2DCollection[setMaster].Append(elements);
                foreach (var item in elements.Keys.ToArray())
                {
                    elements.Remove(item);
                }
                ModelData.ObjectData.E2DCollection.Remove(setSlave);
            }
            if (objType == ObjType.Элемент1D)
            {
                MoveEdges();
            }
            else if (objType == ObjType.Элемент2D)
            {
                MoveSurfaces();
            }
            else if (objType == ObjType.Элемент3D)
            {
                MoveInsideSurfaces();
            }
            else
                throw new Exception($"Операция не поддерживается для объектов {objType}");
        }
        /// <summary>
        /// Node merging works directly on NodesSet; each inner list groups node numbers to be
        /// merged.
        /// </summary>
        private IObjectsMerger objectsMerger { get; set; } = new MergeObjects();
        public void MergeNodes(List<List<int>> numbers)
        {
            objectsMerger.Merge(numbers, ModelData.ObjectData.NodesSet);
        }
        private IObjectsRenumber objectsRenumber { get; set; } = new ObjectsRenumber();
        /// <summary>
        /// One counter runs through all 1D sets, then 2D, then 3D, so element numbers do not repeat
        /// across dimensions; each set continues from where the previous one left the counter.
        /// </summary>
        public void RenumberElements()
        {
            int num = 0;
            foreach (var set in ModelData.ObjectData.E1DCollection)
            {
                set.Value.Renumber(ref num);
            }
            foreach (var set in ModelData.ObjectData.E2DCollection)
            {
                set.Value.Renumber(ref num);
            }
            foreach (var set in ModelData.ObjectData.E3DCollection)
            {
                set.Value.Renumber(ref num);
            }
        }
        /// <summary>
        /// The move itself is done by ObjectData for the given kind.
        /// </summary>
        public void MoveMesh(ObjType objType, Point3D vector)
        {
            ModelData.ObjectData.Move(objType, vector);
        }
        public void RotateMesh(ObjType objType, Point3D axis, float angle)
        {
            ModelData.ObjectData.Rotate(objType, axis, angle);
        }
        /// <summary>
        /// All three selections work on ObjectData and pass the colour through to the helper.
        /// </summary>
        private ISelectionHelper selectionHelper { get; set; } = new SelectionHelper();
        public List<int> SelectNodeInDirection(float angleInGradus, int numbFirst, int numbSecond, Color color)
        {
            return selectionHelper.SelectNodeInDirection(ModelData.ObjectData, angleInGradus, numbFirst, numbSecond, color);
        }
        public List<int> SelectNodeInPlane(Geometry.Plane plane, Color color)
        {
            return selectionHelper.SelectNodeInPlane(ModelData.ObjectData, plane, color);
        }
        public List<int> SelectE2DInPlane(float angleInGradus, int startNumber, Color color)
        {
            return selectionHelper.SelectE2DInPlane(ModelData.ObjectData, angleInGradus, startNumber, color);
        }

        /// <summary>
        /// Searches the whole ObjectData and returns node numbers.
        /// </summary>
        private IFreeNodesFinder freeNodesFinder { get; set; } = new FreeNodesFinder();
        public IEnumerable<int> FindFreeNodes()
        {
            return freeNodesFinder.Find(ModelData.ObjectData);
        }

        /// <summary>
        /// The section is cut through every 3D element of every set.
        /// </summary>
        private ICrossSectionMaker crossSectionMaker { get; set; } = new CrossSection();
        public SurfaceFigure GetSectionSurfaces(Geometry.Plane plane)
        {
            return crossSectionMaker.GetSectionSurfaces(ModelData.ObjectData.E3DCollection.GetObjects(), plane);
        }
        private ICoincidentObjectsFinder coincidentObjectsFinder { get; set; } = new FindCoincidentObjects();
        public List<List<int>> FindCoincidentObjects(ObjType objType, float distance)
        {
            List<IModelObject> objs = ModelData.ObjectData.GetObjects(objType).ToList();
            // Progress values are passed on as text through MessageEvent.
            coincidentObjectsFinder.ProgressEvent += (sender, progress) => MessageEvent?.Invoke(progress.ToString());
            return coincidentObjectsFinder.Find(objs, distance);
        }
        private SurfaceMeshCreator.ISurfaceMeshCreator surfaceMeshCreator { get; set; }
        private INormalCalculator normalCalculator { get; set; } = new NormalsCalculator();
        /// <summary>
        /// Node normals come from the 3D elements only, keyed by node number.
        /// </summary>
        public Dictionary<int, Point3D> CalcNodeNormals()
        {
            return normalCalculator.CalcNodeNormals(ModelData.ObjectData.E3DCollection.GetObjects());
        }
        /// <summary>
        /// Only dimensions 2 and 3 are accepted; the result is a set of curves, one set per call.
        /// </summary>
        public IEnumerable<Curve> CalcElemsNormals(int elemDim)
        {
            if (elemDim > 3 || elemDim < 2)
                throw new Exception($"Неправильная размерность элементов");

            if (elemDim == 2)
                return normalCalculator.CalcElemsNormals(ModelData.ObjectData.E2DCollection.GetObjects());
            else
                return normalCalculator.CalcElemsNormals(ModelData.ObjectData.E3DCollection.GetObjects());
        }
        private IVolumeMeshCreator volumeMeshCreator { get; set; }

        /// <summary>
        /// The null-conditionals make this a no-op when no project or no object data exists.
        /// </summary>
        public void SetModelObjectsBackColor(ObjType objType)
        {
            ModelData?.ObjectData?.SetBackColor(objType);
        }

        /// <summary>
        /// Adds nothing when no task data exists.
        /// </summary>
        public void AddTaskData(ICondData cond)
        {
            TaskData?.Add(cond);
        }
        /// <summary>
        /// All three accessors give null without a project; callers that dereference them throw
        /// NullReferenceException instead of a clear message.
        /// </summary>
        private ITaskData TaskData => project?.TaskData;
        private IModelData ModelData => project?.ModelData;
        private IGeneralData GeneralData => project?.GeneralData;
        /// <summary>
        /// The project name is kept in the general data, so it needs a project.
        /// </summary>
        public string Name 
        { 
            get{ return GeneralData.Name; }
            set { GeneralData.Name = value; }
        }
    }
}
