/*
 * Holds surface objects, each a set of polygons, and converts visible polygons into triangle-fan
 * geometry: a polygon of n points becomes n-2 triangles of three unshared vertices. CreateIndexes
 * sizes every output. CreatePointers, CreateVertexes and CreateEdgeFlags then fill arrays in the
 * same object-then-polygon order, each skipping hidden objects and hidden polygons alike so
 * entries line up. CreateSeparators gives per-object triangle ranges in that same ordering.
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
    public class SurfaceObjsPresenter<T, U> : ISurfaceObjsPresenter
        where T : ISurface<U>
        where U : IPoint
    {
        List<ISurfaceObject<T, U>> surfaceObjects = new List<ISurfaceObject<T, U>>();

        public string Name { get; set; }
        public PresenterType PresenterType { get; } = PresenterType.Surface;
        public ViewMode ViewMode { get; set; } = ViewMode.Material;

        /// <summary>
        /// Returns (index count, coordinate floats, color floats, edge flag count). A visible
        /// pentagon gives 3 triangles, so (9, 27, 36, 9); a polygon with exactly two points adds
        /// nothing.
        /// </summary>
        public Tuple<int, int, int, int> CreateIndexes()
        {
            var indexLength = 0;
            var vertexLength = 0;
            var colorLength = 0;
            var edgesLenght = 0;
            foreach (var element in surfaceObjects)
            {
                if (element.ViewState == false)
                    continue;

                foreach (var surface in element.GetSurfaces())
                {
                    if (surface.ViewState == false)
                        continue;

                    vertexLength += (surface.NumberOfPoints - 2) * 3 * 3;
                    indexLength += (surface.NumberOfPoints - 2) * 3;
                    edgesLenght += (surface.NumberOfPoints - 2) * 3;
                    colorLength += (surface.NumberOfPoints - 2) * 3 * 4;
                }
            }

            return new Tuple<int, int, int, int>(indexLength, vertexLength, colorLength, edgesLenght);
        }

        /// <summary>
        /// Per-polygon blocks of (n-2)*3 sequential indices, so the whole array is 0..N-1 in the
        /// same order as the vertex data.
        /// </summary>
        public int[] CreatePointers(int indexLength)
        {
            var pointers = new int[indexLength];
            var pointer = 0;
            foreach (var element in surfaceObjects)
            {
                if (element.ViewState == false)
                    continue;

                foreach (var surface in element.GetSurfaces())
                {
                    if (surface.ViewState == false)
                        continue;

                    var length = (surface.NumberOfPoints - 2) * 3;
                    for (int j = 0; j < length; j++)
                        pointers[pointer + j] = pointer + j;

                    pointer += length;
                }
            }

            return pointers;
        }

        /// <summary>
        /// Hidden objects are skipped here; hidden polygons inside visible objects are skipped by
        /// the creator itself.
        /// </summary>
        public float[] CreateVertexes(int vertexLength, string vertexType)
        {
            var vertexAtributes = new float[vertexLength];
            int stride = 0;

            ISurfaceObjsVertexCreator<T, U> creator;
            if (vertexType == "цвет")
                creator = new ColorSurfaceObjsCreator<T, U>();
            else if (vertexType == "координаты")
                creator = new CoordsSurfaceObjsCreator<T, U>();
            else
                creator = new NormalsSurfaceObjsCreator<T, U>();
            foreach (var surfaceElement in surfaceObjects)
            {
                if (surfaceElement.ViewState == false)
                    continue;

                creator.Create(ref stride, vertexAtributes, surfaceElement);
            }

            return vertexAtributes;
        }

        /// <summary>
        /// The edge creator walks the whole list itself and applies both visibility checks, so it
        /// receives the list rather than one object.
        /// </summary>
        public bool[] CreateEdgeFlags(int edgesLength)
        {
            var vertexAtributes = new bool[edgesLength];
            var stride = 0;

            var creator = new EdgesSurfaceObjsCreator<T, U>();
            creator.Create(ref stride, vertexAtributes, surfaceObjects);
            return vertexAtributes;
        }
        public int Count() => surfaceObjects.Count;

        public IEnumerator<IModelObject> GetEnumerator()
        {
            foreach (var surfaceObject in surfaceObjects)
                yield return surfaceObject;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        public void Add(IEnumerable<ISurfaceObject<T, U>> objs) => surfaceObjects.AddRange(objs);

        /// <summary>
        /// Returns one start offset per object plus a final end offset, counted in triangles rather
        /// than indices. Objects with one 4-point and one 5-point polygon, followed by a hidden
        /// object, give [0, 2, 5, 5], so a hidden object's range is empty. An empty list yields an
        /// empty array, not [0].
        /// </summary>
        public int[] CreateSeparators()
        {
            if (surfaceObjects.Count == 0)
                return new int[0];

            var separators = new int[surfaceObjects.ToArray().Length + 1];
            int pointerPosition = 0;
            int i = 0;
            foreach (var element in surfaceObjects)
            {
                separators[i] = pointerPosition;
                if (element.ViewState)
                {
                    foreach (var surface in element.GetSurfaces())
                    {
                        if (surface.ViewState == false)
                            continue;

                        pointerPosition += surface.NumberOfPoints - 2;
                    }
                }

                i++;
            }

            separators[i] = pointerPosition;
            return separators;
        }
    }
}
