/*
 * Renumbers nodes consecutively from 0, in the order NodesSet.Values enumerates them, through
 * SetNumber alone, so the set's keys are left as they were. Point, curve and surface types throw a
 * plain Exception, and every other type throws NotImplementedException.
 */
using Model.Interfaces;
using Model.MeshObjects;

namespace OperationalController.MeshObjsUtility
{
    public class ObjectsRenumber : IObjectsRenumber
    {
        public void Renumber(IObjectsData objectsData, ObjType objType)
        {
            int number = 0;
            switch (objType)
            {
                case ObjType.Узел:
                    foreach(Node? node in objectsData.NodesSet.Values)
                    {
                        node.SetNumber(number ++);
                    }
                    break;
                case ObjType.Точка:
                case ObjType.Кривая:
                case ObjType.Поверхность:
                    throw new Exception("Данный метод не предназначени для работы с геометрией");
                default:
                    throw new NotImplementedException("Перенумерация данного конкретного типа не реализована");
            }
        }
    }
}
