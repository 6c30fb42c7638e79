/*
 * Groups model objects into named sets and keeps object numbers unique across sets: Add and
 * AddRange check every set for the number before inserting, and removal marks objects as no longer
 * existing. Append merges another collection under generated set names and shifts incoming numbers
 * above the current maximum when the ranges overlap. Lookups by number scan every set in turn.
 */
using Model.Interfaces;
using Model.Interfaces.ObjectsCollections;
using System.Collections;

namespace Model.ObjectsCollections {
    public class ObjectsCollection<T> : IObjectsCollection<T> where T : IModelObject {
        private Dictionary<string, ObjectsSet<T>> objects = new();
        public ObjectsSet<T> this[string key] { get { return objects[key]; } }
        /// <summary>
        /// Position is the set's place in the dictionary's enumeration order. An index past the
        /// last set throws.
        /// </summary>
        public ObjectsSet<T> this[int key] { get { return objects.ElementAt(key).Value; } }

        public ICollection<string> Names { get { return objects.Keys; } }

        public ICollection<ObjectsSet<T>> Objects { get { return objects.Values; } }

        /// <summary>
        /// Totals the objects across all sets and is recomputed on every call.
        /// </summary>
        public int Count { get { return objects.Values.Sum(x => x.Count); } }

        public void Add(string setName) {
            objects.Add(setName, new ObjectsSet<T>(setName));
        }
        /// <summary>
        /// Throws if any number in the new set is already used by an existing set. A duplicate set
        /// name throws from Dictionary.Add.
        /// </summary>
        public void Add(ObjectsSet<T> set) {
            if (objects.Count != 0) {
                foreach (var arrKVP in objects) {
                    if (arrKVP.Value.Any(x => set.ContainsKey(x.Key))) {
                        throw new Exception($"В наборе {set.Name} есть элементы существующие в коллекции {typeof(T)}");
                    }
                }
            }

            objects.Add(set.Name, set);
        }

        /// <summary>
        /// Creates the named set on first use. A number already present in any set throws, even if
        /// it is in a different set.
        /// </summary>
        public void Add(string setName, T addObj) {
            if (!objects.ContainsKey(setName)) {
                objects.Add(setName, new ObjectsSet<T>(setName));
            }
            if (!ContainsNumber(addObj.Number)) {
                objects[setName].Add(addObj.Number, addObj);
            }
            else {
                throw new Exception("Объект с таким номером уже добавлен в коллекцию!");
            }
        }

        /// <summary>
        /// Objects are checked and added one at a time, so a duplicate number throws after the
        /// earlier objects have already been added.
        /// </summary>
        public void AddRange(string setName, IEnumerable<T> addObjs) {
            if (!objects.ContainsKey(setName)) {
                objects.Add(setName, new ObjectsSet<T>(setName));
            }
            foreach (var obj in addObjs) {

                if (!ContainsNumber(obj.Number)) {
                    objects[setName].Add(obj.Number, obj);
                }
                else {
                    throw new Exception("Объект с таким номером уже добавлен в коллекцию!");
                }
            }
        }

        public override string ToString() {
            return objects.Count.ToString();
        }

        /// <summary>
        /// Members are marked with ExistState false before the sets are dropped.
        /// </summary>
        public void Clear() {
            foreach (var set in objects) {
                set.Value.ClearWithExistState();
            }
            objects.Clear();
        }

        /// <summary>
        /// Rebuilds the dictionary from only the sets that still hold objects.
        /// </summary>
        public void ClearEmptySets() {
            objects = objects.Where(x => (x.Value.Count != 0)).ToDictionary(x => x.Key, y => y.Value);
        }

        public void RemoveNotExistedObjects() {
            foreach (var set in objects) {
                set.Value.ClearNotExisted();
            }
        }

        public bool ContainsName(string collName) {
            return objects.ContainsKey(collName);
        }

        public bool ContainsNumber(int objNumbr) {
            return objects.Any(x => x.Value.ContainsKey(objNumbr));
        }

        /// <summary>
        /// Returns the first match in set order. If no set holds the number, it returns default,
        /// which is null for reference types.
        /// </summary>
        public T Find(int objNumbr) {
            foreach (var objSec in objects) {
                if (objSec.Value.ContainsKey(objNumbr)) {
                    return objSec.Value[objNumbr];
                }
            }

            return default;
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return ((IEnumerable<KeyValuePair<string, ObjectsSet<T>>>)this).GetEnumerator();
        }

        IEnumerator<KeyValuePair<string, ObjectsSet<T>>> IEnumerable<KeyValuePair<string, ObjectsSet<T>>>.GetEnumerator() {
            foreach (var item in objects) {
                yield return item;
            }
        }

        /// <summary>
        /// DefaultIfEmpty lets an empty set count as 0. With no sets at all, Max throws.
        /// </summary>
        public int GetMaxNumber() {
            return objects.Max(x => x.Value.DefaultIfEmpty().Max(y => y.Key));
        }

        public int GetMinNumber() {
            return objects.Min(x => x.Value.DefaultIfEmpty().Min(y => y.Key));
        }

        public IEnumerable<T> GetObjects() {
            foreach (var objSec in objects) {
                foreach (var item in objSec.Value) {
                    yield return item.Value;
                }
            }
        }
        /// <summary>
        /// Marks the object as not existing and drops it from every set that holds the number.
        /// </summary>
        public void Remove(int objNumber) {
            foreach (var objSec in objects) {
                if (!objSec.Value.ContainsKey(objNumber)) {
                    continue;
                }
                var obj = objSec.Value[objNumber];
                obj.ExistState = false;
                objSec.Value.Remove(objNumber);

            }
        }

        /// <summary>
        /// An unknown name throws from the indexer before anything is marked.
        /// </summary>
        public bool Remove(string name) {
            foreach (var obj in objects[name]) {
                var o = obj.Value;
                o.ExistState = false;
            }

            return objects.Remove(name);
        }

        /// <summary>
        /// SetNumber is called on the incoming objects, so their numbers change in place. For
        /// example, a current maximum of 10 and an incoming minimum of 1 give an offset of 11, so 1
        /// becomes 12. If the incoming minimum is above 10, the numbers are kept. Each incoming set
        /// becomes a new set with the same color.
        /// </summary>
        public void Append(IObjectsCollection<T> collection) {
            int difNumber = 0;
            if (objects.Count != 0) {
                int max = Count == 0 ? 0 : GetMaxNumber();
                int min = collection.Count == 0 ? 0 : collection.GetMinNumber();
                if (min <= max) {
                    difNumber = max + 1;
                }

            }

            int i = objects.Count;
            foreach (var set in collection) {
                // New names continue from the current set count, e.g. with 3 sets the first
                // appended is append_3; names already used are passed over.
                string name = $"append_{i++}";
                while (ContainsName(name))
                    name = $"append_{i++}";
                Add(name);
                objects[name].SetColor(set.Value.Color);
                foreach (var obj in set.Value) {
                    int k = obj.Value.Number + difNumber;
                    obj.Value.SetNumber(k);
                    objects[name].Add(k, obj.Value);
                }
            }
        }

        /// <summary>
        /// Does nothing when oldName is absent or equals newName; the set built at the start is
        /// then discarded.
        /// </summary>
        public void ChangeName(string oldName, string newName) {
            ObjectsSet<T> set = new ObjectsSet<T>(newName);

            if (ContainsName(oldName) && oldName != newName) {
                set = objects[oldName];
                // A name already used throws here, before the set is moved.
                objects.Add(newName, set);
                objects.Remove(oldName);
                set.Name = newName;
            }
        }

    }
}
