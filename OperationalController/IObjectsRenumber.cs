/*
 * Renumbers the objects of one chosen ObjType held in the given objects data.
 */
using Geometry.Attribute;
using Model.Interfaces;
using Model.MeshObjects;

namespace OperationalController;
    
public interface IObjectsRenumber
{
    [Warning("Не использовать для фигур и точек!")]
    void Renumber(IObjectsData objectsData, ObjType objType);
}
