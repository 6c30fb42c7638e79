/*
 * Declares a collection of named ObjectsSet<T> groups of model objects, enumerated as name-to-set
 * pairs and reachable either by position or by name. Group-level members such as Add, Remove,
 * ChangeName and ClearEmptySets work on sets by name, while Find, ContainsNumber, GetMaxNumber and
 * GetMinNumber work with integer object numbers across the sets.
 */
using Model.ObjectsCollections;

namespace Model.Interfaces.ObjectsCollections;

public interface IObjectsCollection<T> : IEnumerable<KeyValuePair<string, ObjectsSet<T>>> where T : IModelObject
{
    public ObjectsSet<T> this[int index] { get; }
    public ObjectsSet<T> this[string name] { get; }
    public void Remove(int objNumber);
    public bool Remove(string name);

    public int Count { get; }

    public int GetMaxNumber();
    public int GetMinNumber();
    public void Append(IObjectsCollection<T> collection);
    public void Add(ObjectsSet<T> set);
    public void Add(string setName);
    public void Add(string setName, T addObj);
    public void AddRange(string setName, IEnumerable<T> addObjs);
    public void Clear();
    /// <summary>
    /// Returns a nullable T, so callers must handle a number that matches no object.
    /// </summary>
    public T? Find(int objNumbr);
    public ICollection<string> Names { get; }
    public ICollection<ObjectsSet<T>> Objects { get; }
    public IEnumerable<T> GetObjects();
    public void RemoveNotExistedObjects();
    public void ClearEmptySets();
    public bool ContainsNumber(int objNumbr);
    public bool ContainsName(string setName);
    public void ChangeName(string oldName, string newName);
}
