/*
 * Describes the collection of groups: finding by an int or by name, filtering by ObjType, sorting,
 * and creating groups either empty with a type or from model objects.
 */
using System.Collections.Generic;
namespace Model.Interfaces;

public interface IGroupData : IList<IGroup>
{
    int GetMaxNumber();
    void ClearNotExisted();
    IGroup Find(int index);
    IGroup Find(string grName);
    IEnumerable<IGroup> FindMany(ObjType objType);
    void Sort();
    void Create(string name, ObjType objType);
    void Create(IEnumerable<IModelObject> modelObjects);
    void Create(string name, IEnumerable<IModelObject> modelObjects);
}
