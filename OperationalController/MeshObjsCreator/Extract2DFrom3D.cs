/*
 * Finds the faces of 3D elements that belong to only one element and returns them as 2D elements.
 * Faces are keyed by their sorted vertex numbers, so the same face seen from two elements matches
 * whatever its vertex order. Both methods are iterators, so the work runs during enumeration and
 * repeats on every new enumeration.
 */
using Geometry;
using Geometry.Extensions;
using Model.Interfaces.MeshObjects;
using Model.MeshObjects;
using OperationalController.ObjsCreator;
using System.Collections.Generic;

namespace OperationalController.MeshObjsCreator
{
    public class Extract2DFrom3D : IExtractor2DFrom3D
    {
        public IEnumerable<Element2D> Create(int StartNumber, IEnumerable<IElement3D> elements)
        {
            var result = FindOpenSurfaces(elements);

            foreach (ElementSurface surface in result)
            {
                // Any face whose vertex count is not 3 is built as a four-vertex Quad.
                if (surface.GetVertexes().Count() == 3)
                {
                    yield return new Triangle_c(StartNumber, surface[0], surface[1], surface[2]);
                }
                else
                {
                    yield return new Quad(StartNumber, surface[0], surface[1], surface[2], surface[3]);
                }
                StartNumber++;
            }
        }

        public IEnumerable<ElementSurface> FindOpenSurfaces(IEnumerable<IElement3D> elements)
        {
            var result = new Dictionary<string, List<ElementSurface>>();
            foreach (IElement3D element in elements)
            {
                foreach (ElementSurface surface in element.GetSurfaces())
                {
                    var id = surface.GetVertexes().Select(x => x.Number).ToArray();
                    Array.Sort(id);

                    // Example: vertices numbered 7, 3 and 5 give the key "3,5,7".
                    var index = string.Join(",", id);

                    if (!result.ContainsKey(index))
                    {
                        result.Add(index, new List<ElementSurface>() { surface });
                    }
                    else
                    {
                        result[index].Add(surface);
                    }
                }
            }

            foreach (var item in result)
            {
                // A key held by two elements is an inner face, and only keys with a single face
                // are returned.
                if (item.Value.Count == 1)
                    yield return item.Value[0];
            }
        }
    }
}
