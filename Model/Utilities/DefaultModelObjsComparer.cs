/*
 * Compares model objects by Number alone and hashes by Number, so objects sharing a number count
 * as duplicates.
 */
using Model.Interfaces;

namespace Model.Utilities
{
    public class DefaultModelObjsComparer<T> : IEqualityComparer<T> where T : IModelObject
    {
        public bool Equals(T? x, T? y)
        {
            if (x.Number == y.Number)
                return true;
            return false;
        }

        public int GetHashCode(T obj)
        {
            return obj.Number;
        }
    }
}
