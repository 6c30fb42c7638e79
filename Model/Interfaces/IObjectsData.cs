/*
 * Describes the store of all model objects. It is split into typed collections for 3D, 2D and 1D
 * elements and into named sets for nodes, points, curves and surfaces. Most operations take an
 * ObjType to choose which store they work on: counting, removal by set name or by number,
 * clearing, moving and rotating, lookup, colour reset and set information. FindMany(int) returns
 * every object that has a given number, while Find(ObjType, int) narrows the search to one type
 * and returns a single object.
 */
using Geometry;
using Model.GeometryObjects;
using Model.Interfaces.MeshObjects;
using Model.Interfaces.ObjectsCollections;
using Model.MeshObjects;
using System.Collections.Generic;
namespace Model.Interfaces;

public interface IObjectsData
{
    void Remove(ObjType objType, string objSet);
    void Remove(ObjType objType, int objNumber);
    void Clear(ObjType objType);
    IObjectsCollection<Element3D> E3DCollection { get; }
    IObjectsCollection<Element2D> E2DCollection { get; }
    IObjectsCollection<Beam> E1DCollection { get; }
    IObjectsSet<Node> NodesSet { get; }
    IObjectsSet<GeometryPoint> PointsSet { get; }
    IObjectsSet<Curve> CurveSet { get; }
    IObjectsSet<SurfaceFigure> SurfaceSet { get; }
    int Count(ObjType objType);
    void ClearAll();
    void ClearEmptySet();
    void ClearNotExisted();
    void Move(ObjType objType, Point3D vector);
    void Rotate(ObjType objType, Point3D axis, float angle);
    IEnumerable<IModelObject> FindMany(int objNumbr);
    IModelObject Find(ObjType objType, int objNumbr);
    IEnumerable<IModelObject> GetAllObjects();
    IEnumerable<IElement> GetAllElements();
    IEnumerable<IModelObject> GetObjects(ObjType objType);
    IEnumerable<IModelObject> GetObjects(ObjType objType, string setName);
    IEnumerable<ISetInfo> GetSetsInfo(ObjType objType);
    int GetMaxNumber(ObjType objType);
    void SetBackColor(ObjType objType);
    int GetMaxElementNumber();
    /// <summary>
    /// Set information can be fetched either by set name or by an object number, always within one
    /// ObjType.
    /// </summary>
    ISetInfo GetSetInfo(ObjType objType, string setName);
    ISetInfo GetSetInfo(ObjType objType, int objNumber);
}
