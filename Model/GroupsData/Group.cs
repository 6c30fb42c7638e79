using Geometry;
using Model.Interfaces;

namespace Model.GroupsData
{
    /// <summary>
    /// Группа объектов модели одного типа.
    /// </summary>
    public class Group : List<IModelObject>, IGroup
    {
        /// <summary>
        /// Last number handed to a group created by name only, so those numbers stay unique.
        /// </summary>
        private static int lastNumber = -1;

        public Group(string name, ObjType objType) : this(Interlocked.Increment(ref lastNumber), name, objType)
        {
        }

        public Group(int number, string name, ObjType objType)
        {
            Number = number;
            Name = name;
            ObjType = objType;
        }

        public int Number { get; }

        public string Name { get; set; }

        public ObjType ObjType { get; }

        public void SortByDistance()
        {
            PointsSorter.SortByDistance(this);
        }

        public bool Swap(int fInd, int sInd)
        {
            return PointsSorter.SwapList(this, fInd, sInd);
        }

        public void ClearRemoved()
        {
            RemoveAll(x => !x.ExistState);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
