/*
 * Describes a numbered, named list of model objects that has an ObjType, with in-place reordering
 * by distance, swap and reverse, and a ClearRemoved step.
 */
using System.Collections.Generic;
namespace Model.Interfaces;

public interface IGroup : IList<IModelObject>
{
    int Number { get; }
    string Name { get; set; }
    ObjType ObjType { get; }
    void AddRange(IEnumerable<IModelObject> items);
    void SortByDistance();
    bool Swap(int fInd, int sInd);
    void ClearRemoved();
    void Reverse();
}
