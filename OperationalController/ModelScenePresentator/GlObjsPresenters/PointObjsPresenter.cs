/*
 * Holds point objects and turns the visible ones into render arrays, one vertex per point. Sizes
 * come from CreateIndexes and are fed to CreatePointers and CreateVertexes. Unlike the line and
 * surface presenters, visibility for the vertex data is checked inside the point creators rather
 * than here, and hidden points leave the shared stride untouched.
 */
using Model.Interfaces;
using Model.Interfaces.ObjectsCollections;
using OperationalController.ModelScenePresentator.GlObjsVertexCreators;
using OperationalController.ModelScenePresentator.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OperationalController.ModelScenePresentator.GlObjsPresenters
{
    public class PointObjsPresenter : IObjsPresenter
    {
        List<IModelObject> pointObjects = new List<IModelObject>();

        public string Name { get; set; }
        public bool IsVolumeObjs { get; }
        /// <summary>
        /// PresenterType and ViewMode have no initializer, so they start at their enum default
        /// values.
        /// </summary>
        public PresenterType PresenterType { get; }
        public ViewMode ViewMode { get; set; }

        /// <summary>
        /// Returns (index count, coordinate float count, color float count, 0): each visible point
        /// adds 1, 3 and 4, so three visible points give (3, 9, 12, 0).
        /// </summary>
        public Tuple<int, int, int, int> CreateIndexes()
        {
            var indexLength = 0;
            var vertexLength = 0;
            var colorLength = 0;
            foreach (var element in pointObjects)
            {
                if (element.ViewState == false)
                    continue;
                vertexLength += 3;
                indexLength += 1;
                colorLength += 4;
            }

            return new Tuple<int, int, int, int>(indexLength, vertexLength,
                colorLength, 0);
        }

        /// <summary>
        /// Index k is simply k for the k-th visible point.
        /// </summary>
        public int[] CreatePointers(int indexLength)
        {
            var pointers = new int[indexLength];
            var index = 0;
            foreach (var element in pointObjects)
            {
                if (element.ViewState == false)
                    continue;

                pointers[index] = index;
                index++;
            }

            return pointers;
        }

        public float[] CreateVertexes(int vertexLength, string vertexType)
        {
            var vertexAtributes = new float[vertexLength];
            var stride = 0;
            IPointObjsVertexCreator creator;
            if (vertexType == "цвет")
                creator = new ColorPointObjsCreator();
            else if (vertexType == "координаты")
                creator = new CoordsPointObjsCreator();
            else
                creator = new NormalsPointObjsCreator();
            // Hidden points are passed through here; each creator returns early for them without
            // moving stride.
            foreach (var element in pointObjects)
            {
                creator.Create(ref stride, vertexAtributes, element);
            }

            return vertexAtributes;
        }

        public int Count() => pointObjects.Count;

        /// <summary>
        /// Ignores edgesLength and returns a zero-length array.
        /// </summary>
        public bool[] CreateEdgeFlags(int edgesLength)
        {
            return new bool[0];
        }
        public IEnumerator<IModelObject> GetEnumerator()
        {
            foreach (var pointObject in pointObjects)
                yield return pointObject;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        public void Clear() => pointObjects.Clear();
        /// <summary>
        /// Keeps only objects with ExistState true, in their original order; ToList runs the filter
        /// before the list is cleared.
        /// </summary>
        public void ClearNotExisted()
        {
            var obj = pointObjects.Where(x => x.ExistState).ToList();
            pointObjects.Clear();
            pointObjects.AddRange(obj);
        }
        public void Add(IEnumerable<IModelObject> objs) => pointObjects.AddRange(objs);
    }
}
