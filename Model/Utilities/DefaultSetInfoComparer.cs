/*
 * Compares set descriptors by Name alone and hashes the Name string, so sets with equal names
 * count as duplicates.
 */
using Model.Interfaces.ObjectsCollections;

namespace Model.Utilities
{
    public class DefaultSetInfoComparer : IEqualityComparer<ISetInfo>
    {
        public bool Equals(ISetInfo? x, ISetInfo? y)
        {
            if (x.Name == y.Name)
                return true;
            return false;
        }

        public int GetHashCode(ISetInfo obj)
        {
            return obj.Name.GetHashCode();
        }
    }
}
