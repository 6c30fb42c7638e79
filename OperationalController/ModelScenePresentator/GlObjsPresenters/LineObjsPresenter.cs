/*
 * Holds line objects and flattens the visible ones into render arrays: indices, per-vertex floats
 * and edge flags. CreateIndexes is called first for the sizes, which are then passed to
 * CreatePointers, CreateVertexes and CreateEdgeFlags. All of them walk the list in the same order
 * and skip the same hidden objects, so their outputs line up. The floats are written by one of
 * three creator classes that share a running stride.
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
    public class LineObjsPresenter<T> : ILinesObjsPresenter where T : IPoint
    {
        List<ILineObject<T>> lineObjects = new List<ILineObject<T>>();

        public string Name { get; set; }
        public PresenterType PresenterType { get; } = PresenterType.Line;
        /// <summary>
        /// No setter or initializer, so it stays false.
        /// </summary>
        public bool IsVolumeObjs { get; }
        public ViewMode ViewMode { get; set; } = ViewMode.Own;

        /// <summary>
        /// Returns (index count, coordinate float count, color float count, visible object count);
        /// each visible point costs one index, three floats and four color floats. Two visible
        /// lines of 3 and 2 points give (5, 15, 20, 2).
        /// </summary>
        public Tuple<int, int, int, int> CreateIndexes()
        {
            int indexLength = 0;
            int vertexLength = 0;
            int colorLength = 0;
            int count = 0;

            foreach (var element in lineObjects)
            {
                if (element.ViewState == false)
                    continue;

                vertexLength += element.NumberOfPoints * 3;
                indexLength += element.NumberOfPoints;
                colorLength += element.NumberOfPoints * 4;
                count++;
            }

            return new Tuple<int, int, int, int>(indexLength, vertexLength,
                colorLength, count);
        }

        /// <summary>
        /// Fills 0..N-1 over the visible points in list order; lines of 3 and 2 points give
        /// [0,1,2,3,4].
        /// </summary>
        public int[] CreatePointers(int indexLength)
        {
            var pointer = 0;
            int[] indexes = new int[indexLength];
            foreach (var element in lineObjects)
            {
                if (element.ViewState == false)
                    continue;

                for (int j = 0; j < element.NumberOfPoints; j++)
                    indexes[pointer + j] = pointer + j;

                pointer += element.NumberOfPoints;
            }

            return indexes;
        }

        /// <summary>
        /// For the color creator the array must be sized with the third value from CreateIndexes,
        /// since it writes four floats per point; any vertexType other than the two literals,
        /// including null, picks the normals creator.
        /// </summary>
        public float[] CreateVertexes(int vertexLength, string vertexType)
        {
            var vertexAtributes = new float[vertexLength];
            int stride = 0;
            ILineObjsVertexCreator<T> creator;
            if (vertexType == "цвет")
                creator = new ColorLineObjsCreator<T>();
            else if (vertexType == "координаты")
                creator = new CoordsLineObjsCreator<T>();
            else
                creator = new NormalsLineObjsCreator<T>();
            foreach (var element in lineObjects)
            {
                if (element.ViewState == false)
                    continue;
                creator.Create(ref stride, vertexAtributes, element);
            }

            return vertexAtributes;
        }

        public int Count() => lineObjects.Count;
        public bool[] CreateEdgeFlags(int edgesLength)
        {
            var edgeFlags = new bool[edgesLength];
            return edgeFlags;
        }

        public IEnumerator<IModelObject> GetEnumerator()
        {
            foreach (var modelObject in lineObjects)
                yield return modelObject;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// ToList materializes the survivors before Clear, because the lazy Where would otherwise
        /// read the emptied list.
        /// </summary>
        public void ClearNotExisted()
        {
            var obj = lineObjects.Where(x=>x.ExistState).ToList();
            lineObjects.Clear();
            lineObjects.AddRange(obj);
        }
        public void Clear() => lineObjects.Clear();
        public void Add(IEnumerable<ILineObject<T>> objs) => lineObjects.AddRange(objs);
    }
}
