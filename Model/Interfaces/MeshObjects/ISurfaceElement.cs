/*
 * Describes mesh elements that are also surface objects made of ElementSurface over Node, and adds
 * the normals of their surfaces.
 */
using Geometry;
using Model.Interfaces.IntegralObject;
using Model.MeshObjects;
using System.Collections.Generic;
namespace Model.Interfaces.MeshObjects;

public interface ISurfaceElement : IElement, ISurfaceObject<ElementSurface, Node>
{
    IEnumerable<Point3D> GetSurfacesNormals();
}
