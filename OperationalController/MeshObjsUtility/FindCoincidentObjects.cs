/*
 * Groups model objects whose centres lie within a given distance of each other. Find loads every
 * object's centre into a point octree, sized and centred from those same centres, and then walks
 * the list in order. For each object not yet claimed by an earlier search, it runs a radius search
 * and records the hits as a list of object numbers when there is more than one. ViewState serves
 * as the claimed flag, so every object's ViewState is reset and then overwritten.
 */
using Geometry;
using Model.Interfaces;
using Model.MeshObjects;
using Octree;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace OperationalController.MeshObjsUtility
{
    public class FindCoincidentObjects : ICoincidentObjectsFinder
    {
        public event Action<object, float>? ProgressEvent;
        public List<List<int>> Find<T>(List<T> modelObjects, float distance) where T : IModelObject 
        {
            PointOctree<T> tree = BuildTree (modelObjects);
            // A claimed object starts no search of its own, but a later search can still return
            // it, so groups may overlap: with centres on a line at 0, 0.8 and 1.6 and a distance
            // of 1, the first search gives {0, 0.8} and the search from 1.6 gives {0.8, 1.6}.
            modelObjects.ForEach(obj => obj.ViewState = false);
            List<List<int>> results = new ();
            foreach (T item in modelObjects)
            {
                if (!item.ViewState)
                {
                    Point3D mainPoint = item.CalcCentr();
                    var nodes = RadialSearch(mainPoint, distance, tree);
                    nodes.ForEach(x => x.ViewState = true);
                    if (nodes.Count > 1)
                    {
                        results.Add(nodes.Select(x => x.Number).ToList());
                    }
                }
            }

            return results;
        }

        private PointOctree<T> BuildTree<T>(List<T> items) where T : IModelObject
        {
            // Both helpers read the centres, so an empty list makes Max throw in GetModelSize
            // before any search runs.
            float modelSize = GetModelSize(items);
            Vector3 centralPoint = GetCentralPoint(items);
            PointOctree<T> result = new(modelSize, centralPoint, 0.000001f);
            foreach (var item in items)
            {
                Point3D position = item.CalcCentr();
                result.Add(item, new Vector3(position._x, position._y, position._z));
            }
            return result;    
        }
        private List<T> RadialSearch<T>(Point3D point, float radius, PointOctree<T> tree) where T : IModelObject
        {
            return tree.GetNearby(new Vector3(point._x, point._y, point._z), radius)
                    .ToList();
        }
        private Vector3 GetCentralPoint<T>(List<T> items) where T : IModelObject
        {
            IEnumerable<Point3D> centralPoints = items.Select(i => i.CalcCentr());
            float x = centralPoints.Select(p => p._x).Sum() / centralPoints.Count();
            float y = centralPoints.Select(p => p._y).Sum() / centralPoints.Count();
            float z = centralPoints.Select(p => p._z).Sum() / centralPoints.Count();
            return new Vector3(x, y, z);
        }
        private float GetModelSize<T>(List<T> items) where T : IModelObject
        {
            IEnumerable<Point3D> centralPoints = items.Select(i => i.CalcCentr());
            // The size is the widest axis extent of the centres: x from 0 to 4, y from 0 to 2 and
            // a flat z give 4.
            float xDistance = Math.Abs(centralPoints.Select(p => p._x).Max() - centralPoints.Select(p => p._x).Min());
            float yDistance = Math.Abs(centralPoints.Select(p => p._y).Max() - centralPoints.Select(p => p._y).Min());
            float zDistance = Math.Abs(centralPoints.Select(p => p._z).Max() - centralPoints.Select(p => p._z).Min());
            return Math.Max(xDistance, Math.Max(yDistance, zDistance));
        }
    }
}
