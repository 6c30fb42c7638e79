/*
 * Holds all objects of one model and routes each request to the right container by ObjType.
 * Points, curves, surfaces and nodes each live in one set, while 1D, 2D and 3D elements live in
 * collections of named sets. Deletion cascades along two chains: point, then curve, then surface;
 * and node, then the element kinds. Removing or clearing an earlier kind also sweeps the later
 * ones. Several switches send unlisted ObjType values to the 3D element collection, while others
 * return null, 0 or do nothing.
 */
using Model.Interfaces;
using Model.Interfaces.MeshObjects;
using Model.Interfaces.ObjectsCollections;
using Model.MeshObjects;
using Model.GeometryObjects;
using Model.ObjectsCollections;
using Geometry;
using System.Drawing;

namespace Model
{
    public class ObjectsData : IObjectsData
    {
        /// <summary>
        /// Element kinds get ObjectsCollection instances that can hold several named sets. The
        /// other four kinds get one set each, named from the ObjType member's text, such as "Узел"
        /// for nodes.
        /// </summary>
        public ObjectsData()
        {
            E1DCollection = new ObjectsCollection<Beam>();
            E2DCollection = new ObjectsCollection<Element2D>();
            E3DCollection = new ObjectsCollection<Element3D>();
            NodesSet = new ObjectsSet<Node>(ObjType.Узел.ToString());
            // Nodes get pure blue (0, 0, 255) and points the RGB colour (255, 207, 64). Curves and
            // surfaces are given no colour here.
            NodesSet.SetColor(Color.FromArgb(0, 0, 255));
            PointsSet = new ObjectsSet<GeometryPoint>(ObjType.Точка.ToString());
            PointsSet.SetColor(Color.FromArgb(255, 207, 64));
            CurveSet = new ObjectsSet<Curve>(ObjType.Кривая.ToString());
            SurfaceSet = new SurfacesSet(ObjType.Поверхность.ToString());
        }

        public IObjectsSet<Node> NodesSet { get; }
        public IObjectsCollection<Element3D> E3DCollection { get; }
        public IObjectsCollection<Element2D> E2DCollection { get; }
        public IObjectsCollection<Beam> E1DCollection { get; }
        public IObjectsSet<GeometryPoint> PointsSet { get; }
        public IObjectsSet<Curve> CurveSet { get; }
        public IObjectsSet<SurfaceFigure> SurfaceSet { get; }
        public bool IsReadOnly { get => false; }

        /// <summary>
        /// Geometry and node sets are emptied through ClearWithExistState and element collections
        /// through plain Clear. The order is points first, 3D elements last.
        /// </summary>
        public void ClearAll()
        {
            PointsSet.ClearWithExistState();
            CurveSet.ClearWithExistState();
            SurfaceSet.ClearWithExistState();
            NodesSet.ClearWithExistState();
            E1DCollection.Clear();
            E2DCollection.Clear();
            E3DCollection.Clear();
        }

        /// <summary>
        /// For the four single sets the number is tested with ContainsKey before the indexer, so a
        /// missing number gives null. Element lookups go to the collection's own Find. Any ObjType
        /// not listed, such as Температура, reaches the default: Find(ObjType.Температура, 5)
        /// returns E3DCollection.Find(5).
        /// </summary>
        public IModelObject Find(ObjType objType, int objNumbr)
        {
            switch (objType)
            {
                case ObjType.Точка:
                    if (!PointsSet.ContainsKey(objNumbr))
                        return null;
                    return PointsSet[objNumbr];
                case ObjType.Кривая:
                    if (!CurveSet.ContainsKey(objNumbr))
                        return null;
                    return CurveSet[objNumbr];
                case ObjType.Поверхность:
                    if (!SurfaceSet.ContainsKey(objNumbr))
                        return null;
                    return SurfaceSet[objNumbr];
                case ObjType.Узел:
                    if (!NodesSet.ContainsKey(objNumbr))
                        return null;
                    return NodesSet[objNumbr];
                case ObjType.Элемент1D:
                    return E1DCollection.Find(objNumbr);
                case ObjType.Элемент2D:
                    return E2DCollection.Find(objNumbr);
                default:
                    return E3DCollection.Find(objNumbr);
            }
        }

        /// <summary>
        /// Numbers are kept per kind, so one number can match objects of several kinds. Matches are
        /// yielded in the fixed order points, curves, surfaces, nodes, then 1D, 2D and 3D elements.
        /// Example: if 7 is both a point and a 2D element, the sequence is that point, then that
        /// element. As an iterator it looks nothing up until enumerated.
        /// </summary>
        public IEnumerable<IModelObject> FindMany(int objNumbr)
        {
            IModelObject obj = PointsSet.ContainsKey(objNumbr) ? PointsSet[objNumbr] : null;
            if (obj != null)
                yield return obj;
            obj = CurveSet.ContainsKey(objNumbr) ? CurveSet[objNumbr] : null;
            if (obj != null)
                yield return obj;
            obj = SurfaceSet.ContainsKey(objNumbr) ? SurfaceSet[objNumbr] : null;
            if (obj != null)
                yield return obj;
            obj = NodesSet.ContainsKey(objNumbr) ? NodesSet[objNumbr] : null;
            if (obj != null)
                yield return obj;
            obj = E1DCollection.Find(objNumbr);
            if (obj != null)
                yield return obj;
            obj = E2DCollection.Find(objNumbr);
            if (obj != null)
                yield return obj;
            obj = E3DCollection.Find(objNumbr);
            if (obj != null)
                yield return obj;
        }

        /// <summary>
        /// Takes the largest number of each element collection, using 0 for an empty one so
        /// GetMaxNumber is never called on it, and returns the biggest. Example: n1d 10, n2d 0, n3d
        /// 25 gives nElem 10, still 10 after the 2D check, then 25. When all three are 0, which
        /// includes all collections being empty, it throws instead of returning 0.
        /// </summary>
        public int GetMaxElementNumber()
        {
            int n1d = E1DCollection.Count == 0 ? 0 : E1DCollection.GetMaxNumber();
            int n2d = E2DCollection.Count == 0 ? 0 : E2DCollection.GetMaxNumber();
            int n3d = E3DCollection.Count == 0 ? 0 : E3DCollection.GetMaxNumber();

            if (n1d == n2d && n2d == n3d && n1d == 0)
                throw new Exception("Коллекции элементов пустые");

            int nElem = n1d;
            if (n1d < n2d)
                nElem = n2d;

            if (nElem < n3d)
                nElem = n3d;

            return nElem;
        }

        private int NumberOfElements => E1DCollection.Count + E2DCollection.Count + E3DCollection.Count;

        private int NumberOfFigures => SurfaceSet.Count;

        /// <summary>
        /// Totals the counts of all seven containers. NumberOfFigures covers surfaces only, so
        /// curves are added separately.
        /// </summary>
        private int NumberOfObjects => NodesSet.Count + NumberOfElements + PointsSet.Count + NumberOfFigures + CurveSet.Count;

        /// <summary>
        /// Only element collections hold several named sets, so only they are asked to drop sets
        /// that have no members.
        /// </summary>
        public void ClearEmptySet()
        {
            E1DCollection.ClearEmptySets();
            E2DCollection.ClearEmptySets();
            E3DCollection.ClearEmptySets();
        }

        /// <summary>
        /// Lazily yields every object, kind by kind, in the same order FindMany uses.
        /// GetAllElements below repeats just the element part, typed as IElement.
        /// </summary>
        public IEnumerable<IModelObject> GetAllObjects()
        {
            foreach (var p in PointsSet.Values)
                yield return p;
            foreach (var c in CurveSet.Values)
                yield return c;
            foreach (var f in SurfaceSet.Values)
                yield return f;
            foreach (var n in NodesSet.Values)
                yield return n;
            foreach (var e1 in E1DCollection.GetObjects())
                yield return e1;
            foreach (var e2 in E2DCollection.GetObjects())
                yield return e2;
            foreach (var e3 in E3DCollection.GetObjects())
                yield return e3;
        }

        public IEnumerable<IElement> GetAllElements()
        {
            foreach (var e1 in E1DCollection.GetObjects())
                yield return e1;
            foreach (var e2 in E2DCollection.GetObjects())
                yield return e2;
            foreach (var e3 in E3DCollection.GetObjects())
                yield return e3;
        }

        private IEnumerable<SurfaceFigure> GetAllFigures()
        {
            foreach (var f in SurfaceSet.Values)
                yield return f;
        }

        /// <summary>
        /// Sweeps objects flagged as not existing from every container, in the same order as
        /// ClearAll.
        /// </summary>
        public void ClearNotExisted()
        {
            PointsSet.ClearNotExisted();
            CurveSet.ClearNotExisted();
            SurfaceSet.ClearNotExisted();
            NodesSet.ClearNotExisted();
            E1DCollection.RemoveNotExistedObjects();
            E2DCollection.RemoveNotExistedObjects();
            E3DCollection.RemoveNotExistedObjects();
        }

        /// <summary>
        /// Clearing a kind also clears the kinds after it in its chain. Точка empties points,
        /// curves and surfaces; Кривая empties curves and surfaces; Узел empties nodes and all
        /// three element collections. Поверхность and each element kind clear only themselves, and
        /// any other value does nothing.
        /// </summary>
        public void Clear(ObjType objType)
        {
            switch (objType)
            {
                case ObjType.Точка:
                    PointsSet.ClearWithExistState(); CurveSet.ClearWithExistState(); SurfaceSet.ClearWithExistState();
                    break;
                case ObjType.Кривая:
                    CurveSet.ClearWithExistState(); SurfaceSet.ClearWithExistState();
                    break;
                case ObjType.Поверхность:
                    SurfaceSet.ClearWithExistState();
                    break;
                case ObjType.Узел:
                    NodesSet.ClearWithExistState(); E1DCollection.Clear(); E2DCollection.Clear(); E3DCollection.Clear();
                    break;
                case ObjType.Элемент1D:
                    E1DCollection.Clear();
                    break;
                case ObjType.Элемент2D:
                    E2DCollection.Clear();
                    break;
                case ObjType.Элемент3D:
                    E3DCollection.Clear();
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Returns a single set's Values, or the objects across all named sets of an element
        /// collection. Unlike Find, an unlisted ObjType gives null here; Move and Rotate only call
        /// this after checking for Точка or Узел.
        /// </summary>
        public IEnumerable<IModelObject> GetObjects(ObjType objType)
        {
            switch (objType)
            {
                case ObjType.Точка:
                    return PointsSet.Values;
                case ObjType.Кривая:
                    return CurveSet.Values;
                case ObjType.Поверхность:
                    return SurfaceSet.Values;
                case ObjType.Узел:
                    return NodesSet.Values;
                case ObjType.Элемент1D:
                    return E1DCollection.GetObjects();
                case ObjType.Элемент2D:
                    return E2DCollection.GetObjects();
                case ObjType.Элемент3D:
                    return E3DCollection.GetObjects();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Any ObjType not listed counts as 0.
        /// </summary>
        public int Count(ObjType objType)
        {
            switch (objType)
            {
                case ObjType.Точка:
                    return PointsSet.Count;
                case ObjType.Кривая:
                    return CurveSet.Count;
                case ObjType.Поверхность:
                    return SurfaceSet.Count;
                case ObjType.Узел:
                    return NodesSet.Count;
                case ObjType.Элемент1D:
                    return E1DCollection.Count;
                case ObjType.Элемент2D:
                    return E2DCollection.Count;
                case ObjType.Элемент3D:
                    return E3DCollection.Count;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// For the single sets the maximum key comes from LINQ Max over the key/value pairs. Max on
        /// an empty int sequence throws InvalidOperationException, so the set must hold at least
        /// one object. Unlisted kinds read the 3D collection.
        /// </summary>
        public int GetMaxNumber(ObjType objType)
        {
            switch (objType)
            {
                case ObjType.Точка:
                    return PointsSet.Max(x => x.Key);
                case ObjType.Кривая:
                    return CurveSet.Max(x => x.Key);
                case ObjType.Поверхность:
                    return SurfaceSet.Max(x => x.Key);
                case ObjType.Узел:
                    return NodesSet.Max(x => x.Key);
                case ObjType.Элемент1D:
                    return E1DCollection.GetMaxNumber();
                case ObjType.Элемент2D:
                    return E2DCollection.GetMaxNumber();
                default:
                    return E3DCollection.GetMaxNumber();
            }
        }

        /// <summary>
        /// Adds the vector component by component to each coordinate from GetCoordinates. Example:
        /// (1, 2, 3) moved by (10, 0, -1) becomes (11, 2, 2). Assigning fields of the foreach
        /// variable compiles only because Point3D is a class, so the stored coordinates themselves
        /// change. Any other kind throws before anything moves.
        /// </summary>
        public void Move(ObjType objType, Point3D vector)
        {
            if (objType == ObjType.Точка | objType == ObjType.Узел)
            {
                foreach (var obj in GetObjects(objType))
                {
                    foreach (var p in obj.GetCoordinates())
                    {
                        p._x += vector._x;
                        p._y += vector._y;
                        p._z += vector._z;
                    }
                }
            }
            else
            {
                throw new Exception("Операция доступна только для узлов или точек");
            }
        }

        /// <summary>
        /// Each coordinate of every point or node is replaced by Vector.GetVectorRotation for the
        /// given axis and angle. The components are copied back into the same Point3D instance, so
        /// objects keep their coordinate references. Any other kind throws.
        /// </summary>
        public void Rotate(ObjType objType, Point3D axis, float angle)
        {
            if (objType == ObjType.Точка | objType == ObjType.Узел)
            {
                foreach (var obj in GetObjects(objType))
                {
                    foreach (var p in obj.GetCoordinates())
                    {
                        Point3D r = Vector.GetVectorRotation(p, axis, angle);
                        p._x = r._x;
                        p._y = r._y;
                        p._z = r._z;
                    }
                }
            }
            else
            {
                throw new Exception("Операция доступна только для узлов или точек");
            }
        }

        /// <summary>
        /// Removes a whole named set, which only element collections have, and throws for any other
        /// kind. The 1D case leaves with return and the others with break, ending the method the
        /// same way.
        /// </summary>
        public void Remove(ObjType objType, string objSet)
        {
            switch (objType)
            {
                case ObjType.Элемент1D:
                    E1DCollection.Remove(objSet);
                    return;
                case ObjType.Элемент2D:
                    E2DCollection.Remove(objSet);
                    break;
                case ObjType.Элемент3D:
                    E3DCollection.Remove(objSet);
                    break;
                default:
                    throw new Exception($"Операция не поддерживается для данных типа {objType}");
            }
        }

        /// <summary>
        /// A point or curve gets ExistState = false before it leaves its set, and the dependent
        /// CurveSet and SurfaceSet are then swept with ClearNotExisted. A node is marked the same
        /// way, and all three element collections are then swept with RemoveNotExistedObjects.
        /// Surfaces and 2D or 3D elements are removed with no sweep. For the single sets the
        /// indexer is read before Remove, so the number must be present.
        /// </summary>
        public void Remove(ObjType objType, int objNumber)
        {
            switch (objType)
            {
                case ObjType.Точка:
                    PointsSet[objNumber].ExistState = false;
                    PointsSet.Remove(objNumber);
                    CurveSet.ClearNotExisted();
                    SurfaceSet.ClearNotExisted();
                    break;
                case ObjType.Кривая:
                    CurveSet[objNumber].ExistState = false;
                    CurveSet.Remove(objNumber);
                    SurfaceSet.ClearNotExisted();
                    break;
                case ObjType.Поверхность:
                    SurfaceSet.Remove(objNumber);
                    break;
                case ObjType.Узел:
                    NodesSet[objNumber].ExistState = false;
                    NodesSet.Remove(objNumber);
                    E1DCollection.RemoveNotExistedObjects();
                    E2DCollection.RemoveNotExistedObjects();
                    E3DCollection.RemoveNotExistedObjects();
                    break;
                case ObjType.Элемент1D:
                    E1DCollection.Remove(objNumber);
                    E1DCollection.RemoveNotExistedObjects();
                    break;
                case ObjType.Элемент2D:
                    E2DCollection.Remove(objNumber);
                    break;
                case ObjType.Элемент3D:
                    E3DCollection.Remove(objNumber);
                    break;
                default: break;
            }
        }

        /// <summary>
        /// setName matters only for element kinds, where it picks one named set out of the
        /// collection. Points, curves, surfaces and nodes return their whole set whatever the name.
        /// </summary>
        public IEnumerable<IModelObject> GetObjects(ObjType objType, string setName)
        {
            switch (objType)
            {
                case ObjType.Точка:
                    return PointsSet.Values;
                case ObjType.Кривая:
                    return CurveSet.Values;
                case ObjType.Поверхность:
                    return SurfaceSet.Values;
                case ObjType.Узел:
                    return NodesSet.Values;
                case ObjType.Элемент1D:
                    return E1DCollection[setName].Values;
                case ObjType.Элемент2D:
                    return E2DCollection[setName].Values;
                case ObjType.Элемент3D:
                    return E3DCollection[setName].Values;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Single sets reset their own colour. An element collection is enumerated as key/value
        /// pairs, and each named set in it is reset.
        /// </summary>
        public void SetBackColor(ObjType objType)
        {
            switch (objType)
            {
                case ObjType.Точка:
                    PointsSet.SetBackColor();
                    break;
                case ObjType.Кривая:
                    CurveSet.SetBackColor();
                    break;
                case ObjType.Поверхность:
                    SurfaceSet.SetBackColor();
                    break;
                case ObjType.Узел:
                    NodesSet.SetBackColor();
                    break;
                case ObjType.Элемент1D:
                    foreach (var item in E1DCollection)
                    {
                        item.Value.SetBackColor();
                    }
                    break;
                case ObjType.Элемент2D:
                    foreach (var item in E2DCollection)
                    {
                        item.Value.SetBackColor();
                    }
                    break;
                case ObjType.Элемент3D:
                    foreach (var item in E3DCollection)
                    {
                        item.Value.SetBackColor();
                    }
                    break;
                default: break;
            }
        }

        /// <summary>
        /// The name is ignored for the single sets, which are returned as they are. For element
        /// kinds, a name the collection doesn't contain yields null through the ContainsName check.
        /// Unlisted kinds look in the 3D collection.
        /// </summary>
        public ISetInfo GetSetInfo(ObjType objType, string setName)
        {
            switch (objType)
            {
                case ObjType.Точка:
                    return PointsSet;
                case ObjType.Кривая:
                    return CurveSet;
                case ObjType.Поверхность:
                    return SurfaceSet;
                case ObjType.Узел:
                    return NodesSet;
                case ObjType.Элемент1D:
                    return E1DCollection.ContainsName(setName) ? E1DCollection[setName] : null ;
                case ObjType.Элемент2D:
                    return E2DCollection.ContainsName(setName) ? E2DCollection[setName] : null;
                default:
                    return E3DCollection.ContainsName(setName) ? E3DCollection[setName] : null;
            }
            
        }

        /// <summary>
        /// For element kinds this returns the first named set whose keys contain the number, or
        /// null if none does. FirstOrDefault stops at the first hit, so when two sets share a
        /// number the one enumerated first is returned.
        /// </summary>
        public ISetInfo GetSetInfo(ObjType objType, int objNumber)
        {
            switch (objType)
            {
                case ObjType.Точка:
                    return PointsSet;
                case ObjType.Кривая:
                    return CurveSet;
                case ObjType.Поверхность:
                    return SurfaceSet;
                case ObjType.Узел:
                    return NodesSet;
                case ObjType.Элемент1D:
                    return E1DCollection.Select(x => x.Value).FirstOrDefault(x => x.ContainsKey(objNumber));
                case ObjType.Элемент2D:
                    return E2DCollection.Select(x => x.Value).FirstOrDefault(x => x.ContainsKey(objNumber));
                default:
                    return E3DCollection.Select(x => x.Value).FirstOrDefault(x => x.ContainsKey(objNumber));
            }
        }

        /// <summary>
        /// Each single set is wrapped in a one-item array, so every kind returns a sequence of set
        /// descriptors. Температура gets an empty array, and other unlisted kinds return the 3D
        /// sets.
        /// </summary>
        public IEnumerable<ISetInfo> GetSetsInfo(ObjType objType)
        {
            switch (objType)
            {
                case ObjType.Точка:
                    return new ISetInfo[] { this.PointsSet };
                case ObjType.Кривая:
                    return new ISetInfo[] { this.CurveSet };
                case ObjType.Поверхность:
                    return new ISetInfo[] { this.SurfaceSet };
                case ObjType.Узел:
                    return new ISetInfo[] { this.NodesSet };
                case ObjType.Элемент1D:
                    return E1DCollection.Objects;
                case ObjType.Элемент2D:
                    return E2DCollection.Objects;
                case ObjType.Температура:
                    return new ISetInfo[0];
                default:
                    return E3DCollection.Objects;
            }
        }
    }
}
