/*
 * GroupData holds a mutable list of IGroup objects and exposes list-style indexing, enumeration,
 * lookup by position, name or ObjType, and the Create overloads. Add refuses a group whose Number
 * already appears in the list; the Create overloads that take model objects build a Group of one
 * ObjType and number it one above the current maximum. ClearNotExisted rebuilds the list from
 * elements whose ExistState is true, and Sort reorders it with StringNumberGroupComparer.
 */
using Model.Interfaces;
using System.Collections;

namespace Model.GroupsData
{
    /// <summary>
    /// Хранит группы <see cref="Group"/>
    /// </summary>
    public class GroupData : IGroupData
    {
        #region Fields
        private List<IGroup> groups;
        #endregion

        public GroupData()
        {
            this.groups = new List<IGroup>();
        }

        #region Properties
        public IGroup this[int index]
        {
            get => groups[index];
            set => groups[index] = value;
        }

        public int Count => groups.Count;

        public bool IsReadOnly => false;
        #endregion

        #region CRUD
        public void Add(IGroup item)
        {
            // Duplicates are judged by Number alone: if a group numbered 3 is stored, adding any
            // other group numbered 3 throws, whatever its name.
            if (!this.Contains(item))
            {
                this.groups.Add(item);
            }
            else
            {
                throw new Exception($"Группа с номером {item.Number} уже существует");
            }
        }

        public void Clear()
        {
            this.groups.Clear();
        }

        public bool Contains(IGroup item)
        {
            // Matches on Number through NumberGroupComparer rather than on reference, so an
            // equal-numbered but distinct object counts as contained.
            return this.groups.Contains(item, new NumberGroupComparer());
        }

        /// <summary>
        /// Удаляет все группы <see cref="IGroup"/>
        /// и их элементы <see cref="IModelObject"/>, которых нет в модели
        /// </summary>
        public void ClearNotExisted()
        {
            var newGroups = new List<IGroup>();
            foreach (var group in groups)
            {
                // A deferred query: Count() and AddRange each enumerate the group's elements
                // again.
                var nodes = group.Where(x => x.ExistState == true);
                // A group with elements {A, B, C} where only B exists becomes a new group with
                // just B and the same Number, Name and ObjType; a group with no existing elements
                // is dropped.
                if (nodes.Count() > 0)
                {
                    Group newGroup = new(group.Number, group.Name, group.ObjType);
                    newGroup.AddRange(nodes);
                    newGroups.Add(newGroup);
                }
            }
            // The list now holds newly constructed Group objects, so group references obtained
            // earlier are no longer members.
            groups = newGroups;
        }

        public void Sort()
        {
            this.groups = this.groups.OrderBy(x => x, new StringNumberGroupComparer()).ToList();
        }
        #endregion

        #region Ienumerable
        public IEnumerator<IGroup> GetEnumerator()
        {
            foreach (var group in groups)
            {
                yield return group;
            }
        }
        public void CopyTo(IGroup[] array, int arrayIndex)
        {
            groups.CopyTo(array, arrayIndex);
        }
        public int IndexOf(IGroup item)
        {
            // Unlike Contains, IndexOf and Remove use the default equality of IGroup, not the
            // Number comparer.
            return groups.IndexOf(item);
        }
        public void Insert(int index, IGroup item)
        {
            groups.Insert(index, item);
        }
        public bool Remove(IGroup item)
        {
            return groups.Remove(item);
        }
        public void RemoveAt(int index)
        {
            groups.RemoveAt(index);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion

        #region Behavior
        /// <summary>
        /// Positional lookup, identical to the indexer; out-of-range indexes throw.
        /// </summary>
        public IGroup Find(int index) => groups[index];
        /// <summary>
        /// Returns null when no group has this exact name; if several do, the first in list order
        /// wins.
        /// </summary>
        public IGroup Find(string grName) => this.groups.Find(x => x.Name == grName);
        public IEnumerable<IGroup> FindMany(ObjType objType) => groups.Where(x => x.ObjType == objType);

        [Obsolete("Не использовать, так как он дублирует метод 'Add'")]
        public void Create(string name, ObjType objType)
        {
            var group = new Group(name, objType);
            groups.Add(group);
        }

        public void Create(IEnumerable<IModelObject> modelObjects)
        {
            // First throws on an empty sequence, so at least one model object is required.
            ObjType objType = modelObjects.First().ObjType;
            if (!modelObjects.All(x => x.ObjType == objType))
            {
                throw new Exception("Все объекты должны быть одного типа!");
            }
            // With no groups the number is 0; with numbers 0, 2 and 5 it is 6, giving the name
            // "newGroup_{objType}_6".
            var number = groups.Count == 0 ? 0 : GetMaxNumber()+1;
            var name = $"newGroup_{objType}_{number}";
            var group = new Group(number, name, objType);
            group.AddRange(modelObjects);
            this.groups.Add(group);
        }

        public void Create(string name, IEnumerable<IModelObject> modelObjects)
        {
            ObjType objType = modelObjects.First().ObjType;
            if (!modelObjects.All(x => x.ObjType == objType))
            {
                throw new Exception("Все объекты должны быть одного типа!");
            }
            var number = groups.Count == 0 ? 0 : GetMaxNumber() + 1;
            var group = new Group(number, name, objType);
            group.AddRange(modelObjects);
            this.groups.Add(group);
        }

        public int GetMaxNumber()
        {
            // Max throws on an empty list, which is why the Create overloads check Count first.
            return groups.Max(x => x.Number);
        }
        #endregion
    }

    #region Comparers
    /// <summary>
    /// Groups are equal when both Name and ObjType match; the hash uses only the name length
    /// squared times 161, so "ab" gives 644.
    /// </summary>
    public class NameAndTypeGroupComparer : IEqualityComparer<IGroup>
    {
        public bool Equals(IGroup x, IGroup y)
        {
            return x.Name == y.Name && x.ObjType == y.ObjType;
        }

        public int GetHashCode(IGroup obj)
        {
            var length = obj.Name.Length;
            length = length * length;
            return 161 * length;
        }
    }

    /// <summary>
    /// Equality and hash are both the Number, so groups with the same Number collide regardless of
    /// name or type.
    /// </summary>
    public class NumberGroupComparer : IEqualityComparer<IGroup>
    {
        public bool Equals(IGroup x, IGroup y)
        {
            return x.Number == y.Number;
        }

        public int GetHashCode(IGroup obj)
        {
            return obj.Number;
        }
    }
    #endregion
}
